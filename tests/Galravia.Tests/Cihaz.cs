using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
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
        private static readonly FieldInfo Tazele = typeof(Form1).GetField("tazele", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly List<Thread> isler = new List<Thread>();
        private static int baslayan;
        private static Thread ekran;
        /// <summary>
        /// İzlenen bir işlemin başlattığı her iş parçacığı (havuzunkiler dışında), çalışmaya başlarken kendini isler'e yazar.
        /// Formun kendi iş parçacığı, başkasının Invoke ile gönderdiği işi çalıştırırken de buraya gelir; o sayılmaz.
        /// </summary>
        private static readonly AsyncLocal<bool> izle = new AsyncLocal<bool>(d =>
        {
            if (d.ThreadContextChanged && d.CurrentValue && !Thread.CurrentThread.IsThreadPoolThread && Thread.CurrentThread != ekran)
                lock (isler)
                {
                    isler.Add(Thread.CurrentThread);
                    baslayan++;
                }
        });
        private static readonly HashSet<Form> islenen = new HashSet<Form>();
        private static System.Windows.Forms.Timer zamanlayici;

        public static void Hazirla(params string[] sql)
        {
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
            if (zamanlayici == null)
            {
                zamanlayici = new System.Windows.Forms.Timer { Interval = 50 };
                zamanlayici.Tick += Bak;
                zamanlayici.Start();
            }
            if (Form1.mydll != null)
                Form1.mydll.Close();
            File.Delete(Path.Combine(Klasor, "Galravia.Mobile.Sdf"));
            Form1.mydll = new DBClass(Klasor);
            string sema = File.ReadAllText(Path.Combine(Klasor, "../../../../Galravia.Mobile/Galravia.Mobile.sql"));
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
            int once = baslayan;
            Izle(form.Show);
            // Form1_Load açılışı tamamlayınca (tazele) aktarım iş parçacığını başlatır; th1Continue false olduğundan o hemen biter.
            if ((bool)Tazele.GetValue(form))
                Bekle(() => baslayan > once);
            Bitir();
            return form;
        }

        /// <summary>Form1'in arka plan aktarımından (RemoteProseding) bir tur çalıştırır.</summary>
        public static void Dongu(Form1 form)
        {
            Label durum = Bul<Label>(form, "label1");
            durum.Text = "";
            Devam.SetValue(form, true);
            Exception hata = null;
            Thread tur = new Thread(() =>
            {
                try
                {
                    typeof(Form1).GetMethod("RemoteProseding", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                }
                catch (TargetInvocationException e)
                {
                    hata = e.InnerException;
                }
            });
            tur.Start();
            Bekle(() => durum.Text != "" || !tur.IsAlive);
            // Tur bitti: döngü 15 sn uykudayken uyandırılır ve RemoteProseding ThreadInterruptedException ile çıkar.
            Devam.SetValue(form, false);
            tur.Interrupt();
            Bekle(() => !tur.IsAlive);
            if (hata != null && !(hata is ThreadInterruptedException))
                throw new Exception("RemoteProseding", hata);
        }

        /// <summary>İzlenen işlemin (formun açılışı, menü seçimi) başlattığı iş parçacıkları kaydedilir; Bitir onları bekler.</summary>
        public static void Izle(Action islem)
        {
            ekran = Thread.CurrentThread;
            izle.Value = true;
            try
            {
                islem();
            }
            finally
            {
                izle.Value = false;
            }
        }

        /// <summary>
        /// İzlenen işlemlerin başlattığı iş parçacıklarının hepsi bitene kadar pencere mesajlarını işleyerek bekler.
        /// Çalışma ortamının kendine ad veren iş parçacıkları (Timer-Scheduler gibi, hiç bitmez) programın değildir.
        /// </summary>
        public static void Bitir()
        {
            while (true)
            {
                Thread is1;
                lock (isler)
                {
                    if (isler.Count == 0)
                        return;
                    is1 = isler[0];
                    isler.RemoveAt(0);
                }
                Bekle(() => !is1.IsAlive || is1.Name != null);
            }
        }

        public static void Kapat(Form1 form)
        {
            Devam.SetValue(form, false);
            Bitir();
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
            Izle(() => agac.SelectedNode = Dugumler(agac.Nodes).First(n => n.Text == metin));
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

        /// <summary>Koşul sağlanana kadar pencere mesajlarını işler (takılan bir test CI'ı durdurmasın diye en çok 10 dakika).</summary>
        public static void Bekle(Func<bool> kosul)
        {
            DateTime son = DateTime.Now.AddMinutes(10);
            while (!kosul() && DateTime.Now < son)
            {
                Application.DoEvents();
                Thread.Sleep(10);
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
