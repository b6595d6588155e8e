/*
 * Drives the sales-invoice entry screen end to end through its UI. Belge rebuilds the device
 * database from the shared Veri rows plus any per-test SQL, logs in with the queued SATIS
 * credentials, and lets Cihaz's modal-window handler walk from the menu through Form2 and Form6 to
 * Form11, where the test's scenario runs. Scenario steps fill controls, press buttons and simulate
 * keystrokes, and they reach Form11's private fields and methods by reflection. They then assert
 * on control text and on the StLine row table. An exception inside a scenario is held until Form1
 * is closed and the opening order is checked.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Galravia.Mobile;
using Xunit;

namespace Galravia.Tests
{
    /// <summary>Belge girişi: Form6'dan açılan Form11 ve düğmeleri.</summary>
    public class BelgeTests
    {
        /// <summary>
        /// Rows loaded into every test's database. Item 1 (M1) has ADET and KOLI units, with factor
        /// 12 on KOLI, the shorter code 2700001 and several price rows. M2 and M3 are the items the
        /// serial and variant tests use, and GNTOTST supplies the stock of 40 shown for M1.
        /// </summary>
        private static readonly string[] Veri =
        {
            "INSERT INTO UNITSETL VALUES (1, 'ADET', 1, 1), (2, 'KOLI', 1, 2)",
            "INSERT INTO ITMUNITA VALUES (1, 1, 1, 1, 1), (1, 2, 2, 12, 1), (2, 1, 1, 1, 1), (3, 1, 1, 1, 1)",
            "INSERT INTO ITEMS VALUES (1, 'M1', 'Malzeme 1', 'OZ', 'GRP', '', 18, 18, 18, 1, 0, 0, 0), (2, 'M2', 'Seri Malzeme', '', '', '', 18, 18, 18, 1, 2, 0, 0), (3, 'M3', 'Varyantlı', '', '', '', 18, 18, 18, 1, 0, 0, 1)",
            "INSERT INTO UNITBARCODE VALUES (1, 1, 0, '8690001000013'), (1, 2, 0, '8690001000020'), (1, 1, 0, '2700001'), (2, 1, 0, '8690002000012'), (3, 1, 0, '8690003000011')",
            "INSERT INTO PRCLIST VALUES (1, 1, 1, 2, 10, 0, 0, '', '', 0, 1, 1, ''), (2, 1, 1, 2, 11, 0, 0, 'C1', '', 0, 0, 0, ''), (3, 1, 1, 2, 12, 0, 0, '', 'OZEL', 0, 0, 0, ''), (4, 1, 1, 2, 13, 0, 0, '', '', 5, 0, 0, ''), (5, 1, 2, 2, 2, 0, 0, '', '', 0, 0, 0, '')",
            "INSERT INTO GNTOTST VALUES (0, 1, 40, 0, 0)",
            "INSERT INTO CLCARD (LOGICALREF, CODE, DEFINITION_, SPECODE) VALUES (1, 'C1', 'Cari 1', 'OZEL'), (2, 'C2', 'Cari 2', 'OZEL')",
            "INSERT INTO VARIANT VALUES (7, 3, 'V1', 'Kırmızı')",
        };

        /// <summary>
        /// SATIS kullanıcısıyla menüden "Satış Faturaları"nı (modül 12) seçer, Form6'nın "Yeni Belge" düğmesiyle
        /// belge girişini açar ve senaryoyu orada çalıştırır.
        /// </summary>
        private static void Belge(Action<Form11> senaryo, params string[] sql)
        {
            // The schema, the shared rows and the per-test SQL run in that order, so extra
            // statements can refer to rows already present.
            Cihaz.Hazirla(Veri.Concat(sql).ToArray());
            // Consumed by the login window (Form10) when it appears; with an empty queue the
            // handler would press that window's other button instead.
            Cihaz.Girisler.Enqueue(new[] { "SATIS", "1234" });
            Exception hata = null;
            // Cihaz calls this for each modal form that is neither a message box nor the login
            // window, and closes the form once it returns, which unwinds the chain of modal
            // windows.
            Cihaz.Modul = f =>
            {
                if (f is Form11)
                {
                    try
                    {
                        senaryo((Form11)f);
                    }
                    catch (Exception ex)
                    {
                        // Kept rather than rethrown here so the modal chain still unwinds and
                        // Kapat runs; it is rethrown at the end of Belge.
                        hata = ex;
                    }
                    return;
                }
                // Each other screen, here Form2 and Form6, is advanced with button1; the RFID form
                // also needs button2.
                Cihaz.Bul<Button>(f, "button1").PerformClick();
                if (f is RFIDGalravia.FormRFID)
                    Cihaz.Bul<Button>(f, "button2").PerformClick();
            };
            Form1 form = Cihaz.Baslat();
            try
            {
                // Selecting the menu node opens the modal chain, so every scenario step runs
                // inside this call.
                Cihaz.Sec(form, "Satış Faturaları");
            }
            finally
            {
                Cihaz.Kapat(form);
            }
            // Requires Form2, Form6 and Form11 to open first, in that order, so a scenario that
            // never ran cannot pass.
            Assert.Equal(new[] { typeof(Form2), typeof(Form6), typeof(Form11) }, Cihaz.Acilanlar.Take(3).Select(f => f.GetType()));
            // Reports the scenario's message and keeps the original exception and its stack as the
            // inner exception.
            if (hata != null)
                throw new Exception(hata.Message, hata);
        }

        /// <summary>
        /// Reads a private instance field of Form11 by name; with a wrong name GetField returns
        /// null and the call throws.
        /// </summary>
        private static T Alan<T>(Form11 f, string ad)
        {
            return (T)typeof(Form11).GetField(ad, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        /// <summary>
        /// Invokes a private instance method; an exception thrown by that method arrives wrapped in
        /// TargetInvocationException.
        /// </summary>
        private static object Cagir(Form11 f, string ad, params object[] arg)
        {
            return typeof(Form11).GetMethod(ad, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, arg);
        }

        private static void Tus(Control c, char tus)
        {
            // OnKeyPress is protected, so reflection raises the KeyPress handlers just as a typed
            // key would.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new KeyPressEventArgs(tus) });
        }

        /// <summary>
        /// Simulates a scanner: the barcode goes into textBox1 and Enter triggers the form's
        /// lookup.
        /// </summary>
        private static void Okut(Form11 f, string barkod)
        {
            TextBox giris = Cihaz.Bul<TextBox>(f, "textBox1");
            giris.Text = barkod;
            Tus(giris, '\r');
        }

        private static void Tikla(Form11 f, string ad)
        {
            Cihaz.Bul<Button>(f, ad).PerformClick();
        }

        private static string Yazi(Form11 f, string ad)
        {
            return Cihaz.Bul<Control>(f, ad).Text;
        }

        private static DataTable Satirlar(Form11 f)
        {
            return Alan<DataTable>(f, "StLine");
        }

        [Fact]
        public void Barkod_MalzemeBirimFiyatStok_BilinmeyenMesaj3_TeraziMiktar()
        {
            Belge(f =>
            {
                Okut(f, "8690001000013");
                // Scanning M1's ADET barcode fills the code, the name and a stock line showing 40,
                // then the unit, price 10 and currency. It also clears the input for the next
                // scan.
                Assert.Equal(new[] { "M1", "Malzeme 1", "Fiili Stok:40 Ö:OZ G:GRP" }, Cihaz.Bul<ListBox>(f, "listBox2").Items.Cast<string>());
                Assert.Equal("ADET", Yazi(f, "comboBox7"));
                Assert.Equal(10, Convert.ToDouble(Yazi(f, "textBox22")));
                Assert.Equal("TL", Yazi(f, "textBox23"));
                Assert.Equal("", Yazi(f, "textBox1"));

                // An unknown barcode shows message 3 and leaves no item selected.
                Okut(f, "0000000000000");
                Assert.Equal(Form1.mydll.MessageShow(3, "1"), Cihaz.Mesajlar.Last());
                Assert.Equal(0, Alan<int>(f, "itemref"));

                // This code starts with 2700001, registered for M1, so it is expected to select
                // that item with quantity 1.25 taken from its remaining digits.
                Okut(f, "270000101250");
                Assert.Equal(1, Alan<int>(f, "itemref"));
                Assert.Equal(1.25, Convert.ToDouble(Yazi(f, "textBox9")));
            });
        }

        [Fact]
        public void FiyatSirasi_CariKoduOzelKodGrupOncelik_AnaOlmayanBirimKatsayiyla()
        {
            Belge(f =>
            {
                ComboBox cari = Cihaz.Bul<ComboBox>(f, "comboBox1");
                ComboBox grup = Cihaz.Bul<ComboBox>(f, "comboBox22");
                // Scans the barcode and returns the price the form then shows.
                Func<string, double> fiyat = barkod =>
                {
                    Okut(f, barkod);
                    return Convert.ToDouble(Yazi(f, "textBox22"));
                };
                Assert.Equal(10, fiyat("8690001000013"));
                // Expected prices: 10 plain; 13 once the first group is chosen; 12 for the client
                // at index 1, matched through special code OZEL; 11 for the client at index 0,
                // whose code C1 has its own row. A client-code row therefore beats a special-code
                // row, which beats the group row.
                grup.SelectedIndex = 0;
                Assert.Equal(13, fiyat("8690001000013"));
                cari.SelectedIndex = 1;
                Assert.Equal(12, fiyat("8690001000013"));
                cari.SelectedIndex = 0;
                Assert.Equal(11, fiyat("8690001000013"));

                // The KOLI barcode shows 24, the ADET price of 2 times KOLI's factor of 12.
                // Switching the unit combo to ADET (index 0) shows 2.
                Assert.Equal(24, fiyat("8690001000020"));
                Assert.Equal("KOLI", Yazi(f, "comboBox7"));
                Cihaz.Bul<ComboBox>(f, "comboBox7").SelectedIndex = 0;
                Assert.Equal(2, Convert.ToDouble(Yazi(f, "textBox22")));
            });
        }

        [Fact]
        public void Satirlar_EkleDuzeltSil_ToplamDogruKalir()
        {
            Belge(f =>
            {
                DataGrid izgara = Cihaz.Bul<DataGrid>(f, "dataGrid1");
                Okut(f, "8690001000013");
                Cihaz.Bul<TextBox>(f, "textBox9").Text = "3";
                // The first line is 3 ADET at 10 = 30, and the KOLI line adds 24, giving the total
                // of 54.
                Tikla(f, "button5");
                Okut(f, "8690001000020");
                Tikla(f, "button5");
                Assert.Equal(54, Convert.ToDouble(Yazi(f, "textBox6")));

                // buttonMove loads the selected line back into the editor and removes it from the
                // total, leaving 24. Saving it with quantity 5 adds 50, so the total is 74.
                izgara.CurrentCell = new DataGridCell(0, 0);
                Tikla(f, "buttonMove");
                Assert.Equal(new object[] { 3.0, "ADET", 10.0 }, new object[] { Convert.ToDouble(Yazi(f, "textBox9")), Yazi(f, "comboBox7"), Convert.ToDouble(Yazi(f, "textBox22")) });
                Assert.Equal(24, Convert.ToDouble(Yazi(f, "textBox6")));
                Cihaz.Bul<TextBox>(f, "textBox9").Text = "5";
                Tikla(f, "button5");
                Assert.Equal(74, Convert.ToDouble(Yazi(f, "textBox6")));

                // The edited line now sits after the KOLI line, so deleting row 0 removes the KOLI
                // line and leaves 50. Both lines carry code M1.
                izgara.CurrentCell = new DataGridCell(0, 0);
                Tikla(f, "button6");
                Assert.Equal(new[] { "M1" }, Satirlar(f).Rows.Cast<DataRow>().Select(r => (string)r["Kodu"]));
                Assert.Equal(50, Convert.ToDouble(Yazi(f, "textBox6")));
            });
        }

        [Fact]
        public void Favoriler_EkleListeleSecSil()
        {
            Belge(f =>
            {
                // skbutton1 stores the current item as a favorite, and the favorites grid still
                // holds one row after skbutton2 is pressed twice. The unknown scan clears the
                // item, so skbutton5 visibly reloads M1 from the selected favorite. skbutton3 then
                // empties BS_FAVORITES.
                Okut(f, "8690001000013");
                Tikla(f, "skbutton1");
                Tikla(f, "skbutton2");
                Tikla(f, "skbutton2");
                DataGrid favori = Cihaz.Bul<DataGrid>(f, "skdataGrid1");
                Assert.Equal(1, ((DataTable)favori.DataSource).Rows.Count);
                Okut(f, "0000000000000");
                favori.CurrentCell = new DataGridCell(0, 0);
                Tikla(f, "skbutton5");
                Assert.Equal(1, Alan<int>(f, "itemref"));
                Assert.Equal("M1", Cihaz.Bul<ListBox>(f, "listBox2").Items[0]);
                Tikla(f, "skbutton3");
                Assert.Equal(0L, Form1.mydll.GetDataTable("SELECT COUNT(*) FROM BS_FAVORITES").Rows[0][0]);
            });
        }

        [Fact]
        public void SeriNo_SatirMiktariOlur_EksikSeriSunucuylaBulunur_OffLineVeSorgusuzReddedilir()
        {
            using (Servis servis = new Servis())
            {
                // Servis serves the server's LG_1_1_SERILOTN table, which starts with only serial
                // S1 for item 2.
                servis.Calistir("INSERT INTO LG_1_1_SERILOTN VALUES (1, 2, 'S1', 2, 0)");
                Belge(f =>
                {
                    Okut(f, "8690002000012");
                    Tikla(f, "button5");
                    // button27 opens the serial panel. The repeated S2 is not counted twice, so
                    // slbutton4 sets the line's AMOUNT to 2.
                    Tikla(f, "button27");
                    Assert.True(Cihaz.Bul<Panel>(f, "slpanel").Visible);
                    foreach (string seri in new[] { "S1", "S2", "S2" })
                    {
                        Cihaz.Bul<TextBox>(f, "sltextBox").Text = seri;
                        Tus(Cihaz.Bul<TextBox>(f, "sltextBox"), '\r');
                    }
                    Tikla(f, "slbutton4");
                    Assert.Equal(2.0, Satirlar(f).Rows[0]["AMOUNT"]);

                    // Online, with S2 missing on the server, SeriLotCheck fails, lists M2 once in
                    // SeriLotError and shows msgpanel. Once S2 is inserted, the check passes.
                    Form1.globalVal.serverIp = servis.Adres;
                    Form1.globalVal.OffOrOnline = true;
                    Assert.False((bool)Cagir(f, "SeriLotCheck", 'I', 0));
                    Assert.Equal(new object[] { "M2", "Seri Malzeme" }, Alan<DataTable>(f, "SeriLotError").Rows.Cast<DataRow>().Single().ItemArray);
                    Assert.True(Cihaz.Bul<Panel>(f, "msgpanel").Visible);
                    servis.Calistir("INSERT INTO LG_1_1_SERILOTN VALUES (2, 2, 'S2', 2, 0)");
                    Assert.True((bool)Cagir(f, "SeriLotCheck", 'I', 0));

                    // Offline the serials cannot be queried, so the check fails with a message
                    // instead of passing unverified.
                    Form1.globalVal.OffOrOnline = false;
                    Assert.False((bool)Cagir(f, "SeriLotCheck", 'I', 0));
                    Assert.Equal("Seri No'lar sunucuda sorgulanamadı. ", Cihaz.Mesajlar.Last());

                    // Cihaz hâlâ On-Line sayılırken servis durdu: sorgu yapılamaz, satır doğrulanmamış sayılır.
                    servis.Dispose();
                    Form1.globalVal.OffOrOnline = true;
                    Assert.False((bool)Cagir(f, "SeriLotCheck", 'I', 0));
                    Assert.Equal(new object[] { "M2", "Seri Malzeme" }, Alan<DataTable>(f, "SeriLotError").Rows.Cast<DataRow>().Single().ItemArray);
                });
            }
        }

        [Fact]
        public void Varyant_EksikSatirListelenir_FormVarSecer()
        {
            Belge(f =>
            {
                // M3 is added without a variant while M1 needs none, so VarCheck fails and
                // VaryantError lists only M3. With that line selected, button30 and button31 pick
                // the single VARIANT row (ref 7, code V1), after which the check passes.
                Okut(f, "8690003000011");
                Tikla(f, "button5");
                Okut(f, "8690001000013");
                Tikla(f, "button5");
                Assert.False((bool)Cagir(f, "VarCheck"));
                Assert.Equal(new object[] { "M3", "Varyantlı" }, Alan<DataTable>(f, "VaryantError").Rows.Cast<DataRow>().Single().ItemArray);
                Cihaz.Bul<DataGrid>(f, "dataGrid1").CurrentCell = new DataGridCell(0, 0);
                Tikla(f, "button30");
                Tikla(f, "button31");
                Assert.Equal(7, Satirlar(f).Rows[0]["VARIANTREF"]);
                Assert.Equal("V1", ((DataTable)Cihaz.Bul<DataGrid>(f, "dataGrid3").DataSource).Rows[0]["CODE"]);
                Assert.True((bool)Cagir(f, "VarCheck"));
            });
        }

        [Fact]
        public void IndirimPaneli100uAsarsaAcikKalir_DovizSekmesiToplamiCevirir()
        {
            Belge(f =>
            {
                // On tab 2, button28 opens the discount panel. A value of 150 keeps it open, 10
                // closes it, and Indbutton2 clears the field.
                Cihaz.Bul<TabControl>(f, "tabControl1").SelectedIndex = 2;
                Tikla(f, "button28");
                Cihaz.Bul<TextBox>(f, "IndtextBox2").Text = "150";
                Tikla(f, "Indbutton1");
                Assert.True(Cihaz.Bul<Panel>(f, "Indpanel").Visible);
                Cihaz.Bul<TextBox>(f, "IndtextBox2").Text = "10";
                Tikla(f, "Indbutton1");
                Assert.False(Cihaz.Bul<Panel>(f, "Indpanel").Visible);
                Tikla(f, "button28");
                Tikla(f, "Indbutton2");
                Assert.Equal("", Yazi(f, "IndtextBox2"));

                Cihaz.Bul<TabControl>(f, "tabControl1").SelectedIndex = 0;
                // 10 of M1 at 10 makes a total of 100.
                Okut(f, "8690001000013");
                Cihaz.Bul<TextBox>(f, "textBox9").Text = "10";
                Tikla(f, "button5");
                TextBox raporKuru = Cihaz.Bul<TextBox>(f, "textBox27");
                // A report rate made of only the decimal separator is expected to give 0 rather
                // than fail.
                raporKuru.Text = Form1.decimalsymbol;
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(raporKuru, new object[] { new KeyEventArgs(Keys.Decimal) });
                Assert.Equal(0, Convert.ToDouble(Yazi(f, "textBox30")));
                // At rate 4 the currency tab shows TL with 100 / 4 = 25. Choosing currency 1 loads
                // its daily rate of 5 from L_DAILYEXCHANGES and shows 100 / 5 = 20.
                raporKuru.Text = "4";
                Cihaz.Bul<TabControl>(f, "tabControl1").SelectedIndex = 4;
                Assert.Equal("TL", Cihaz.Bul<ComboBox>(f, "comboBox8").Text);
                Assert.Equal(25, Convert.ToDouble(Yazi(f, "textBox30")));
                Assert.Equal("", Yazi(f, "textBox29"));
                Cihaz.Bul<ComboBox>(f, "comboBox8").SelectedValue = (short)1;
                Assert.Equal(5, Convert.ToDouble(Yazi(f, "textBox28")));
                Assert.Equal(20, Convert.ToDouble(Yazi(f, "textBox29")));
            }, "INSERT INTO L_DAILYEXCHANGES VALUES (1, '2020-01-01 00:00:00', 5)");
        }

        [Fact]
        public void Rfid_EtiketlerMalzemeKodunaGoreSayilipSatirOlur()
        {
            // RFIDPORT points at this file of tag values; each line is an item barcode followed by
            // four more digits.
            string etiketler = Path.GetTempFileName();
            File.WriteAllLines(etiketler, new[] { "86900010000130001", "86900010000130002", "86900020000120001" });
            Cihaz.Ayar("RFIDPORT", etiketler);
            Belge(f =>
            {
                // Two tags carry M1's ADET barcode and one carries M2's, giving M1 with amount 2
                // and M2 with 1. Results are sorted before comparing, so row order does not
                // matter.
                Tikla(f, "btRfid");
                Assert.Equal(new[] { "M1:2", "M2:1" }, Satirlar(f).Rows.Cast<DataRow>().Select(r => r["Kodu"] + ":" + r["AMOUNT"]).OrderBy(s => s));
            }, "UPDATE BS_TERMINAL_WORKINFO SET WORKVALUE='EVET' WHERE MESSAGE_NUM=35");
        }
    }
}
