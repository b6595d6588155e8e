/*
 * Drives the mobile app's main form end to end through the Cihaz harness. Each Form1 test prepares
 * the device database with optional SQL, queues login pairs, starts the form and selects menu
 * items by their text. It then checks captured messages, opened forms and database rows, and
 * closes the form in a finally block. The icon-menu helpers read the control's private icon list
 * by reflection and tap computed slot positions. Form8's template editing and Form1's static
 * total-update methods are also tested, without starting the main form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Galravia.Mobile;
using Xunit;
using Icon = Bornander.IconMenu.Icon;

namespace Galravia.Tests
{
    public class MobileTests
    {
        /// <summary>
        /// Looks up message number no through the app's own MessageShow, with "1" as the second
        /// argument, so assertions match the text the app itself produces for that number instead
        /// of a copied string.
        /// </summary>
        private static string Mesaj(int no)
        {
            return Form1.mydll.MessageShow(no, "1");
        }

        [Fact]
        public void Baslangic_AktivasyonReddedilir_KopyaVeritabaniUyarilir_MenuVeritabanindanKurulur()
        {
            // Only work setting 42 is changed here. The last assertion expects Form1.OfforOnSum to
            // be true after this startup, while the totals test expects it to be off after a plain
            // Hazirla.
            Cihaz.Hazirla("UPDATE BS_TERMINAL_WORKINFO SET WORKVALUE='EVET' WHERE MESSAGE_NUM=42");
            // The MAC setting is given, but BS_DEFINITION.MACADDRS is not set to it the way
            // SyncTests' Eslesmis does, which goes with the copied-database warning expected as
            // the second message.
            Cihaz.Ayar("MACHINEMAC", "MOBIL01");
            Cihaz.Girisler.Enqueue(new[] { "ADMIN", "ADMIN" });
            // Modul is called with forms the app opens. Here it types a key into the activation
            // form and presses button1, and the assertions expect that attempt to fail.
            Cihaz.Modul = f =>
            {
                Cihaz.Bul<TextBox>(f, "textBox2").Text = "ANAHTAR";
                Cihaz.Bul<Button>(f, "button1").PerformClick();
            };
            Form1 form = Cihaz.Baslat();
            try
            {
                // Single requires startup to open exactly one form, and that form must be the
                // Form2 activation dialog.
                Form2 aktivasyon = Assert.IsType<Form2>(Cihaz.Acilanlar.Single());
                Assert.False(aktivasyon.activasyonOk);
                // Message order is fixed: the activation failure comes first and the
                // copied-database warning second.
                Assert.StartsWith("Aktivasyon yapılamadı", Cihaz.Mesajlar[0]);
                Assert.Equal("Kopyadan alınmış database !!! Mac Adresini eşleştirip, Full aktarım yapınız ...", Cihaz.Mesajlar[1]);
                TreeView agac = Cihaz.Bul<TreeView>(form, "treeView1");
                // There are twelve top-level nodes in this exact order; the icon menu test expects
                // the same count of icons.
                Assert.Equal(new[] { "Stok", "Cari Hesaplar", "Faturalar", "Fiyat Gör", "Siparişler", "Finans", "Tanımlar", "Aktarım İşlemleri", "Raporlar", "Satış Rotası", "Mesajlar", "Programdan Çıkış" },
                    agac.Nodes.Cast<TreeNode>().Select(n => n.Text));
                // Nodes[0].Nodes[4] is the fifth child under "Stok", the group the icon menu test
                // opens as "İşlemler" with the same three entries.
                Assert.Equal(new[] { "Ambar Sayım", "Barkod Basım", "Serbest Belge" }, agac.Nodes[0].Nodes[4].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Bantlar(form, agac);
                Assert.True(Form1.OfforOnSum);
            }
            finally
            {
                // Kapat runs in finally so that a failed assertion still closes the form.
                Cihaz.Kapat(form);
            }
        }

        [Fact]
        public void Giris_YanlisSifreReddedilir_DogrusuDurumCubugunaFirmaVeDonemiYazar()
        {
            Cihaz.Hazirla();
            // Two pairs are queued, wrong password first. The assertions below expect one message
            // 28 and ADMIN logged in, so the second pair is the accepted one.
            Cihaz.Girisler.Enqueue(new[] { "ADMIN", "yanlis" });
            Cihaz.Girisler.Enqueue(new[] { "ADMIN", "ADMIN" });
            Form1 form = Cihaz.Baslat();
            try
            {
                // The login checks follow a menu selection, as in SyncTests.GirisYapilmis, and
                // Mesajlar must then hold only message 28.
                Cihaz.Sec(form, "Stok");
                Assert.Equal(new[] { Mesaj(28) }, Cihaz.Mesajlar);
                Assert.Equal("ADMIN", Form1.userInfo.Code);
                Assert.Equal((short)0, Form1.userInfo.userId);
                // The status bar is expected to show the firm, the period number and the period's
                // date range in exactly this layout.
                Assert.Equal("(001) GALRAVIA (1) 01/01/26..31/12/26", Cihaz.Bul<StatusBar>(form, "statusBar1").Text);
            }
            finally
            {
                Cihaz.Kapat(form);
            }
        }

        [Fact]
        public void MenuSecimi_YetkiYoksa25_AdminIcin24_YetkiVarsaModulAcilir()
        {
            Cihaz.Hazirla();
            // SATIS logs in first. Its rights allow sales invoices but not user templates.
            Cihaz.Girisler.Enqueue(new[] { "SATIS", "1234" });
            Form1 form = Cihaz.Baslat();
            try
            {
                // Without the right, selecting the entry shows message 25.
                Cihaz.Sec(form, "Kullanıcı Şablonları");
                Assert.Equal(Mesaj(25), Cihaz.Mesajlar.Last());
                Cihaz.Sec(form, "Satış Faturaları");
                // With the right, Form6 opens with the selected menu text as its title.
                Form6 belge = Assert.IsType<Form6>(Cihaz.Acilanlar.Last());
                Assert.Equal("Satış Faturaları", belge.Text);

                // "Kullanıcı Değiştirme" logs in again using the newly queued pair, which switches
                // the user to ADMIN.
                Cihaz.Girisler.Enqueue(new[] { "ADMIN", "ADMIN" });
                Cihaz.Sec(form, "Kullanıcı Değiştirme");
                Assert.Equal("ADMIN", Form1.userInfo.Code);
                Cihaz.Sec(form, "Satış Faturaları");
                // ADMIN gets message 24 on the sales invoice entry, while the template editor
                // Form8 does open for ADMIN.
                Assert.Equal(Mesaj(24), Cihaz.Mesajlar.Last());
                Cihaz.Sec(form, "Kullanıcı Şablonları");
                Assert.IsType<Form8>(Cihaz.Acilanlar.Last());
            }
            finally
            {
                Cihaz.Kapat(form);
            }
        }

        /// <summary>Araç çubuğu ve durum çubuğu kendi şeritlerinde durur, menünün hiçbir yerini örtmez.</summary>
        private static void Bantlar(Form form, Control menu)
        {
            // Only ToolBar and StatusBar controls directly in the form's Controls are checked. The
            // bar's Name is the failure message, so a failing run names the overlapping bar.
            foreach (Control cubuk in form.Controls.OfType<ToolBar>().Concat<Control>(form.Controls.OfType<StatusBar>()))
                Assert.False(menu.Bounds.IntersectsWith(cubuk.Bounds), cubuk.Name);
        }

        private static List<Icon> Ikonlar(Control menu)
        {
            // Reads the IconMenu's non-public instance field icons by reflection. Tests call this
            // again after each Dokun to see the current icons.
            return (List<Icon>)menu.GetType().GetField("icons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu);
        }

        /// <summary>
        /// Taps the icon whose ImageName equals ad by raising the control's protected OnMouseUp
        /// through reflection, with a left-button event placed inside that icon's slot.
        /// </summary>
        private static void Dokun(Control menu, string ad)
        {
            Bornander.IconMenu.IconMenu ikonMenu = (Bornander.IconMenu.IconMenu)menu;
            int sira = Ikonlar(menu).FindIndex(i => i.ImageName == ad);
            // Icons are laid out row by row. The column count is the client width divided by
            // SlotWidth, so index sira sits in column sira % sutun and row sira / sutun. Example:
            // width 240 and SlotWidth 80 give 3 columns, and index 4 lands in column 1, row 1,
            // tapped at (81, SlotHeight + 1).
            int sutun = menu.ClientSize.Width / ikonMenu.SlotWidth;
            // The +1 puts the point one pixel inside the slot's top-left corner rather than on its
            // border.
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, sira % sutun * ikonMenu.SlotWidth + 1, sira / sutun * ikonMenu.SlotHeight + 1, 0);
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { e });
        }

        [Fact]
        public void IkonMenu_GrupAcilir_OncekiGeriDoner_AltModulCalisir()
        {
            // Setting 41 to 'Alternatif' goes with the icon menu named iconMenu, which this test
            // looks up instead of the tree view.
            Cihaz.Hazirla("UPDATE BS_TERMINAL_WORKINFO SET WORKVALUE='Alternatif' WHERE MESSAGE_NUM=41");
            Cihaz.Girisler.Enqueue(new[] { "ADMIN", "ADMIN" });
            Form1 form = Cihaz.Baslat();
            try
            {
                Control menu = Cihaz.Bul<Control>(form, "iconMenu");
                Assert.Equal(12, Ikonlar(menu).Count);
                Bantlar(form, menu);
                // The first tap is followed by the login check, just as a menu selection is in the
                // other tests.
                Dokun(menu, "Stok");
                Assert.Equal("ADMIN", Form1.userInfo.Code);
                // Tapping a group replaces the icons with its children, with "Önceki" added last.
                Assert.Equal(new[] { "Malzemeler", "Alım İrsaliyesi", "Satış İrsaliyesi", "Diğer Malzeme Fişleri", "İşlemler", "Önceki" }, Ikonlar(menu).Select(i => i.ImageName));
                Dokun(menu, "İşlemler");
                Assert.Equal(new[] { "Ambar Sayım", "Barkod Basım", "Serbest Belge", "Önceki" }, Ikonlar(menu).Select(i => i.ImageName));
                // Each "Önceki" goes up one level: from four icons back to Stok's six, then to the
                // twelve top-level icons.
                Dokun(menu, "Önceki");
                Assert.Equal(6, Ikonlar(menu).Count);
                Dokun(menu, "Önceki");
                Assert.Equal(12, Ikonlar(menu).Count);
                // A leaf under Tanımlar runs its module, which here opens Form8.
                Dokun(menu, "Tanımlar");
                Dokun(menu, "Kullanıcı Şablonları");
                Assert.IsType<Form8>(Cihaz.Acilanlar.Last());
            }
            finally
            {
                Cihaz.Kapat(form);
            }
        }

        [Fact]
        public void KullaniciSablonlari_PaneldenDegisiklikKaydedilir_DisariVeIceriAktarimAyniSatirlar_DosyasizIceriAktarimUyarir()
        {
            Cihaz.Hazirla();
            // Form8 is created directly, with no Form1 or login, after Hazirla has prepared the
            // database.
            Form8 form = new Form8();
            form.Show();
            try
            {
                // Neither the tab control nor button1 may overlap a toolbar or status bar.
                Bantlar(form, Cihaz.Bul<TabControl>(form, "tabControl1"));
                Bantlar(form, Cihaz.Bul<Button>(form, "button1"));
                DataGrid sablonlar = Cihaz.Bul<DataGrid>(form, "dataGrid1");
                // Two templates exist. Row 1 is selected before the rights tab is opened, and the
                // saved rights are later read for SATIS.
                Assert.Equal(2, ((DataTable)sablonlar.DataSource).Rows.Count);
                sablonlar.CurrentCell = new DataGridCell(1, 0);
                // Tab index 1 shows the rights grid for the selected template: 45 rows, each
                // holding a menu entry plus four flags.
                Cihaz.Bul<TabControl>(form, "tabControl1").SelectedIndex = 1;
                DataGrid yetkiler = Cihaz.Bul<DataGrid>(form, "dataGrid2");
                DataTable dt = (DataTable)yetkiler.DataSource;
                Assert.Equal(45, dt.Rows.Count);
                // Row 23 is the template editor entry with no flags set; row 10, Faturalar, has
                // only the first flag set.
                Assert.Equal(new object[] { "Kullanıcı Şablonları", false, false, false, false }, dt.Rows[23].ItemArray);
                Assert.Equal(new object[] { "Faturalar", true, false, false, false }, dt.Rows[10].ItemArray);

                yetkiler.CurrentCell = new DataGridCell(23, 0);
                // dataGrid2_DoubleClick is non-public, so it is invoked by reflection with the
                // grid as sender after row 23 is made current. checkBox1 and checkBox4 are then
                // set, and button5 and button4 are pressed.
                typeof(Form8).GetMethod("dataGrid2_DoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { yetkiler, EventArgs.Empty });
                Cihaz.Bul<CheckBox>(form, "checkBox1").Checked = true;
                Cihaz.Bul<CheckBox>(form, "checkBox4").Checked = true;
                Cihaz.Bul<Button>(form, "button5").PerformClick();
                Cihaz.Bul<Button>(form, "button4").PerformClick();

                // RIGHTS(user, entry, flag) must now report flags 0 and 3 for entry 23, which are
                // the positions of checkBox1 and checkBox4, and must not report flags 1 or 2.
                Assert.True(Form1.mydll.RIGHTS("SATIS", 23, 0));
                Assert.False(Form1.mydll.RIGHTS("SATIS", 23, 1));
                Assert.False(Form1.mydll.RIGHTS("SATIS", 23, 2));
                Assert.True(Form1.mydll.RIGHTS("SATIS", 23, 3));
                // Entry 45 is one past the 45 grid rows and must report no right.
                Assert.False(Form1.mydll.RIGHTS("SATIS", 45, 0));
                Cihaz.Bul<TabControl>(form, "tabControl1").SelectedIndex = 1;
                // After tab index 1 is set again, the grid row must show the saved flags.
                Assert.Equal(new object[] { "Kullanıcı Şablonları", true, false, false, true }, ((DataTable)yetkiler.DataSource).Rows[23].ItemArray);

                // Rows are captured before the round trip so that the export and re-import can be
                // compared in full.
                object[][] once = Cihaz.Satirlar("SELECT * FROM BS_TERMINAL_TEMPLATE ORDER BY LOGICALREF");
                // Drop-down item 0 of the first toolbar button writes the templates to a file, and
                // item 1 reads them back. Every row is deleted in between, so the equality below
                // holds only if the file restores all rows in LOGICALREF order.
                form.Controls.OfType<ToolBar>().Single().Buttons[0].DropDownMenu.MenuItems[0].PerformClick();
                Form1.mydll.PutDataTable("DELETE FROM BS_TERMINAL_TEMPLATE");
                form.Controls.OfType<ToolBar>().Single().Buttons[0].DropDownMenu.MenuItems[1].PerformClick();
                Assert.Equal(once, Cihaz.Satirlar("SELECT * FROM BS_TERMINAL_TEMPLATE ORDER BY LOGICALREF"));
                // Mesajlar holds exactly these two texts, so nothing earlier in the test showed a
                // message.
                Assert.Equal(new[] { "Kayıt Tamam.", "Dosyadan okuma işlemi tamamlandı. " }, Cihaz.Mesajlar);

                // The export file lives under Forms in the device folder and is named after the
                // module. Without it, import shows "Dosya mevcut değil. " and leaves the table as
                // it was.
                File.Delete(Path.Combine(Cihaz.Klasor, "Forms", "Kullanıcı Şablonları.Xml"));
                form.Controls.OfType<ToolBar>().Single().Buttons[0].DropDownMenu.MenuItems[1].PerformClick();
                Assert.Equal("Dosya mevcut değil. ", Cihaz.Mesajlar.Last());
                Assert.Equal(once, Cihaz.Satirlar("SELECT * FROM BS_TERMINAL_TEMPLATE ORDER BY LOGICALREF"));
            }
            finally
            {
                // Form8 was shown directly, so it is closed with Close rather than Cihaz.Kapat.
                form.Close();
            }
        }

        [Fact]
        public void ElleGonderim_BekleyenBelgeleriSirayaAlir_CikisOnaylaKapanir()
        {
            // Two queued transfers: the one with status -1 is expected to become 0 after a manual
            // send, while status 3 stays 3.
            Cihaz.Hazirla("INSERT INTO BS_TRANSFER VALUES (1, 10, 'INVOICE', -1), (2, 11, 'INVOICE', 3)");
            Cihaz.Girisler.Enqueue(new[] { "ADMIN", "ADMIN" });
            Form1 form = Cihaz.Baslat();
            try
            {
                Cihaz.Sec(form, "Veri Aktarımı Dışarı");
                Assert.Equal(Mesaj(27), Cihaz.Mesajlar.Last());
                Assert.Equal(new[] { 0, 3 }, Cihaz.Satirlar("SELECT STATUS FROM BS_TRANSFER ORDER BY ID").Select(r => Convert.ToInt32(r[0])));

                // Cevap is the answer given to the exit confirmation; No must leave the form open.
                Cihaz.Cevap = DialogResult.No;
                Cihaz.Sec(form, "Programdan Çıkış");
                Cihaz.Bitir();
                Assert.False(form.IsDisposed);
                // With Yes, the app shows message 29 and the form is disposed later, so Bekle
                // waits for IsDisposed before the check.
                Cihaz.Cevap = DialogResult.Yes;
                Cihaz.Sec(form, "Programdan Çıkış");
                Assert.Equal(Mesaj(29), Cihaz.Mesajlar.Last());
                Cihaz.Bekle(() => form.IsDisposed);
                Cihaz.Bitir();
                Assert.True(form.IsDisposed);
            }
            finally
            {
                Cihaz.Kapat(form);
            }
        }

        [Fact]
        public void Toplamlar_AyarAcikkenGuncellenir_KapalikenDegismez()
        {
            // Seeds one stock line of slip 3 for stock 7 with AMOUNT 2, UINFO1 12 and UINFO2 1.
            // Only Delete_SlTrans at the end uses it.
            Cihaz.Hazirla("INSERT INTO STLINE (LOGICALREF, STFICHEREF, STOCKREF, SOURCEINDEX, IOCODE, AMOUNT, UINFO1, UINFO2) VALUES (1, 3, 7, 1, 1, 2, 12, 1)");
            var cnn = Form1.mydll.GetConnection();
            Func<object[][]> stok = () => Cihaz.Satirlar("SELECT INVENNO, ONHAND FROM GNTOTST WHERE STOCKREF=7 ORDER BY INVENNO");
            // With OfforOnSum as Hazirla leaves it, both updates must write nothing to GNTOTCL or
            // GNTOTST.
            Form1.Update_ClTrans(5, 0, 100, 0, 0, cnn, null);
            Form1.Update_SlTrans(7, 1, 1, 10, 0, 1, 4, cnn, null);
            Assert.Empty(Cihaz.Satirlar("SELECT * FROM GNTOTCL"));
            Assert.Empty(stok());

            Form1.OfforOnSum = true;
            // With totals on, a 0 in the second argument adds to DEBIT and a 1 adds to CREDIT of
            // card 5's TOTTYP 1 row, giving 100 and 30.
            Form1.Update_ClTrans(5, 0, 100, 0, 0, cnn, null);
            Form1.Update_ClTrans(5, 1, 30, 0, 0, cnn, null);
            Assert.Equal(new[] { new object[] { 100.0, 30.0 } }, Cihaz.Satirlar("SELECT DEBIT, CREDIT FROM GNTOTCL WHERE CARDREF=5 AND TOTTYP=1"));

            // Cihazın Türkçe ayarında ondalık işareti virgüldür; küsuratlı tutarlar da doğru yazılır.
            System.Globalization.CultureInfo kultur = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Under tr-TR, 12.5 + 0.25 must still give DEBIT 12.75, and 2.5 + 0.5 must give ONHAND
            // 3 in both rows of stock 8.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("tr-TR");
            try
            {
                Form1.Update_ClTrans(6, 0, 12.5, 0, 0, cnn, null);
                Form1.Update_ClTrans(6, 0, 0.25, 0, 0, cnn, null);
                Form1.Update_SlTrans(8, 1, 1, 2.5, 0, 1, 4, cnn, null);
                Form1.Update_SlTrans(8, 1, 1, 0.5, 0, 1, 4, cnn, null);
            }
            finally
            {
                // The previous culture is restored in finally so the rest of the run keeps its
                // number format.
                System.Threading.Thread.CurrentThread.CurrentCulture = kultur;
            }
            Assert.Equal(new[] { new object[] { 12.75, 0.0 } }, Cihaz.Satirlar("SELECT DEBIT, CREDIT FROM GNTOTCL WHERE CARDREF=6"));
            Assert.Equal(new[] { 3.0, 3.0 }, Cihaz.Satirlar("SELECT ONHAND FROM GNTOTST WHERE STOCKREF=8 ORDER BY INVENNO").Select(r => (double)r[0]));

            // Only the first of these three calls counts. A 61 in the sixth argument or a 15 in
            // the seventh leaves the totals unchanged, so both INVENNO rows, -1 and 1, end at 10.
            Form1.Update_SlTrans(7, 1, 1, 10, 0, 1, 4, cnn, null);
            Form1.Update_SlTrans(7, 1, 1, 10, 0, 61, 4, cnn, null);
            Form1.Update_SlTrans(7, 1, 1, 10, 0, 1, 15, cnn, null);
            Assert.Equal(new[] { new object[] { (short)-1, 10.0 }, new object[] { (short)1, 10.0 } }, stok());
            // Deleting slip 3's lines takes both rows from 10 to -14. The difference of 24 matches
            // the seeded line's AMOUNT 2 times UINFO1 12 divided by UINFO2 1.
            Form1.Delete_SlTrans("STFICHEREF=3", 1, 4, cnn, null);
            Assert.Equal(new[] { new object[] { (short)-1, -14.0 }, new object[] { (short)1, -14.0 } }, stok());
        }
    }
}
