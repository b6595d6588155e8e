/*
 * Keeps the line list of a document-entry screen in memory and edits it. The constructor builds
 * DataTables for document lines, serial/lot codes and two error lists, binds combo boxes to
 * database lookups and reads two terminal settings. After a barcode is scanned, the item's fields
 * (itemref, ItemCode, unit factors, price) are filled. button5 then turns them into a StLine row,
 * and NewCalc refreshes the line totals and the document total. Serial codes live in SeriLot,
 * keyed by the line's STOCKREF and LOGICALREF, and deleting a line also deletes its serials.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using System.Windows.Forms;
using Galravia.Objects;

namespace Galravia.Mobile
{
    /// <summary>
    /// Belge giriş ekranının alanları, tabloları ve satır işlemleri.
    /// </summary>
    public partial class Form11
    {
        /// <summary>
        /// Item found by the last scan; 0 means none, and button5 then adds nothing.
        /// </summary>
        private int itemref;
        private short item_tracktype;
        private short item_cardtype;
        private int item_variantref;
        private short item_CanConfigure;
        private double SellVat;
        private string ItemCode = string.Empty;
        private string ItemName = string.Empty;
        /// <summary>
        /// Unit conversion factors written by Form1.itmunita for the selected unit; 1.0 until the
        /// first lookup.
        /// </summary>
        private double Convfact1 = 1.0;
        private double Convfact2 = 1.0;
        /// <summary>
        /// Price text for the scanned unit, which itmunita turns into the base-unit price.
        /// </summary>
        private string CokluBirimIcinFiyat = string.Empty;
        private double anaBirimFiyat;
        /// <summary>
        /// When true, itmunita reuses the stored anaBirimFiyat instead of deriving it again, and
        /// unit changes recalculate the price.
        /// </summary>
        private bool itmunitailkkez;
        private bool malzemedehataolustu;
        private string unitadi = string.Empty;
        private extDef extdef;
        private string AmbarTransIcinFiyat = string.Empty;
        private string caricode = string.Empty;
        private string carispecode = string.Empty;
        private string teraziBarkodOneki = string.Empty;
        private bool satiraotomatikekle;
        private bool daraltUzat;
        private bool DovizPanel = true;
        /// <summary>
        /// Running line number used as LOGICALREF. It is only incremented in this file, so a
        /// deleted line's number is never given to a later line and its serials cannot attach to
        /// one.
        /// </summary>
        private int satirNo;
        private DovizBilgi satDoviz = new DovizBilgi();
        private DovizBilgi Doviz = new DovizBilgi();
        /// <summary>
        /// Column order here must match the positional values in button5's Rows.Add call.
        /// </summary>
        private DataTable StLine = new DataTable("StLine");
        private DataTable SeriLot = new DataTable("SeriLot");
        private DataTable SeriLotError = new DataTable("SeriLotError");
        private DataTable VaryantError = new DataTable("VaryantError");
        private BaseForm duzen;

        public Form11()
        {
            InitializeComponent();
            duzen = new BaseForm(this);
            StLine.Columns.Add("Tür", typeof(string));
            StLine.Columns.Add("Kodu", typeof(string));
            StLine.Columns.Add("Açıklama", typeof(string));
            StLine.Columns.Add("Birim", typeof(string));
            StLine.Columns.Add("AMOUNT", typeof(double));
            StLine.Columns.Add("PRICE", typeof(double));
            StLine.Columns.Add("TOTAL", typeof(double));
            StLine.Columns.Add("STOCKREF", typeof(int));
            StLine.Columns.Add("LOGICALREF", typeof(int));
            StLine.Columns.Add("LINETYPE", typeof(short));
            StLine.Columns.Add("TRACKTYPE", typeof(short));
            StLine.Columns.Add("CANCONFIGURE", typeof(short));
            StLine.Columns.Add("VARIANTREF", typeof(int));
            SeriLot.Columns.Add("ITEMREF", typeof(int));
            SeriLot.Columns.Add("PARENTLNREF", typeof(int));
            SeriLot.Columns.Add("CODE", typeof(string));
            // Both error tables get the same two columns so one grid can show either.
            foreach (DataTable hata in new[] { SeriLotError, VaryantError })
            {
                hata.Columns.Add("Kodu", typeof(string));
                hata.Columns.Add("Açıklama", typeof(string));
            }
            dataGrid1.DataSource = StLine;

            comboBox5.Items.AddRange(new object[] { "KDV Hariç", "KDV Dahil" });
            comboBox5.SelectedIndex = 0;
            comboBox6.Items.AddRange(new object[] { "Açık", "Kapalı" });
            comboBox6.SelectedIndex = 0;
            comboIndPro.Items.AddRange(new object[] { "İndirim", "Promosyon" });
            comboBox13.Items.AddRange(new object[] { "Yüzde", "Tutar" });
            // comboBox14 items are stored as "NR&NAME", with the trimmed warehouse name after the
            // ampersand.
            foreach (DataRow dr in Form1.mydll.GetDataTable("SELECT NR, NAME FROM L_CAPIWHOUSE WHERE FIRMNR=" + Form1.mydll.Firmnr + " ORDER BY NR").Rows)
                comboBox14.Items.Add(dr["NR"] + "&" + ((string)dr["NAME"]).Trim());
            if (comboBox14.Items.Count > 0)
                comboBox14.SelectedIndex = 0;
            Bagla(comboBox1, Form1.mydll.GetDataTable("SELECT CODE, SPECODE, DEFINITION_ FROM CLCARD ORDER BY CODE"), "CODE", "CODE");
            Bagla(comboBox22, Form1.mydll.GetDataTable("SELECT DISTINCT GRPREF FROM PRCLIST WHERE GRPREF <> 0 ORDER BY GRPREF"), "GRPREF", "GRPREF");
            Bagla(comboBox8, Form1.mydll.GetDataTable("SELECT CURTYPE, CURCODE FROM L_CURRENCYLIST ORDER BY CURTYPE"), "CURCODE", "CURTYPE");
            // comboBox8 shows CURCODE but holds CURTYPE as its value, so the preset is matched
            // against currency types.
            comboBox8.SelectedValue = Form1.globalVal.financialPerlocalctype;

            // Only two settings are read: number 34 gives teraziBarkodOneki and number 35 gives
            // satiraotomatikekle.
            foreach (DataRow dr in Form1.mydll.GetDataTable("SELECT * FROM BS_TERMINAL_WORKINFO WITH (NOLOCK) WHERE MESSAGE_NUM IN (34,35)").Rows)
            {
                if (dr["MESSAGE_NUM"].ToString().Trim() == "34")
                    teraziBarkodOneki = dr["WORKVALUE"].ToString().Trim();
                if (dr["MESSAGE_NUM"].ToString().Trim() == "35")
                    satiraotomatikekle = dr["WORKVALUE"].ToString().Trim() == "EVET";
            }
        }

        private static void Bagla(ComboBox combo, DataTable dt, string display, string value)
        {
            combo.DataSource = dt;
            combo.DisplayMember = display;
            combo.ValueMember = value;
            // Starting with no selection keeps a row from being picked before the user chooses
            // one.
            combo.SelectedIndex = -1;
        }

        /// <summary>Başlıkta seçilen cari: fiyat aramasında önce cari kodu, sonra özel kodu kullanılır.</summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataRowView cari = comboBox1.SelectedItem as DataRowView;
            // With no selection, including the initial -1 that Bagla sets, both codes are cleared
            // to empty.
            caricode = cari == null ? string.Empty : cari["CODE"].ToString().Trim();
            carispecode = cari == null ? string.Empty : cari["SPECODE"].ToString().Trim();
        }

        /// <summary>Okutma Enter ile biter: barkodun malzemesi, birimi, fiyatı ve stoku ekrana gelir.</summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                // Marking the key as handled keeps the Enter character out of the text box.
                e.Handled = true;
                MultiSelect("barcode", textBox1.Text.Trim(), true, false);
            }
        }

        private void comboBox7_SelectedIndexChanged(object sender, EventArgs e)
        {
            // comboBox3 runs in parallel with comboBox7 and holds each unit's reference at the
            // same index.
            comboBox3.SelectedIndex = comboBox7.SelectedIndex;
            if (itmunitailkkez)
                itmunita();
        }

        /// <summary>
        /// Seçili birimin fiyatı. Aramanın sonunda bulunan fiyat seçili birime aittir; ana birim fiyatı bu birimin
        /// katsayılarıyla saklanır ve sonra seçilen her birimin fiyatı Form1.itmunita ile ondan hesaplanır.
        /// </summary>
        private void itmunita()
        {
            try
            {
                // The unit reference is the text before the first comma of the matching comboBox3
                // item.
                int birimRef = Convert.ToInt32(((string)comboBox3.Items[comboBox7.SelectedIndex]).Split(',')[0]);
                if (!itmunitailkkez)
                {
                    Form1.itmunita(itemref, birimRef, "0", out Convfact1, out Convfact2);
                    // Example: if Lg_Convfact returns 12 for the scanned unit's factors, a price
                    // of "24" gives a base price of 2.
                    anaBirimFiyat = Convert.ToDouble(CokluBirimIcinFiyat) / Form1.mydll.Lg_Convfact(Convfact1, Convfact2);
                }
                // The selected unit's price is always computed from the base price, whatever unit
                // the price was found in.
                textBox22.Text = Form1.itmunita(itemref, birimRef, anaBirimFiyat.ToString(), out Convfact1, out Convfact2);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Bulunan malzemeyi girilen miktar, birim ve fiyatla satır olarak ekler.</summary>
        private void button5_Click(object sender, EventArgs e)
        {
            if (malzemedehataolustu || itemref == 0)
                return;
            // An empty quantity means 1 and an empty price means 0, so a bare scan adds one unit
            // at no price.
            double miktar = textBox9.Text.Trim().Length == 0 ? 1 : Convert.ToDouble(textBox9.Text);
            double fiyat = textBox22.Text.Trim().Length == 0 ? 0 : Convert.ToDouble(textBox22.Text);
            // TOTAL is a 0.0 placeholder, and LOGICALREF gets the incremented satirNo, so the
            // first line is 1.
            StLine.Rows.Add("Malzeme", ItemCode, ItemName, comboBox7.Text, miktar, fiyat, 0.0, itemref, ++satirNo, (short)0,
                item_tracktype, item_CanConfigure, item_variantref);
            // Only the new last row needs its total computed, though the document total is summed
            // over all rows.
            NewCalc(StLine.Rows.Count - 1);
            // Clearing itemref keeps a second press from adding the same item again without a new
            // scan.
            itemref = 0;
            listBox2.Items.Clear();
            textBox9.Text = string.Empty;
            textBox22.Text = string.Empty;
        }

        /// <summary>Seçili satırı (ve seri numaralarını) siler.</summary>
        private void button6_Click(object sender, EventArgs e)
        {
            if (StLine.Rows.Count == 0)
                return;
            DataRow rw = StLine.Rows[dataGrid1.CurrentCell.RowNumber];
            // Serials are removed first, while the row is still in the table and its LOGICALREF
            // can be read.
            foreach (DataRow seri in SeriLot.Select("PARENTLNREF = " + (int)rw["LOGICALREF"]))
                SeriLot.Rows.Remove(seri);
            StLine.Rows.Remove(rw);
            // Starting from 0 recomputes every row before the total is summed again.
            NewCalc(0);
        }

        /// <summary>Satır tutarlarını verilen satırdan başlayarak yeniden hesaplar, belge toplamını textBox6'ya yazar.</summary>
        private void NewCalc(int ilkSatir)
        {
            // Rows before ilkSatir keep their stored TOTAL; the sum below still covers every row.
            // Example: AMOUNT 2 and PRICE 1.5 give TOTAL 3.
            for (int i = ilkSatir; i < StLine.Rows.Count; i++)
                StLine.Rows[i]["TOTAL"] = Form1.mydll.RoundToNearest((double)StLine.Rows[i]["AMOUNT"] * (double)StLine.Rows[i]["PRICE"], 2);
            textBox6.Text = Form1.mydll.RoundToNearest(StLine.Rows.Cast<DataRow>().Sum(r => (double)r["TOTAL"]), 2).ToString();
        }

        /// <summary>sltextBox'a yazılan seri numarasını seçili satıra ekler.</summary>
        private void slbutton1_Click(object sender, EventArgs e)
        {
            string kod = sltextBox.Text.Trim();
            DataRow rw = StLine.Rows[dataGrid1.CurrentCell.RowNumber];
            // The filter ties serials to both the item and the line, and its trailing space lets
            // the code condition be appended.
            string filtre = string.Format("(ITEMREF = {0}) AND (PARENTLNREF = {1}) ", (int)rw["STOCKREF"], (int)rw["LOGICALREF"]);
            // Single quotes are doubled for the DataTable expression. An empty code or one already
            // present for this line is not added, but the grid is still reloaded.
            if (kod.Length != 0 && SeriLot.Select(filtre + "AND (CODE = '" + kod.Replace("'", "''") + "')").Length == 0)
                SeriLot.Rows.Add((int)rw["STOCKREF"], (int)rw["LOGICALREF"], kod);
            sltextBox.Text = string.Empty;
            SeriLotGridLoad(filtre);
        }

        private void SeriLotGridLoad(string filtre)
        {
            // The view stays live over SeriLot and shows only current rows that match the line's
            // filter.
            sldataGrid1.DataSource = new DataView(SeriLot, filtre, null, DataViewRowState.CurrentRows);
        }

        private void ErrorGridLoad(DataTable hatalar)
        {
            msgdataGrid1.DataSource = hatalar;
        }

        private void skKullanilanGridLoad(DataTable favoriler)
        {
            skdataGrid1.DataSource = favoriler;
        }

        private void VarGridLoad(DataTable varyant)
        {
            dataGrid3.DataSource = varyant;
        }

        private TextBox IndirimKutusu(string ad)
        {
            // LINQ First throws if no TextBox in duzen.PlainControls has the given name.
            return duzen.PlainControls.OfType<TextBox>().First(t => t.Name == ad);
        }

        /// <summary>İndirim kutusunun değeri; boşsa 0.</summary>
        private double ComponentTextBoxValueGet(string ad)
        {
            string deger = IndirimKutusu(ad).Text.Trim();
            return deger.Length == 0 ? 0 : Convert.ToDouble(deger);
        }

        private void ComponentTextBoxValueSet(string ad)
        {
            IndirimKutusu(ad).Text = string.Empty;
        }
    }
}
