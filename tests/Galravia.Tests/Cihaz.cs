using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Galravia.Mobile;
using PocketRegistry;

namespace Galravia.Tests
{
    /// <summary>
    /// Test yardımcısı: her test için yeni veritabanı ve ayarlar; açılan modal pencereleri (mesaj kutuları,
    /// giriş, aktivasyon, modül ekranları) kullanıcı gibi cevaplar ve kaydeder.
    /// </summary>
    internal static class Cihaz
    {
        public static readonly string Klasor = Path.GetDirectoryName(typeof(Form1).Assembly.Location);
        public static readonly List<string> Mesajlar = new List<string>();
        public static readonly List<Form> Acilanlar = new List<Form>();
        public static readonly Queue<string[]> Girisler = new Queue<string[]>();
        public static DialogResult Cevap = DialogResult.Yes;
        public static Action<Form> Modul;
        private static readonly FieldInfo Devam = typeof(Form1).GetField("th1Continue", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly HashSet<Form> islenen = new HashSet<Form>();
        private static Timer zamanlayici;

        public static void Hazirla(params string[] sql)
        {
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
            if (zamanlayici == null)
            {
                zamanlayici = new Timer { Interval = 50 };
                zamanlayici.Tick += Bak;
                zamanlayici.Start();
            }
            if (Form1.mydll != null)
                Form1.mydll.Close();
            File.Delete(Path.Combine(Klasor, "Galravia.Mobile.Sdf"));
            Form1.mydll = new DBClass(Klasor);
            string sema = File.ReadAllText(Path.Combine(Klasor, "../../../../002_GalraviaMobile/Galravia.Mobile.sql"));
            foreach (string komut in new[] { sema }.Concat(sql))
                new SqlCeCommand(komut, Form1.mydll.GetConnection()).ExecuteNonQuery();
            Ayar("APPNAME", "SHOP");
            Ayar("ISSIP", "");
            Ayar("MACHINEMAC", "");
            Form1.userInfo = new UserInfo();
            Form1.basilanbtn = "";
            Form1.OfforOnSum = false;
            Mesajlar.Clear();
            Acilanlar.Clear();
            Girisler.Clear();
            Cevap = DialogResult.Yes;
            Modul = null;
        }

        /// <summary>Cihaz veritabanında sorgunun satırları.</summary>
        public static object[][] Satirlar(string sql)
        {
            return Form1.mydll.GetDataTable(sql).Rows.Cast<System.Data.DataRow>().Select(r => r.ItemArray).ToArray();
        }

        public static void Ayar(string ad, string deger)
        {
            CERegister.RegSetStringValue(RegRoot.HKEY_CURRENT_USER, "pocketpc\\CERegistry\\" + ad, "StringValue", deger);
        }

        /// <summary>Form1'i açar; arka plan aktarımının turlarını açılıştaki iş parçacığı değil, Dongu çalıştırır.</summary>
        public static Form1 Baslat()
        {
            Form1 form = new Form1();
            Devam.SetValue(form, false);
            form.Show();
            Bekle(() => false, 200);
            return form;
        }

        /// <summary>Form1'in arka plan aktarımından (RemoteProseding) bir tur çalıştırır.</summary>
        public static void Dongu(Form1 form)
        {
            Label durum = Bul<Label>(form, "label1");
            durum.Text = "";
            Devam.SetValue(form, true);
            new System.Threading.Thread(() => typeof(Form1).GetMethod("RemoteProseding", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null)) { IsBackground = true }.Start();
            Bekle(() => durum.Text != "", 30000);
            Devam.SetValue(form, false);
        }

        public static void Kapat(Form1 form)
        {
            Devam.SetValue(form, false);
            if (!form.IsDisposed)
                form.Close();
            Application.DoEvents();
        }

        public static T Bul<T>(Control form, string ad) where T : Control
        {
            return (T)form.Controls.Find(ad, true)[0];
        }

        /// <summary>Ağaç menüde metni verilen satırı seçer, kullanıcının dokunduğu gibi.</summary>
        public static void Sec(Form1 form, string metin)
        {
            TreeView agac = Bul<TreeView>(form, "treeView1");
            agac.SelectedNode = null;
            agac.SelectedNode = Dugumler(agac.Nodes).First(n => n.Text == metin);
        }

        public static IEnumerable<TreeNode> Dugumler(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                yield return n;
                foreach (TreeNode c in Dugumler(n.Nodes))
                    yield return c;
            }
        }

        public static void Bekle(Func<bool> kosul, int milisaniye)
        {
            DateTime son = DateTime.Now.AddMilliseconds(milisaniye);
            while (!kosul() && DateTime.Now < son)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        private static void Bak(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Visible || !f.Modal || islenen.Contains(f))
                    continue;
                islenen.Add(f);
                f.BeginInvoke(new Action(() => Isle(f)));
            }
        }

        /// <summary>Pencereye kullanıcı gibi cevap verir (zamanlayıcının dışında, iç içe pencereler de işlensin diye).</summary>
        private static void Isle(Form f)
        {
            if (f.GetType().Name == "MessageBoxForm")
            {
                Mesajlar.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                f.DialogResult = Cevap;
            }
            else if (f is Form10)
            {
                string[] giris = Girisler.Count > 0 ? Girisler.Dequeue() : null;
                if (giris != null)
                {
                    Bul<TextBox>(f, "textBox1").Text = giris[0];
                    Bul<TextBox>(f, "textBox2").Text = giris[1];
                }
                Bul<Button>(f, giris != null ? "button1" : "button2").PerformClick();
            }
            else
            {
                Acilanlar.Add(f);
                if (Modul != null)
                    Modul(f);
                f.Close();
            }
            islenen.Remove(f);
        }
    }
}
