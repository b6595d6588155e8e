/*
 * Prints one document on a device printer by placing database values at the row and column
 * positions of a form layout stored in BS_TERMINAL_FORMLINE. On load the form binds the printer
 * and form-layout lists, sets the print engine's port and font from the chosen printer row, and
 * creates a logical page sized from the first layout for Form1.FormModule and Form1.FormDociden. A
 * print run picks head and line tables by module, reads the head row and detail rows for
 * Form1.callref, then writes header/end lines, detail lines and per-rate VAT lines through SDPE.
 * VatGroup and the page-size fields are shared state between the handlers, and CreatePage must run
 * before anything is written.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace Galravia.Mobile
{
    /// <summary>
    /// Each write goes through the single SDPE instance, which holds one logical page at a time.
    /// The page is sent to the printer and reset with Print followed by NewPage.
    /// </summary>
    public class Form14 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Head table name chosen on each print; HeadOrEndPrint reuses it to read BRANCH for the
        /// balance fields, so it is empty until the first print.
        /// </summary>
        string HeadTabloAdi = string.Empty;
        /// <summary>
        /// Stays true until the printer list is bound and the port set, so the SelectedIndexChanged
        /// raised during binding is ignored; if the load step throws, later selections are ignored
        /// as well.
        /// </summary>
        bool comboBox3ilkkez = true;
        /// <summary>
        /// Same guard for the form-layout list; stays true if reading the page size fails at load.
        /// </summary>
        bool comboBox2ilkkez = true;
        /// <summary>
        /// Column alias prefix for the head query; HeadOrEndPrint reads prefix + "_NET" for the
        /// amount in words, so for modules without a prefix the lookup is "_NET".
        /// </summary>
        string sqlprefix = string.Empty;
        /// <summary>
        /// Page size in rows and columns; both stay 0 if no layout row was found at load.
        /// </summary>
        int SayfaUzunlugu, SayfaGenisligi;
        /// <summary>
        /// Created at load and set to null on exit; every print, preview and test-pattern handler
        /// writes through it.
        /// </summary>
        CFPrinting.SmartDevicePrintEngine SDPE;
        /// <summary>
        /// One row per distinct VAT rate, filled by vatcalc during a print and written out by
        /// vatline.
        /// </summary>
        System.Data.DataTable VatGroup = new System.Data.DataTable();

        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.PictureBox Logo;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.StatusBar statusBar1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Only builds the controls; data loading waits for the Load event.
        /// </summary>
        public Form14()
        {

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Reads the printer definition whose LOGICALREF matches; Rows[0] throws when no row
        /// matches. The TURKISHFONT cast is an unboxing cast, so the column must arrive as a 16-bit
        /// integer or an InvalidCastException is thrown.
        /// </summary>
        private void setPort(int pntref)
        {
            DataRow drrw = Form1.mydll.GetDataTable("SELECT * FROM BS_TERMINAL_PRINTDEF WHERE LOGICALREF =" + pntref).Rows[0];
            SDPE.Port = drrw["COMPORT"].ToString().Trim();
            SDPE.TurkishFont = (short)(drrw["TURKISHFONT"]);
        }

        /// <summary>
        /// Sets Form1.GonderCekBeklemeyeAl for as long as this form is open; btnExit_Click clears
        /// it again.
        /// </summary>
        private void Form14_Load(object sender, System.EventArgs e)
        {
            Form1.GonderCekBeklemeyeAl = true;
            SDPE = new CFPrinting.SmartDevicePrintEngine();
            // The three columns must exist before vatcalc filters on KDV_ORAN and before vatline
            // reads them by name.
            VatGroup.Columns.Add("KDV_ORAN", typeof(System.Double));
            VatGroup.Columns.Add("KDV_MATRAH", typeof(System.Double));
            VatGroup.Columns.Add("KDV_TUTAR", typeof(System.Double));

            try
            {

                // Binding the table selects its first row, so SelectedValue is that printer's
                // LOGICALREF when setPort runs below; an empty table makes SelectedValue null and
                // the ToString call throws into the catch.
                comboBox3.DataSource = Form1.mydll.GetDataTable("SELECT * FROM BS_TERMINAL_PRINTDEF");
                comboBox3.DisplayMember = "DEFINITION_";
                comboBox3.ValueMember = "LOGICALREF";
                setPort(Convert.ToInt32(comboBox3.SelectedValue.ToString().Trim()));
                // Set only after the port is configured, so that later list changes call setPort.
                comboBox3ilkkez = false;
            }
            catch (Exception ex2)
            {
                // Any failure in this block only shows a message; loading continues with the form
                // lists.
                MessageBox.Show("Yazıcı seçim " + ex2.Message);
            }


            try
            {
                DataTable dtFormHead;
                // Only layouts for the current module and document type are listed, and the first
                // of them supplies the initial page size.
                dtFormHead = Form1.mydll.GetDataTable("SELECT * FROM BS_TERMINAL_FORMHEAD WHERE (APPMODULE =" + Form1.FormModule.ToString() + ") and (DOCIDEN=" + Form1.FormDociden.ToString() + ")");
                comboBox2.DataSource = dtFormHead;
                comboBox2.DisplayMember = "FORMNAME";
                comboBox2.ValueMember = "LOGICALREF";
                // The page size comes from the first form layout for this module and document
                // type. If none exists, the user is told, the size stays 0, and CreatePage still
                // runs below.
                SayfaGenisligi = Convert.ToInt16(dtFormHead.Rows[0]["PAGEWIDTH"].ToString().Trim());
                SayfaUzunlugu = Convert.ToInt16(dtFormHead.Rows[0]["PAGEHEIGHT"].ToString().Trim());
                // If the table is empty, Rows[0] throws before this line, and the layout list
                // stays inert for the life of the form.
                comboBox2ilkkez = false;
            }
            catch (Exception ex3)
            {
                MessageBox.Show("Form seçim " + ex3.Message);
            }

            // The logical page is created here with the size known at load time, and again when
            // another form is chosen.
            SDPE.CreatePage(SayfaGenisligi, SayfaUzunlugu);
        }

        /// <summary>
        /// Builds and prints the document in stages: chooses head/line tables by module, runs the
        /// head and detail queries, loads the selected layout's lines, writes header/end lines,
        /// writes detail lines with page breaks and totals, writes VAT groups, and finally prints
        /// the last page. Modules outside the listed set and 81 run no queries, so HeadDataRow and
        /// DTwhere stay null.
        /// </summary>
        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            string FormLineSqlText = string.Empty;
            string MalzemeSqlText = string.Empty;
            string malzemetablo = string.Empty;
            string FieldDetailTable = string.Empty;
            sqlprefix = string.Empty;
            DataRow HeadDataRow = null;
            DataTable DTwhere = null;
            DataRow EkBilgiDr = null;
            // Only these modules read a head record from the database; module 81 takes its rows
            // from Form1.tmpDataTable further down.
            if (Form1.FormModule == 3 || Form1.FormModule == 2 || Form1.FormModule == 4 || Form1.FormModule == 11 || Form1.FormModule == 12 || Form1.FormModule == 15 || Form1.FormModule == 18 || Form1.FormModule == 19 || Form1.FormModule == 20)
            {
                switch (Form1.FormModule)
                {
                    case 2:
                    case 3:
                    case 4:
                        HeadTabloAdi = "STFICHE";
                        malzemetablo = "STLINE";
                        FieldDetailTable = "STFICHEREF";
                        sqlprefix = "IRS";
                        break;
                    case 11:
                    case 12:
                        HeadTabloAdi = "INVOICE";
                        malzemetablo = "STLINE";
                        FieldDetailTable = "INVOICEREF";
                        sqlprefix = "FAT";
                        break;
                    case 15:
                        HeadTabloAdi = "ORFICHE";
                        malzemetablo = "ORFLINE";
                        FieldDetailTable = "ORDFICHEREF";
                        sqlprefix = "SIP";
                        break;
                    case 18:
                        HeadTabloAdi = "KSLINES";
                        sqlprefix = "KSL";
                        break;
                    case 19:
                        HeadTabloAdi = "CLFICHE";
                        sqlprefix = "FIS";
                        break;
                    case 20:
                        HeadTabloAdi = "CSROLL";
                        sqlprefix = "CS";
                        break;
                }

                // Rows[0] throws when no head record exists for Form1.callref. The exception
                // leaves the handler before anything is written and the wait cursor stays on.
                string SqlText = "SELECT * FROM " + HeadTabloAdi + " WHERE LOGICALREF =" + Form1.callref;
                DataRow DT = Form1.mydll.GetDataTable(SqlText).Rows[0];
                Form1.callref = (int)(DT["LOGICALREF"]);

                if (Form1.FormModule == 2 || Form1.FormModule == 3 || Form1.FormModule == 4 || Form1.FormModule == 11 || Form1.FormModule == 12 || Form1.FormModule == 15)
                {
                    string SaatAlani = string.Empty;
                    string IrsaliyeCikisGiris = string.Empty;
                    // Modules 11, 12 and 15 take the time from TIME_, and modules 2–4 take it from
                    // FTIME; both are aliased as prefix_SAAT.
                    if ((Form1.FormModule.Equals((byte)11)) || (Form1.FormModule.Equals((byte)12)) || (Form1.FormModule.Equals((byte)15)))
                    {
                        SaatAlani = HeadTabloAdi + ".TIME_ AS " + sqlprefix + "_SAAT";
                    }
                    if (Form1.FormModule.Equals((byte)2) || Form1.FormModule.Equals((byte)3) || Form1.FormModule.Equals((byte)4))
                    {
                        SaatAlani = HeadTabloAdi + ".FTIME AS " + sqlprefix + "_SAAT";
                    }
                    if (Form1.FormModule.Equals((byte)4))
                    {
                        // Module 4 also prints source and destination indexes. The trailing comma
                        // lets the client columns follow directly.
                        IrsaliyeCikisGiris += HeadTabloAdi + ".SOURCEINDEX AS " + sqlprefix + "_GIRIS, " + HeadTabloAdi + ".DESTINDEX AS " + sqlprefix + "_CIKIS, ";
                    }
                    // Every head column is aliased with the module prefix, and layout FIELDNAME
                    // values must match these aliases. For example, module 11 yields FAT_BELGENO
                    // and FAT_NET, and module 3 yields IRS_BELGENO and IRS_NET.
                    FormLineSqlText += "SELECT " + HeadTabloAdi + ".DOCODE AS " + sqlprefix + "_BELGENO, " + HeadTabloAdi + ".DATE_ AS " + sqlprefix + "_TARIH, " + SaatAlani + ", " + HeadTabloAdi + ".ADDDISCOUNTS AS " + sqlprefix + "_ALTIINDTOPLAM ,";
                    // prefix_TOPLAM is the net total minus VAT, i.e. the amount before tax.
                    FormLineSqlText += HeadTabloAdi + ".TOTALDISCOUNTED AS " + sqlprefix + "_INDSIZTOPLAM," + HeadTabloAdi + ".TOTALDISCOUNTS AS " + sqlprefix + "_TOPLAMINDIRIM," + HeadTabloAdi + ".NETTOTAL-TOTALVAT AS " + sqlprefix + "_TOPLAM,";
                    FormLineSqlText += HeadTabloAdi + ".TOTALVAT AS " + sqlprefix + "_TOPLAMKDV," + HeadTabloAdi + ".NETTOTAL AS " + sqlprefix + "_NET,";
                    FormLineSqlText += HeadTabloAdi + ".GENEXP1 AS " + sqlprefix + "_ACIKLAMA1," + HeadTabloAdi + ".GENEXP2 AS " + sqlprefix + "_ACIKLAMA2," + HeadTabloAdi + ".GROSSTOTAL AS " + sqlprefix + "_BRUTTOPLAM," + IrsaliyeCikisGiris;
                    FormLineSqlText += "CLCARD.CODE AS CAR_KOD, CLCARD.DEFINITION_ AS CAR_UNVAN, CLCARD.ADDR1 AS CAR_ADRES1, CLCARD.ADDR2 AS CAR_ADRES2, CLCARD.CITY AS CAR_SEHIR, CLCARD.TAXOFFICE AS CAR_VERGIDAIRE,";
                    // For ISPERSCOMP 0 the client's TAXNR is printed, otherwise TCKNO, both under
                    // the one alias CAR_VERGINO.
                    FormLineSqlText += "CASE CLCARD.ISPERSCOMP WHEN 0 THEN CLCARD.TAXNR ELSE CLCARD.TCKNO END AS CAR_VERGINO,CLCARD.SPECODE AS CAR_OZELKOD, ";
                    FormLineSqlText += "PAYPLANS.CODE AS ODEME_KODU, PAYPLANS.DEFINITION_ AS ODEME_ACIKLAMASI ";
                    // Outer joins keep the head row even when the client or payment plan reference
                    // has no match; those columns then come back as DBNull and print empty.
                    FormLineSqlText += "FROM " + HeadTabloAdi + " WITH (NOLOCK) LEFT OUTER JOIN CLCARD WITH (NOLOCK) ON " + HeadTabloAdi + ".CLIENTREF = CLCARD.LOGICALREF ";
                    FormLineSqlText += "LEFT OUTER JOIN PAYPLANS WITH (NOLOCK) ON " + HeadTabloAdi + ".PAYDEFREF = PAYPLANS.LOGICALREF ";
                    FormLineSqlText += "WHERE " + HeadTabloAdi + ".LOGICALREF =" + Form1.callref;
                }
                if (Form1.FormModule == 18)
                {
                    // Transaction codes 11 and 12 map to two labels; any other code prints the
                    // literal text 'NULL'.
                    FormLineSqlText = "SELECT L_CAPIFIRM.NAME as FIRM_NAME , L_CAPIFIRM.TITLE as FIRM_TITLE,KSCARD.CODE AS KAS_KODU, KSLINES.DATE_ AS KSL_TARIH, CASE KSLINES.TRCODE WHEN 11 THEN 'KASA TAHSİLAT' WHEN 12 THEN 'KASA ÖDEME' ELSE 'NULL' END AS KSL_ISLEMTURU,";
                    // Hour and minute are joined without zero padding, so 9 and 5 give "9:5".
                    FormLineSqlText += "RTRIM(CONVERT(NVARCHAR,KSLINES.HOUR_)) +':'+RTRIM(CONVERT(NVARCHAR,KSLINES.MINUTE_)) AS KSL_SAAT ,";
                    FormLineSqlText += "CLFLINE.DOCODE AS KSL_BELGENO, KSLINES.AMOUNT AS KSL_NET, KSLINES.LINEEXP AS KSL_ACIKLAMA, CLCARD.CODE AS CAR_KOD, CLCARD.DEFINITION_ AS CAR_UNVAN ";
                    FormLineSqlText += "FROM " + Form1.mydll.tableName("KSLINES", true) + " ";
                    FormLineSqlText += "LEFT OUTER JOIN " + Form1.mydll.tableName("KSCARD", true) + " WITH (NOLOCK) ON KSLINES.CARDREF = KSCARD.LOGICALREF ";
                    FormLineSqlText += "LEFT OUTER JOIN " + Form1.mydll.tableName("CLFLINE", true) + " WITH (NOLOCK) ON CLFLINE.LOGICALREF = KSLINES.TRANSREF ";
                    FormLineSqlText += "LEFT OUTER JOIN " + Form1.mydll.tableName("CLCARD", true) + " WITH (NOLOCK) ON CLCARD.LOGICALREF = CLFLINE.CLIENTREF ";
                    // The firm row is joined only on the firm number, which adds FIRM_NAME and
                    // FIRM_TITLE to the single cash line.
                    FormLineSqlText += "LEFT OUTER JOIN L_CAPIFIRM WITH (NOLOCK) ON NR=" + Form1.mydll.Firmnr + " WHERE KSLINES.LOGICALREF =" + Form1.callref;
                }
                if (Form1.FormModule == 19)
                {
                    // Only TRCODE 70 gets a label; every other code prints 'NULL'.
                    FormLineSqlText = "SELECT L_CAPIFIRM.NAME as FIRM_NAME , L_CAPIFIRM.TITLE as FIRM_TITLE,CASE CLFICHE.TRCODE WHEN 70 THEN 'Kredi Kartı Fişi' ELSE 'NULL' END AS FIS_ISLEMTURU,";
                    FormLineSqlText += "CLFICHE.DOCODE AS FIS_BELGENO, CLFICHE.DATE_ AS FIS_TARIH, CLFICHE.TIME AS FIS_SAAT, CLFICHE.CREDIT AS FIS_NET, CLFICHE.GENEXP1 AS FIS_ACIKLAMA1,";
                    FormLineSqlText += "CLCARD.CODE AS CAR_KOD, CLCARD.DEFINITION_ AS CAR_UNVAN,BANKACC.CODE AS BNK_KOD ";
                    FormLineSqlText += "FROM " + Form1.mydll.tableName("CLFICHE", true) + " ";
                    FormLineSqlText += "LEFT OUTER JOIN " + Form1.mydll.tableName("CLCARD", true) + " WITH (NOLOCK) ON CLFICHE.CLCARDREF = CLCARD.LOGICALREF ";
                    FormLineSqlText += "LEFT OUTER JOIN " + Form1.mydll.tableName("BANKACC", true) + " WITH (NOLOCK) ON CLFICHE.BANKACCREF = BANKACC.LOGICALREF ";
                    FormLineSqlText += "LEFT OUTER JOIN L_CAPIFIRM WITH (NOLOCK) ON NR=" + Form1.mydll.Firmnr + " WHERE CLFICHE.LOGICALREF = " + Form1.callref;
                }
                if (Form1.FormModule == 20)
                {
                    // TRCODE 1 gives the first label, and any other value gives the second.
                    FormLineSqlText = "SELECT L_CAPIFIRM.NAME as FIRM_NAME , L_CAPIFIRM.TITLE as FIRM_TITLE,CASE CSROLL.TRCODE WHEN 1 THEN 'Çek Girişi' ELSE 'Senet Girişi' END AS CS_ISLEMTURU,";
                    FormLineSqlText += "CSROLL.ROLLNO AS CS_ISLEMNO,CSROLL.DATE_ AS CS_TARIH, CSROLL.TOTAL AS CS_NET,CLCARD.CODE AS CAR_KOD, CLCARD.DEFINITION_ AS CAR_UNVAN FROM " + Form1.mydll.tableName("CSROLL", true) + " ";
                    FormLineSqlText += "LEFT OUTER JOIN " + Form1.mydll.tableName("CLCARD", true) + " WITH (NOLOCK) ON CLCARD.LOGICALREF = CSROLL.CARDREF ";
                    FormLineSqlText += "LEFT OUTER JOIN L_CAPIFIRM WITH (NOLOCK) ON NR=" + Form1.mydll.Firmnr + " WHERE CSROLL.LOGICALREF = " + Form1.callref;
                }


                if (Form1.FormModule == 2 || Form1.FormModule == 3 || Form1.FormModule == 4 || Form1.FormModule == 11 || Form1.FormModule == 12 || Form1.FormModule == 15 || Form1.FormModule == 18 || Form1.FormModule == 19 || Form1.FormModule == 20)
                {
                    // Rows[0] throws if the joined query returns nothing, which aborts the print
                    // like the head lookup above.
                    HeadDataRow = (Form1.mydll.GetDataTable(FormLineSqlText)).Rows[0];
                }

                if (Form1.FormModule == 2 || Form1.FormModule == 3 || Form1.FormModule == 4 || Form1.FormModule == 11 || Form1.FormModule == 12 || Form1.FormModule == 15)
                {
                    // Line LOGICALREF is selected so that LinePrint can look up barcodes and
                    // discount lines for each row. The STOK_* aliases are what the layout's 'L'
                    // fields and vatcalc read.
                    MalzemeSqlText += "SELECT " + malzemetablo + ".LOGICALREF,ITEMS.CODE AS STOK_KODU, ITEMS.NAME AS STOK_ADI, " + malzemetablo + ".VAT AS STOK_KDV," + malzemetablo + ".AMOUNT AS STOK_MIKTAR, " + malzemetablo + ".PRICE AS STOK_FIYAT, ";
                    MalzemeSqlText += malzemetablo + ".TOTAL AS STOK_TUTAR, " + malzemetablo + ".VATMATRAH AS STOK_VATMATRAH,UNITL.CODE AS STOK_BIRIM ";
                    MalzemeSqlText += "FROM " + malzemetablo + " " + malzemetablo + " WITH (NOLOCK) LEFT OUTER JOIN ITEMS ITEMS WITH (NOLOCK) ON ";
                    MalzemeSqlText += "ITEMS.LOGICALREF = " + malzemetablo + ".STOCKREF LEFT OUTER JOIN UNITSETL UNITL WITH (NOLOCK) ON UNITL.LOGICALREF = " + malzemetablo + ".UOMREF WHERE ";
                    // Lines are kept when GLOBTRANS is 0 and LINETYPE is 0, 1 or 5; module 4 keeps
                    // only IOCODE 2. Order lines sort by LINENO_ and all others by STFICHELNNO.
                    MalzemeSqlText += "" + malzemetablo + "." + FieldDetailTable + "=" + Form1.callref + " AND " + malzemetablo + ".GLOBTRANS=0 AND " + malzemetablo + ".LINETYPE IN (0,1,5) " + (Form1.FormModule == 4 ? "AND (" + malzemetablo + ".IOCODE=2) " : " ") + (Form1.FormModule == 15 ? "ORDER BY LINENO_ " : "ORDER BY STFICHELNNO ") + "";
                }

                if (Form1.FormModule == 20)
                {
                    // One row per card in the roll through its CSTRANS links. The inner joins drop
                    // a roll with no transactions, which leaves the loop with no rows.
                    MalzemeSqlText = "SELECT CSCARD.OWING AS CS_BORCLU, CSCARD.NEWSERINO AS CS_SERINO, CSCARD.DUEDATE AS CS_VADE, CSCARD.BANKNAME AS CS_BANKA, CSCARD.CITY AS CS_SEHIR, CSCARD.BNBRANCHNO AS CS_SUBE, CSCARD.BNACCOUNTNO AS CS_HESAPNO, CSCARD.TRNET AS CS_NET FROM " + Form1.mydll.tableName("CSROLL", true) + " INNER JOIN " + Form1.mydll.tableName("CSTRANS", true) + " WITH (NOLOCK) ON CSTRANS.ROLLREF = CSROLL.LOGICALREF INNER JOIN " + Form1.mydll.tableName("CSCARD", true) + " WITH (NOLOCK) ON CSCARD.LOGICALREF = CSTRANS.CSREF WHERE CSROLL.LOGICALREF=" + Form1.callref + "";
                }

                if (Form1.FormModule == 2 || Form1.FormModule == 3 || Form1.FormModule == 4 || Form1.FormModule == 11 || Form1.FormModule == 12 || Form1.FormModule == 15 || Form1.FormModule == 20)
                {
                    DTwhere = Form1.mydll.GetDataTable(MalzemeSqlText);
                }
            }

            if (Form1.FormModule == 81)
            {
                // The caller fills this table before opening the form; btnExit_Click sets it back
                // to null.
                DTwhere = Form1.tmpDataTable;
            }
            // Only layout lines marked 'EVET' in PRINTING for the chosen form are used, and the
            // same table feeds every section below.
            DataTable FormDesign = Form1.mydll.GetDataTable("SELECT * FROM BS_TERMINAL_FORMLINE WITH (NOLOCK) WHERE PRINTING = 'EVET' AND FORMREF = " + comboBox2.SelectedValue);

            // Each 'L' row describes one column of a detail line; the first one's ROWNR is where
            // the first detail line is printed.
            DataRow[] OrtaAlan = FormDesign.Select("LINETYPE = 'L'");
            short satirsay = 0;
            // Without an 'L' row, or with a ROWNR of another type, the read throws and detail
            // printing starts from row 0.
            try
            {
                satirsay = (short)(OrtaAlan[0]["ROWNR"]);
            }
            catch (Exception)
            {

            }
            // The carried-total and page-total positions come from layout lines by FIELDNAME, not
            // by LINETYPE.
            DataRow[] NakliYekun = FormDesign.Select("FIELDNAME = 'NAKLI_YEKUN'");
            DataRow[] SayfaToplam = FormDesign.Select("FIELDNAME = 'SAYFA_TOPLAM'");
            // Stays 0 when the layout has no page-total field; the page-break test below compares
            // the running row with this value.
            short SayfatoplamSatir = 0;
            try
            {
                SayfatoplamSatir = (short)(SayfaToplam[0]["ROWNR"]);
            }
            catch (Exception)
            {

            }
            DataRow[] Satirtoplam = FormDesign.Select("FIELDNAME = 'SATIR_TOPLAM'");
            // 0 here means the layout has no running subtotal, and the loop below then skips it.
            short satirtoplamsatir = 0;
            try
            {
                satirtoplamsatir = (short)(Satirtoplam[0]["ROWNR"]);
            }
            catch (Exception)
            {

            }
            DataRow[] VATLine = FormDesign.Select("LINETYPE = 'V'");
            // First row for VAT groups; vatline writes one group per row starting here.
            short vatsatir = 0;
            try
            {
                vatsatir = (short)(VATLine[0]["ROWNR"]);
            }
            catch (Exception)
            {

            }

            if (Form1.FormModule == 81)
            {
                // For module 81 the header/end lines are written twice before the common pass:
                // once with the firm row and once with the client row. Each pass fills only the
                // fields present in its row, because HeadOrEndPrint skips a field that fails.
                string Query1 = "SELECT NR AS FIRM_NR, NAME AS FIRM_NAME, TITLE AS FIRM_TITLE FROM L_CAPIFIRM WITH (NOLOCK) WHERE NR=" + Form1.mydll.Firmnr + "";
                EkBilgiDr = Form1.mydll.GetDataTable(Query1).Rows[0];
                HeadOrEndPrint(FormDesign.Select("LINETYPE IN ('H','E')"), EkBilgiDr);
                try
                {
                    // If the client lookup fails, EkBilgiDr still holds the firm row, so the
                    // second pass repeats the firm fields.
                    string Query2 = "SELECT CODE AS CAR_KOD, DEFINITION_ AS CAR_UNVAN FROM " + Form1.mydll.tableName("CLCARD", false) + " WITH (NOLOCK) WHERE LOGICALREF=" + Form1.callClcardRef + "";
                    EkBilgiDr = Form1.mydll.GetDataTable(Query2).Rows[0];
                }
                catch (Exception)
                {
                }
                HeadOrEndPrint(FormDesign.Select("LINETYPE IN ('H','E')"), EkBilgiDr);
            }

            // Common header pass. For module 81 HeadDataRow is null, so field lookups fail and are
            // skipped, while fixed text and current date/time are still written.
            HeadOrEndPrint(FormDesign.Select("LINETYPE IN ('H','E')"), HeadDataRow);
            // Totals from an earlier print on this form would otherwise add into this one.
            VatGroup.Clear();
            short SatirNo = satirsay;
            // SatirToplam covers every line printed so far across pages and is the carried total.
            // AraToplam is the running subtotal and resets at each page break.
            double SatirToplam = 0;
            double AraToplam = 0;
            if (Form1.FormModule == 2 || Form1.FormModule == 3 || Form1.FormModule == 4 || Form1.FormModule == 11 || Form1.FormModule == 12 || Form1.FormModule == 15 || Form1.FormModule == 20)
            {
                foreach (DataRow dtrow in DTwhere.Rows)
                {

                    // The check runs before the current line is written, so the line that reaches
                    // the total row prints on the next page. Example: first detail row 10 and
                    // total row 30 put lines on rows 10–29, and the 21st line starts the new page
                    // at row 10.
                    if (SatirNo == SayfatoplamSatir)
                    {
                        SDPE.WriteToLogicalPage(Convert.ToInt16(SayfaToplam[0]["COLNR"].ToString()), Convert.ToInt16(SayfaToplam[0]["ROWNR"].ToString()), Convert.ToInt16(SayfaToplam[0]["LENGHT"].ToString()), 1, SatirToplam.ToString().Trim());
                        for (int i = SayfatoplamSatir + 1; i < SayfaUzunlugu; i++) //bandrolden dolayı bittikten sonra da uzunluk kadar boşluk bırakıyor.
                        {
                            // Rows after the page total up to the page height are overwritten with
                            // spaces, so the printed page keeps its full length.
                            SDPE.WriteToLogicalPage(1, i, 55, 0, "                                                      ");
                        }
                        SDPE.Print();
                        SDPE.NewPage();
                        // Blocks until the user confirms, so the next page is not sent before new
                        // paper is loaded.
                        MessageBox.Show("Yazıcıya yeni belge yerleştirip [OK] tuşa basınız ... ");
                        HeadOrEndPrint(FormDesign.Select("LINETYPE IN ('H','E')"), HeadDataRow);
                        // The new page opens with the header again and the carried total of all
                        // lines already printed.
                        SDPE.WriteToLogicalPage(Convert.ToInt16(NakliYekun[0]["COLNR"].ToString()), Convert.ToInt16(NakliYekun[0]["ROWNR"].ToString()), Convert.ToInt16(NakliYekun[0]["LENGHT"].ToString()), 1, SatirToplam.ToString().Trim());
                        SatirNo = satirsay;
                        AraToplam = 0;
                    }

                    if (Form1.FormModule == 2 || Form1.FormModule == 3 || Form1.FormModule == 4 || Form1.FormModule == 11 || Form1.FormModule == 12 || Form1.FormModule == 15)
                    {
                        // The VAT group is updated before the line is written, so every detail row
                        // is counted in the VAT lines.
                        vatcalc(dtrow);
                        LinePrint(OrtaAlan, dtrow, SatirNo);
                        SatirNo++;
                        // Unboxing cast: STOK_TUTAR must come back as a double, otherwise an
                        // InvalidCastException ends the print.
                        SatirToplam += (double)(dtrow["STOK_TUTAR"]);
                        if (satirtoplamsatir != 0)
                        {
                            AraToplam += (double)(dtrow["STOK_TUTAR"]);
                            // The subtotal is rewritten at the same fixed position after each
                            // line, so only the latest value remains. Lines of 100 and 50 show 100
                            // and then 150.
                            SDPE.WriteToLogicalPage(Convert.ToInt16(Satirtoplam[0]["COLNR"].ToString()), Convert.ToInt16(Satirtoplam[0]["ROWNR"].ToString()), Convert.ToInt16(Satirtoplam[0]["LENGHT"].ToString()), 1, AraToplam.ToString().Trim());
                        }
                    }
                    if (Form1.FormModule == 20)
                    {
                        // Module 20 rows print without totals or VAT grouping.
                        LinePrint(OrtaAlan, dtrow, SatirNo);
                        SatirNo++;
                    }

                }

                if (Form1.FormModule == 2 || Form1.FormModule == 3 || Form1.FormModule == 4 || Form1.FormModule == 11 || Form1.FormModule == 12 || Form1.FormModule == 15)
                {
                    // VAT groups are written after all lines, on the page that is current at that
                    // point.
                    vatline(VATLine, vatsatir);
                }
            }
            if (Form1.FormModule == 81)
            {
                foreach (DataRow dtrow in DTwhere.Rows)
                {
                    // Module 81 breaks at the page height and resumes at row 2 without reprinting
                    // the header. With height 40 and a first row of 5, rows 5–39 fill page one.
                    if (SatirNo == SayfaUzunlugu)
                    {
                        SDPE.Print();
                        SDPE.NewPage();
                        MessageBox.Show("Yazıcıya yeni belge yerleştirip [OK] tuşa basınız ... ");
                        SatirNo = 2;
                    }
                    LinePrint(OrtaAlan, dtrow, SatirNo);
                    SatirNo++;
                }
            }



            // Sends whatever is left on the last page and clears it for the next run.
            SDPE.Print();
            SDPE.NewPage();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Writes each header/end layout line according to the first character of FIELDCONTENT: 'F'
        /// takes the FIELDNAME column from dr, 'T' prints the FIELDNAME text itself, and 'D'
        /// computes a value (amount in words, current date or time, client balance). Each line has
        /// its own try, so a missing column, a null dr or an empty FIELDCONTENT skips that line
        /// only.
        /// </summary>
        private void HeadOrEndPrint(DataRow[] FormDesign, DataRow dr)
        {
            DataColumn dc = null;
            string alanDegeri = "";
            byte Align;
            foreach (DataRow dtformline in FormDesign)
            {
                Align = 0;
                // ALIGN "SAG" gives alignment 1; any other value gives 0.
                if (dtformline["ALIGN"].ToString().Trim() == "SAG"
                )
                    Align = 1;

                try
                {

                    if (dtformline["FIELDCONTENT"].ToString()[0] == 'F')
                    {
                        // The DataColumn only carries the name; the value is read from dr by the
                        // trimmed FIELDNAME.
                        dc = new DataColumn(dtformline["FIELDNAME"].ToString());
                        alanDegeri = dr[dc.ColumnName.Trim()].ToString().Trim();
                        if (dtformline["CONTENT"].ToString().Trim() == "TARIH")
                        {
                            // Parsed and formatted with the current culture; a value that is not a
                            // date throws, and the field is skipped.
                            DateTime kontroltarih = Convert.ToDateTime(alanDegeri);
                            alanDegeri = kontroltarih.ToString("dd/MM/yyyy");
                        }
                        if (dtformline["CONTENT"].ToString().Trim() == "PARA" && alanDegeri.Length > 0)
                        {
                            // Rounded to two places and formatted with group separators; in an
                            // en-US culture 1234.5 prints as "1,234.50". Empty values are printed
                            // as they are.
                            alanDegeri = string.Format("{0:n2}", Form1.mydll.RoundToNearest(Convert.ToDouble(alanDegeri), 2));
                        }
                        if (dtformline["CONTENT"].ToString().Trim() == "SAAT")
                        {
                            // Only for values that convert to an integer; any other value throws
                            // and the field is skipped.
                            alanDegeri = Form1.mydll.TimeCalc(Convert.ToInt32(alanDegeri));
                        }
                        SDPE.WriteToLogicalPage(Convert.ToInt16(dtformline["COLNR"].ToString()), Convert.ToInt16(dtformline["ROWNR"].ToString()), Convert.ToInt16(dtformline["LENGHT"].ToString()), Align, alanDegeri);
                    }
                    if (dtformline["FIELDCONTENT"].ToString()[0] == 'T')
                    {
                        alanDegeri = dtformline["FIELDNAME"].ToString().Trim();
                        SDPE.WriteToLogicalPage(Convert.ToInt16(dtformline["COLNR"].ToString()), Convert.ToInt16(dtformline["ROWNR"].ToString()), Convert.ToInt16(dtformline["LENGHT"].ToString()), Align, alanDegeri);
                    }
                    if (dtformline["FIELDCONTENT"].ToString()[0] == 'D')
                    {
                        if (dtformline["CONTENT"].ToString().Trim() == "YAZI")
                        {
                            Objects.SayiOkuma yaziyaCevir = new Objects.SayiOkuma();
                            string fiyat = sqlprefix + "_NET";
                            // The amount is read from prefix_NET, formatted with two decimals and
                            // passed with Form1.decimalsymbol and the two currency labels to the
                            // conversion routine.
                            string TextYazi = yaziyaCevir.Yazileyaz(string.Format("{0:f}", dr[fiyat]), Form1.decimalsymbol, "TL", "Krş.");
                            SDPE.WriteToLogicalPage(Convert.ToInt16(dtformline["COLNR"].ToString()), Convert.ToInt16(dtformline["ROWNR"].ToString()), Convert.ToInt16(dtformline["LENGHT"].ToString()), Align, TextYazi);
                        }
                        if (dtformline["CONTENT"].ToString().Trim() == "TARIH")
                        {
                            // Date and time come from the device clock at print time, not from the
                            // document.
                            SDPE.WriteToLogicalPage(Convert.ToInt16(dtformline["COLNR"].ToString()), Convert.ToInt16(dtformline["ROWNR"].ToString()), Convert.ToInt16(dtformline["LENGHT"].ToString()), Align, DateTime.Now.ToString("dd/MM/yyyy"));
                        }
                        if (dtformline["CONTENT"].ToString().Trim() == "SAAT")
                        {
                            SDPE.WriteToLogicalPage(Convert.ToInt16(dtformline["COLNR"].ToString()), Convert.ToInt16(dtformline["ROWNR"].ToString()), Convert.ToInt16(dtformline["LENGHT"].ToString()), Align, DateTime.Now.ToString("HH:mm"));
                        }

                        // Printed only when Form1.OfforOnSum is set. The branch comes from the
                        // document's head record, the card from CAR_KOD and the total from GNTOTCL
                        // rows with TOTTYP 1 for that branch.
                        if (dtformline["FIELDNAME"].ToString().Trim() == "CAR_BAKIYE" && Form1.OfforOnSum)
                        {
                            dc = new DataColumn("CAR_KOD");
                            alanDegeri = dr[dc.ColumnName.Trim()].ToString().Trim();
                            try
                            {
                                // Unboxing cast, so BRANCH must come back as a 16-bit integer.
                                short sube = (short)Form1.mydll.GetDataTable(string.Format("SELECT BRANCH FROM " + HeadTabloAdi + " WHERE LOGICALREF={0}", Form1.callref)).Rows[0][0];

                                DataRow cardref = Form1.mydll.GetDataTable("SELECT LOGICALREF FROM CLCARD WHERE (CODE LIKE '" + alanDegeri.Replace("'", "''") + "')").Rows[0];

                                string SqltextSum = "SELECT DEBIT, CREDIT, TOTTYP FROM GNTOTCL WHERE (CARDREF=" + (int)cardref["LOGICALREF"] + ") AND (TOTTYP = 1) AND (BRANCH=" + sube + ") ";

                                DataRow drdata = Form1.mydll.GetDataTable(SqltextSum).Rows[0];
                                string BORCACIK = string.Empty;
                                if ((double)(drdata["DEBIT"]) > (double)(drdata["CREDIT"]) && (int)(drdata["TOTTYP"]) == 1)
                                {
                                    // Debit 150 and credit 100 give "50.00 (B)"; the reverse gives
                                    // "50.00 (A)". Equal amounts leave an empty string, which is
                                    // still written.
                                    BORCACIK = string.Format("{0:f}", (double)(drdata["DEBIT"]) - (double)(drdata["CREDIT"])) + " (B)";
                                }
                                if ((double)(drdata["CREDIT"]) > (double)(drdata["DEBIT"]) && (int)(drdata["TOTTYP"]) == 1)
                                {
                                    BORCACIK = string.Format("{0:f}", (double)(drdata["CREDIT"]) - (double)(drdata["DEBIT"])) + " (A)";
                                }

                                SDPE.WriteToLogicalPage(Convert.ToInt16(dtformline["COLNR"].ToString()), Convert.ToInt16(dtformline["ROWNR"].ToString()), Convert.ToInt16(dtformline["LENGHT"].ToString()), Align, BORCACIK);

                            }
                            catch 
                            { }
                        }
                        if (dtformline["FIELDNAME"].ToString().Trim() == "CARI_BAKIYE_ONLINE")
                        {

                            dc = new DataColumn("CAR_KOD");
                            alanDegeri = dr[dc.ColumnName.Trim()].ToString().Trim();

                            // The branch is read from this document's own head table.
                            short sube = (short)Form1.mydll.GetDataTable(string.Format("SELECT BRANCH FROM " + HeadTabloAdi + " WHERE LOGICALREF={0}", Form1.callref)).Rows[0][0];

                            // Table names are built from Form1.mydll.Firmnr and Firmdnmnr. TOTTYP
                            // 1 is filtered in the join, so the checks below compare only debit
                            // and credit.
                            string SqltextSum = "SELECT GNTOTCL.DEBIT, GNTOTCL.CREDIT, GNTOTCL.TOTTYP FROM LV_" + Form1.mydll.Firmnr + "_" + Form1.mydll.Firmdnmnr + "_GNTOTCL GNTOTCL WITH (NOLOCK) " +
											"INNER JOIN LG_" + Form1.mydll.Firmnr + "_CLCARD CLCARD WITH (NOLOCK) ON " +
											"(CLCARD.LOGICALREF = GNTOTCL.CARDREF) AND (GNTOTCL.TOTTYP = 1) " +
											"WHERE (CLCARD.CODE LIKE '" + alanDegeri.Replace("'", "''") + "') AND (BRANCH=" + sube + ") ";

                            // Nothing is printed unless Form1.globalVal.OffOrOnline is set and the
                            // remote check returns true; the result is then read from the local
                            // TEMP_GNTOTCL table.
                            if (Form1.globalVal.OffOrOnline && Form1.RemoteRdaQueryCheck(SqltextSum, "TEMP_GNTOTCL"))
                                try
                                {
                                    string BORCACIK = string.Empty;
                                    DataRow drdata = Form1.mydll.GetDataTable("SELECT * FROM TEMP_GNTOTCL WITH (NOLOCK)").Rows[0];

                                    if ((double)(drdata["DEBIT"]) > (double)(drdata["CREDIT"]))
                                    {
                                        BORCACIK = string.Format("{0:f}", (double)(drdata["DEBIT"]) - (double)(drdata["CREDIT"])) + " (B)";
                                    }
                                    if ((double)(drdata["CREDIT"]) > (double)(drdata["DEBIT"]))
                                    {
                                        BORCACIK = string.Format("{0:f}", (double)(drdata["CREDIT"]) - (double)(drdata["DEBIT"])) + " (A)";
                                    }

                                    SDPE.WriteToLogicalPage(Convert.ToInt16(dtformline["COLNR"].ToString()), Convert.ToInt16(dtformline["ROWNR"].ToString()), Convert.ToInt16(dtformline["LENGHT"].ToString()), Align, BORCACIK);
                                }
                                catch (Exception)
                                { }

                        }
                    }
                }
                catch { }
            }


        }

        /// <summary>
        /// Writes one detail row: each 'L' layout line goes to its COLNR on row Rownr, while 'T'
        /// lines keep their own ROWNR. Barcode and discount fields run extra queries per row; any
        /// failure skips only that field.
        /// </summary>
        private void LinePrint(DataRow[] FormDesign, DataRow dtline, short Rownr)
        {
            DataColumn dc = null;
            string alanDegeri = "";
            byte Align;
            foreach (DataRow dtformline in FormDesign)
            {
                Align = 0;
                if (dtformline["ALIGN"].ToString().Trim() == "SAG")
                    Align = 1;

                try
                {
                    if (dtformline["FIELDCONTENT"].ToString()[0] == 'F')
                    {
                        if (dtformline["FIELDNAME"].ToString().Trim() == "STOK_BARKOD")
                        {
                            // Rows without a LOGICALREF column, such as those of module 20, throw
                            // here and the field is skipped.
                            dc = new DataColumn("LOGICALREF");
                            alanDegeri = dtline[dc.ColumnName.Trim()].ToString().Trim();

                            // Order lines are read from ORFLINE; all other modules read STLINE.
                            string mySql = "SELECT STOCKREF, UOMREF FROM " + (Form1.FormModule == 15 ? "ORFLINE" : "STLINE") + " WITH (NOLOCK) WHERE LOGICALREF = " + alanDegeri;
                            try
                            {
                                DataRow dtrow = Form1.mydll.GetDataTable(mySql).Rows[0];
                                // The barcode is matched on both item and unit, so an item without
                                // a barcode for this unit prints nothing.
                                mySql = "SELECT BARCODE FROM UNITBARCODE WITH (NOLOCK) WHERE (ITEMREF=" + (int)dtrow["STOCKREF"] + ") AND (UNITLINEREF=" + (int)dtrow["UOMREF"] + ")";

                                dtrow = Form1.mydll.GetDataTable(mySql).Rows[0];
                                SDPE.WriteToLogicalPage(Convert.ToInt16(dtformline["COLNR"].ToString()), Rownr, Convert.ToInt16(dtformline["LENGHT"].ToString()), Align, (string)dtrow["BARCODE"]);

                            }
                            catch { }
                        }
                        else if (dtformline["FIELDNAME"].ToString().Trim() == "ISK1"
                            || dtformline["FIELDNAME"].ToString().Trim() == "ISK2"
                            || dtformline["FIELDNAME"].ToString().Trim() == "ISK3"
                            || dtformline["FIELDNAME"].ToString().Trim() == "ISK4"
                            || dtformline["FIELDNAME"].ToString().Trim() == "ISK5")
                        {
                            dc = new DataColumn("LOGICALREF");
                            alanDegeri = dtline[dc.ColumnName.Trim()].ToString().Trim();
                            string mySql = string.Empty;

                            if (Form1.FormModule == 15)
                            {
                                // Discounts are child lines with LINETYPE 2 under this line, in
                                // line order; ISK1 takes the first of them.
                                mySql = "SELECT DISCPER FROM ORFLINE WITH (NOLOCK) WHERE (LINETYPE=2) AND (PARENTLNREF = " + alanDegeri + ") ORDER BY LINENO_ ";
                            }
                            else
                                mySql = "SELECT DISCPER FROM STLINE WITH (NOLOCK) WHERE (LINETYPE=2) AND (PARENTLNREF = " + alanDegeri + ") ORDER BY STFICHELNNO ";


                            try
                            {
                                byte iskontosayi = 0;
                                if (dtformline["FIELDNAME"].ToString().Trim() == "ISK1") iskontosayi = 0;
                                if (dtformline["FIELDNAME"].ToString().Trim() == "ISK2") iskontosayi = 1;
                                if (dtformline["FIELDNAME"].ToString().Trim() == "ISK3") iskontosayi = 2;
                                if (dtformline["FIELDNAME"].ToString().Trim() == "ISK4") iskontosayi = 3;
                                if (dtformline["FIELDNAME"].ToString().Trim() == "ISK5") iskontosayi = 4;

                                System.Data.DataRowCollection drc;
                                drc = (Form1.mydll.GetDataTable(mySql)).Rows;
                                string iskonto;
                                // Asking for a discount beyond the count throws and leaves the
                                // field blank; ISK3 on a line with two discounts prints nothing.
                                iskonto = drc[iskontosayi]["DISCPER"].ToString();


                                SDPE.WriteToLogicalPage(Convert.ToInt16(dtformline["COLNR"].ToString()), Rownr, Convert.ToInt16(dtformline["LENGHT"].ToString()), Align, iskonto.Trim());

                            }
                            catch { }

                        }
                        else
                        {
                            // Any other field is read directly from the row by its trimmed
                            // FIELDNAME and formatted as money when CONTENT is "PARA".
                            dc = new DataColumn(dtformline["FIELDNAME"].ToString());
                            alanDegeri = dtline[dc.ColumnName.Trim()].ToString().Trim();
                            if (dtformline["CONTENT"].ToString().Trim() == "PARA" && alanDegeri.Length > 0)
                            {
                                alanDegeri = string.Format("{0:n2}", Form1.mydll.RoundToNearest(Convert.ToDouble(alanDegeri), 2));
                            }
                            SDPE.WriteToLogicalPage(Convert.ToInt16(dtformline["COLNR"].ToString()), Rownr, Convert.ToInt16(dtformline["LENGHT"].ToString()), Align, alanDegeri.Trim());
                        }
                    }
                    if (dtformline["FIELDCONTENT"].ToString()[0] == 'T')
                    {
                        alanDegeri = dtformline["FIELDNAME"].ToString().Trim();
                        SDPE.WriteToLogicalPage(Convert.ToInt16(dtformline["COLNR"].ToString()), Convert.ToInt16(dtformline["ROWNR"].ToString()), Convert.ToInt16(dtformline["LENGHT"].ToString()), Align, alanDegeri);
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Writes one row per VatGroup entry, starting at Rownr and going down one row each time.
        /// Each 'V' layout line with an 'F' content reads KDV_ORAN, KDV_MATRAH or KDV_TUTAR by
        /// FIELDNAME. Rates 8 and 18 with a start row of 45 land on rows 45 and 46.
        /// </summary>
        private void vatline(DataRow[] FormDesign, short Rownr)
        {
            DataColumn dc = null;
            string alanDegeri = "";
            short vatsatirno = Rownr;
            byte Align;
            foreach (DataRow kdvGrubu in VatGroup.Rows)
            {
                foreach (DataRow dtformline in FormDesign)
                {
                    Align = 0;
                    if (dtformline["ALIGN"].ToString().Trim() == "SAG")
                        Align = 1;

                    try
                    {
                        // Unlike the other writers, FIELDCONTENT is trimmed before its first
                        // character is tested.
                        if (dtformline["FIELDCONTENT"].ToString().Trim()[0] == 'F')
                        {
                            dc = new DataColumn(dtformline["FIELDNAME"].ToString());
                            alanDegeri = kdvGrubu[dc.ColumnName.Trim()].ToString().Trim();
                            if (dtformline["CONTENT"].ToString().Trim() == "PARA" && alanDegeri.Length > 0)
                            {
                                alanDegeri = string.Format("{0:n2}", Form1.mydll.RoundToNearest(Convert.ToDouble(alanDegeri), 2));
                            }
                            SDPE.WriteToLogicalPage(Convert.ToInt16(dtformline["COLNR"].ToString()), vatsatirno, Convert.ToInt16(dtformline["LENGHT"].ToString()), Align, alanDegeri);
                        }
                    }
                    catch { }
                }
                // Moves to the next row once per group, after all of its columns are written.
                vatsatirno++;
            }

        }
        /// <summary>
        /// Adds a line's VAT base to the group for its rate, creating the group on first use. The
        /// tax is recomputed from the accumulated base, so rate 18 with bases 100 and 50 gives base
        /// 150 and tax 27.
        /// </summary>
        private void vatcalc(System.Data.DataRow dtline)
        {
            bool grupBulundu = false;
            // More than one matching row is not expected, because a new rate always adds exactly
            // one row.
            foreach (System.Data.DataRow drrw in VatGroup.Select("KDV_ORAN =" + (double)dtline["STOK_KDV"]))
            {
                drrw["KDV_MATRAH"] = (double)drrw["KDV_MATRAH"] + (double)dtline["STOK_VATMATRAH"];
                drrw["KDV_TUTAR"] = (double)drrw["KDV_MATRAH"] * ((double)dtline["STOK_KDV"] / 100);
                grupBulundu = true;
            }
            if (!grupBulundu)
            {
                System.Data.DataRow newrow = VatGroup.NewRow();
                newrow["KDV_ORAN"] = dtline["STOK_KDV"];
                newrow["KDV_MATRAH"] = dtline["STOK_VATMATRAH"];
                newrow["KDV_TUTAR"] = (double)dtline["STOK_VATMATRAH"] * ((double)dtline["STOK_KDV"] / 100);
                // Groups keep the order in which their rates first appear, and vatline prints them
                // in that order.
                VatGroup.Rows.Add(newrow);
            }
        }
        /// <summary>
        /// The button for this handler is created hidden, so it runs only when made visible. It
        /// moves the current page into the preview, starts a new page and shows the preview.
        /// </summary>
        private void btnPreview_Click(object sender, System.EventArgs e)
        {
            SDPE.AddToPreview();
            SDPE.NewPage();
            SDPE.Preview();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Clears the rows supplied for module 81 and the flag set at load.
            Form1.tmpDataTable = null;
            Form1.GonderCekBeklemeyeAl = false;
            SDPE = null;
            this.Close();
        }


        private void button1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prints a test pattern the height of the page. Every tenth row, starting with row 1, gets
        /// a 55-digit ruler, and each row then gets its number written over the ruler's start. With
        /// a page height of 0 the loop does not run and an empty page is printed.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            byte say = 10;

            for (System.Int16 satir = 1; satir != (SayfaUzunlugu + 1); satir++)
            {
                if (say == 10)
                {
                    say = 0;
                    SDPE.WriteToLogicalPage(1, satir, 55, 0, "1234567890123456789012345678901234567890123456789012345");
                }
                SDPE.WriteToLogicalPage(1, satir, 54, 0, satir.ToString());
                say++;
            }
            SDPE.Print();
            SDPE.NewPage();
        }

        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped during the initial binding; afterwards each selection reconfigures the port
            // and font.
            if (!comboBox3ilkkez)
            {
                setPort(Convert.ToInt32(comboBox3.SelectedValue.ToString().Trim()));
            }
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!comboBox2ilkkez)
            {
                // The layout is looked up again by its displayed name, not by SelectedValue or
                // module, and the first match sets the new size. The print still picks layout
                // lines by SelectedValue.
                DataRow dtFormHead = Form1.mydll.GetDataTable("SELECT * FROM BS_TERMINAL_FORMHEAD WHERE FORMNAME='" + comboBox2.Text.Trim().Replace("'", "''") + "'").Rows[0];
                SayfaGenisligi = Convert.ToInt16(dtFormHead["PAGEWIDTH"].ToString().Trim());
                SayfaUzunlugu = Convert.ToInt16(dtFormHead["PAGEHEIGHT"].ToString().Trim());
                // A new logical page replaces the one made at load; content written before this is
                // not carried over.
                SDPE.CreatePage(SayfaGenisligi, SayfaUzunlugu);
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released; SDPE is not disposed here.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form14));
            this.btnExit = new System.Windows.Forms.Button();
            this.Logo = new System.Windows.Forms.PictureBox();
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.SuspendLayout();
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(173, 242);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(56, 24);
            this.btnExit.TabIndex = 4;
            this.btnExit.Text = "Kapat";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // Logo
            // 
            this.Logo.Image = ((System.Drawing.Image)(resources.GetObject("Logo.Image")));
            this.Logo.Location = new System.Drawing.Point(5, 18);
            this.Logo.Name = "Logo";
            this.Logo.Size = new System.Drawing.Size(126, 130);
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(165, 50);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(64, 24);
            this.btnPreview.TabIndex = 6;
            this.btnPreview.Text = "Önizleme";
            this.btnPreview.Visible = false;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(5, 242);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(56, 24);
            this.btnPrint.TabIndex = 7;
            this.btnPrint.Text = "Yazdır";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 168);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 20);
            this.label1.Text = "Yazıcı ";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(51, 168);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(10, 20);
            this.label2.Text = ":";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(51, 196);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(10, 20);
            this.label3.Text = ":";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(5, 196);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 20);
            this.label4.Text = "Form";
            // 
            // comboBox2
            // 
            this.comboBox2.Location = new System.Drawing.Point(63, 194);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(166, 22);
            this.comboBox2.TabIndex = 17;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(199, 18);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 26);
            this.button1.TabIndex = 36;
            this.button1.Text = "Çiz";
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // comboBox3
            // 
            this.comboBox3.Location = new System.Drawing.Point(63, 166);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(166, 22);
            this.comboBox3.TabIndex = 43;
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 272);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Size = new System.Drawing.Size(240, 22);
            // 
            // Form14
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.statusBar1);
            this.Controls.Add(this.comboBox3);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.Logo);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.btnPrint);
            this.MinimizeBox = false;
            this.Name = "Form14";
            this.Text = "Yazdır";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form14_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
