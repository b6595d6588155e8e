/*
 * Data layer over one SQL Server Compact connection to Galravia.Mobile.Sdf, which is opened on
 * first use and then left open for later queries until Close. Query helpers build SQL text, bind
 * SqlCeParameter values and return DataTables or scalars. ItemInfo and PriceSelect add optional
 * filters through Narrow and NarrowList, which name each parameter from the list's current count.
 * The rest are text, number and date helpers, and LoginEx stores firm, period and mobile numbers
 * in public fields.
 */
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
        /// <summary>
        /// Shared by every command this instance creates; the helpers do not close it, so it stays
        /// open between calls.
        /// </summary>
        private readonly SqlCeConnection cnn;

        /// <summary>
        /// Firm and period numbers are held as text and stay "0" until LoginEx overwrites them.
        /// </summary>
        public string Firmnr = "0";
        public string Firmdnmnr = "0";
        public int Mobilenr = 0;

        public List<string> lSistem = new List<string> { "BS_DEFINITION", "BS_TERMINAL_VER", "BS_TERMINAL_WORKINFO", "BS_TERMINAL_LANG", "BS_TERMINAL_MESSAGES", "BS_TERMINAL_USERS", "BS_TERMINAL_TEMPLATE", "BS_TERMINAL_USERRIGHTS", "BS_TERMINAL_CYPHCODE", "L_CAPIFIRM", "L_CAPIPERIOD", "L_CAPIWHOUSE", "L_CURRENCYLIST", "L_DAILYEXCHANGES", "BS_TERMINAL_PRINTDEF", "BS_TERMINAL_FORMHEAD", "BS_TERMINAL_FORMLINE" };
        public List<string> lMalzeme = new List<string> { "ITEMS", "PRCLIST", "UNITBARCODE", "ITMUNITA", "INVDEF", "UNITSETL", "VARIANT", "BS_FAVORITES" };
        public List<string> lCari = new List<string> { "CLCARD" };
        public List<string> lKartlar = new List<string> { "PAYPLANS", "KSCARD", "BANKACC" };
        public List<string> lKampanya = new List<string> { "CAMPAIGN", "CMPGNLINE" };
        public List<string> lRoute = new List<string> { "ROUTE", "ROUTETRS" };
        public List<string> lNews = new List<string> { "BS_TERMINAL_NEWS" };
        public List<string> lHareketler = new List<string> { "BS_TRANSFER", "INVOICE", "STFICHE", "STLINE", "ORFICHE", "ORFLINE", "CLFICHE", "CLFLINE", "KSLINES", "PAYTRANS", "CSROLL", "CSCARD", "CSTRANS", "SLTRANS", "BSVISIT", "BSVISITLINE" };
        public List<string> lbarsis = new List<string>();
        public List<string> lToplamlar = new List<string> { "GNTOTCL", "GNTOTST" };

        public DBClass(string appPath)
        {
            // Only builds the connection string with Path.Combine; the file is not opened until
            // the first GetConnection call.
            cnn = new SqlCeConnection("Data Source=" + System.IO.Path.Combine(appPath, "Galravia.Mobile.Sdf"));
        }

        public SqlCeConnection GetConnection()
        {
            // Every query helper goes through here, so any query opens the connection if it is
            // closed and leaves it open.
            o_CnnOpen();
            return cnn;
        }

        public void o_CnnOpen()
        {
            // Checking the state first makes repeated calls harmless, because Open on an already
            // open connection throws InvalidOperationException.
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
            // The first FROM names the DataTable, and an optional leading bracket is skipped:
            // "SELECT T.RIGHTS FROM BS_TERMINAL_USERS U INNER JOIN ..." gives BS_TERMINAL_USERS,
            // and a query without FROM gives "Table".
            Match from = Regex.Match(sql, @"\bFROM\s+\[?(\w+)", RegexOptions.IgnoreCase);
            DataTable dt = new DataTable(from.Success ? from.Groups[1].Value : "Table");
            SqlCeCommand cmd = new SqlCeCommand(sql, GetConnection());
            cmd.Parameters.AddRange(parameters);
            // The reader is disposed after Load, but the connection stays open for the next call.
            using (IDataReader reader = cmd.ExecuteReader())
                dt.Load(reader);
            return dt;
        }

        /// <summary>Sorguyu çalıştırır; hata veren sorgu sessizce geçilir.</summary>
        public void PutDataTable(string sql, params SqlCeParameter[] parameters)
        {
            try
            {
                // Any error other than SqlCeException still reaches the caller.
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
                // A NULL value and an empty result set both map to 0, and so does a SqlCe error
                // below, so 0 alone does not show which of these happened.
                return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
            }
            catch (SqlCeException)
            {
                return 0;
            }
        }

        public bool isValidField(string table, string field)
        {
            // WHERE 1=0 returns no rows but still fills in the DataTable's columns, so only the
            // schema is read.
            return GetDataTable("SELECT * FROM " + table + " WHERE 1=0").Columns.Contains(field);
        }

        public string QuotedStr(string value)
        {
            // Embedded quotes are doubled, so O'Neil becomes 'O''Neil'.
            return "'" + value.Replace("'", "''") + "'";
        }

        public string tableName(string name, bool alias)
        {
            // With alias set, the name is repeated as its own alias: ("ITEMS", true) gives "ITEMS
            // ITEMS".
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
                // The language text is appended to the column name, so language "1" reads
                // MESSAGE_01. A missing row, a missing column or any other exception returns an
                // empty string.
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
            // rights[authority] is a char, so dectobin receives its UTF-16 code, and kind indexes
            // that code's bits from the lowest. For example, '7' is 55, which gives "111011", so
            // kind 0 is granted and kind 3 is not. An authority past the end of the string returns
            // false.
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
            // The do-while makes 0 return "0" rather than an empty string; 6 gives "011".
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
            // Each decimal digit is weighted by the next power of two, so 111001 is 1+8+16+32 =
            // 57. An input of 0 or a negative number returns 0.
            for (int weight = 1; binary > 0; binary /= 10, weight *= 2)
                value += binary % 10 * weight;
            return value;
        }

        /// <summary>Metni verilen karakterle soldan (L) veya sağdan (R) uzunluğa tamamlar.</summary>
        public string strtamamla(string text, char fill, char side, int length)
        {
            // Any side other than 'L' pads on the right, and a text that already reaches length
            // comes back unchanged.
            return side == 'L' ? text.PadLeft(length, fill) : text.PadRight(length, fill);
        }

        public double RoundToNearest(double value, int digits)
        {
            // Midpoints round away from zero, so 2.5 gives 3 and -2.5 gives -3, where Math.Round's
            // default would give 2 and -2.
            return Math.Round(value, digits, MidpointRounding.AwayFromZero);
        }

        /// <summary>Birim çevrim katsayısı: 12 ve 1 için 12 kat.</summary>
        public double Lg_Convfact(double convfact1, double convfact2)
        {
            // This is plain double division, so a zero convfact2 yields Infinity or NaN instead of
            // throwing.
            return convfact1 / convfact2;
        }

        /// <summary>Barkodun malzemesi ve birimi (ITEMREF, UNITLINEREF, VARIANTREF). Terazi barkodunda da aynı arama yapılır.</summary>
        public DataTable BarcodeControl(string barcode, bool useWithUnitCode)
        {
            return GetDataTable("SELECT ITEMREF, UNITLINEREF, VARIANTREF FROM UNITBARCODE WHERE BARCODE=@p1",
                new SqlCeParameter("@p1", SqlDbType.NVarChar) { Value = barcode });
        }

        /// <summary>Malzeme kartı; dolu her argüman daraltır: yetkili yetki kodları, özel kod, grup kodu, ek koşul.</summary>
        public DataTable ItemInfo(string cyphCodes, string speCode, string grpCode, string where, params SqlCeParameter[] parameters)
        {
            // The caller's parameters come first, so Narrow numbers its own from their count. With
            // one caller parameter, speCode binds as @n1 and grpCode as @n2, so callers must not
            // use @n names themselves.
            List<SqlCeParameter> all = new List<SqlCeParameter>(parameters);
            // where is placed directly after WHERE, so it must be a complete condition.
            string sql = "SELECT * FROM ITEMS WHERE " + where;
            if (cyphCodes.Length != 0)
                sql += " AND ITEMS.CYPHCODE IN (" + cyphCodes + ")";
            sql += Narrow(all, "ITEMS.SPECODE", speCode) + Narrow(all, "ITEMS.STGRPCODE", grpCode);
            return GetDataTable(sql, all.ToArray());
        }

        private static string Narrow(List<SqlCeParameter> parameters, string column, object value)
        {
            // Skips null, the empty string and a boxed int 0. A zero of another numeric type, such
            // as a short, is not equal to int 0 and is still bound.
            if (value == null || value.Equals(string.Empty) || value.Equals(0))
                return string.Empty;
            // Naming each parameter by the list's current count keeps the names unique as long as
            // every parameter is added through the list in order.
            string name = "@n" + parameters.Count;
            parameters.Add(new SqlCeParameter(name, value));
            return " AND " + column + "=" + name;
        }

        private static string NarrowList(List<SqlCeParameter> parameters, string column, string list)
        {
            List<string> names = new List<string>();
            // Blank parts are skipped, and the rest must parse as Int16 or Convert throws
            // FormatException; " 1, ,2" adds two parameters.
            foreach (string part in list.Split(','))
                if (part.Trim().Length != 0)
                {
                    names.Add("@n" + parameters.Count);
                    parameters.Add(new SqlCeParameter(names[names.Count - 1], Convert.ToInt16(part.Trim())));
                }
            // An empty list adds no clause, so that filter is left off.
            return names.Count == 0 ? string.Empty : " AND " + column + " IN (" + string.Join(", ", names.ToArray()) + ")";
        }

        /// <summary>Birim setinin birimleri, ana birim (LINENR 1) başta.</summary>
        public DataTable UnitSelect(int unitSetRef)
        {
            return GetDataTable("SELECT LOGICALREF, CODE, UNITSETREF, LINENR FROM UNITSETL WHERE UNITSETREF=@p1 ORDER BY LINENR",
                new SqlCeParameter("@p1", SqlDbType.Int) { Value = unitSetRef });
        }

        /// <summary>
        /// Malzemenin fiyat satırları. Dolu her argüman daraltır: birim, alış (1) / satış (2), grup, cari özel kodu,
        /// öncelik ve sıra listeleri (ör. "1,2"), yetki kodları, cari kodu. Genel fiyatlar (cari, özel kod ve grup boş) başta gelir.
        /// </summary>
        public DataTable PriceSelect(int itemRef, int? unitRef, int priceType, int groupRef, string clSpeCode, string priorities, string orders, string cyphCodes, string clientCode)
        {
            List<SqlCeParameter> all = new List<SqlCeParameter>();
            // C# evaluates the concatenation left to right, so parameter numbers follow the filter
            // order. For example, itemRef 5, unitRef null, priceType 2, groupRef 0, clSpeCode "",
            // priorities "1,2", orders "" and clientCode "C1" give CARDREF=5 AND PTYPE=@n0 AND
            // PRIORITY IN (@n1, @n2) AND CLIENTCODE=@n3.
            string sql = "SELECT * FROM PRCLIST WHERE CARDREF=" + itemRef + Narrow(all, "UOMREF", unitRef) + Narrow(all, "PTYPE", priceType)
                + Narrow(all, "GRPREF", groupRef) + Narrow(all, "CLSPECODE", clSpeCode) + NarrowList(all, "PRIORITY", priorities)
                + NarrowList(all, "ORDNR", orders) + Narrow(all, "CLIENTCODE", clientCode);
            if (cyphCodes.Length != 0)
                sql += " AND CYPHCODE IN (" + cyphCodes + ")";
            return GetDataTable(sql + " ORDER BY CLIENTCODE, CLSPECODE, GRPREF, PRIORITY, ORDNR", all.ToArray());
        }

        public string GetCurrencyCode(short currency)
        {
            // With no matching currency row, Rows[0] throws IndexOutOfRangeException.
            return GetDataTable("SELECT CURCODE FROM L_CURRENCYLIST WHERE CURTYPE=@p1",
                new SqlCeParameter("@p1", SqlDbType.SmallInt) { Value = currency }).Rows[0][0].ToString().Trim();
        }

        /// <summary>Dövizin verilen güne kadarki son kuru; kur yoksa 0.</summary>
        public double GetDailyExchanges(short currency, DateTime date)
        {
            // date.Date compares against midnight of that day, so the time of day on the argument
            // does not matter; descending EDATE puts the latest qualifying rate in row 0.
            DataTable dt = GetDataTable("SELECT RATES1 FROM L_DAILYEXCHANGES WHERE CRTYPE=@p1 AND EDATE<=@p2 ORDER BY EDATE DESC",
                new SqlCeParameter("@p1", SqlDbType.SmallInt) { Value = currency }, new SqlCeParameter("@p2", SqlDbType.DateTime) { Value = date.Date });
            return dt.Rows.Count == 0 ? 0 : (double)dt.Rows[0][0];
        }

        /// <summary>Metnin ayraçla bölünmüş index'inci parçası (ör. "1&amp;Merkez", '&amp;', 0 → "1").</summary>
        public string Parcala(string text, char separator, int index)
        {
            // An index past the last part throws IndexOutOfRangeException, and text without the
            // separator has only index 0.
            return text.Split(separator)[index];
        }

        /// <summary>Sunucudaki firma veritabanının adı (uzak sorgularda db.dbo. öneki).</summary>
        public string getFirmDb()
        {
            return GetDataTable("SELECT FIRMDB FROM BS_DEFINITION").Rows[0][0].ToString().Trim();
        }

        /// <summary>Belgenin saklanan saati (gece yarısından beri geçen saniye) HH:mm olarak.</summary>
        public string TimeCalc(int time)
        {
            // Only the hours component is printed, so 45000 seconds gives 12:30 and 90000 seconds
            // (one day and one hour) gives 01:00.
            return TimeSpan.FromSeconds(time).ToString(@"hh\:mm");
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
