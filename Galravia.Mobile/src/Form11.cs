/*
 * Looks up a scanned barcode, RFID tag or item code, fills the form's per-item fields, and shows
 * the item's code, name and stock in listBox2. MultiSelect runs as a chain of stages: barcode
 * resolution, item card read, unit list, price search, on-hand stock, then unit selection through
 * itmunita. Each stage after the item card runs only while malzemedehataolustu is false and
 * itemref is nonzero, so the first stage that fails stops the rest. The price search tries several
 * PriceSelect filters in a fixed order and keeps the first nonzero price, converting prices of
 * other units to the main unit with the CONVFACT values. Form1 supplies the shared data object
 * mydll, the current module and document identifiers, and the price priority settings, while
 * cyphcodenum is a plain lookup from module number to a byte code.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using Galravia.Objects;
using Bornander.IconMenu;
using RFIDGalravia;
using Microsoft.WindowsMobile.Samples.Location;
using System.Net.NetworkInformation;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Galravia.Assembly;

namespace Galravia.Mobile
{
    public partial class Form11 : Form
    {
        /// <summary>
        /// BarcodeOrItems selects the path: "barcode" resolves Value through BarcodeControl first,
        /// and "items" treats Value as an item code. Any other string still reads the item card by
        /// code, but itemref stays 0, so the unit, price and stock stages are skipped. msgView only
        /// controls the not-found message box. rfid turns off the scale prefix and length trimming
        /// and forces the unit-code lookup.
        /// </summary>
        private void MultiSelect(string BarcodeOrItems, string Value, bool msgView, bool rfid)
        {
            Cursor.Current = Cursors.WaitCursor;
            DataRow row = null;
            int unitSetRef = 0;
            int unitLineRef = 0;
            int mainUnitRef = 0;
            short unitLineNr = 1;
            // Every per-item field is reset first, so a failed lookup cannot leave the previous
            // item's values in place. comboBox7 is re-enabled, and the currency box defaults to TL
            // until a price row supplies its own currency.
            this.itemref = 0;
            this.item_tracktype = 0;
            this.item_cardtype = 0;
            this.item_variantref = 0;
            this.item_CanConfigure = 0;
            this.SellVat = 0.0;
            this.ItemCode = string.Empty;
            this.ItemName = string.Empty;
            this.Convfact1 = 1.0;
            this.Convfact2 = 1.0;
            this.CokluBirimIcinFiyat = string.Empty;
            this.itmunitailkkez = false;
            this.malzemedehataolustu = false;
            bool itemFound = true;
            this.comboBox7.Enabled = true;
            this.satDoviz.Reset();
            this.textBox23.Text = "TL";
            try
            {
                if (BarcodeOrItems == "barcode")
                {
                    string Barcode = Value;
                    bool UseWithUnitCode = false;
                    // When the first two characters match teraziBarkodOneki, only the first 7 characters are
                    // looked up. The next 5 digits, divided by 1000, go into textBox9, so "01250"
                    // gives 1.25. A non-numeric part throws into the outer catch.
                    if (!rfid && Form1.ExtSubstring.SafeSubstring(Value, 0, 2) == teraziBarkodOneki.Trim())
                    {
                        Barcode = Form1.ExtSubstring.SafeSubstring(Value, 0, 7);

                        textBox9.Text = Convert.ToString(Convert.ToDouble(Form1.ExtSubstring.SafeSubstring(Value, 7, 5)) / 1000.0);
                        UseWithUnitCode = true;
                    }
                    // This check runs after the scale prefix check and uses the full Value, so for
                    // a 16 or 17 character code it replaces any scale trimming and drops the last
                    // 8 characters. A 17 character value keeps its first 9 characters, and
                    // UseWithUnitCode keeps whatever the scale check set.
                    if (!rfid && (Value.Length.Equals(16) || Value.Length.Equals(17)))
                    {
                        Barcode = Value.Substring(0, Value.Length - 8);
                    }
                    if (rfid)
                        UseWithUnitCode = true;
                    try
                    {
                        // Rows[0] throws when BarcodeControl returns no rows, which lands in the
                        // catch below and marks the item as not found. UNITLINEREF is kept so the
                        // scanned unit can be preselected and priced later.
                        row = Form1.mydll.BarcodeControl(Barcode, UseWithUnitCode).Rows[0];
                        this.itemref = (int)row["ITEMREF"];
                        unitLineRef = (int)row["UNITLINEREF"];
                        try
                        {
                            // A missing or null VARIANTREF makes the cast throw, so the variant
                            // falls back to 0 without failing the scan.
                            this.item_variantref = (int)row["VARIANTREF"];
                        }
                        catch (Exception ex)
                        {
                            this.item_variantref = 0;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Clearing itemref and setting both flags blocks every later stage, and
                        // focus returns to textBox1 for the next scan.
                        this.itemref = 0;
                        this.item_variantref = 0;
                        itemFound = false;
                        this.malzemedehataolustu = true;
                        if (msgView)
                        {
                            MessageBox.Show(Form1.mydll.MessageShow(3, Form1.Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }
                        this.textBox1.Focus();
                    }
                }
                // On the items path both flags are still in their reset state, so this stage
                // always runs there; the barcode path reaches it only after BarcodeControl found a
                // row.
                if (!this.malzemedehataolustu && itemFound)
                {
                    try
                    {
                        string searchValue = string.Empty;
                        string searchField = string.Empty;
                        if (BarcodeOrItems == "barcode")
                        {
                            searchValue = this.itemref.ToString();
                            searchField = "logicalref";
                        }
                        else
                        {
                            searchValue = Value;
                            searchField = "code";
                        }
                        // The column name comes from one of two fixed strings, while the searched
                        // value is passed as @p1. For barcodes the item is found by the itemref
                        // that BarcodeControl returned, and Rows[0] throws when nothing matches.
                        row = Form1.mydll.ItemInfo(Form1.CyphCodeSelect(1), "", "", "(ITEMS." + searchField + "=@p1)", new SqlCeParameter("@p1", searchValue)).Rows[0];
                        this.listBox2.Items.Clear();
                        this.listBox2.Items.Add((string)row["code"]);
                        this.listBox2.Items.Add((string)row["name"]);
                        if (BarcodeOrItems == "items")
                            this.itemref = (int)row["LOGICALREF"];
                        this.ItemCode = (string)row["code"];
                        this.ItemName = (string)row["name"];
                        this.extdef.ozelKodu = "Ö:" + (string)row["SPECODE"];
                        this.extdef.grupKodu = "G:" + (string)row["STGRPCODE"];
                        // The VAT column depends on module and document type. Modules 15 and 16
                        // use SELLVAT for Dociden 1 and VAT for 2. Other modules use SELLVAT for 7
                        // and 8, VAT for 1, and RETURNVAT for 2, 3 and 6. Any other combination
                        // leaves SellVat at 0.
                        if (Form1.AppModule == 15 || Form1.AppModule == 16)
                        {
                            if (Form1.Dociden == 1)
                                this.SellVat = (double)row["SELLVAT"];
                            if (Form1.Dociden == 2)
                                this.SellVat = (double)row["VAT"];
                        }
                        else
                        {
                            if (Form1.Dociden == 8 || Form1.Dociden == 7)
                                this.SellVat = (double)row["SELLVAT"];
                            if (Form1.Dociden == 1)
                                this.SellVat = (double)row["VAT"];
                            if (Form1.Dociden == 2 || Form1.Dociden == 3 || Form1.Dociden == 6)
                                this.SellVat = (double)row["RETURNVAT"];
                        }
                        unitSetRef = (int)row["UNITSETREF"];
                        this.item_tracktype = (short)row["TRACKTYPE"];
                        this.item_cardtype = (short)row["CARDTYPE"];
                        this.item_CanConfigure = (short)row["CANCONFIGURE"];
                    }
                    catch (Exception ex)
                    {
                        // A missing row or a failed cast here stops all later stages without
                        // showing a message.
                        this.malzemedehataolustu = true;
                    }
                }
                if (!this.malzemedehataolustu && this.itemref != 0)
                {
                    byte unitIndex = 0;
                    this.comboBox7.Items.Clear();
                    this.comboBox3.Items.Clear();
                    try
                    {
                        // Both combo boxes get one entry per unit in the same order, so an index
                        // chosen in one matches the other, and unitIndex counts that position.
                        foreach (DataRow dataRow in Form1.mydll.UnitSelect(unitSetRef).Rows)
                        {
                            this.comboBox7.Items.Add((string)dataRow["code"]);
                            this.comboBox3.Items.Add((int)dataRow["LOGICALREF"] + "," + (string)dataRow["CODE"] + "," + (int)dataRow["UNITSETREF"] + "," + (short)dataRow["LINENR"]);
                            if (BarcodeOrItems == "items" && (short)dataRow["LINENR"] == 1)
                                this.unitadi = (string)dataRow["code"];
                            // On the barcode path, the row whose LOGICALREF equals the scanned
                            // UNITLINEREF is selected in both boxes. Its LINENR decides later
                            // whether the scanned unit gets its own price lookup.
                            if (BarcodeOrItems == "barcode" && unitLineRef == (int)dataRow["LOGICALREF"])
                            {
                                this.comboBox7.SelectedIndex = unitIndex;
                                this.comboBox3.SelectedIndex = unitIndex;
                                unitLineNr = (short)dataRow["LINENR"];
                            }
                            // The LINENR 1 unit is the main unit that most price lookups use; if
                            // no such row exists, mainUnitRef stays 0.
                            if ((short)dataRow["LINENR"] == 1)
                                mainUnitRef = (int)dataRow["LOGICALREF"];
                            ++unitIndex;
                        }
                    }
                    catch (Exception ex)
                    {
                        this.malzemedehataolustu = true;
                    }
                }
                if (!this.malzemedehataolustu && this.itemref != 0)
                {
                    byte priceType = 0;
                    // Modules 2, 11, 6 and 16 use price type 1 and modules 3, 12, 8 and 15 use
                    // type 2. Module 4 picks by AmbarTransIcinFiyat. Any other module leaves
                    // priceType at 0, so the priority and order strings stay empty and cyphCode
                    // stays 0.
                    if (Form1.AppModule == 2 || Form1.AppModule == 11 || Form1.AppModule == 6 || Form1.AppModule == 16)
                        priceType = 1;
                    if (Form1.AppModule == 3 || Form1.AppModule == 12 || Form1.AppModule == 8 || Form1.AppModule == 15)
                        priceType = 2;
                    if (Form1.AppModule == 4)
                    {
                        if (this.AmbarTransIcinFiyat == "Satış Fiyatı")
                            priceType = 2;
                        else
                            priceType = 1;
                    }
                    int groupRef = 0;
                    // groupRef is passed only to the group price lookup, and only when a group is
                    // selected in comboBox22.
                    if (this.comboBox22.SelectedIndex != -1)
                        groupRef = Convert.ToInt32(this.comboBox22.SelectedValue);
                    try
                    {
                        string receipprcpriorytnr = string.Empty;
                        string receipprcordernr = string.Empty;
                        byte cyphCode = 0;
                        // Type 1 takes the receipprc priority and order settings and type 2 the
                        // salesprc ones, each with its own code for CyphCodeSelect.
                        if (priceType == 1)
                        {
                            receipprcpriorytnr = Form1.receipprcpriorytnr;
                            receipprcordernr = Form1.receipprcordernr;
                            cyphCode = 123;
                        }
                        if (priceType == 2)
                        {
                            receipprcpriorytnr = Form1.salesprcpriorytnr;
                            receipprcordernr = Form1.salesprcordernr;
                            cyphCode = 124;
                        }
                        try
                        {
                            DataRow dataRow;
                            try
                            {
                                // dataRow holds the row from the most recent PriceSelect that
                                // returned a row, even if its price was 0, and the fields after
                                // the lookups are read from it.
                                dataRow = null;
                                double price = 0.0;
                                // Lookup order is customer code, customer special code, price
                                // group, scanned unit, priority and order settings, then the other
                                // units. Each step runs only while price is still 0, so a stored
                                // price of exactly 0 counts as not found. An empty result throws
                                // on Rows[0] and is skipped silently.
                                if (this.caricode.Length != 0)
                                {
                                    try
                                    {
                                        dataRow = Form1.mydll.PriceSelect(this.itemref, mainUnitRef, priceType, 0, string.Empty, string.Empty, string.Empty, Form1.CyphCodeSelect(cyphCode), this.caricode).Rows[0];
                                        price = (double)dataRow["PRICE"];
                                    }
                                    catch (Exception ex)
                                    {
                                    }
                                }
                                if (price == 0.0)
                                {
                                    if (this.carispecode.Length != 0)
                                    {
                                        try
                                        {
                                            dataRow = Form1.mydll.PriceSelect(this.itemref, mainUnitRef, priceType, 0, this.carispecode, string.Empty, string.Empty, Form1.CyphCodeSelect(cyphCode), string.Empty).Rows[0];
                                            price = (double)dataRow["PRICE"];
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }
                                }
                                if (price == 0.0)
                                {
                                    if (groupRef != 0)
                                    {
                                        try
                                        {
                                            dataRow = Form1.mydll.PriceSelect(this.itemref, mainUnitRef, priceType, groupRef, string.Empty, string.Empty, string.Empty, Form1.CyphCodeSelect(cyphCode), string.Empty).Rows[0];
                                            price = (double)dataRow["PRICE"];
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }
                                }
                                // Unlike the other steps, the scanned unit's price is looked up
                                // whenever that unit is not LINENR 1, and it replaces any price
                                // found above. On the items path unitLineNr stays 1, so this step
                                // is skipped.
                                if (unitLineNr != 1)
                                {
                                    try
                                    {
                                        dataRow = Form1.mydll.PriceSelect(this.itemref, unitLineRef, priceType, 0, string.Empty, string.Empty, string.Empty, Form1.CyphCodeSelect(cyphCode), string.Empty).Rows[0];
                                        price = (double)dataRow["PRICE"];
                                        try
                                        {
                                            string query = "SELECT CONVFACT1, CONVFACT2 FROM " + Form1.mydll.tableName("ITMUNITA", false) + " WHERE (ITEMREF=" + this.itemref + ") AND (UNITLINEREF=" + unitLineRef + ")";
                                            DataRow convRow = Form1.mydll.GetDataTable(query).Rows[0];
                                            // The unit price is brought to the main unit: when
                                            // CONVFACT1 is larger, it is multiplied by CONVFACT1,
                                            // otherwise divided by CONVFACT2. A price of 24 with
                                            // factors 1 and 12 becomes 2, and with factors 12 and
                                            // 1 becomes 288. If the factor query fails, the
                                            // unconverted price is kept.
                                            if ((double)convRow["CONVFACT1"] > (double)convRow["CONVFACT2"])
                                                dataRow["PRICE"] = (double)dataRow["PRICE"] * (double)convRow["CONVFACT1"];
                                            else
                                                dataRow["PRICE"] = (double)dataRow["PRICE"] / (double)convRow["CONVFACT2"];
                                            price = (double)dataRow["PRICE"];
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                    }
                                }
                                if (price == 0.0)
                                {
                                    try
                                    {
                                        dataRow = Form1.mydll.PriceSelect(this.itemref, mainUnitRef, priceType, 0, string.Empty, receipprcpriorytnr, receipprcordernr, Form1.CyphCodeSelect(cyphCode), string.Empty).Rows[0];
                                        price = (double)dataRow["PRICE"];
                                    }
                                    catch (Exception ex)
                                    {
                                    }
                                }
                                if (price == 0.0)
                                {
                                    try
                                    {
                                        // As a last resort, units above the main one are tried in
                                        // LINENR order. The first unit with a nonzero price is
                                        // converted the same way and ends the loop. If no unit has
                                        // a price, dataRow is the last row tried.
                                        string query = "SELECT * FROM " + Form1.mydll.tableName("ITMUNITA", false) + " WHERE (ITEMREF=" + this.itemref + ") AND LINENR > 1 ORDER BY LINENR";
                                        foreach (DataRow unitRow in Form1.mydll.GetDataTable(query).Rows)
                                        {
                                            try
                                            {
                                                dataRow = Form1.mydll.PriceSelect(this.itemref, (int)unitRow["UNITLINEREF"], priceType, 0, string.Empty, string.Empty, string.Empty, Form1.CyphCodeSelect(cyphCode), string.Empty).Rows[0];
                                                price = (double)dataRow["PRICE"];
                                                if (price != 0.0)
                                                {
                                                    if ((double)unitRow["CONVFACT1"] > (double)unitRow["CONVFACT2"])
                                                        dataRow["PRICE"] = (double)dataRow["PRICE"] * (double)unitRow["CONVFACT1"];
                                                    else
                                                        dataRow["PRICE"] = (double)dataRow["PRICE"] / (double)unitRow["CONVFACT2"];
                                                    break;
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                    }
                                }
                                // The fields are filled from dataRow rather than from price. When
                                // no lookup returned a row, dataRow is still null, reading it
                                // throws, and the catch writes 0 to textBox22.
                                this.CokluBirimIcinFiyat = dataRow["PRICE"].ToString().Trim();
                                this.textBox23.Text = Form1.mydll.GetCurrencyCode((short)dataRow["CURRENCY"]);
                                this.satDoviz.priceCurrency = (short)dataRow["CURRENCY"];
                                this.satDoviz.pricePrice = (double)dataRow["PRICE"];
                                this.comboBox5.SelectedIndex = 0;
                                // comboBox5 index 1 marks a price that includes VAT; any other
                                // INCVAT value leaves index 0.
                                if ((short)dataRow["INCVAT"] == 1)
                                    this.comboBox5.SelectedIndex = 1;
                            }
                            catch (Exception ex)
                            {
                                // The three nested catches end the same way: the price box shows
                                // 0, and later stages still run because malzemedehataolustu is not
                                // set here.
                                this.textBox22.Text = "0";
                            }
                        }
                        catch (Exception ex)
                        {
                            this.textBox22.Text = "0";
                        }
                    }
                    catch (Exception ex)
                    {
                        this.textBox22.Text = "0";
                    }
                }
                if (!this.malzemedehataolustu && this.itemref != 0)
                {
                    // INVENNO is the first '&'-separated part of comboBox14's text, converted to
                    // Int16. That conversion sits outside the inner try, so a non-numeric value
                    // reaches the outer catch and shows message 4.
                    string query = "SELECT INVENNO, STOCKREF, ONHAND,TEMPIN, TEMPOUT FROM GNTOTST WHERE (STOCKREF = " + this.itemref + " ) AND (INVENNO = " + Convert.ToInt16(Form1.mydll.Parcala(this.comboBox14.Text, '&', 0)) + ")";
                    double onHand = 0.0;
                    try
                    {
                        // When there is no stock row, onHand stays at 0, and 0 is still shown.
                        row = Form1.mydll.GetDataTable(query).Rows[0];
                        onHand = (double)row["ONHAND"];
                        row = null;
                    }
                    catch (Exception ex)
                    {
                    }
                    this.listBox2.Items.Add("Fiili Stok:" + onHand + " " + this.extdef.ozelKodu + " " + this.extdef.grupKodu);
                }
                if (!this.malzemedehataolustu && this.itemref != 0)
                {
                    // On the items path, the main unit found by name during the unit loop is
                    // selected now. unitadi is cleared so that it does not carry over to the next
                    // call.
                    if (BarcodeOrItems == "items")
                    {
                        this.comboBox7.SelectedItem = this.unitadi;
                        this.unitadi = string.Empty;
                    }
                    // itmunitailkkez is still false while itmunita runs for this item and becomes
                    // true only afterwards.
                    if (this.comboBox7.Enabled)
                        this.itmunita();
                    this.itmunitailkkez = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception not handled by an inner catch, such as the INVENNO conversion,
                // ends up here and shows message 4 no matter what msgView is.
                this.malzemedehataolustu = true;
                MessageBox.Show(Form1.mydll.MessageShow(4, Form1.Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                row = null;
            }
            // textBox1 is cleared and the cursor restored on every path, because every exception
            // is caught above.
            this.textBox1.Text = "";
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Returns a fixed code for modules 2, 3, 4, 11, 12, 15 and 16, and 0 for any other value;
        /// for example, 15 gives 14.
        /// </summary>
        private byte cyphcodenum(byte tmpModule)
        {
            byte num = 0;
            switch (tmpModule)
            {
                case 2:
                    num = 18;
                    break;
                case 3:
                    num = 19;
                    break;
                case 4:
                    num = 2;
                    break;
                case 11:
                    num = 22;
                    break;
                case 12:
                    num = 23;
                    break;
                case 15:
                    num = 14;
                    break;
                case 16:
                    num = 15;
                    break;
                default:
                    num = 0;
                    break;
            }
            return num;
        }
    }
}
