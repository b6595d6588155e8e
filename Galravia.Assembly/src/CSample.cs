using System.Collections.Specialized;
using System.Configuration;
using System.Windows.Forms;

namespace Galravia.Assembly
{
    public class CSample
    {
        public enum DataObjectType
        {
            doSalesInvoice,
            doPurchDispatch
        }
        public interface IBaslangic
        {
            bool UserLogin(string UserName, string PassWord);
            bool IsConnect();
        }
        public interface IDiger
        {
            bool Query();
            bool Query(DataObjectType DataObjectType);
        }
        /// <summary>
        /// All members are explicit interface implementations, so callers must hold an IBaslangic
        /// or IDiger reference to reach them.
        /// </summary>
        public class Baslangic : IBaslangic, IDiger
        {
            private bool IsConnected { get; set; }
            private string ConnStr { get; set; }

            /// <summary>
            /// A new instance starts disconnected with an empty connection string until UserLogin
            /// succeeds.
            /// </summary>
            public Baslangic()
            {
                this.IsConnected = false;
                this.ConnStr = string.Empty;
            }

            /// <summary>
            /// The user name and password are the UserName and PassWord entries of the program's
            /// appSettings; without them no login succeeds. A failed attempt leaves the state
            /// unchanged, so after one successful login a later wrong login still returns true. Null
            /// arguments simply fail the match.
            /// </summary>
            bool IBaslangic.UserLogin(string UserName, string PassWord)
            {
                NameValueCollection ayarlar = ConfigurationManager.AppSettings;
                if ((UserName != null) && (PassWord != null) && (UserName == ayarlar["UserName"]) && (PassWord == ayarlar["PassWord"]))
                {
                    this.IsConnected = true;
                    this.ConnStr = "conn...";
                }
                return this.IsConnected;
            }
            bool IBaslangic.IsConnect()
            {
                return this.IsConnected;
            }

            bool IDiger.Query()
            {
                if (this.IsConnected == true)
                    return true;
                return true; // vt kapali
            }
            bool IDiger.Query(DataObjectType DataObjectType)
            {
                if(this.IsConnected == true)
                    return true;
                return true;
            }

        }
    }
}
