/*
 * Checks printed output from the Form6 and Form14 flow. Yazdir seeds two printer definitions
 * pointing at temp files, plus items, a customer and two invoices, then logs in as SATIS and opens
 * a module. It then selects a document row in Form6 and presses button3 to reach Form14, where
 * each test's own action runs. The text written to each printer file is returned, and Sayfa splits
 * it into pages and lines for position-based assertions. SayiOkuma's amount-in-words output is
 * also tested directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Galravia.Mobile;
using Galravia.Objects;
using Xunit;

namespace Galravia.Tests
{
    /// <summary>Yazdırma: Form6'da listelenen belge Form14 ile yazıcıya (dosyaya) gider.</summary>
    public class YazdirTests
    {
        /// <summary>
        /// These are fixed temp paths shared by every test in this class. Yazdir deletes both
        /// before each run, so output from an earlier run is never read.
        /// </summary>
        private static readonly string Yazici1 = Path.Combine(Path.GetTempPath(), "galravia-yazici1.txt");
        private static readonly string Yazici2 = Path.Combine(Path.GetTempPath(), "galravia-yazici2.txt");

        /// <summary>
        /// Yields adet STLINE inserts for document belge, with refs starting at ilk and line
        /// numbers starting at 1. Stock alternates 1, 2, 1, … and every line is 1 × 10. Example:
        /// Satirlar(2, 15, 10) gives refs 10 to 24.
        /// </summary>
        private static IEnumerable<string> Satirlar(int belge, int adet, int ilk)
        {
            for (int i = 0; i < adet; i++)
                yield return string.Format("INSERT INTO STLINE (LOGICALREF, INVOICEREF, STFICHELNNO, STOCKREF, AMOUNT, PRICE, TOTAL, VAT, VATMATRAH, UOMREF, GLOBTRANS, LINETYPE) " +
                    "VALUES ({0}, {1}, {2}, {3}, 1, 10, 10, 18, 10, 1, 0, 0)", ilk + i, belge, i + 1, 1 + i % 2);
        }

        private static string[] Yazdir(int belgeSirasi, Action<Form> form14, params string[] sql)
        {
            return Yazdir("Satış Faturaları", belgeSirasi, form14, sql);
        }

        /// <summary>SATIS kullanıcısıyla menüdeki modülde listelenen belgeyi seçip Form14'ü açar; yazıcı dosyalarını döner.</summary>
        private static string[] Yazdir(string modul, int belgeSirasi, Action<Form> form14, params string[] sql)
        {
            File.Delete(Yazici1);
            File.Delete(Yazici2);
            // The first printer's COMPORT becomes Yazici1, and a second printer writes to Yazici2.
            // Card 1's GNTOTCL values 500 and 350 give the 150.00 balance in the invoice test.
            // Caller SQL is appended last so it can refer to these rows.
            Cihaz.Hazirla(new[] {
                "UPDATE BS_TERMINAL_WORKINFO SET WORKVALUE='EVET' WHERE MESSAGE_NUM=42",
                "UPDATE BS_TERMINAL_PRINTDEF SET COMPORT='" + Yazici1 + "'",
                "INSERT INTO BS_TERMINAL_PRINTDEF VALUES (2, 'Yazıcı 2', '" + Yazici2 + "', 0)",
                "INSERT INTO UNITSETL VALUES (1, 'ADET', 1, 1)",
                "INSERT INTO ITEMS (LOGICALREF, CODE, NAME) VALUES (1, 'M1', 'Malzeme 1'), (2, 'M2', 'Malzeme 2')",
                "INSERT INTO CLCARD (LOGICALREF, CODE, DEFINITION_, ADDR1, ISPERSCOMP) VALUES (1, 'C1', 'Cari Bir', 'Adres 1', 0)",
                "INSERT INTO GNTOTCL VALUES (1, 1, 500, 350, 0)",
                "INSERT INTO INVOICE (LOGICALREF, TRCODE, DOCODE, DATE_, NETTOTAL, TOTALVAT, CLIENTREF, BRANCH) VALUES (1, 8, 'F001', '2026-03-05 00:00:00', 1234.5, 130, 1, 0), (2, 8, 'F002', '2026-03-06 00:00:00', 150, 0, 1, 0)",
            }.Concat(sql).ToArray());
            Cihaz.Girisler.Enqueue(new[] { "SATIS", "1234" });
            Cihaz.Modul = f =>
            {
                // Form6 selects row belgeSirasi (0 is F001 and 1 is F002 in these tests), and
                // button3 opens Form14, where the test's action runs.
                if (f is Form6)
                {
                    Cihaz.Bul<DataGrid>(f, "dataGrid1").CurrentCell = new DataGridCell(belgeSirasi, 0);
                    Cihaz.Bul<Button>(f, "button3").PerformClick();
                }
                else if (f is Form14)
                    form14(f);
            };
            Form1 form = Cihaz.Baslat();
            try
            {
                Cihaz.Sec(form, modul);
            }
            finally
            {
                Cihaz.Kapat(form);
            }
            // Exactly one Form14 must have opened.
            Assert.IsType<Form14>(Cihaz.Acilanlar.OfType<Form14>().Single());
            // A printer file that was never written reads as an empty string, which is how the
            // invoice test shows printer 2 got nothing.
            return new[] { Yazici1, Yazici2 }.Select(y => File.Exists(y) ? File.ReadAllText(y) : "").ToArray();
        }

        private static void Tikla(Form f, string ad)
        {
            Cihaz.Bul<Button>(f, ad).PerformClick();
        }

        private static string[] Sayfa(string yazi, int sayfa)
        {
            // Form feed separates pages and leading newlines are dropped. A trailing newline
            // leaves an empty last element, hence the Length - 1 counts.
            return yazi.Split('\f')[sayfa].TrimStart('\n').Split('\n');
        }

        [Fact]
        public void Fatura_BaslikSatirlarKdvGruplariYaziylaVeBakiye()
        {
            string[] cikti = Yazdir(0, f => Tikla(f, "btnPrint"),
                "INSERT INTO STLINE (LOGICALREF, INVOICEREF, STFICHELNNO, STOCKREF, AMOUNT, PRICE, TOTAL, VAT, VATMATRAH, UOMREF, GLOBTRANS, LINETYPE) VALUES " +
                "(1, 1, 1, 1, 2, 100, 200, 18, 200, 1, 0, 0), (2, 1, 2, 2, 1, 500, 500, 8, 500, 1, 0, 0), (3, 1, 3, 1, 3, 100, 300, 18, 300, 1, 0, 0), (4, 2, 1, 1, 1, 150, 150, 18, 150, 1, 0, 0)");
            string[] sayfa = Sayfa(cikti[0], 0);
            Assert.Equal("", cikti[1]);
            Assert.Equal("FATURA", sayfa[0].Trim());
            Assert.StartsWith("F001", sayfa[1]);
            Assert.EndsWith("05/03/2026", sayfa[1]);
            Assert.Equal("Cari Bir", sayfa[2]);
            Assert.Equal(new[] { "M1 Malzeme 1 2 200.00", "M2 Malzeme 2 1 500.00", "M1 Malzeme 1 3 300.00", "" },
                sayfa.Skip(5).Take(4).Select(s => string.Join(" ", s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))));
            // VAT groups: 18 on 200 + 300 = 500 gives 90.00, and 8 on 500 gives 40.00.
            Assert.Equal(new[] { "18 500.00 90.00", "8 500.00 40.00" }, sayfa.Skip(18).Take(2).Select(s => string.Join(" ", s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))));
            // Next comes the NETTOTAL 1234.5 with a thousands separator, then the same amount in
            // words, then the card balance, 500 minus 350 = 150.00.
            Assert.EndsWith("1,234.50", sayfa[21]);
            Assert.Equal("bin iki yüz otuz dört TL elli Krş.", sayfa[22].Trim());
            Assert.Equal("150.00 (B)", sayfa[23].Trim());
        }

        [Fact]
        public void SayfaDolunca_SayfaToplamiYazilir_NakliYekunSonrakiSayfada()
        {
            // Invoice 2 has fifteen 1 × 10 lines. Page one holds 12, then the page total 120 = 12
            // × 10 and a prompt for new paper. Page two repeats the header and the carried 120
            // before the remaining 3 lines.
            string[] cikti = Yazdir(1, f => Tikla(f, "btnPrint"), Satirlar(2, 15, 10).ToArray());
            string[] ilk = Sayfa(cikti[0], 0), ikinci = Sayfa(cikti[0], 1);
            Assert.Equal(12, ilk.Skip(5).Take(12).Count(s => s.StartsWith("M")));
            Assert.EndsWith("120", ilk[17]);
            Assert.Equal("Yazıcıya yeni belge yerleştirip [OK] tuşa basınız ... ", Cihaz.Mesajlar.Last());
            Assert.Equal("F002", ikinci[1].Substring(0, 4));
            Assert.EndsWith("120", ikinci[4]);
            Assert.Equal(3, ikinci.Skip(5).Take(12).Count(s => s.StartsWith("M")));
        }

        [Fact]
        public void DenemeSayfasi_OnSatirdaBirCetvel_BaskaYaziciVeFormSecilince()
        {
            // Prints the test page with the default selections, then picks index 1 in both combo
            // boxes (printer 2 and the inserted form) and prints again.
            string[] cikti = Yazdir(0, f =>
            {
                Tikla(f, "button1");
                Cihaz.Bul<ComboBox>(f, "comboBox3").SelectedIndex = 1;
                Cihaz.Bul<ComboBox>(f, "comboBox2").SelectedIndex = 1;
                Tikla(f, "button1");
            }, "INSERT INTO BS_TERMINAL_FORMHEAD VALUES (2, 12, 8, 'Kısa Form', 41, 12)");
            string[] sayfa = Sayfa(cikti[0], 0);
            Assert.Equal(26, sayfa.Length - 1);
            for (int satir = 1; satir <= 26; satir++)
                Assert.Equal(satir % 10 == 1 ? (satir + "1234567890123456789012345678901234567890123456789012345".Substring(satir.ToString().Length)).Substring(0, 41) : satir.ToString(), sayfa[satir - 1]);
            string[] ikinci = Sayfa(cikti[1], 0);
            // Printer 2's page has 12 lines, and none of them is empty.
            Assert.Equal(12, ikinci.Count(s => s.Length > 0));
            Assert.Equal(12, ikinci.Length - 1);
        }

        [Fact]
        public void Siparis_BarkodSiparisSatirindan_CevrimiciBakiyeSiparisinSubesinden()
        {
            using (Servis servis = new Servis())
            {
                servis.Calistir("INSERT INTO LG_1_CLCARD VALUES (1, 'C1')");
                // Card 1 has two total rows on the server; the one ending in 2 holds 900 and 200.
                // The order's BRANCH is 2, and the expected 700.00 is 900 minus 200.
                servis.Calistir("INSERT INTO LV_1_1_GNTOTCL VALUES (1, 1, 900, 200, 2), (1, 1, 50, 0, 0)");
                string[] cikti = Yazdir("Alınan Siparişler", 0, f =>
                {
                    // The service address and the online flag are set inside the Form14 action,
                    // just before printing.
                    Form1.globalVal.serverIp = servis.Adres;
                    Form1.globalVal.OffOrOnline = true;
                    Tikla(f, "btnPrint");
                },
                    "INSERT INTO ORFICHE (LOGICALREF, TRCODE, DOCODE, DATE_, CLIENTREF, BRANCH) VALUES (1, 1, 'S001', '2026-03-05 00:00:00', 1, 2)",
                    "INSERT INTO ORFLINE (LOGICALREF, ORDFICHEREF, LINENO_, STOCKREF, AMOUNT, PRICE, TOTAL, VAT, VATMATRAH, UOMREF, GLOBTRANS, LINETYPE) VALUES (1, 1, 1, 1, 2, 10, 20, 18, 20, 1, 0, 0)",
                    "INSERT INTO STLINE (LOGICALREF, INVOICEREF, STFICHELNNO, STOCKREF, UOMREF, GLOBTRANS, LINETYPE) VALUES (1, 1, 1, 2, 1, 0, 0)",
                    "INSERT INTO UNITBARCODE VALUES (1, 1, 0, '8690001'), (2, 1, 0, '8690002')",
                    "INSERT INTO BS_TERMINAL_FORMHEAD VALUES (3, 15, 1, 'Sipariş', 30, 4)",
                    "INSERT INTO BS_TERMINAL_FORMLINE VALUES (3, 'EVET', 'H', 'SIP_BELGENO', 'F', '', 1, 1, 10, 'SOL'), (3, 'EVET', 'L', 'STOK_KODU', 'F', '', 2, 1, 4, 'SOL'), " +
                    "(3, 'EVET', 'L', 'STOK_BARKOD', 'F', '', 2, 6, 10, 'SOL'), (3, 'EVET', 'E', 'CARI_BAKIYE_ONLINE', 'D', '', 4, 1, 20, 'SOL')");
                // The stock line must use barcode 8690001 of item 1 from the order line, not
                // 8690002 of the STLINE row with the same ref, which points at item 2.
                Assert.Equal(new[] { "S001", "M1   8690001", "", "700.00 (B)", "" }, Sayfa(cikti[0], 0));
            }
        }

        [Fact]
        public void TutarYaziyla_KurusluKurussuzBinlerMilyonlar()
        {
            SayiOkuma okuma = new SayiOkuma();
            // The arguments are the amount text, its decimal separator and the two unit names. A
            // zero kuruş part is left out, "bin" stands without "bir", and a zero whole part is
            // read as "sıfır".
            Assert.Equal("yüz TL", okuma.Yazileyaz("100,00", ",", "TL", "Krş."));
            Assert.Equal("on bir TL beş Krş.", okuma.Yazileyaz("11.05", ".", "TL", "Krş."));
            Assert.Equal("bin iki yüz otuz dört TL elli Krş.", okuma.Yazileyaz("1234,50", ",", "TL", "Krş."));
            Assert.Equal("iki milyon bin bir TL", okuma.Yazileyaz("2001001.00", ".", "TL", "Krş."));
            Assert.Equal("sıfır TL doksan dokuz Krş.", okuma.Yazileyaz("0,99", ",", "TL", "Krş."));
        }
    }
}
