using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Text;
using System.Text.RegularExpressions;

namespace Galravia.Mobile
{
    /// <summary>
    /// Programın veri katmanı: program klasöründeki Galravia.Mobile.Sdf veritabanı.
    /// </summary>
    public class DBClass
    {
        private readonly SqlCeConnection cnn;

        public string Firmnr = "0";
        public string Firmdnmnr = "0";
        public int Mobilenr = 0;

        public List<string> lSistem = new List<string> { "BS_DEFINITION", "BS_TERMINAL_VER", "BS_TERMINAL_WORKINFO", "BS_TERMINAL_LANG", "BS_TERMINAL_MESSAGES", "BS_TERMINAL_USERS", "BS_TERMINAL_TEMPLATE", "BS_TERMINAL_USERRIGHTS", "BS_TERMINAL_CYPHCODE", "L_CAPIFIRM", "L_CAPIPERIOD" };
        public List<string> lMalzeme = new List<string> { "ITEMS", "PRCLIST", "UNITBARCODE", "ITMUNITA", "INVDEF" };
        public List<string> lCari = new List<string> { "CLCARD" };
        public List<string> lKartlar = new List<string>();
        public List<string> lKampanya = new List<string> { "CAMPAIGN", "CMPGNLINE" };
        public List<string> lRoute = new List<string> { "ROUTE", "ROUTETRS" };
        public List<string> lNews = new List<string> { "BS_TERMINAL_NEWS" };
        public List<string> lHareketler = new List<string> { "BS_TRANSFER", "INVOICE", "STFICHE", "STLINE", "ORFICHE", "ORFLINE", "CLFICHE", "CLFLINE", "KSLINES", "PAYTRANS", "CSROLL", "CSCARD", "CSTRANS", "SLTRANS", "BSVISIT", "BSVISITLINE" };
        public List<string> lbarsis = new List<string>();
        public List<string> lToplamlar = new List<string> { "GNTOTCL", "GNTOTST" };

        public DBClass(string appPath)
        {
            cnn = new SqlCeConnection("Data Source=" + System.IO.Path.Combine(appPath, "Galravia.Mobile.Sdf"));
        }

        public SqlCeConnection GetConnection()
        {
            o_CnnOpen();
            return cnn;
        }

        public void o_CnnOpen()
        {
            if (cnn.State != ConnectionState.Open)
                cnn.Open();
        }

        public void Close()
        {
            cnn.Close();
        }

        /// <summary>Sorgunun sonucu; tablo adı sorgunun FROM tablosudur.</summary>
        public DataTable GetDataTable(string sql, params SqlCeParameter[] parameters)
        {
            Match from = Regex.Match(sql, @"\bFROM\s+\[?(\w+)", RegexOptions.IgnoreCase);
            DataTable dt = new DataTable(from.Success ? from.Groups[1].Value : "Table");
            SqlCeCommand cmd = new SqlCeCommand(sql, GetConnection());
            cmd.Parameters.AddRange(parameters);
            using (IDataReader reader = cmd.ExecuteReader())
                dt.Load(reader);
            return dt;
        }

        /// <summary>Sorguyu çalıştırır; hata veren sorgu sessizce geçilir.</summary>
        public void PutDataTable(string sql, params SqlCeParameter[] parameters)
        {
            try
            {
                SqlCeCommand cmd = new SqlCeCommand(sql, GetConnection());
                cmd.Parameters.AddRange(parameters);
                cmd.ExecuteNonQuery();
            }
            catch (SqlCeException)
            {
            }
        }

        public int SQLSingleReturnInt(string sql)
        {
            try
            {
                object value = new SqlCeCommand(sql, GetConnection()).ExecuteScalar();
                return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
            }
            catch (SqlCeException)
            {
                return 0;
            }
        }

        public bool isValidField(string table, string field)
        {
            return GetDataTable("SELECT * FROM " + table + " WHERE 1=0").Columns.Contains(field);
        }

        public string QuotedStr(string value)
        {
            return "'" + value.Replace("'", "''") + "'";
        }

        public string tableName(string name, bool alias)
        {
            return alias ? name + " " + name : name;
        }

        public void LoginEx(short firmNr, short periodNr, int mobileNr, string serviceKey)
        {
            Firmnr = firmNr.ToString();
            Firmdnmnr = periodNr.ToString();
            Mobilenr = mobileNr;
        }

        public string MessageShow(int number, string language)
        {
            try
            {
                return GetDataTable("SELECT MESSAGE_0" + language + " FROM BS_TERMINAL_LANG WHERE MESSAGE_ID='MESSAGE' AND MESSAGE_NUM=@p1",
                    new SqlCeParameter("@p1", SqlDbType.SmallInt) { Value = number }).Rows[0][0].ToString().Trim();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Kullanıcının şablonunda authority sırasındaki modülün kind haneli yetkisi
        /// (0 çalıştır, 1 yeni kayıt, 2 değiştirme, 3 silme) var mı.
        /// </summary>
        public bool RIGHTS(string userCode, int authority, int kind)
        {
            DataTable dt = GetDataTable("SELECT T.RIGHTS FROM BS_TERMINAL_USERS U INNER JOIN BS_TERMINAL_TEMPLATE T ON T.CODE = U.TEMPLATECODE WHERE U.CODE=@p1",
                new SqlCeParameter("@p1", SqlDbType.NVarChar) { Value = userCode });
            if (dt.Rows.Count == 0)
                return false;
            string rights = dt.Rows[0][0].ToString().Trim();
            return authority < rights.Length && dectobin(rights[authority])[kind] == '1';
        }

        public DataTable CapidRight(int userNr)
        {
            return GetDataTable("SELECT ITEM, ACSKEY FROM BS_TERMINAL_CYPHCODE WHERE USERNR=@p1",
                new SqlCeParameter("@p1", SqlDbType.Int) { Value = userNr });
        }

        /// <summary>Sayının ikili haneleri, en düşük hane başta.</summary>
        public string dectobin(int value)
        {
            StringBuilder digits = new StringBuilder();
            do
            {
                digits.Append(value % 2);
                value /= 2;
            } while (value > 0);
            return digits.ToString();
        }

        /// <summary>Onluk yazılmış ikili haneleri (ör. 111001) sayıya çevirir.</summary>
        public int bintodec(int binary)
        {
            int value = 0;
            for (int weight = 1; binary > 0; binary /= 10, weight *= 2)
                value += binary % 10 * weight;
            return value;
        }

        /// <summary>Metni verilen karakterle soldan (L) veya sağdan (R) uzunluğa tamamlar.</summary>
        public string strtamamla(string text, char fill, char side, int length)
        {
            return side == 'L' ? text.PadLeft(length, fill) : text.PadRight(length, fill);
        }

        public double RoundToNearest(double value, int digits)
        {
            return Math.Round(value, digits, MidpointRounding.AwayFromZero);
        }

        /// <summary>Birim çevrim katsayısı: 12 ve 1 için 12 kat.</summary>
        public double Lg_Convfact(double convfact1, double convfact2)
        {
            return convfact1 / convfact2;
        }

        /// <summary>
        /// Şifreli tablo dosyası ve aktivasyon anahtarları bu sürümde çözülmez: her çağrı reddedilir.
        /// </summary>
        public string Decrypt(string text, string key, string iv)
        {
            throw new NotSupportedException("Şifre çözme bu sürümde desteklenmiyor.");
        }
    }
}
