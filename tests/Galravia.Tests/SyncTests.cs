/*
 * Runs Form1's own transfer cycle against a live Servis. Each test prepares the device database,
 * mostly with Eslesmis, then starts the service, logs in and seeds server tables. Cihaz.Dongu then
 * drives the form's cycle, after which device and server rows are checked. The tests cover
 * announced tables arriving in pages, change streams replacing rows, document sending statuses, a
 * full transfer swapping the device database, a remote query into a local table and the online
 * label.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Galravia.Mobile;
using Xunit;

namespace Galravia.Tests
{
    /// <summary>Nesne servisiyle aktarım: Form1'in kendi arka plan turu (RemoteProseding) çalışır.</summary>
    public class SyncTests
    {
        /// <summary>
        /// Sets MACADDRS in every BS_DEFINITION row to MOBIL01, the same value Servis writes to
        /// MACHINEMAC.
        /// </summary>
        private const string Eslesmis = "UPDATE BS_DEFINITION SET MACADDRS='MOBIL01'";

        /// <summary>
        /// Queues one login pair, starts Form1, selects Stok and then asserts that the given user
        /// is logged in. The caller must close the returned form with Cihaz.Kapat.
        /// </summary>
        private static Form1 GirisYapilmis(string kullanici, string sifre)
        {
            Cihaz.Girisler.Enqueue(new[] { kullanici, sifre });
            Form1 form = Cihaz.Baslat();
            Cihaz.Sec(form, "Stok");
            Assert.Equal(kullanici, Form1.userInfo.Code);
            return form;
        }

        [Fact]
        public void Alim_DuyurulanTabloSayfalarlaTamGelir_ElleAlimdaModul31Bekler()
        {
            // Work setting 22 is set to 'MANUEL'. Under it, the first cycle only records the
            // announcement, and the rows arrive after the manual receive.
            Cihaz.Hazirla(Eslesmis, "UPDATE BS_TERMINAL_WORKINFO SET WORKVALUE='MANUEL' WHERE MESSAGE_NUM=22");
            using (Servis servis = new Servis())
            {
                Form1 form = GirisYapilmis("ADMIN", "ADMIN");
                try
                {
                    // Değişiklik akışına girmeyen (eski tarihli) satırlar: cihaza yalnız duyurulan tablonun sayfalarıyla gelir.
                    servis.Calistir("INSERT INTO ANNOUNCE VALUES ('MOBIL01', 'ITEMS', 'READY', 0, 0, 0)");
                    // Generates 2500 items with LOGICALREF 1 to 2500. The count, distinct count,
                    // minimum and maximum checked later show that no page was lost or repeated.
                    servis.Calistir("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 2500) INSERT INTO ITEMS (LOGICALREF, CODE, NAME, CHANGEDATE) SELECT i, 'M' || i, 'Malzeme ' || i, '1960-01-01 00:00:00' FROM n");
                    // After one cycle no item is stored yet, but the announcement is recorded as
                    // READY with RECORDCOUNT 2500.
                    Cihaz.Dongu(form);
                    Assert.Equal(0L, Cihaz.Satirlar("SELECT COUNT(*) FROM ITEMS")[0][0]);
                    Assert.Equal(new object[] { "READY", 2500 }, Cihaz.Satirlar("SELECT STATUS, RECORDCOUNT FROM BS_TERMINAL_MESSAGES WHERE CONTENT='ITEMS'")[0]);

                    // Manual receive shows message 30, and the next cycle loads the items.
                    Cihaz.Sec(form, "Veri Aktarımı İçeri");
                    Assert.Equal(Form1.mydll.MessageShow(30, "1"), Cihaz.Mesajlar.Last());
                    Cihaz.Dongu(form);
                    Assert.Equal(new object[] { 2500L, 2500L, 1L, 2500L }, Cihaz.Satirlar("SELECT COUNT(*), COUNT(DISTINCT LOGICALREF), MIN(LOGICALREF), MAX(LOGICALREF) FROM ITEMS")[0]);
                    // RECEIPT on both the device and the service shows the announcement was
                    // acknowledged.
                    Assert.Equal("RECEIPT", Cihaz.Satirlar("SELECT STATUS FROM BS_TERMINAL_MESSAGES WHERE CONTENT='ITEMS'")[0][0]);
                    Assert.Equal("RECEIPT", servis.Oku("SELECT STATUS FROM ANNOUNCE").Rows[0][0]);
                }
                finally
                {
                    Cihaz.Kapat(form);
                }
            }
        }

        [Fact]
        public void DegisiklikAkislari_MalzemeYerineGecer_KampanyaVeRotaSatirlariylaGelir()
        {
            // The device starts with item 1, price row 9 and barcode ESKI. The assertions expect
            // these to be replaced by the server's rows, with price row 9 gone.
            Cihaz.Hazirla(Eslesmis, "INSERT INTO ITEMS (LOGICALREF, CODE, NAME) VALUES (1, 'M1', 'Eski')", "INSERT INTO PRCLIST (LOGICALREF, CARDREF, PRICE) VALUES (9, 1, 10)", "INSERT INTO UNITBARCODE (ITEMREF, UNITLINEREF, BARCODE) VALUES (1, 1, 'ESKI')");
            using (Servis servis = new Servis())
            {
                Form1 form = GirisYapilmis("ADMIN", "ADMIN");
                try
                {
                    // This timestamp is one minute in the past and formatted as text, so rows
                    // carrying it count as recent changes, while item 2's 1960 row does not
                    // arrive.
                    string simdi = DateTime.Now.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss");
                    servis.Calistir("INSERT INTO ITEMS (LOGICALREF, CODE, NAME, CHANGEDATE) VALUES (1, 'M1', 'Yeni', '" + simdi + "'), (2, 'M2', 'Eski değişiklik', '1960-01-01 00:00:00')");
                    servis.Calistir("INSERT INTO PRCLIST (LOGICALREF, CARDREF, PRICE) VALUES (10, 1, 12.5), (11, 1, 20)");
                    servis.Calistir("INSERT INTO UNITBARCODE (ITEMREF, UNITLINEREF, BARCODE) VALUES (1, 1, '8690001')");
                    servis.Calistir("INSERT INTO ITMUNITA VALUES (1, 1, 1, 1, 1, NULL), (1, 2, 2, 12, 1, NULL)");
                    servis.Calistir("INSERT INTO INVDEF VALUES (1, 0, 40, NULL)");
                    // The campaign and route headers carry the recent date. Their line rows have
                    // NULL in the last column and are expected to arrive with their header.
                    servis.Calistir("INSERT INTO CAMPAIGN VALUES (3, 'K1', '" + simdi + "')");
                    servis.Calistir("INSERT INTO CMPGNLINE VALUES (30, 3, NULL), (31, 3, NULL)");
                    servis.Calistir("INSERT INTO ROUTE VALUES (4, 'R1', '" + simdi + "')");
                    servis.Calistir("INSERT INTO ROUTETRS VALUES (40, 4, 8, NULL)");
                    Cihaz.Dongu(form);

                    Assert.Equal(new[] { new object[] { 1, "M1", "Yeni" } }, Cihaz.Satirlar("SELECT LOGICALREF, CODE, NAME FROM ITEMS"));
                    Assert.Equal(new[] { new object[] { 10, 1, 12.5 }, new object[] { 11, 1, 20.0 } }, Cihaz.Satirlar("SELECT LOGICALREF, CARDREF, PRICE FROM PRCLIST ORDER BY LOGICALREF"));
                    Assert.Equal(new[] { new object[] { 1, 1, "8690001" } }, Cihaz.Satirlar("SELECT ITEMREF, UNITLINEREF, BARCODE FROM UNITBARCODE"));
                    Assert.Equal(2, Cihaz.Satirlar("SELECT * FROM ITMUNITA").Length);
                    Assert.Equal(new[] { new object[] { 1, (short)0, 40.0 } }, Cihaz.Satirlar("SELECT * FROM INVDEF"));
                    Assert.Equal(new[] { 30, 31 }, Cihaz.Satirlar("SELECT LOGICALREF FROM CMPGNLINE WHERE CAMPCARDREF=3 ORDER BY LOGICALREF").Select(r => (int)r[0]));
                    Assert.Equal(new[] { new object[] { 40, 4, 8 } }, Cihaz.Satirlar("SELECT * FROM ROUTETRS"));
                    // The _ITEMS message row's DATE_ must be newer than a minute ago, which shows
                    // the change pass recorded its time.
                    Assert.True((DateTime)Cihaz.Satirlar("SELECT DATE_ FROM BS_TERMINAL_MESSAGES WHERE CONTENT='_ITEMS'")[0][0] > DateTime.Now.AddMinutes(-1));

                    // Değişiklikler işlendi: çıkış bir aktarımı beklemeden programı kapatır.
                    Assert.False(form.ReceivingOrSend);
                    Cihaz.Sec(form, "Programdan Çıkış");
                    // The form is disposed some time after the exit selection, so Bekle waits for
                    // that before Bitir and the check.
                    Cihaz.Bekle(() => form.IsDisposed);
                    Cihaz.Bitir();
                    Assert.True(form.IsDisposed);
                }
                finally
                {
                    Cihaz.Kapat(form);
                }
            }
        }

        [Fact]
        public void Gonderim_TamBelgeGider_ReddedilenVeSatirsizIkiOlur_OnaysizBekler()
        {
            // Builds the device data: the Eslesmis update, order 8 with no lines, and invoices 5,
            // 6 and 7. Each invoice r gets an STFICHE at r + 100, an STLINE at r + 200, a CLFLINE
            // at r + 300 and a PAYTRANS at r + 400; for r = 5 these are 105, 205, 305 and 405.
            List<string> belgeler = new List<string> { Eslesmis, "INSERT INTO ORFICHE (LOGICALREF, DATE_) VALUES (8, '2026-03-05 00:00:00')" };
            foreach (int r in new[] { 5, 6, 7 })
                belgeler.AddRange(new[] {
                    string.Format("INSERT INTO INVOICE (LOGICALREF, TRCODE, DATE_) VALUES ({0}, 8, '2026-03-05 00:00:00')", r),
                    string.Format("INSERT INTO STFICHE (LOGICALREF, INVOICEREF, TRCODE, DATE_) VALUES ({0}, {1}, 8, '2026-03-05 00:00:00')", r + 100, r),
                    string.Format("INSERT INTO STLINE (LOGICALREF, STFICHEREF, INVOICEREF, INVOICELNNO, STOCKREF, AMOUNT) VALUES ({0}, {1}, {2}, 1, 3, 2)", r + 200, r + 100, r),
                    string.Format("INSERT INTO CLFLINE (LOGICALREF, SOURCEFREF, MODULENR) VALUES ({0}, {1}, 4)", r + 300, r),
                    string.Format("INSERT INTO PAYTRANS VALUES ({0}, {1}, 4)", r + 400, r) });
            // Transfer IDs 1 to 3 point at invoices 5, 6 and 7, and ID 4 points at order 8.
            // Invoice 7 starts at status -1 and the rest at 0.
            belgeler.Add("INSERT INTO BS_TRANSFER VALUES (4, 8, 'ORFICHE', 0), (1, 5, 'INVOICE', 0), (2, 6, 'INVOICE', 0), (3, 7, 'INVOICE', -1)");
            Cihaz.Hazirla(belgeler.ToArray());
            using (Servis servis = new Servis())
            {
                // The server already holds invoice 6 for this machine, and the expected status for
                // ID 2 is 2.
                servis.Calistir("INSERT INTO DOCUMENTS (MACHINE_ID, TABLE_NAME, LOGICALREF, BODY) VALUES ('MOBIL01', 'INVOICE', 6, '{}')");
                Form1 form = GirisYapilmis("ADMIN", "ADMIN");
                try
                {
                    Cihaz.Dongu(form);
                    // Expected statuses by ID: invoice 5 at 3, invoice 6 at 2, invoice 7 left at
                    // -1 and the lineless order at 2.
                    Assert.Equal(new[] { 3, 2, -1, 2 }, Cihaz.Satirlar("SELECT STATUS FROM BS_TRANSFER ORDER BY ID").Select(r => (int)r[0]));
                    DataTable alinan = servis.Oku("SELECT BODY FROM DOCUMENTS WHERE LOGICALREF=5");
                    // The stored body is JSON holding the machine id and child arrays, here STLINE
                    // 205 and STFICHE 105 for invoice 5.
                    Newtonsoft.Json.Linq.JObject belge = Newtonsoft.Json.Linq.JObject.Parse((string)alinan.Rows[0][0]);
                    Assert.Equal("MOBIL01", (string)belge["MACHINE_ID"]);
                    Assert.Equal(205, (int)belge["STLINE"][0]["LOGICALREF"]);
                    Assert.Equal(105, (int)belge["STFICHE"][0]["LOGICALREF"]);
                }
                finally
                {
                    Cihaz.Kapat(form);
                }
            }
        }

        [Fact]
        public void TamAktarim_ServisinDosyasiCihazVeritabaniOlur_AdminGirisYapilir()
        {
            Cihaz.Hazirla(Eslesmis);
            using (Servis servis = new Servis())
            {
                // Builds a SqlCe file named Galravia_001_01.zip in the service folder from the
                // mobile schema script plus one item, 99. The full transfer is expected to install
                // this file as the device database.
                using (System.Data.SqlServerCe.SqlCeConnection dosya = new System.Data.SqlServerCe.SqlCeConnection("Data Source=" + Path.Combine(servis.Klasor, "Galravia_001_01.zip")))
                {
                    dosya.Open();
                    // The schema script is found four directories up from Cihaz.Klasor.
                    new System.Data.SqlServerCe.SqlCeCommand(File.ReadAllText(Path.Combine(Cihaz.Klasor, "../../../../Galravia.Mobile/Galravia.Mobile.sql")) +
                        "INSERT INTO ITEMS (LOGICALREF, CODE, NAME) VALUES (99, 'TAM', 'Tam aktarım');", dosya).ExecuteNonQuery();
                }
                // The test logs in as SATIS so that the later ADMIN check shows the transfer
                // changed the user.
                Form1 form = GirisYapilmis("SATIS", "1234");
                try
                {
                    // The FULLTABLES announcement carries 7, which is later asserted as MOBILENR.
                    servis.Calistir("INSERT INTO ANNOUNCE VALUES ('MOBIL01', 'FULLTABLES', 'READY', 7, 1, 1)");
                    Cihaz.Dongu(form);
                    Assert.Equal(new[] { new object[] { 99, "TAM", "Tam aktarım" } }, Cihaz.Satirlar("SELECT LOGICALREF, CODE, NAME FROM ITEMS"));
                    Assert.Equal(new object[] { 7, "MOBIL01" }, Cihaz.Satirlar("SELECT MOBILENR, MACADDRS FROM BS_DEFINITION")[0]);
                    Assert.Equal("ADMIN", Form1.userInfo.Code);
                    Assert.Equal("RECEIPT", servis.Oku("SELECT STATUS FROM ANNOUNCE").Rows[0][0]);
                }
                finally
                {
                    Cihaz.Kapat(form);
                }
            }
        }

        [Fact]
        public void UzakSorgu_SemaVeSatirlarYerelTabloya_IkinciKezDe()
        {
            Cihaz.Hazirla(Eslesmis);
            using (Servis servis = new Servis())
            {
                servis.Calistir("INSERT INTO ITEMS (LOGICALREF, CODE, NAME) VALUES (1, 'M1', 'Bir'), (2, 'M2', 'İki'), (3, 'M3', 'Üç')");
                servis.Calistir("INSERT INTO PRCLIST (LOGICALREF, CARDREF, PRICE, CHANGEDATE) VALUES (10, 2, 7.5, '2026-05-04 00:00:00')");
                Form1 form = Cihaz.Baslat();
                try
                {
                    // A SQL Server-style query with db.dbo names and NOLOCK hints. Only M2
                    // qualifies: M1 is excluded by the WHERE, and M3 has no PRCLIST row for the
                    // inner join. Running it twice shows the second run still leaves exactly one
                    // row in TMPSORGU.
                    string sorgu = "SELECT I.CODE, I.NAME, P.PRICE, P.CHANGEDATE FROM db.dbo.ITEMS I WITH (NOLOCK) INNER JOIN db.dbo.PRCLIST P WITH (NOLOCK) ON P.CARDREF = I.LOGICALREF WHERE I.CODE <> 'M1'";
                    for (int i = 0; i < 2; i++)
                    {
                        Assert.True(Form1.RemoteRdaQueryCheck(sorgu, "TMPSORGU"));
                        Assert.Equal(new[] { new object[] { "M2", "İki", 7.5, new DateTime(2026, 5, 4) } }, Cihaz.Satirlar("SELECT * FROM TMPSORGU"));
                    }
                }
                finally
                {
                    Cihaz.Kapat(form);
                }
            }
        }

        [Fact]
        public void DurumEtiketi_ServisCevapVerirkenOnLine_DurunceOffLine()
        {
            Cihaz.Hazirla(Eslesmis);
            // Not in a using block, because the test disposes the service midway so that it stops
            // answering.
            Servis servis = new Servis();
            Form1 form = GirisYapilmis("ADMIN", "ADMIN");
            try
            {
                Cihaz.Dongu(form);
                Assert.Equal("On-Line", Cihaz.Bul<Label>(form, "label1").Text);
                servis.Dispose();
                Cihaz.Dongu(form);
                Assert.Equal("Off-Line", Cihaz.Bul<Label>(form, "label1").Text);
            }
            finally
            {
                Cihaz.Kapat(form);
            }
        }
    }
}
