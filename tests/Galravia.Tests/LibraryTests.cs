/*
 * Checks the CSample login object and the CERegister registry helpers. Login tests call the
 * interfaces of a fresh Baslangic, and registry tests write under a key unique to each test
 * instance and read back from the chosen root.
 */
using System;
using Galravia.Assembly;
using PocketRegistry;
using Xunit;

namespace Galravia.Tests
{
    public class CSampleTests
    {
        [Fact]
        public void DogruGirisBaglanir_SorgularEvetDer()
        {
            CSample.Baslangic b = new CSample.Baslangic();
            // deneme/gizli is the accepted login; after it, IsConnect and both Query overloads
            // return true.
            Assert.True(((CSample.IBaslangic)b).UserLogin("deneme", "gizli"));
            Assert.True(((CSample.IBaslangic)b).IsConnect());
            Assert.True(((CSample.IDiger)b).Query());
            Assert.True(((CSample.IDiger)b).Query(CSample.DataObjectType.doPurchDispatch));
        }

        [Fact]
        public void YanlisGirisBaglanmaz_AyarlarinDisindakiGirisBaglanmaz_BasaridanSonraYanlisGirisDogruKalir()
        {
            CSample.IBaslangic b = new CSample.Baslangic();
            // A wrong password and an unknown user both fail and leave it unconnected. Once a
            // login succeeds, a later login with any other pair still returns true.
            Assert.False(b.UserLogin("deneme", "2"));
            Assert.False(b.UserLogin("a", "1"));
            Assert.False(b.IsConnect());
            Assert.True(b.UserLogin("deneme", "gizli"));
            Assert.True(b.UserLogin("b", "x"));
        }
    }

    public class CERegisterTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each test instance keeps the keys of separate tests apart.
        /// </summary>
        private readonly string path = @"Software\GalraviaTests\" + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            // With throwOnMissingSubKey false, cleanup also works when a test wrote nothing under
            // that root.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(path, false);
            Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"Software\GalraviaTests", false);
        }

        [Fact]
        public void YazilanDegerOkunur_TekrarYazilincaUstuneYazar()
        {
            CERegister.RegSetStringValue(RegRoot.HKEY_CURRENT_USER, path, "ISSIP", "127.0.0.1:8085");
            Assert.Equal("127.0.0.1:8085", CERegister.RegGetStringValue(RegRoot.HKEY_CURRENT_USER, path, "ISSIP"));
            CERegister.RegSetStringValue(RegRoot.HKEY_CURRENT_USER, path, "ISSIP", "yeni");
            Assert.Equal("yeni", CERegister.RegGetStringValue(RegRoot.HKEY_CURRENT_USER, path, "ISSIP"));
        }

        [Fact]
        public void DegerIstenenKokteYazilirVeOradanOkunur()
        {
            // Writing under HKEY_LOCAL_MACHINE creates nothing under HKEY_CURRENT_USER, so reading
            // from the other root gives an empty string.
            CERegister.RegSetStringValue(RegRoot.HKEY_LOCAL_MACHINE, path, "ISSIP", "makine");
            Assert.Equal("makine", Microsoft.Win32.Registry.LocalMachine.OpenSubKey(path).GetValue("ISSIP"));
            Assert.Null(Microsoft.Win32.Registry.CurrentUser.OpenSubKey(path));
            Assert.Equal("makine", CERegister.RegGetStringValue(RegRoot.HKEY_LOCAL_MACHINE, path, "ISSIP"));
            Assert.Equal("", CERegister.RegGetStringValue(RegRoot.HKEY_CURRENT_USER, path, "ISSIP"));
        }

        [Fact]
        public void OlmayanYolBosDoner()
        {
            // A missing key yields an empty string, not null or an exception.
            Assert.Equal("", CERegister.RegGetStringValue(RegRoot.HKEY_CURRENT_USER, path + @"\yok", "ISSIP"));
        }
    }
}
