using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

using Galravia;
using Galravia.Objects;
using RFID_UHF_Net;
using RFIDGalravia;
using Microsoft.WindowsMobile.Samples.Location;

namespace Galravia.Mobile
{
	/// <summary>
	/// Summary description for Form11.
	/// </summary>
    public partial class Form11 : System.Windows.Forms.Form
    {
        #region Seri/Lot

        /// <summary>
        /// The line quantity becomes the number of serial rows attached to this line, e.g. 3
        /// serials give AMOUNT 3. NewCalc then runs on the updated value.
        /// </summary>
        private void slbutton4_Click(object sender, System.EventArgs e)
        {
            this.slpanel.Visible = false;
            DataRow rw = ((DataTable)dataGrid1.DataSource).Rows[dataGrid1.CurrentCell.RowNumber];

            DataRow[] rows = SeriLot.Select(string.Format("(ITEMREF = {0}) AND (PARENTLNREF = {1}) ",
                 (int)rw["STOCKREF"], (int)rw["LOGICALREF"]));
            rw["AMOUNT"] = rows.Length;
            NewCalc(0);
            rows = null;
            rw = null;
        }

        private void button27_Click(object sender, System.EventArgs e)
        {
            // An empty grid has no current row to index, so nothing is done.
            if (((DataTable)dataGrid1.DataSource).Rows.Count == 0)
                return;
            DataRow rw = ((DataTable)dataGrid1.DataSource).Rows[dataGrid1.CurrentCell.RowNumber];
            // The serial panel opens only for material lines whose TRACKTYPE is 2.
            if (((string)rw[0]) != "Malzeme")
            {
                rw = null;
                return;
            }
            if (((short)rw["TRACKTYPE"]) == 2)
            {
                this.slpanel.Visible = true;
                
                SeriLotGridLoad(string.Format("(ITEMREF = {0}) AND (PARENTLNREF = {1}) ",
                 (int)rw["STOCKREF"], (int)rw["LOGICALREF"]));

                this.sltextBox.Focus();
            }
            rw = null;
        }

        private void sltextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {           
                // Enter in the serial box acts like pressing slbutton1.
                case (char)(Keys.Return):
                    slbutton1_Click(sender, e);
                    break;
            }
        }

        private void msgbutton1_Click(object sender, System.EventArgs e)
        {
            this.msgpanel.Visible = false; 
        }

        /// <summary>
        /// Flags configurable lines (CANCONFIGURE=1) that still have no variant (VARIANTREF=0).
        /// Returns true only when there are none. Otherwise the list is shown in msgpanel.
        /// </summary>
        private bool VarCheck()
        {
            VaryantError.Rows.Clear();
            foreach (DataRow rw in StLine.Select("CANCONFIGURE=1 AND VARIANTREF=0")) {
                VaryantError.Rows.Add(new object[] { (string)rw["Kodu"], (string)rw["Açıklama"] });
            }

            if (VaryantError.Rows.Count != 0)
            {
                this.msgpanel.Visible = true;
                ErrorGridLoad(VaryantError);
            }
            if (VaryantError.Rows.Count == 0) {
                return true;
            }
            return false;
        }

        private bool SeriLotErrorCheck(string Kodu)
        {
            // Keeps SeriLotError to one row per item code. Quotes are doubled so a code containing
            // ' does not break the filter expression.
            if (SeriLotError.Select(string.Format("Kodu = '{0}'", Kodu.Replace("'", "''"))).Length == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true only when the device is online and every serial/lot-tracked line
        /// (TRACKTYPE=2) has a matching record on the server. Offline it shows a message and
        /// returns false. 'O' checks outgoing stock in warehouse AmbarNosu; any other value checks
        /// serial codes by state.
        /// </summary>
        private bool SeriLotCheck(char InporOut, int AmbarNosu)
        {
            bool seriLotHatali = false;
            SeriLotError.Rows.Clear();

            if (Form1.globalVal.OffOrOnline)
            {
                if (SeriLot.Rows.Count.Equals(0))
                {
                    foreach (DataRow rw in StLine.Select("TRACKTYPE=2"))
                    {
                        if (!SeriLotErrorCheck((string)rw["Kodu"]))
                        {
                            SeriLotError.Rows.Add(new object[] { (string)rw["Kodu"], (string)rw["Açıklama"] });
                        }
                    }
                    // With no serial rows entered at all, every tracked line is reported, and no
                    // server query is made.
                    seriLotHatali = true;
                }

                if (!seriLotHatali)
                {
                    string InStatement = string.Empty;
                    string QueryComand = string.Empty;
                    foreach (DataRow Loc in SeriLot.Rows)
                    {
                        InStatement += "'" + ((string)Loc["CODE"]).Replace("'", "''") + "',";
                    }
                    // Drops the trailing comma, e.g. codes A and O'B give "'A','O''B'". SeriLot
                    // has at least one row in this branch, because an empty SeriLot sets
                    // seriLotHatali and skips it.
                    InStatement = InStatement.Substring(0, InStatement.Length - 1);

                    string TableName = string.Empty;
                    if (InporOut.Equals('O'))
                    {
                        TableName = "TEMP_SLTRANS";                           
                        QueryComand = "SELECT SERILOTN.CODE, SLTRANS.LOGICALREF,SLTRANS.STFICHEREF, SLTRANS.STTRANSREF, SLTRANS.INTRANSREF, SLTRANS.INSLTRANSREF, SLTRANS.INSLAMOUNT, SLTRANS.LINENR, SLTRANS.ITEMREF, SLTRANS.DATE_,SLTRANS.IOCODE, SLTRANS.INVENNO, SLTRANS.FICHETYPE, SLTRANS.SLTYPE, SLTRANS.SLREF,SLTRANS.LOCREF, SLTRANS.MAINAMOUNT, SLTRANS.UOMREF, SLTRANS.AMOUNT, SLTRANS.REMAMOUNT, SLTRANS.REMLNUNITAMNT,SLTRANS.UINFO1, SLTRANS.UINFO2, SLTRANS.EXPDATE, SLTRANS.OUTCOST " +
                            "FROM LG_" + Form1.mydll.Firmnr + "_" + Form1.mydll.Firmdnmnr + "_" + Form1.mydll.tableName("SERILOTN", true) + 
                            " WITH (NOLOCK) INNER JOIN LG_" + Form1.mydll.Firmnr + "_" + Form1.mydll.Firmdnmnr + "_" + Form1.mydll.tableName("SLTRANS", true) + 
                            " WITH (NOLOCK) ON (SERILOTN.LOGICALREF = SLTRANS.SLREF) AND (SLTRANS.INVENNO = " + AmbarNosu + ") AND (SLTRANS.IOCODE IN(1,2)) AND (SLTRANS.REMAMOUNT > 0) WHERE (SERILOTN.STATE = 1) AND (SERILOTN.SLTYPE = 2) " +
                            "AND (SERILOTN.CODE IN (" + InStatement + ") )";
                    }
                    else
                    {
                        TableName = "TEMP_SERILOTN";
                        string QueryCmd = string.Empty;
                        if (Form1.Dociden.Equals(61))
                        {
                            // Document type 61 also accepts codes in state 1. Every other type
                            // accepts only state 0.
                            QueryCmd = "AND ( STATE IN (0,1) )";
                        }
                        else
                        {
                            QueryCmd = "AND (STATE = 0)";
                        }
                        QueryComand = "SELECT * FROM " + Form1.mydll.getFirmDb() + ".dbo.LG_" + Form1.mydll.Firmnr + "_" + Form1.mydll.Firmdnmnr + "_" + Form1.mydll.tableName("SERILOTN", false) + " WITH (NOLOCK) WHERE (SLTYPE = 2) " + QueryCmd +
                            " AND (CODE IN (" + InStatement + ") )";
                    }

                    // The per-line lookups below read from TableName, so they only run when this
                    // call succeeds. Otherwise every tracked line is reported.
                    if (Form1.RemoteRdaQueryCheck(QueryComand, TableName))
                    {
                        foreach (DataRow Kullanilanlar in StLine.Select("TRACKTYPE=2"))
                        {
                            DataRow[] arKul = SeriLot.Select(string.Format("ITEMREF = {0}",
                                (int)Kullanilanlar["STOCKREF"]));
                            // A tracked line with no serial rows of its own is an error, even if
                            // other lines have serials.
                            if (!arKul.Length.Equals(0))
                            {
                                foreach (DataRow rw2 in arKul)
                                {
                                    string cmd = " (ITEMREF=" + (int)Kullanilanlar["STOCKREF"] +
                                        ") AND (CODE ='" + ((string)rw2["CODE"]).Replace("'", "''") + "')";

                                    if (InporOut.Equals('O'))
                                    {
                                        // For outgoing documents the match must also be in the
                                        // chosen warehouse. Matching the code alone is not enough.
                                        cmd = " (INVENNO=" + AmbarNosu + ") AND " + cmd;
                                    }

                                    DataRow rw3;
                                    try
                                    {
                                        // Rows[0] throws when nothing matches. The catch below
                                        // treats that as an unverified serial.
                                        rw3 = Form1.mydll.GetDataTable("SELECT * FROM " + TableName + " WITH (NOLOCK) WHERE " + cmd).Rows[0];
                                    }
                                    catch (System.Exception)
                                    {
                                        if (!SeriLotErrorCheck((string)Kullanilanlar["Kodu"]))
                                        {
                                            SeriLotError.Rows.Add(new object[] { (string)Kullanilanlar["Kodu"], (string)Kullanilanlar["Açıklama"] });
                                        }
                                        seriLotHatali = true;
                                    }
                                }
                            }
                            else
                            {
                                if (!SeriLotErrorCheck((string)Kullanilanlar["Kodu"]))
                                {
                                    SeriLotError.Rows.Add(new object[] { (string)Kullanilanlar["Kodu"], (string)Kullanilanlar["Açıklama"] });
                                }
                                seriLotHatali = true;
                            }
                        }
                    }
                    else
                    {
                        // Sunucu sorgusu yapılamadı: hiçbir satırın seri/lotu doğrulanmadı.
                        foreach (DataRow rw in StLine.Select("TRACKTYPE=2"))
                        {
                            if (!SeriLotErrorCheck((string)rw["Kodu"]))
                            {
                                SeriLotError.Rows.Add(new object[] { (string)rw["Kodu"], (string)rw["Açıklama"] });
                            }
                        }
                        seriLotHatali = true;
                    }
                }

                // The panel lists each failing line once, whatever the number of failing serials.
                if (seriLotHatali)
                {
                        this.msgpanel.Visible = true;
                        ErrorGridLoad(SeriLotError);                        
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Seri No'lar sunucuda sorgulanamadı. ", "Cihaz Off-line", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }

            if (Form1.globalVal.OffOrOnline && !seriLotHatali)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region İndirimler
        private void button28_Click(object sender, System.EventArgs e)
        {
            this.Indpanel.Visible = true;
        }

        private void Indbutton1_Click(object sender, System.EventArgs e)
        {
            bool indirimlerGecerli = true;
            // The panel closes only when none of the five discount boxes is above 100. One value
            // over 100 keeps it open.
            for (int x = 0; x < 5; x++)
            {
                double xCheck = ComponentTextBoxValueGet("IndtextBox" + (x + 1));
                if (xCheck > 100)
                {
                    indirimlerGecerli = false;
                    break;
                }
            }
            if (indirimlerGecerli)
            {
                this.Indpanel.Visible = false;
            }
        }

        private void IndCheck_Click(object sender, System.EventArgs e)
        {

        }

        private void Indbutton2_Click(object sender, System.EventArgs e)
        {
            // All five discount boxes are reset before the panel closes.
            for (int x = 0; x < 5; x++)
            {
                ComponentTextBoxValueSet("IndtextBox" + (x + 1));
            }
            this.Indpanel.Visible = false;
        }

        private void IndtextBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Only digits, backspace and the first character of the decimal symbol get through.
            // Any other key is swallowed.
            if ((!Char.IsNumber(e.KeyChar)) && (e.KeyChar != (Char)(Keys.Back)) && (e.KeyChar != Form1.decimalsymbol[0]))
            {
                e.Handled = true;
            }
        }

        private void IndtextBox2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((!Char.IsNumber(e.KeyChar)) && (e.KeyChar != (Char)(Keys.Back)) && (e.KeyChar != Form1.decimalsymbol[0]))
            {
                e.Handled = true;
            }
        }

        private void IndtextBox3_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((!Char.IsNumber(e.KeyChar)) && (e.KeyChar != (Char)(Keys.Back)) && (e.KeyChar != Form1.decimalsymbol[0]))
            {
                e.Handled = true;
            }
        }

        private void IndtextBox4_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((!Char.IsNumber(e.KeyChar)) && (e.KeyChar != (Char)(Keys.Back)) && (e.KeyChar != Form1.decimalsymbol[0]))
            {
                e.Handled = true;
            }
        }

        private void IndtextBox5_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((!Char.IsNumber(e.KeyChar)) && (e.KeyChar != (Char)(Keys.Back)) && (e.KeyChar != Form1.decimalsymbol[0]))
            {
                e.Handled = true;
            }
        }
        #endregion

        #region Favoriler
        private bool SkKullanAddCheck(int tmpValue)
        {
            if (((DataTable)this.skdataGrid1.DataSource).Select(string.Format("ITEMREF = {0}", tmpValue)).Length == 0)
            {
                return false;
            }
            return true;
        }

        private void skbutton1_Click(object sender, System.EventArgs e)
        {
            skKullanilanGridLoad(Form1.mydll.GetDataTable("SELECT FV.ITEMREF, ITEMS.CODE, ITEMS.NAME FROM ITEMS ITEMS WITH (NOLOCK) INNER JOIN BS_FAVORITES FV WITH (NOLOCK) ON ITEMS.LOGICALREF = FV.ITEMREF"));
            this.skpanel.Visible = true;
        }

        private void skbutton2_Click(object sender, System.EventArgs e)
        {
            // Adds the current item only when it was selected without error, is non-zero, and is
            // not already in the loaded favourites grid. RELATEDCLCARDREF is always 0.
            if ((!malzemedehataolustu) && (itemref != 0) && (!SkKullanAddCheck(this.itemref)))
            {
                Form1.mydll.PutDataTable(
                   string.Format("INSERT BS_FAVORITES (RELATEDCLCARDREF, ITEMREF) VALUES ( {0},{1} )",
                    0, this.itemref)
                   );
                // The grid is reloaded from the database, then the last row is selected.
                skbutton1_Click(sender, e); //Tabloyu tekrar doldurdum hatadan korunmak icin
                this.skdataGrid1.CurrentRowIndex = ((DataTable)this.skdataGrid1.DataSource).Rows.Count - 1;
            }
        }

        private void skbutton3_Click(object sender, System.EventArgs e)
        {
            try
            {
                DataRow rw = ((DataTable)this.skdataGrid1.DataSource).Rows[this.skdataGrid1.CurrentCell.RowNumber];
                // The database row is deleted first. Delete plus AcceptChanges then removes the
                // grid row at once instead of leaving it in Deleted state. Any failure, such as no
                // current row, is ignored.
                Form1.mydll.PutDataTable(
                   string.Format("DELETE FROM BS_FAVORITES WHERE RELATEDCLCARDREF = {0} AND ITEMREF = {1}",
                    0, (int)rw["ITEMREF"])
                   );
                rw.Delete();
                rw.AcceptChanges();
            }
            catch (System.Exception)
            {
            }
        }

        private void skbutton4_Click(object sender, System.EventArgs e)
        {
            // Clearing the source means the favourites are read again from the database on the
            // next open.
            this.skdataGrid1.DataSource = null;
            this.skpanel.Visible = false;
        }

        private void skdataGrid1_DoubleClick(object sender, System.EventArgs e)
        {
            skbutton5_Click(sender, e);
            this.skpanel.Visible = false;
            textBox9.Focus();
        }

        private void skbutton5_Click(object sender, System.EventArgs e)
        {
            // If the item cannot be selected, nothing is added and focus stays where it was.
            try
            {
                DataRow rw = ((DataTable)this.skdataGrid1.DataSource).Rows[skdataGrid1.CurrentCell.RowNumber];

                MultiSelect("items", (string)rw["CODE"], true, false);
            }
            catch (System.Exception)
            {
                return;
            }

            // Picking a favourite adds it as a line only when automatic adding is on.
            if ((!malzemedehataolustu) && (itemref != 0) && (satiraotomatikekle))
            {
                button5_Click(sender, e);
            }
            this.skdataGrid1.Focus();
        }
        #endregion

        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            switch ((sender as TabControl).SelectedIndex)
            {
                // In module 12, a total of "0" or " " forces the first option of comboBox6 and
                // locks it.
                case 3:
                    if (Form1.AppModule == 12)
                    {
                        if (textBox6.Text.Equals("0") || textBox6.Text.Equals(" "))
                        {
                            this.comboBox6.SelectedIndex = 0;
                            this.comboBox6.Enabled = false;
                        }
                        else
                        {
                            this.comboBox6.Enabled = true;
                        }
                    }
                    break;
                // The currency tab recomputes its values whenever it is opened with DovizPanel
                // set.
                case 4:
                    if (DovizPanel)
                    {
                        dovizhesapla();
                    }
                    break;
            }
        }

        private void textBox7_GotFocus(object sender, System.EventArgs e)
        {
            Form1.inputPanel1.Enabled = true;
        }

        private void textGenexp1_GotFocus(object sender, System.EventArgs e)
        {
            Form1.inputPanel1.Enabled = true;
        }
        #region Doviz Bilgileri

        private void textBox27_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((!Char.IsNumber(e.KeyChar)) && (e.KeyChar != (Char)(Keys.Back)) && (e.KeyChar != Form1.decimalsymbol[0]))
            {
                e.Handled = true;
            }

            //sadece bir adet ondalık işareti olsun
            if ((e.KeyChar == Form1.decimalsymbol[0]) && (textBox27.Text.IndexOf(Form1.decimalsymbol[0]) != -1))
            {
                e.Handled = true;
            }
        }

        private void textBox28_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((!Char.IsNumber(e.KeyChar)) && (e.KeyChar != (Char)(Keys.Back)) && (e.KeyChar != Form1.decimalsymbol[0]))
            {
                e.Handled = true;
            }

            //sadece bir adet ondalık işareti olsun
            if ((e.KeyChar == Form1.decimalsymbol[0]) && (textBox28.Text.IndexOf(Form1.decimalsymbol[0]) != -1))
            {
                e.Handled = true;
            }
        }

        private void comboBox8_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Failures are swallowed. If the cast of SelectedValue or the rate lookup fails,
                // textBox28 keeps its old value.
                textBox28.Text = Form1.mydll.GetDailyExchanges((short)comboBox8.SelectedValue, this.dateTimePicker1.Value).ToString();
                dovizhesapla();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Doviz is reset first so values from a previous currency do not remain. Empty or
        /// unparsable boxes count as 0, and a zero rate or total gives 0 instead of dividing. For
        /// example, a total of 1000 at rate 4 gives 250.
        /// </summary>
        private void dovizhesapla()
        {
            Doviz.Reset();

            textBox29.Text = string.Empty;

            // Boş ya da yalnız ondalık işareti olan kutu 0 sayılır.
            double toplam;
            double.TryParse(this.textBox6.Text, out toplam);
            double.TryParse(this.textBox27.Text, out Doviz.reportRate);
            Doviz.reportNet = ((Doviz.reportRate != 0) && (toplam != 0)) ? Form1.mydll.RoundToNearest(toplam / Doviz.reportRate, 2) : 0;
            this.textBox30.Text = Doviz.reportNet.ToString();

            // The transaction-currency amount is computed only when the chosen currency differs
            // from financialPerlocalctype. Otherwise textBox29 stays empty from the reset above.
            if (Form1.globalVal.financialPerlocalctype != (short)comboBox8.SelectedValue)
            {
                Doviz.trCurr = (short)comboBox8.SelectedValue;
                double.TryParse(this.textBox28.Text, out Doviz.trRate);

                Doviz.trNet = ((Doviz.trRate != 0) && (toplam != 0)) ? Form1.mydll.RoundToNearest(toplam / Doviz.trRate, 2) : 0;
                this.textBox29.Text = Doviz.trNet.ToString();
            }
        }

        private void textBox27_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            dovizhesapla();
        }

        private void textBox28_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            dovizhesapla();
        }
        #endregion

        #region Fiyat türü ve indirim tutarı
        private void radioButton_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        private void textBox31_GotFocus(object sender, System.EventArgs e)
        {
            // Entering the box discards its previous value.
            this.textBox31.Text = "";
        }

        private void textBox31_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((!Char.IsNumber(e.KeyChar)) && (e.KeyChar != (Char)(Keys.Back)) && (e.KeyChar != Form1.decimalsymbol[0]))
            {
                e.Handled = true;
            }

            //sadece bir adet ondalık işareti olsun
            if ((e.KeyChar == Form1.decimalsymbol[0]) && (textBox31.Text.IndexOf(Form1.decimalsymbol[0]) != -1))
            {
                e.Handled = true;
            }
        }
        #endregion

        private void button30_Click(object sender, System.EventArgs e)
        {
            if (((DataTable)dataGrid1.DataSource).Rows.Count != 0)
            {
                DataRow rw = ((DataTable)dataGrid1.DataSource).Rows[dataGrid1.CurrentCell.RowNumber];
                // Only configurable lines toggle the variant panel, which shows the line's current
                // variant.
                if ((short)rw["CANCONFIGURE"] == 1)
                {
                    this.panel9.Visible = !this.panel9.Visible;
                    this.VarGridLoad(Form1.mydll.GetDataTable("SELECT CODE, NAME FROM VARIANT WITH (NOLOCK) WHERE LOGICALREF=" + (int)rw["VARIANTREF"]));
                }
            }
            else
            {
                this.panel9.Visible = false;
            }
        }

        private void button32_Click(object sender, System.EventArgs e)
        {
            this.panel9.Visible = false;
        }

        private void button31_Click(object sender, System.EventArgs e)
        {
            DataRow rw = ((DataTable)this.dataGrid1.DataSource).Rows[dataGrid1.CurrentCell.RowNumber];
            using (FormVar fv = new FormVar((int)rw["STOCKREF"]))
            {
                fv.Text = "Variant Listesi";
                fv.ControlBox = false;
                fv.MaximizeBox = false;
                fv.MinimizeBox = false;
                fv.TopMost = true;
                if (fv.ShowDialog() == DialogResult.OK)
                {
                    // A cancelled dialog or an empty selection leaves VARIANTREF unchanged.
                    if (fv.ReturnSelVarValue.HasValue)
                    {
                        rw["VARIANTREF"] = fv.ReturnSelVarValue;
                        dataGrid3.DataSource = Form1.mydll.GetDataTable("SELECT CODE, NAME FROM VARIANT WITH (NOLOCK) WHERE LOGICALREF=" + (int)rw["VARIANTREF"]);
                    }
                }
            }
        }

        struct extDef
        {
            public string ozelKodu;
            public string grupKodu;
        };

        /// <summary>
        /// Toggles between a tall grid (top 0, height 237) and a short one (top 141, height 96).
        /// Both end at 237, so the bottom edge stays fixed. The button text shows the current
        /// state.
        /// </summary>
        private void ButUzat_Click(object sender, System.EventArgs e)
        {
            if (!daraltUzat)
            {
                this.dataGrid1.Location = new System.Drawing.Point(2, 0);
                this.dataGrid1.Size = new System.Drawing.Size(230, 237);
                this.ButUzat.Text = "D";
            }
            else
            {
                this.dataGrid1.Location = new System.Drawing.Point(2, 141);
                this.dataGrid1.Size = new System.Drawing.Size(230, 96);
                this.ButUzat.Text = "U";
            }

            daraltUzat = !daraltUzat;
        }

        private void comboIndPro_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only the first option keeps the discount controls enabled.
            if (comboIndPro.SelectedIndex == 0)
            {
                this.button10.Enabled = true;
                this.button28.Enabled = true;
                this.comboBox13.Enabled = true;
                this.textBox31.Enabled = true;
            }
            else
            {
                this.button10.Enabled = false;
                this.button28.Enabled = false;
                this.comboBox13.Enabled = false;
                this.textBox31.Enabled = false;
            }
        }

        private void buttonMove_Click(object sender, System.EventArgs e)
        {
            try
            {
                DataRow rw = ((DataTable)this.dataGrid1.DataSource).Rows[dataGrid1.CurrentCell.RowNumber];
                // Only LINETYPE 0 lines are loaded back into the entry fields, then button6_Click
                // runs. Errors are shown rather than swallowed.
                if ((short)rw["LINETYPE"] == 0)
                {
                    MultiSelect("items", (string)rw["Kodu"], true, false);
                    this.textBox32.Text = string.Empty;
                    this.textBox9.Text = rw["AMOUNT"].ToString();
                    comboBox7.SelectedItem = rw["Birim"].ToString();
                    this.textBox22.Text = rw["PRICE"].ToString();
                    button6_Click(sender, e);
               }
            }

            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        private void btRfid_Click(object sender, System.EventArgs e)
        {
            using (FormRFID formRFIDUnit = new FormRFID())
            {
                formRFIDUnit.ControlBox = false;
                formRFIDUnit.MinimizeBox = false;
                formRFIDUnit.TopMost = true;
                DialogResult dr = formRFIDUnit.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    string sonuc = "";
                    ListView lw = formRFIDUnit.listView_Result;

                    System.Collections.Hashtable barkodSirala = new System.Collections.Hashtable();
                    string start = Form1.getRfidStartValue("Start");
                    string width = Form1.getRfidStartValue("Width");

                    // Each tag's item code is taken from the Start/Width slice of its barcode. If
                    // Start or Width cannot be parsed, or the slice is out of range, the slice
                    // stays empty.
                    for (int i = 0; i < lw.Items.Count; i++)
                    {
                        string barkod = lw.Items[i].SubItems[0].Text.Trim();
                        string rfidBarkodStr = "";
                        if (start.Length > 0)
                        {
                            if (start.Length < barkod.Length)
                            {
                                try
                                {
                                    rfidBarkodStr = barkod.Substring(short.Parse(start), short.Parse(width));
                                }
                                catch
                                {
                                }
                            }
                        }
                        string SQL = @"SELECT I.CODE FROM ITEMS I, UNITBARCODE U WHERE I.LOGICALREF=U.ITEMREF AND U.BARCODE LIKE '" + rfidBarkodStr.Replace("'", "''") + "'";
                        try
                        {
                            // Rows[0] throws when no unit barcode matches. The raw tag is then
                            // listed as a problem barcode.
                            DataRow dr3 = Form1.mydll.GetDataTable(SQL).Rows[0];
                            // Counts tags per item code, so three tags of the same item give one
                            // entry with count 3.
                            if (!barkodSirala.ContainsKey(dr3["CODE"].ToString().Trim()))
                                barkodSirala.Add(dr3["CODE"].ToString().Trim(), 1);
                            else
                                barkodSirala[dr3["CODE"].ToString().Trim()] = (short.Parse(barkodSirala[dr3["CODE"].ToString().Trim()].ToString()) + 1);
                        }
                        catch
                        {
                            sonuc += barkod + "\r\n";
                        }
                    }

                    // Hashtable order is not defined, so items are processed in no fixed order.
                    // textBox9 is set to the tag count before the item is selected, so that count
                    // is the quantity.
                    foreach (System.Collections.DictionaryEntry de in barkodSirala)
                    {
                        textBox9.Text = de.Value.ToString();
                        MultiSelect("items", de.Key.ToString(), false, true);

                        // Items that fail selection are listed with the unread tags in one message
                        // at the end.
                        if (malzemedehataolustu)
                        {
                            sonuc += de.Key.ToString() + "\r\n";
                        }
                        else
                        {
                            if (itemref != 0)
                            {
                                if (satiraotomatikekle)
                                {
                                    button5_Click(sender, e);
                                }
                            }
                        }
                    }

                    barkodSirala.Clear();
                    barkodSirala = null;
                    if (sonuc.Length > 0)
                        MessageBox.Show(sonuc, "Sorunlu Barkodlar", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }
        }
    }
}
