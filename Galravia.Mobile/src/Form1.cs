/*
 * Runs the main shell of a handheld application on a local SQL Server CE database. Form1_Load
 * reads registry settings, checks activation against the device MAC, loads work settings and
 * builds the menu. It then starts RemoteProseding on a background thread that every 15 seconds
 * polls an HTTP server, pulls full or changed tables from JSON into local tables, and posts the
 * documents queued in BS_TRANSFER. Tree, icon, toolbar and context-menu clicks end in AfterSelect,
 * which maps the clicked text to a module and opens its form after a rights check. Static fields
 * share settings and mydll with other forms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using Galravia.Assembly;
using Bornander.IconMenu;
using Microsoft.WindowsCE.Forms;
using Microsoft.WindowsMobile.Samples.Location;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Objects;
using PocketRegistry;
using Icon = Bornander.IconMenu.Icon;

namespace Galravia.Mobile
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		#region Class & Event Methods

        /// <summary>
        /// Downloads one file over HTTP GET into a local folder; downloadFile uses it to fetch a
        /// replacement database.
        /// </summary>
        private class FileDownloader
        {
            /// <summary>
            /// The local path is rootDir combined with destination, and the request URL is url
            /// followed by "/" and destination, so destination "a.zip" is fetched from the url
            /// folder as "a.zip". Returns true only when the whole response body reached the file.
            /// Any exception, whether in the request, the read or the write, returns false and
            /// removes the partly written file, so the caller is not left with a truncated copy.
            /// </summary>
            public static Boolean DownloadFile(String destination, String rootDir, String url)
            {
                string fileName = System.IO.Path.Combine(rootDir, destination);

                url = url + "/" + destination;

                var downloadSuccessful = false;

                HttpWebRequest request = null;
                WebResponse response = null;
                Stream responseBytes = null;
                FileStream file = null;
                try
                {
                    request = (HttpWebRequest)HttpWebRequest.Create(url);
                    request.Method = "GET";
                    // 100000 ms, so a stalled server can hold the caller for up to 100 seconds
                    // waiting for the response.
                    request.Timeout = 100000;
                    response = request.GetResponse();

                    responseBytes = response.GetResponseStream();

                    // FileMode.Create truncates any existing file of that name, and FileShare.None
                    // keeps other readers out until the copy is closed.
                    file = System.IO.File.Open(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);

                    int bufferSize = 0x2800;      //10K
                    var responseData = new Byte[bufferSize];

                    var readBytes = 0;
                    // Copies in 10K blocks until Read returns 0 at the end of the response stream.
                    // Each write uses readBytes because the last block is usually shorter than the
                    // buffer.
                    while ((readBytes = responseBytes.Read(responseData, 0, bufferSize)) > 0)
                    {
                        file.Write(responseData, 0, readBytes);
                    }
                    // Set only after the loop has finished, so an exception at any earlier point
                    // leaves the result false.
                    downloadSuccessful = true;
                }
                catch (Exception)
                {
                    downloadSuccessful = false;
                }
                finally
                {
                    if (responseBytes != null)
                        responseBytes.Close();
                    if (response != null)
                        response.Close();
                    if (file != null)
                        file.Close();
                }

                // Runs after the finally block, when the file handle is already closed, so
                // File.Delete can remove the output of a failed download.
                if (!downloadSuccessful && System.IO.File.Exists(fileName))
                {
                    System.IO.File.Delete(fileName);
                }

                return downloadSuccessful;
            }
        }

        /// <summary>
        /// Holds one child-table query for ourTable: a table name, a WHERE clause and an optional
        /// ORDER BY column. tblName is also the key under which that table's rows are sent.
        /// </summary>
        private class tblSel
        {
            public string tblName;
            private string Sql;
            private string where;
            private string ordername;

            public tblSel()
            {
            }

            public tblSel(string aTablo, string aWhere,string aOrderName)
            {
                tblName = aTablo;
                where = aWhere;
                ordername = aOrderName;
            }

            /// <summary>
            /// Lower-case toString is an ordinary method, not an override of ToString, so callers
            /// must call it by this name to get the SQL. For ("ORFLINE", "ORDFICHEREF=5",
            /// "LINENO_") it returns "SELECT * FROM ORFLINE WITH (NOLOCK) WHERE ORDFICHEREF=5 ORDER
            /// BY LINENO_". A null order name leaves ORDER BY out and ends the text with a space.
            /// </summary>
            public string toString()
            {
                Sql = "SELECT * FROM " + tblName + " WITH (NOLOCK) WHERE " + where + " " + (ordername != null ? "ORDER BY " + ordername : "");
                return Sql;
            }
        }

        /// <summary>
        /// Parameterless delegate used to pass lambdas to Control.Invoke, so the polling thread can
        /// change controls on the UI thread.
        /// </summary>
        private delegate void MethodInvoker();

        /// <summary>
        /// ourTableForCode uses the member names, through ToString(), as table names in its code
        /// lookups, so renaming a member changes the table that is queried.
        /// </summary>
        public enum enumTables
        {
            ITEMS = 0,
            PRCLIST = 1,
            UNITBARCODE = 2,
            ITMUNITA = 3,
            INVDEF = 4,
            DEFNFLDSCARDV = 5,
            PRCLSTDIV = 6,
            DECARDS = 7,
            CLCARD = 8,
            KSCARD = 9,
            BANKACC = 10,
            CAMPAIGN = 11,
            CMPGNLINE = 12,
            ROUTE = 13,
            ROUTETRS = 14,
            PAYPLANS = 15,
            SRVCARD = 16,
        }
		#endregion

		#region Public Constants & Variables
        /// <summary>
        /// Shared settings object. serverIp holds the host, with an optional ":port", used by the
        /// polling, sending and download calls. OffOrOnline is set by each polling cycle.
        /// </summary>
        public static Global globalVal = new Global();
        public static UserInfo userInfo = new UserInfo();
        /// <summary>
        /// Set from AppMac at the start of each logged-in polling cycle, and sent as the machine id
        /// with server requests and posted documents.
        /// </summary>
        public static String machineId = null;
        /// <summary>
        /// date_format_long formats stored message dates that are sent back to the server.
        /// date_format_short turns DateTime columns into text when documents are packed for
        /// sending.
        /// </summary>
        public static string date_format_long = "MM/dd/yyyy HH:mm:ss";
        public static string date_format_short = "MM/dd/yyyy";
        public static string CariSort = "Ad";
        public static string StokSort = "Ad";
        public static string CariLocate = string.Empty;
        public static string StokLocate = string.Empty;
        public static short Warehouse = 0;
        public static int WareBranch = 0;
        public static byte YeniVeyaEskiBelge = 0; //1 den büyük ise eski belge dolduruluyor
        public static string decimalsymbol = string.Empty;
        public static String Language_id = "1";
        public static String LangFieldname = string.Empty;
        /// <summary>
        /// Sent as the Date parameter on the MESSAGES, QUERY and SCHEMA requests.
        /// </summary>
        public const string beginDateTime = "11/16/1968 00:00:00";
        /// <summary>
        /// Reference form size for _Width and _Height: layout values designed for a 238 by 294
        /// client area are scaled from these.
        /// </summary>
        private const Int32 ConstantWidth = 238;
        private const Int32 ConstantHeight = 294;
        public static double MaxTotalValue = 100000000; //Belge toplamı max değer miktarı
        public static string salesprcpriorytnr = string.Empty;
        public static string salesprcordernr = string.Empty;
        /// <summary>
        /// Turns on the running-total updates in Update_ClTrans, Update_SlTrans and Delete_SlTrans.
        /// Form1_Load sets it when work setting 42 is "EVET".
        /// </summary>
        public static bool OfforOnSum = false;
        public static string receipprcpriorytnr = string.Empty;
        public static string receipprcordernr = string.Empty;
        /// <summary>
        /// True only after Form1_Load has opened the GPS without an exception. GpsGetValues returns
        /// an empty string while it is false.
        /// </summary>
        public static bool GpsValid = false;
        public static int callref = 0;
        public static int callClcardRef = 0;
        public static int RouteFormClientref = 0;
        public static bool belgeacik = false;
        public static byte callModul = 0;
        public static bool satCarBaglanti = false;
        /// <summary>
        /// Lets Form1_Activated call AfterSelect("") only on the first activation, which brings up
        /// the login form when the icon menu is in use.
        /// </summary>
        private Boolean kullanicigirisbirkez = true;
        public static Byte AppAuthority = 0;
        public static Byte AppModule = 0;
        public static Byte Dociden = 0;
        public static string DocGuid = string.Empty;
        public static string AppName = string.Empty; //Uygulamanın ismi
        public static string AppMac = string.Empty; //Uygulamanın çalıştığı cihaz mac adres
        public static bool Paket1Aktif = false;
        /// <summary>
        /// desKey and desIv start empty. Form1_Load sets them from the POS or SHOP pair according
        /// to AppName before it decrypts the activation key. The POS pair also decrypts the table
        /// creation script in CreateTable.
        /// </summary>
        public static string desKey = "";
        public static string desIv = "";
        public static string desKeyPos = "<DES_KEY_POS>";
        public static string desIvPos = "<DES_IV_POS>";
        public static string desKeyShop = "<DES_KEY_SHOP>";
        public static string desIvShop = "<DES_IV_SHOP>";
        public static string desKeyPaket1 = "<DES_KEY_PAKET1>";
        public static string desIvPaket1 = "<DES_IV_PAKET1>";
        public static string BilgiGonderimSekli = string.Empty; //Otomatik or Manuel
        public static string BilgiAlimSekli = string.Empty;     //Otomatik or Manuel
		public static List<String> ReturnValue = new List<string>();
		public static List<String> ReturnRouteValue = new List<string>();
		public static Boolean UserloginStatus = true;
        public static bool GonderCekBeklemeyeAl = false;
        public static DataTable tmpDataTable = null;
        /// <summary>
        /// Filled by CyphCodeToTable with the logged-in user's access rows and filtered by
        /// CyphCodeSelect.
        /// </summary>
        public static DataTable CyphCodeTable = new DataTable("CyphCodeTable");
        /// <summary>
        /// Shared database helper rooted at the application folder. Most local queries in this form
        /// go through it, and Form1_Closing sets it to null.
        /// </summary>
        public static DBClass mydll = new DBClass(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
        public static GeneralFunc GenelFunc = new GeneralFunc();
        private static DeviceSleep deviceSLEEP = new DeviceSleep();
        public static Extends ExtSubstring = new Extends();
        public static string SqlRemoteServerConn = "";
        /// <summary>
        /// Opened by Form1_Load when work setting 33 is "EVET", and closed in Form1_Closing.
        /// </summary>
        static Microsoft.WindowsMobile.Samples.Location.Gps gps = new Microsoft.WindowsMobile.Samples.Location.Gps();
        /// <summary>
        /// Filled by CyphCodeToTable from BS_TERMINAL_USERRIGHTS for the current user and firm, or
        /// set to "0" when that row cannot be read.
        /// </summary>
        public static string BRANCHS = string.Empty;
        public static string DEPARTS = string.Empty;
        public static string WHOUSES = string.Empty;
        /// <summary>
        /// Created anew by each Form1 constructor call and kept in a static field.
        /// </summary>
        public static Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        public static string RemoteServerIp;
        private string MacAdress;
        /// <summary>
        /// Reset to "" on load. Form1_Activated closes the form when this trims to "Vazgeç".
        /// </summary>
        public static string basilanbtn;
		#endregion

        /// <summary>
        /// True while tableInsertForChange is writing received rows. ProgramClosing waits for it to
        /// become false before stopping the polling loop.
        /// </summary>
        public Boolean ReceivingOrSend;
		private Boolean th1Cancel = false;
        /// <summary>
        /// Loop condition of RemoteProseding. ProgramClosing clears it so the thread ends after its
        /// current cycle.
        /// </summary>
        private bool th1Continue = true;
        private string SendingorReceiving = "SEND";
        /// <summary>
        /// Menu style from work setting 41. "Klasik" makes MenuView build the tree menu; any other
        /// value makes it build the icon menu.
        /// </summary>
        private String MenuUse  = string.Empty;
        /// <summary>
        /// Gate for pulling tables in RemoteProseding. It is set from work setting 22 in
        /// Form1_Load, and by module 31 when receiving is manual.
        /// </summary>
        private bool cekme = false;
        /// <summary>
        /// Set from work setting 21 in Form1_Load, and by module 30 when sending is manual.
        /// </summary>
        private bool iletme = false;
        private bool tazele = false;
        private int TableCreateDate = 0;
        public static byte FormModule = 0;
        public static byte FormDociden = 0;
        public static vadeKontrol vadekontrol;
        public static Calculator Calculator;
        /// <summary>
        /// Holds the icon most recently built by MenuView or HandleIconLaunch; the same field is
        /// reused for each new icon.
        /// </summary>
        private Icon AddIconMenu;

		/// <summary>
		/// Builds the controls, then replaces the shared static InputPanel with a new instance.
		/// </summary>
		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
		}

        /// <summary>
        /// Scales a width laid out for the 238-pixel reference form to the actual form width, using
        /// integer arithmetic that drops the fraction. For FormWidth 480 and UseWidth 75 it returns
        /// 480 * 75 / 238 = 36000 / 238 = 151. At the reference width the value passes through
        /// unchanged. Multiplying first keeps small ratios from being lost to truncation.
        /// </summary>
        public static int _Width(int FormWidth, int UseWidth)
        {
            int DevWidth;
            if (FormWidth != ConstantWidth)
            {
                DevWidth = ((FormWidth * UseWidth)) / ConstantWidth;
            }
            else
                DevWidth = UseWidth;
            return DevWidth;
        }
        /// <summary>
        /// Same scaling against the 294-pixel reference height: FormHeight 588 with UseHeight 75
        /// gives 588 * 75 / 294 = 150.
        /// </summary>
        public static int _Height(int FormHeight, int UseHeight)
        {
            int DevHeight;
            if (FormHeight != ConstantHeight)
            {
                DevHeight = ((FormHeight * UseHeight)) / ConstantHeight;
            }
            else
                DevHeight = UseHeight;
            return DevHeight;
        }
        /// <summary>
        /// Logo Modül Enum Return
        /// </summary>
        /// <param name="UygulamaNr">Program Modulü belirtir</param>
        /// <returns>Logoda Modul karşılığı Hareketler</returns>
        public static Int16 ReturnLogoModuleNr(Int16 UygulamaNr)
        {
            Int16 ReturnModulNr = 0;

            if (UygulamaNr == 15 || UygulamaNr == 16) //Alım SipariŞ 
                ReturnModulNr = 3;
            if (UygulamaNr == 2 || UygulamaNr == 3) //Satış Temin SipariŞ
                ReturnModulNr = 2;
            if (UygulamaNr == 11 || UygulamaNr == 12) //Alım İrsaliye
                ReturnModulNr = 4;
            if (UygulamaNr == 18) //Sayım sayım
                ReturnModulNr = 10;
            if (UygulamaNr == 19) //Transfer Fazla
                ReturnModulNr = 5;
            if (UygulamaNr == 20) //Transfer Eksik
                ReturnModulNr = 6;
            return ReturnModulNr;
        }

        /// <summary>
        /// Returns true when a request to url gets any response, and false on any exception. That
        /// includes HTTP error statuses, because GetResponse throws a WebException for them. The
        /// response is closed at once since only reachability is tested.
        /// </summary>
        private Boolean WebRequestTest(string url)
        {
            WebRequest request;

            try
            {
                request = WebRequest.Create(url);
                WebResponse response = request.GetResponse();

                response.Close();
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the current position as "latitude-longitude", each coordinate multiplied by
        /// 10^10 and printed with ToString; 41.0 and 29.0 give "410000000000-290000000000". It
        /// returns an empty string when GPS is off, the device is not open, either coordinate is
        /// flagged invalid or is exactly 0, or reading the position throws.
        /// </summary>
        public static String GpsGetValues()
        {
            double SatirEnlem = 0;
            double SatirBoylam = 0;
            String SatirKonum = String.Empty;
            if (GpsValid)
            {
                try
                {
                    if (gps.Opened)
                    {
                        GpsPosition gpsPosition = gps.GetPosition();
                        if (gpsPosition.LatitudeValid) { SatirEnlem = gpsPosition.Latitude; }
                        if (gpsPosition.LongitudeValid) { SatirBoylam = gpsPosition.Longitude; }
                        if (SatirEnlem != 0 && SatirBoylam != 0)
                        {
                            SatirKonum = (SatirEnlem * 10000000000).ToString()
                                            + "-" + (SatirBoylam * 10000000000).ToString();
                        }
                    }
                }
                catch (System.Exception)
                {
                }
            }
            return SatirKonum;
        }
        /// <summary>
        /// Looks up CONVFACT1 and CONVFACT2 for the item and unit line, and returns
        /// mydll.Lg_Convfact of the two multiplied by the price, as text. When the lookup fails,
        /// for instance because no row matches, both factors become 1, so the out parameters are
        /// always set. itmPrice is parsed with the device's current culture; if it does not parse,
        /// the method returns an empty string.
        /// </summary>
        public static string itmunita(int itmItemref, int itmUnitlineref, string itmPrice, out double Convfact1, out double Convfact2)
        {
            string itmunitaPrice = string.Empty;
            try
            {
                string sql = "SELECT CONVFACT1, CONVFACT2 FROM " + mydll.tableName("ITMUNITA", false)
                             + " WHERE (ITEMREF=" + itmItemref + ") AND (UNITLINEREF=" + itmUnitlineref + ")";
                DataRow dtUnita = mydll.GetDataTable(sql).Rows[0];
                Convfact1 = (Double)dtUnita["CONVFACT1"];
                Convfact2 = (Double)dtUnita["CONVFACT2"];
            }
            catch (Exception)
            {
                Convfact1 = 1;
                Convfact2 = 1;
            }
            try
            {
                itmunitaPrice = ((mydll.Lg_Convfact(Convfact1, Convfact2)) * Convert.ToDouble(itmPrice)).ToString();
            }
            catch (Exception)
            {
            }
            return itmunitaPrice;
        }
        /// <summary>
        /// Moves the customer running total in GNTOTCL by the difference between the new document
        /// total and the stored one. It runs inside the caller's connection and transaction, and
        /// only when OfforOnSum is on. CalcSign 0 posts the difference as debit, any other sign as
        /// credit: new 150 and old 100 with sign 0 add 50 to DEBIT and 0 to CREDIT. A negative
        /// difference lowers the column. The row is keyed by card, branch and TOTTYP 1.
        /// </summary>
        public static void Update_ClTrans(int Clientref, Int16 CalcSign, Double belgeToplam, Double dbTotal, Int16 branch,
                                          SqlCeConnection _db, SqlCeTransaction _trn)
        {
            double debit = 0;
            double credit = 0;
            byte TotTyp = 1;
            double BorcAlacak = (belgeToplam - dbTotal);


            if (CalcSign.Equals((short)0))
                debit = BorcAlacak;
            else
                credit = BorcAlacak;

            if (Form1.OfforOnSum)
            {
                // Amounts are printed with InvariantCulture, so the SQL always carries '.' as the
                // decimal mark whatever the device's culture uses.
                SqlCeCommand _GnCeltCmd = new SqlCeCommand("UPDATE " + Form1.mydll.tableName("GNTOTCL", false) + " SET DEBIT = DEBIT + " + debit.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " +
                    "CREDIT = CREDIT + " + credit.ToString(System.Globalization.CultureInfo.InvariantCulture) + " WHERE (CARDREF = " + Clientref + ") AND (TOTTYP = " + TotTyp + ") AND (BRANCH=" + branch + ")", _db, _trn);

                int RtN = _GnCeltCmd.ExecuteNonQuery();
                // No updated row means there is no total row yet for this card, type and branch,
                // so one is inserted holding just this difference.
                if (RtN.Equals(0))
                {
                    _GnCeltCmd.CommandText = "INSERT INTO " + Form1.mydll.tableName("GNTOTCL", false) + " (CARDREF, TOTTYP, DEBIT, CREDIT, BRANCH)" +
                           " VALUES (" + Clientref + ", " + TotTyp + ", " + debit.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + credit.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + branch + ")";
                    _GnCeltCmd.ExecuteNonQuery();
                }
                _GnCeltCmd.Dispose();
            }
        }
        /// <summary>
        /// Moves the stock on-hand totals in GNTOTST by the change in a line's quantity, inside the
        /// caller's transaction. The change is new minus old for IOCODE 1 or 2, and old minus new
        /// otherwise: with new 10 and old 4, IOCODE 1 adds 6 and IOCODE 4 subtracts 6. Trcodes 61
        /// to 64 and modules 15 and 16 are skipped even when OfforOnSum is on.
        /// </summary>
        public static void Update_SlTrans(int itemref, Int16 Invenno, Int16 par_Iocode, Double belgesatMiktar, Double dbAmount, Byte par_Trcode, Byte par_Module,
            SqlCeConnection _db, SqlCeTransaction _trn)
        {
            bool OfforOnSum = Form1.OfforOnSum;
            if (par_Trcode.Equals((byte)61) || par_Trcode.Equals((byte)62) || par_Trcode.Equals((byte)63) || par_Trcode.Equals((byte)64))
                OfforOnSum = false;
            if (par_Module.Equals((byte)15) || par_Module.Equals((byte)16))
                OfforOnSum = false;

            if (OfforOnSum)
            {
                Int16 Invntorno = 0;
                double OnHand = 0;
                if ((par_Iocode.Equals((short)1) || par_Iocode.Equals((short)2)))
                    OnHand = belgesatMiktar - dbAmount;
                else
                    OnHand = dbAmount - belgesatMiktar;

                // Two passes apply the same change, first to the row with INVENNO -1 and then to
                // the row for the given warehouse. Either row is inserted with this change, 0
                // TEMPIN and 0 TEMPOUT when it does not exist yet.
                for (int i = 0; i < 2; i++)
                {
                    if (i.Equals(0))
                        Invntorno = -1;
                    else
                        Invntorno = Invenno;
                    SqlCeCommand _GnCetstCmd = new SqlCeCommand("UPDATE GNTOTST SET ONHAND = ONHAND + " + OnHand.ToString(System.Globalization.CultureInfo.InvariantCulture) + " WHERE (INVENNO=" + Invntorno + ") AND (STOCKREF=" + itemref + ")", _db, _trn);

                    int _rNCount = _GnCetstCmd.ExecuteNonQuery();
                    if (_rNCount.Equals(0))
                    {
                        _GnCetstCmd.CommandText = "INSERT INTO GNTOTST (INVENNO, STOCKREF, ONHAND,TEMPIN, TEMPOUT) VALUES (" + Invntorno + "," + itemref + ", " + OnHand.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", 0, 0)";
                        _GnCetstCmd.ExecuteNonQuery();
                    }
                    _GnCetstCmd.Dispose();
                }
            }
        }
        /// <summary>
        /// Reverses the stock effect of each STLINE row matching par_Where. It calls Update_SlTrans
        /// with a new quantity of 0 and the converted line amount as the old one. Because it reads
        /// the rows it reverses, it has to run before those lines are deleted, and inside the same
        /// transaction.
        /// </summary>
        public static void Delete_SlTrans(String par_Where, Byte par_Trcode, Byte par_Module,
            SqlCeConnection _db, SqlCeTransaction _trn)
        {
            if (OfforOnSum)
            {
                DataTable _dttStline = new DataTable();
                _dttStline.Load(new SqlCeCommand("SELECT * FROM " + mydll.tableName("STLINE", false) + 
                    " WITH (NOLOCK) WHERE " + par_Where, _db, _trn).ExecuteReader());
                foreach (DataRow _drStline in _dttStline.Rows)
                {
                    // The old quantity is AMOUNT multiplied by mydll.Lg_Convfact of UINFO1 and
                    // UINFO2. With IOCODE 1 and a product of 5, the change is 0 - 5, so on-hand
                    // falls by 5.
                    double _StlineAmount = mydll.Lg_Convfact((Double)_drStline["UINFO1"], (Double)_drStline["UINFO2"]) * (Double)_drStline["AMOUNT"];
                    Update_SlTrans((int)_drStline["STOCKREF"], (Int16)_drStline["SOURCEINDEX"], (short)_drStline["IOCODE"],
                                    0, _StlineAmount, par_Trcode, par_Module, _db, _trn);
                }
                _dttStline.Dispose();
            }
        }
        /// <summary>
        /// Loads the current user's access rows into CyphCodeTable, then reads that user's branch,
        /// department and warehouse lists for the current firm. If the rights call throws,
        /// CyphCodeTable keeps its previous contents. If the BS_TERMINAL_USERRIGHTS row is missing
        /// or holds a null, all three lists become "0". AfterSelect calls this after a login and
        /// after module 28.
        /// </summary>
        private void CyphCodeToTable()
        {
            try
            {
                if (userInfo.userId != 0 || userInfo.userId != -1)
                {
                    CyphCodeTable = mydll.CapidRight((int)userInfo.userId);
                }
            }
            catch (Exception)
            {
            }
            try
            {
                DataRow dtRow = mydll.GetDataTable("SELECT * FROM BS_TERMINAL_USERRIGHTS WITH (NOLOCK) WHERE (USERNR = " + userInfo.userId + ") AND (FIRMNR =" +
                    mydll.Firmnr + ")").Rows[0];
                BRANCHS = (String)dtRow["BRANCHS"];
                DEPARTS = (String)dtRow["DEPARTS"];
                WHOUSES = (String)dtRow["WHOUSES"];
            }
            catch (Exception)
            {
                BRANCHS = "0";
                DEPARTS = "0";
                WHOUSES = "0";
            }
        }
        /// <summary>
        /// Returns a comma-separated list of quoted ACSKEY values from the CyphCodeTable rows whose
        /// ITEM equals RightItem, each trimmed and cut to 11 characters, for use in an SQL IN list.
        /// The first value is always included; later ones are appended only for items 1, 26, 31,
        /// 32, 34, 123 and 124. Keys "A" and "B" give "'A','B'" for item 26 but "'A'" for item 5.
        /// No rows, or an error, give an empty string.
        /// </summary>
        public static string CyphCodeSelect(Byte RightItem)
        {
            string ReturnValue = string.Empty;
            Byte ValueCounter = 0;
            try
            {
                DataRow[] dtCapiRightRows = CyphCodeTable.Select("ITEM=" + RightItem);
                int IDX = 0;
                while (IDX < dtCapiRightRows.Length)
                {
                    DataRow drCapiRightRow = dtCapiRightRows[IDX];
                    string acsCode = drCapiRightRow["ACSKEY"].ToString().Trim();
                    if (acsCode.Length > 11)
                    {
                        acsCode = acsCode.Substring(0, 11);
                    }
                    if (ValueCounter == 0)
                    {
                        ReturnValue = "'" + acsCode + "'";
                    }
                    else
                        switch (RightItem)
                        {
                            case 1:
                            case 26:
                            case 34:
                            case 31:
                            case 32:
                            case 123:
                            case 124:
                                ReturnValue = ReturnValue + ",'" + acsCode + "'";
                                break;
                        }
                    ValueCounter++;
                    IDX++;
                }
            }
            catch (Exception)
            {
            }
            return ReturnValue;
        }
        /// <summary>
        /// Runs on the background thread started by module 32. It shows panel1 with a closing
        /// message and waits in 1 ms steps while ReceivingOrSend is true, so a table being written
        /// is finished first. It then clears th1Continue and closes the form on the UI thread. The
        /// Invoke calls only happen off the UI thread, which is how AfterSelect starts it.
        /// </summary>
        private void ProgramClosing()
        {
            Boolean ErrorBoolean = true;
            while (ErrorBoolean)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        panel1.Visible = true;
                        label2.Text = "Program Kapatılıyor ...";
                    }));
                }
                if (ReceivingOrSend)
                {
                    Thread.Sleep(1);
                }
                else
                {
                    th1Continue = false;
                    ErrorBoolean = false;
                }
                Thread.Sleep(1);
            }

            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    Thread.Sleep(1);
                    this.Close();
                }));
            }
        }
        /// <summary>
        /// Runs each line of the named file in the application folder as one SQL statement, after
        /// decrypting it with the POS key pair. Lines run in file order, so later statements can
        /// rely on tables created by earlier ones. Form1_Load uses this when BS_DEFINITION cannot
        /// be read.
        /// </summary>
        private void CreateTable(String tablo_sql)
        {
            string TableCreateFile = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\" + tablo_sql;

            using (StreamReader sr = new StreamReader(TableCreateFile, Encoding.Default))
            {
                String lineTable;
                lineTable = sr.ReadLine();
                while (lineTable != null)
                {
                    string deSql = mydll.Decrypt(lineTable, desKeyPos, desIvPos);
                    mydll.PutDataTable(deSql);
                    lineTable = sr.ReadLine();
                }
                sr.Close();
            }
        }
        /// <summary>
        /// Drops every table named in mydll's ten table lists, one DROP TABLE per name, list by
        /// list in the order written.
        /// </summary>
        private void tablolariTemizle()
        {
            foreach (string sl in mydll.lSistem)
            {
                mydll.PutDataTable("DROP TABLE " + sl);
            }
            foreach (string sl in mydll.lMalzeme)
            {
                mydll.PutDataTable("DROP TABLE " + sl);
            }
            foreach (string sl in mydll.lCari)
            {
                mydll.PutDataTable("DROP TABLE " + sl);
            }
            foreach (string sl in mydll.lKartlar)
            {
                mydll.PutDataTable("DROP TABLE " + sl);
            }
            foreach (string sl in mydll.lKampanya)
            {
                mydll.PutDataTable("DROP TABLE " + sl);
            }
            foreach (string sl in mydll.lRoute)
            {
                mydll.PutDataTable("DROP TABLE " + sl);
            }
            foreach (string sl in mydll.lNews)
            {
                mydll.PutDataTable("DROP TABLE " + sl);
            }
            foreach (string sl in mydll.lHareketler)
            {
                mydll.PutDataTable("DROP TABLE " + sl);
            }
            foreach (string sl in mydll.lbarsis)
            {
                mydll.PutDataTable("DROP TABLE " + sl);
            }
            foreach (string sl in mydll.lToplamlar)
            {
                mydll.PutDataTable("DROP TABLE " + sl);
            }
        }
        /// <summary>
        /// Tests whether a TCP connection to the server can be opened. serverIp "server:8080"
        /// connects to server on port 8080. Without a colon the split has one part, indexing the
        /// second fails, and the whole text is used as the host with port 80. A port that is not a
        /// number also lands in that catch, so the full text, colon included, becomes the host. The
        /// connection is closed at once, and any failure returns false.
        /// </summary>
        public static Boolean IsConnected()
        {
            Boolean retBoolean = false;
            try
            {
                string ServerIp = string.Empty;
                int ServerPort = 80;

                try
                {
                    string[] strIpPort = globalVal.serverIp.Split(':');

                    ServerIp = strIpPort[0];
                    ServerPort = Convert.ToInt32(strIpPort[1]);
                }
                catch (Exception)
                {
                    ServerIp = globalVal.serverIp;
                }

                TcpClient iTcpClient = new TcpClient(ServerIp, ServerPort);

                iTcpClient.Close();
                retBoolean = true;
            }
            catch (Exception)
            {
                retBoolean = false;
            }
            return retBoolean;
        }
		/// <summary>
		/// Turns a JSON token into plain text by taking its ToString, removing every double quote
		/// and trimming. A missing key gives null here and the call throws; the insert routines
		/// catch that and keep their default for the column.
		/// </summary>
		public static string ParseSimple(object json)
		{
			return json.ToString().Replace("\"", "").Trim();

		}
        
        /// <summary>
        /// Joins the pairs as key=value separated by '&amp;', so pairs progrestype MESSAGES and
        /// Date x give "progrestype=MESSAGES&amp;Date=x". Values go in as their ToString text. With
        /// no pairs sendString stays null and the Substring call throws.
        /// </summary>
        private static string nameValuePair(Dictionary<String, Object> list)
        {
            string sendString = null;

            foreach (KeyValuePair<string, Object> pair in list)
            {
                sendString = sendString + pair.Key + "=" + pair.Value + "&";
            }
            return sendString.Substring(0, sendString.LastIndexOf("&"));
        }

        /// <summary>
        /// Wraps a table name in brackets and doubles any ']' inside, so "A]B" becomes "[A]]B]".
        /// RemoteProseding uses it when a server message names the table to clear.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Copies in 8K blocks until Read returns 0. Neither stream is closed or rewound, so the
        /// caller still owns both.
        /// </summary>
        public static void CopyStream(Stream input, Stream output)
        {
            byte[] buffer = new byte[8192];
            int bytesRead;
            while ((bytesRead = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, bytesRead);
            }
        }
        /// <summary>
        /// Same request as getMessage, but with a 10 second timeout, keep-alive off, a UTF-8 reader
        /// and no catch. A failed request or an unparsable reply throws to the caller instead of
        /// returning null.
        /// </summary>
        private static JObject getMessage_(string tboxIp, String progres, Dictionary<String, Object> appParams)
		{
            string urlString = string.Format("http://{0}/mobile/{1}?{2}", tboxIp, progres, nameValuePair(appParams));

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(urlString);

            request.Method = "GET";
            request.Timeout = 10000;
			request.KeepAlive = false;
			request.AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip;

			request.ContentType = "text/html;charset=UTF-8";

			String jsonString = String.Empty;

			using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
			{
				Stream responseStream = response.GetResponseStream();
				var reader = new StreamReader(responseStream, Encoding.UTF8);

				jsonString = reader.ReadToEnd();
				responseStream.Close();
			}
            if (jsonString != null)
            {
                JObject jObject = JObject.Parse(jsonString);
                return jObject;
            }
            else
                return null;
		}
        
        /// <summary>
        /// Sends a GET to the mobile/{progres} path on tboxIp, with the pairs as query string, and
        /// parses the reply as a JSON object. A request or read failure is swallowed and returns
        /// null, which RemoteProseding treats as off-line. A reply that is not a JSON object still
        /// throws from JObject.Parse. With no Timeout set, HttpWebRequest's default of 100 seconds
        /// applies, and gzip or deflate replies are unpacked automatically.
        /// </summary>
        private static JObject getMessage(string tboxIp, String progres, Dictionary<String, Object> appParams)
		{
            string urlString = string.Format("http://{0}/mobile/{1}?{2}", tboxIp, progres, nameValuePair(appParams));

        	String jsonString = null;

        	try
        	{
        		var request = (HttpWebRequest) WebRequest.Create(urlString);
        		request.AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip;

				using (var response = (HttpWebResponse)request.GetResponse())
				{
					using (var reader = new StreamReader(response.GetResponseStream()))
					{
						jsonString = reader.ReadToEnd();
						reader.Close();
					}
				}
        		request = null;
        	}
        	catch (System.Exception)
        	{
        	}

			if (jsonString != null)
			{
				JObject jObject = JObject.Parse(jsonString);
				return jObject;
			}
			else
				return null;
		}

        /// <summary>
        /// Asks the server to run TempQuery and rebuilds the local table tmpTable from the reply.
        /// The "Shema" object gives the columns, and each item of "Data" becomes one row through
        /// TableDirect. It returns true only when the table was created and the row loop finished.
        /// SqlCe errors are appended to QueryException.txt in the application folder and leave it
        /// false. No reply returns false without touching the table.
        /// </summary>
        public static Boolean RemoteRdaQueryCheck(string TempQuery, string tmpTable)
        {
            // Builds and runs CREATE TABLE from a JSON object mapping column names to type text. A
            // type containing "char" becomes "nvarchar" plus its text from the first '(' on, so
            // "varchar(30)" becomes "nvarchar(30)". Any other type is cut at its last space, so
            // "int NULL" becomes "int". A type with no space makes Substring throw, and the lambda
            // returns false. tmpTable is dropped before the new table is created.
            Func<String, JObject, Boolean> CreateSchema = (createTableName, jobject) =>
            {
                Boolean returnValue = true;
                String sendString = string.Empty;
                try
                {
                    sendString = "CREATE TABLE " + createTableName + " ( ";
                    foreach (JProperty propItem in jobject.Properties())
                    {
                        String jsValue = ParseSimple(propItem.Value);
                        if (jsValue.Contains("char"))
                        {
                            jsValue = "nvarchar" + jsValue.Substring(jsValue.IndexOf('('));
                        }
                        else
                        {
                            jsValue = jsValue.Substring(0, jsValue.LastIndexOf(' '));
                        }
                        sendString = sendString + propItem.Name + " " + jsValue + ", ";
                    }
                    // Cuts the trailing ", " left by the loop and closes the column list: "CREATE
                    // TABLE T ( A int, B nvarchar(5), " becomes "CREATE TABLE T ( A int, B
                    // nvarchar(5) )".
                    sendString = sendString.Substring(0, sendString.LastIndexOf(','));
                    sendString = sendString + " )";
                    mydll.PutDataTable("DROP TABLE " + tmpTable);
                    mydll.PutDataTable(sendString);
                }
                catch (System.Exception)
                {
                    returnValue = false;
                }
                return returnValue;

            };
            Boolean qrReturn = false;
            Dictionary<string, Object> dictionary = new Dictionary<string, Object>();
            dictionary.Add("mykey", "<SERVICE_KEY>");
            dictionary.Add("progrestype", "QUERY");
            dictionary.Add("machine_id", machineId);
            dictionary.Add("Date", beginDateTime);
            dictionary.Add("extraQuery", TempQuery);
            JObject jsonMainNode = getMessage(globalVal.serverIp, "getjsonresult", dictionary);
            if (jsonMainNode != null)
            {
                try
                {
                    if (CreateSchema(tmpTable, (JObject)jsonMainNode["Shema"]))
                    {
                        foreach (JToken items in jsonMainNode["Data"])
                        {
                            JObject subNode = (JObject)items;
                            // Rows go in outside any transaction. The result of each insert does
                            // not change qrReturn, which only reflects that the schema step
                            // succeeded and the loop ran.
                            TableDirect(mydll.GetConnection(), null, tmpTable, subNode);
                        }
                        qrReturn = true;
                    }

                }
                catch (SqlCeException sqlEx)
                {
                    String appPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    String path = appPath + "\\QueryException.txt";
                    using (StreamWriter outputFile = new StreamWriter(path, true))
                    {
                        outputFile.WriteLine(sqlEx.Message);
                        outputFile.Close();
                    }
                }
                jsonMainNode.RemoveAll();
                jsonMainNode = null;
            }
            return qrReturn;
        }
        /// <summary>
        /// Packs one document into a dictionary for sending. Each non-zero reference column gets
        /// its CODE added under an extra key such as ARP_CODE or SALESMAN_CODE. Header columns sit
        /// at the top level; line, payment and serial rows go in lists keyed by table name. A
        /// missing header row removes the document's BS_TRANSFER entries and returns null. INVOICE,
        /// STFICHE, ORFICHE, KSLINES, CLFICHE, CSROLL and BSVISIT are handled; any other name
        /// yields only MACHINE_ID and TABLE_NAME.
        /// </summary>
        public Dictionary<String, Object> ourTableForCode(int alref, String tblName)
        {
            #region Tanımlamalar

            Func<String, String> sng = (String tmpStr) =>
            {
                return "'" + tmpStr + "'";
            };

            // g and g2 return the table name unchanged, so each query here uses the bare names
            // passed in.
            Func<String, String> g = (String TableName) =>
            {
                return TableName;
            };

            Func<String, Boolean,  String> g2 = (String TableName, Boolean Prefix) =>
            {
                return TableName;
            };


            // Returns the first column of the first row, trimmed. No row, a null value or a query
            // error all give an empty string, so an unresolved reference sends an empty code
            // rather than failing.
            Func<String, String> getStr = (String aQuery) =>
            {
                try
                {
                    return ((string)mydll.GetDataTable(aQuery).Rows[0][0]).Trim();
                }
                catch
                {
                    return string.Empty;
                }
            };

            // Module number used as the MODULENR filter on CLFLINE and PAYTRANS rows: INVOICE 4,
            // CLFICHE 5, KSLINES 10, CSROLL 6, any other table 0. ourTable uses the same values.
            Func<Int16> getInvTyp = () =>
            {
                Int16 returnInt = 0;
                if (tblName.Equals("INVOICE"))
                    returnInt = 4;
                if (tblName.Equals("CLFICHE"))
                    returnInt = 5;
                if (tblName.Equals("KSLINES"))
                    returnInt = 10;
                if (tblName.Equals("CSROLL"))
                    returnInt = 6;
                return returnInt;
            };

            // Returns the column value, turning DateTime values into MM/dd/yyyy text. A null value
            // in a DateTime column is cast straight to DateTime and throws.
            Func<DataRow, DataColumn, Object> dcot = (DataRow dr, DataColumn col) =>
            {
                Object dt = dr[col];
                if (col.DataType == typeof(DateTime))
                {
                    dt = ((DateTime)dt).ToString(date_format_short);
                }
                return dt;
            };


            // {0} takes a table name and {1:0} the reference, so string.Format(calcSimple,
            // "CLCARD", 42) gives "SELECT CODE FROM CLCARD WITH (NOLOCK) WHERE LOGICALREF=42".
            String calcSimple = "SELECT CODE FROM {0} WITH (NOLOCK) WHERE LOGICALREF={1:0}";

            // Starts with a time stamp line and a document line. The log file is written, and null
            // returned, only when more than these two lines are present.
            List<String> exceptionMsg = new List<String> { "-- " + DateTime.Now };//Hata mesajı için gerekli
            exceptionMsg.Add("-> Belge: " + g(tblName) + " ,Referans: " + alref);

            Boolean bTable = true;

            Dictionary<String, Object> dictionary = new Dictionary<string, Object>();
            DataTable dataTable = mydll.GetDataTable("SELECT * FROM " + g(tblName) + " WITH (NOLOCK) WHERE LOGICALREF=" + alref);

            // A document that no longer exists locally has its queued transfer rows removed, so it
            // is not picked up again.
            if (dataTable.Rows.Count.Equals(0))
            {
                bTable = false;
                mydll.PutDataTable("DELETE FROM BS_TRANSFER WHERE TABLENAME=" + sng(tblName) + " AND REFERANSNR=" + alref);
                return null;
            }
            dictionary.Add("MACHINE_ID", machineId);
            dictionary.Add("TABLE_NAME", tblName.Trim());

            Int16 ModuleNr = getInvTyp();

            #region Belge Referanslı Data Toplanıyor
            // Non-zero header references get their code added: CLIENTREF, RECVREF and SHIPINFOREF
            // are all looked up in CLCARD, SALESMANREF in LG_SLSMAN and PAYDEFREF in PAYPLANS. A
            // zero reference adds no code key at all. These columns are cast to int, so each must
            // hold a non-null integer.
            if (tblName.Equals("INVOICE") || tblName.Equals("STFICHE") || tblName.Equals("ORFICHE"))
            {
                DataRow dRow = dataTable.Rows[0];
                foreach (DataColumn dc in dataTable.Columns)
                {
                    dictionary.Add(dc.ColumnName, dcot(dRow, dc));
                    if (dc.ColumnName.Equals("CLIENTREF") || dc.ColumnName.Equals("RECVREF") || dc.ColumnName.Equals("SHIPINFOREF"))
                    {
                        if ((int)dRow[dc] != 0)
                        {
                            if (dc.ColumnName.Equals("CLIENTREF"))
                                dictionary.Add("ARP_CODE", getStr(string.Format(calcSimple, g(enumTables.CLCARD.ToString()), dRow[dc])));
                            if (dc.ColumnName.Equals("RECVREF"))
                                dictionary.Add("ARP_CODE_SHPM", getStr(string.Format(calcSimple, g(enumTables.CLCARD.ToString()), dRow[dc])));
                            if (dc.ColumnName.Equals("SHIPINFOREF"))
                                dictionary.Add("SHIPLOC_CODE", getStr(string.Format(calcSimple, g(enumTables.CLCARD.ToString()), dRow[dc])));
                            continue;
                        }
                    }
                    else if (dc.ColumnName.Equals("SALESMANREF") && (int)dRow[dc] != 0)
                    {
                        dictionary.Add("SALESMAN_CODE", getStr(string.Format(calcSimple, "LG_SLSMAN", dRow[dc])));
                    }
                    else if (dc.ColumnName.Equals("PAYDEFREF") && (int)dRow[dc] != 0)
                    {
                        dictionary.Add("PAYMENT_CODE", getStr(string.Format(calcSimple, g(enumTables.PAYPLANS.ToString()), dRow[dc])));
                    }
                }

                #region Stokları Getir
                string StockTableName = string.Empty;
                string IdxTableName = string.Empty;
                string OrderTableName = string.Empty;
                string addWhere = string.Empty;
                // Picks the line table. INVOICE and STFICHE read STLINE by INVOICEREF or
                // STFICHEREF, and ORFICHE reads ORFLINE by ORDFICHEREF. For a STFICHE whose TRCODE
                // is 25, only lines with IOCODE 3 are taken.
                if (tblName.Equals("INVOICE") || tblName.Equals("STFICHE"))
                {
                    StockTableName = "STLINE";
                    if (tblName.Equals("INVOICE"))
                    {
                        IdxTableName = "INVOICEREF";
                        OrderTableName = "INVOICELNNO";
                    }
                    if (tblName.Equals("STFICHE"))
                    {
                        IdxTableName = "STFICHEREF";
                        OrderTableName = "STFICHELNNO";
                        if ((short)dataTable.Rows[0]["TRCODE"] == 25)
                            addWhere = "AND IOCODE=3";
                    }
                }
                if (tblName.Equals("ORFICHE"))
                {
                    StockTableName = "ORFLINE";
                    IdxTableName = "ORDFICHEREF";
                    OrderTableName = "LINENO_";
                }

                List<Dictionary<String, Object>> lstData = new List<Dictionary<String, Object>>();
                // For INVOICE 7 this runs "SELECT * FROM STLINE WITH (NOLOCK) WHERE INVOICEREF=7
                // ORDER BY INVOICELNNO "; the double space comes from the empty addWhere.
                DataTable dtData = mydll.GetDataTable("SELECT * FROM " + g(StockTableName) + " WITH (NOLOCK) WHERE " +
                    IdxTableName + "=" + alref + " " + addWhere + " " + (string.IsNullOrEmpty(OrderTableName) ? " " : "ORDER BY " + OrderTableName + " "));

                foreach (DataRow subRow in dtData.Rows)
                {
                    Dictionary<String, Object> subDic = new Dictionary<string, Object>();
                    foreach (DataColumn subCol in dtData.Columns)
                    {
                        subDic.Add(subCol.ColumnName, dcot(subRow, subCol));
                        // STOCKREF is resolved by LINETYPE. Type 0 is looked up in ITEMS even when
                        // the reference is 0, which gives an empty code. Types 2 and 4 are looked
                        // up in DECARDS and SRVCARD, only for non-zero references. Other line
                        // types get no MASTER_CODE.
                        if (subCol.ColumnName.Equals("STOCKREF") && (short)subRow["LINETYPE"] == 0) //MALZEME
                        {
                            subDic.Add("MASTER_CODE", getStr(string.Format(calcSimple, g(enumTables.ITEMS.ToString()), subRow[subCol])));
                        }
                        else if (subCol.ColumnName.Equals("STOCKREF") && (short)subRow["LINETYPE"] == 2 && (int)subRow["STOCKREF"] != 0) //KARTLAR
                        {
                            subDic.Add("MASTER_CODE", getStr(string.Format(calcSimple, g(enumTables.DECARDS.ToString()), subRow[subCol])));
                        }
                        else if (subCol.ColumnName.Equals("STOCKREF") && (short)subRow["LINETYPE"] == 4 && (int)subRow["STOCKREF"] != 0) //SERVİS
                        {
                            subDic.Add("MASTER_CODE", getStr(string.Format(calcSimple, g(enumTables.SRVCARD.ToString()), subRow[subCol])));
                        }
                        else if (subCol.ColumnName.Equals("SALESMANREF") && (int)subRow["SALESMANREF"] != 0)
                        {
                            subDic.Add("SALESMAN_CODE", getStr(string.Format(calcSimple, "LG_SLSMAN", subRow[subCol])));
                        }
                        else if (subCol.ColumnName.Equals("UOMREF"))
                        {
                            // UOMREF is always looked up in UNITSETL, so a line without a unit
                            // still carries an empty UNIT_CODE.
                            subDic.Add("UNIT_CODE", getStr(string.Format(calcSimple, g("UNITSETL"), subRow[subCol])));
                        }
                    }
                    lstData.Add(subDic);
                }
                dictionary.Add(StockTableName, lstData);
                #endregion

                #region Belgenin Hareket Bilgisi Getiriliyor
                // For both INVOICE and STFICHE, SLTRANS rows are taken where STFICHEREF equals
                // this document's own reference. The SLTRANS key is added only when rows exist.
                if (tblName.Equals("INVOICE") || tblName.Equals("STFICHE"))
                {
                    List<Dictionary<String, Object>> lstData2 = new List<Dictionary<String, Object>>();
                    DataTable dtData2 = mydll.GetDataTable("SELECT * FROM " + g("SLTRANS") + " WITH (NOLOCK) WHERE STFICHEREF=" + alref);
                    if (dtData2.Rows.Count > 0)
                    {
                        foreach (DataRow subRow in dtData2.Rows)
                        {
                            Dictionary<String, Object> subDic = new Dictionary<string, Object>();
                            foreach (DataColumn subCol in dtData2.Columns)
                            {
                                subDic.Add(subCol.ColumnName, dcot(subRow, subCol));
                                if (subCol.ColumnName.Equals("SLREF"))
                                {
                                    // SL_CODE is added only for SLTYPE 1 or 2 with a non-zero
                                    // SLREF, looked up in SERILOTN.
                                    if ((short)subRow["SLTYPE"] == 2 || (short)subRow["SLTYPE"] == 1)
                                    {
                                        if ((int)subRow[subCol] != 0)
                                        {
                                            subDic.Add("SL_CODE", getStr(string.Format(calcSimple, g("SERILOTN"), subRow[subCol])));
                                        }
                                    }
                                }
                            }
                            lstData2.Add(subDic);
                        }
                        dictionary.Add("SLTRANS", lstData2);
                    }
                }
                #endregion
            }
            #endregion
            #region Faturadan Gelmiyor
            // KSLINES sends its header with SD_CODE from KSCARD, plus its CLFLINE rows filtered by
            // module 10.
            if (tblName.Equals("KSLINES"))
            {
                DataRow dRow = dataTable.Rows[0];
                foreach (DataColumn dc in dataTable.Columns)
                {
                    dictionary.Add(dc.ColumnName, dcot(dRow, dc));
                    if (dc.ColumnName.Equals("CARDREF") && (int)dRow[dc] != 0)
                    {
                        dictionary.Add("SD_CODE", getStr(string.Format(calcSimple, g(enumTables.KSCARD.ToString()), dRow[dc])));
                    }
                    else if (dc.ColumnName.Equals("SALESMANREF") && (int)dRow[dc] != 0)
                    {
                        dictionary.Add("SALESMAN_CODE", getStr(string.Format(calcSimple, "LG_SLSMAN", dRow[dc])));
                    }
                }

                List<Dictionary<String, Object>> lstData = new List<Dictionary<String, Object>>();
                DataTable dtData = mydll.GetDataTable("SELECT * FROM " + g("CLFLINE") + " WITH (NOLOCK) WHERE SOURCEFREF=" + alref + " AND MODULENR=" + ModuleNr);
                foreach (DataRow subRow in dtData.Rows)
                {
                    Dictionary<String, Object> subDic = new Dictionary<string, Object>();
                    foreach (DataColumn subCol in dtData.Columns)
                    {
                        subDic.Add(subCol.ColumnName, dcot(subRow, subCol));
                        if (subCol.ColumnName.Equals("CLIENTREF") && (int)subRow[subCol] != 0)
                        {
                            subDic.Add("ARP_CODE", getStr(string.Format(calcSimple, g(enumTables.CLCARD.ToString()), subRow[subCol])));
                        }
                        else if (subCol.ColumnName.Equals("SALESMANREF") && (int)subRow[subCol] != 0)
                        {
                            subDic.Add("SALESMAN_CODE", getStr(string.Format(calcSimple, "LG_SLSMAN", subRow[subCol])));
                        }
                    }
                    lstData.Add(subDic);
                }
                dictionary.Add("CLFLINE", lstData);
            }
            #endregion
            #region Tahsilat Getir Kasa Kart Kalemleri
            // CLFICHE sends its header with customer, salesman and bank codes, its CLFLINE rows,
            // and then the PAYTRANS rows of its first line.
            if (tblName.Equals("CLFICHE"))
            {
                DataRow dRow = dataTable.Rows[0];
                foreach (DataColumn dc in dataTable.Columns)
                {
                    dictionary.Add(dc.ColumnName, dcot(dRow, dc));
                    if (dc.ColumnName.Equals("CLCARDREF") && (int)dRow[dc] != 0)
                    {
                        dictionary.Add("ARP_CODE", getStr(string.Format(calcSimple, g(enumTables.CLCARD.ToString()), dRow[dc])));
                    }
                    else if (dc.ColumnName.Equals("SALESMANREF") && (int)dRow[dc] != 0)
                    {
                        dictionary.Add("SALESMAN_CODE", getStr(string.Format(calcSimple, "LG_SLSMAN", dRow[dc])));
                    }
                    else if (dc.ColumnName.Equals("BANKACCREF") && (int)dRow[dc] != 0)
                    {
                        dictionary.Add("BANKACC_CODE", getStr(string.Format(calcSimple, g(enumTables.BANKACC.ToString()), dRow[dc])));
                    }
                }

                List<Dictionary<String, Object>> lstData = new List<Dictionary<String, Object>>();
                DataTable dtData = mydll.GetDataTable("SELECT * FROM " + g("CLFLINE") + " WITH (NOLOCK) WHERE SOURCEFREF=" + alref + " AND MODULENR=" + ModuleNr);
                foreach (DataRow subRow in dtData.Rows)
                {
                    Dictionary<String, Object> subDic = new Dictionary<string, Object>();
                    foreach (DataColumn subCol in dtData.Columns)
                    {
                        subDic.Add(subCol.ColumnName, dcot(subRow, subCol));
                        if (subCol.ColumnName.Equals("CLIENTREF") && (int)subRow[subCol] != 0)
                        {
                            subDic.Add("ARP_CODE", getStr(string.Format(calcSimple, g(enumTables.CLCARD.ToString()), subRow[subCol])));
                        }
                        else if (subCol.ColumnName.Equals("SALESMANREF") && (int)subRow[subCol] != 0)
                        {
                            subDic.Add("SALESMAN_CODE", getStr(string.Format(calcSimple, "LG_SLSMAN", subRow[subCol])));
                        }
                        else if (subCol.ColumnName.Equals("BANKACCREF") && (int)subRow[subCol] != 0)
                        {
                            subDic.Add("BANKACC_CODE", getStr(string.Format(calcSimple, g(enumTables.BANKACC.ToString()), subRow[subCol])));
                        }
                    }
                    lstData.Add(subDic);
                }
                dictionary.Add("CLFLINE", lstData);

                #region Ödeme Kalemleri Getiriliyor
                lstData = new List<Dictionary<String, Object>>();
                // PAYTRANS rows are keyed to the first CLFLINE row's LOGICALREF, not to the
                // header. With no CLFLINE row, Rows[0] throws and the exception leaves this
                // method.
                int NewClFicheRef = (int)mydll.GetDataTable("SELECT LOGICALREF FROM " + g("CLFLINE") + " WHERE SOURCEFREF=" + alref + " AND MODULENR=" + ModuleNr).Rows[0][0];
                dtData = mydll.GetDataTable("SELECT * FROM " + g("PAYTRANS") + " WITH (NOLOCK) WHERE FICHEREF=" + NewClFicheRef + " AND MODULENR=" + ModuleNr);
                foreach (DataRow subRow in dtData.Rows)
                {
                    Dictionary<String, Object> subDic = new Dictionary<string, Object>();
                    foreach (DataColumn subCol in dtData.Columns)
                    {
                        subDic.Add(subCol.ColumnName, dcot(subRow, subCol));
                        if (subCol.ColumnName.Equals("BANKACCREF") && (int)subRow[subCol] != 0)
                        {
                            subDic.Add("BANKACC_CODE", getStr(string.Format(calcSimple, g(enumTables.BANKACC.ToString()), subRow[subCol])));
                        }
                        else if (subCol.ColumnName.Equals("CARDREF") && (int)subRow[subCol] != 0)
                        {
                            subDic.Add("ARP_CODE", getStr(string.Format(calcSimple, g(enumTables.CLCARD.ToString()), subRow[subCol])));
                        }
                    }
                    lstData.Add(subDic);
                }
                dictionary.Add("PAYTRANS", lstData);
                #endregion
            }
            #endregion
            #region Kasa Kart Getiri Hareketler
            // CSROLL sends its header plus the CSCARD rows whose LOGICALREF appears as CSREF in
            // this roll's CSTRANS rows.
            if (tblName.Equals("CSROLL"))
            {
                DataRow dRow = dataTable.Rows[0];
                foreach (DataColumn dc in dataTable.Columns)
                {
                    dictionary.Add(dc.ColumnName, dcot(dRow, dc));
                    if (dc.ColumnName.Equals("CARDREF") && (int)dRow[dc] != 0)
                    {
                        dictionary.Add("ARP_CODE", getStr(string.Format(calcSimple, g(enumTables.CLCARD.ToString()), dRow[dc])));
                    }
                    else if (dc.ColumnName.Equals("SALESMANREF") && (int)dRow[dc] != 0)
                    {
                        dictionary.Add("SALESMAN_CODE", getStr(string.Format(calcSimple, "LG_SLSMAN", dRow[dc])));
                    }
                }

                List<Dictionary<String, Object>> lstData = new List<Dictionary<String, Object>>();
                DataTable dtData = mydll.GetDataTable("SELECT * FROM " + g("CSCARD") + " WITH (NOLOCK) WHERE LOGICALREF IN (SELECT CSREF FROM " +
                    g("CSTRANS") + " WITH (NOLOCK) WHERE CSTRANS.ROLLREF=" + alref + ")");
                foreach (DataRow subRow in dtData.Rows)
                {
                    Dictionary<String, Object> subDic = new Dictionary<string, Object>();
                    foreach (DataColumn subCol in dtData.Columns)
                    {
                        subDic.Add(subCol.ColumnName, dcot(subRow, subCol));
                    }
                    lstData.Add(subDic);
                }
                dictionary.Add("CSCARD", lstData);

            }
            #endregion
            #region Ziyaret Bilgileri
            // BSVISIT sends only its header, with the customer and salesman codes.
            if (tblName.Equals("BSVISIT"))
            {
                DataRow dRow = dataTable.Rows[0];
                foreach (DataColumn dc in dataTable.Columns)
                {
                    dictionary.Add(dc.ColumnName, dcot(dRow, dc));
                    if (dc.ColumnName.Equals("CLIENTREF") && (int)dRow[dc] != 0)
                    {
                        dictionary.Add("ARP_CODE", getStr(string.Format(calcSimple, g(enumTables.CLCARD.ToString()), dRow[dc])));
                    }
                    else if (dc.ColumnName.Equals("SALESMANREF") && (int)dRow[dc] != 0)
                    {
                        dictionary.Add("SALESMAN_CODE", getStr(string.Format(calcSimple, "LG_SLSMAN", dRow[dc])));
                    }
                }
            }
            #endregion

            #region Hata Log Text oluşturma
            // Appends the collected lines to SendException.txt in the application folder.
            if (exceptionMsg.Count > 2)
            {
                String Tmp = "";
                foreach (string msgs in exceptionMsg)
                {
                    Tmp += msgs + "\r\n";
                }
                String appPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                String path = appPath + "\\SendException.txt";
                using (StreamWriter outputFile = new StreamWriter(path, true))
                {
                    outputFile.WriteLine(Tmp);
                    outputFile.Close();
                }
            }
            #endregion

            if (!bTable || exceptionMsg.Count > 2)
                return null;
            return dictionary;

            #endregion
        }
        /// <summary>
        /// Packs one document for sending, as ourTableForCode does but without code lookups;
        /// RemoteProseding uses this one. Header columns sit at the top level with MACHINE_ID and
        /// TABLE_NAME, followed by one list of rows per child table chosen by document type. It
        /// returns null when the header row is missing or any listed child table has no rows. An
        /// INVOICE with no PAYTRANS row, for example, is not sent.
        /// </summary>
        public Dictionary<String, Object> ourTable(int alref, String tblName)
		{
            Boolean bTable = true;

            string sql = "SELECT * FROM "+tblName+" WITH (NOLOCK) WHERE LOGICALREF=" + alref;
            Dictionary<String, Object> dictionary = new Dictionary<String, Object>();
            DataTable dataTable = mydll.GetDataTable(sql);
            // Each header column is added under its own name, with DateTime values turned into
            // MM/dd/yyyy text.
            foreach (DataRow dr1 in dataTable.Rows)
            {
                foreach (DataColumn dc in dataTable.Columns)
                {
                    Object dt = dr1[dc];
                    if (dc.DataType == typeof(DateTime))
                    {
                        dt = ((DateTime)dt).ToString(date_format_short);
                    }
                    dictionary.Add(dc.ColumnName, dt);
                }
            }

            if (dataTable.Rows.Count.Equals(0))
                bTable = false;
            dictionary.Add("MACHINE_ID", machineId);
            dictionary.Add("TABLE_NAME",  tblName.Trim());

            // Same module numbers as in ourTableForCode: INVOICE 4, CLFICHE 5, KSLINES 10, CSROLL
            // 6, otherwise 0.
            Int16 ModuleNr = 0;
            if (tblName.Equals("INVOICE"))
            {
                ModuleNr = 4;
            }
            else if (tblName.Equals("CLFICHE"))
            {
                ModuleNr = 5;
            }
            else if (tblName.Equals("KSLINES"))
            {
                ModuleNr = 10;
            }
            else if (tblName.Equals("CSROLL"))
            {
                ModuleNr = 6;
            }

            #region Master Belge Satırları
            List<tblSel> DbtableList = new List<tblSel>();
            if (tblName.Equals("ORFICHE"))
            {
                DbtableList.Add(new tblSel("ORFLINE", "ORDFICHEREF=" + alref, "LINENO_"));
            }
            // This lookup runs before bTable is checked, so a missing STFICHE row makes Rows[0]
            // throw instead of returning null. For TRCODE 25 only IOCODE 3 lines are sent.
            if (tblName.Equals("STFICHE"))
            {
                String terAdd = string.Empty;
                DataRow dr1 = mydll.GetDataTable("SELECT TRCODE FROM STFICHE WHERE LOGICALREF=" + alref).Rows[0];
                if ((short)dr1["TRCODE"] == 25)
                    terAdd = "AND IOCODE=3";
                dr1 = null;
                DbtableList.Add(new tblSel("STLINE", "STFICHEREF=" + alref + " " + terAdd, "STFICHELNNO"));
                // SLTRANS joins the list only when a row exists, so documents without serial rows
                // are not rejected by the empty-table rule below.
                if (mydll.SQLSingleReturnInt("SELECT LOGICALREF FROM SLTRANS WHERE STFICHEREF=" + alref) > 0)
                {
                    DbtableList.Add(new tblSel("SLTRANS", "STFICHEREF=" + alref, null));
                }
            }
            if (tblName.Equals("KSLINES"))
            {
                DbtableList.Add(new tblSel("CLFLINE", "SOURCEFREF=" + alref + " AND MODULENR=" + ModuleNr, null));
                DbtableList.Add(new tblSel("PAYTRANS", "FICHEREF=" + alref + " AND MODULENR=" + ModuleNr, null));
            }
            if (tblName.Equals("CLFICHE"))
            {
                // As in ourTableForCode, PAYTRANS is found through the first CLFLINE row's
                // LOGICALREF.
                int NewClFicheRef = (int)mydll.GetDataTable("SELECT LOGICALREF FROM CLFLINE WHERE SOURCEFREF=" + alref + " AND MODULENR=" + ModuleNr).Rows[0][0];
                DbtableList.Add(new tblSel("CLFLINE", "SOURCEFREF=" + alref + " AND MODULENR=" + ModuleNr, null));
                DbtableList.Add(new tblSel("PAYTRANS", "FICHEREF=" + NewClFicheRef + " AND MODULENR=" + ModuleNr, null));
            }
            if (tblName.Equals("INVOICE"))
            {
                // An invoice sends its STFICHE, STLINE, CLFLINE and PAYTRANS rows, and the SLTRANS
                // rows of its STFICHE when present. The STFICHE reference is read first so SLTRANS
                // can be filtered by it.
                int StFicheRef = (int)mydll.GetDataTable("SELECT LOGICALREF FROM STFICHE WHERE INVOICEREF=" + alref).Rows[0][0];
                DbtableList.Add(new tblSel("STFICHE", "INVOICEREF=" + alref, null));
                DbtableList.Add(new tblSel("STLINE", "INVOICEREF=" + alref, "INVOICELNNO"));
                DbtableList.Add(new tblSel("CLFLINE", "SOURCEFREF=" + alref + " AND MODULENR=" + ModuleNr, null));
                DbtableList.Add(new tblSel("PAYTRANS", "FICHEREF=" + alref + " AND MODULENR=" + ModuleNr, null));
                if (mydll.SQLSingleReturnInt("SELECT LOGICALREF FROM SLTRANS WHERE STFICHEREF=" + StFicheRef) > 0)
                {
                    DbtableList.Add(new tblSel("SLTRANS", "STFICHEREF=" + StFicheRef, null));
                }
            }
            // A roll sends its cards, its CSTRANS rows, and its CLFLINE and PAYTRANS rows for
            // module 6.
            if (tblName.Equals("CSROLL"))
            {
                DbtableList.Add(new tblSel("CSCARD", "LOGICALREF IN (SELECT CSREF FROM CSTRANS WITH (NOLOCK) WHERE CSTRANS.ROLLREF=" + alref + ")", null));
                DbtableList.Add(new tblSel("CSTRANS", "ROLLREF=" + alref, null));
                DbtableList.Add(new tblSel("CLFLINE", "SOURCEFREF=" + alref + " AND MODULENR=" + ModuleNr, null));
                DbtableList.Add(new tblSel("PAYTRANS", "FICHEREF=" + alref + " AND MODULENR=" + ModuleNr, null));
            }
            // Visit lines are added only when the query finds some. A query error is ignored, and
            // the visit goes without lines.
            if (tblName.Equals("BSVISIT"))
            {
                DataTable ValDataTable = null;
                try
                {
                    ValDataTable = mydll.GetDataTable("SELECT LOGICALREF FROM BSVISITLINE WHERE BSVISITREF=" + alref);
                    if (ValDataTable.Rows.Count > 0)
                    {
                        DbtableList.Add(new tblSel("BSVISITLINE", "BSVISITREF=" + alref, null));
                    }
                }
                catch (Exception)
                {
                }
                if (ValDataTable != null)
                {
                   ValDataTable = null;
                }
            }
            // Tables are read in list order. The first one with no rows sets bTable false and
            // stops the loop, and the partly filled dictionary is then dropped.
            if (bTable)
            {
                for (int j = 0; j <= DbtableList.Count - 1; j++)
                {
                    List<Dictionary<String, Object>> lstData = new List<Dictionary<String, Object>>();
                    DataTable dtData = mydll.GetDataTable(DbtableList[j].toString());
                    foreach (DataRow dr in dtData.Rows)
                    {
                        Dictionary<String, Object> subDic = new Dictionary<string, Object>();
                        foreach (DataColumn dc in dtData.Columns)
                        {
                            Object dt = dr[dc];
                            if (dc.DataType == typeof(DateTime))
                            {
                                dt = ((DateTime)dt).ToString(date_format_short);
                            }
                            subDic.Add(dc.ColumnName, dt);
                        }
                        lstData.Add(subDic);
                    }
                    if (dtData.Rows.Count.Equals(0))
                    {
                        bTable = false;
                        break;
                    }
                    // The table name is the key, so each list above names a table at most once; a
                    // repeated name would make Add throw.
                    dictionary.Add(DbtableList[j].tblName, lstData);

                    lstData = null;
                    dtData = null;
                }
            }
            #endregion
 
            if (!bTable)
                return null;
            return dictionary;
		}

        /// <summary>
        /// Serializes the dictionary with Json.NET, posts it to api/send/{sendParametre} on tboxIp,
        /// and returns the last non-null token value of the reply, trimmed. For a reply
        /// {"Result":"125"} the reader sees the name "Result" and then "125", so "125" is returned.
        /// A null dictionary, or any request, network or parse error, returns an empty string,
        /// which RemoteProseding counts as a failed send.
        /// </summary>
        public String jsonPost(String tboxIp, Dictionary<String, Object> dictionary, String sendParametre)
        {
            String retVal = "";
            if (dictionary != null)
            {
                var serializer = Newtonsoft.Json.JsonConvert.SerializeObject(dictionary);
                String json = "";
                try
                {
                    var httpWebRequest = (HttpWebRequest)WebRequest.Create("HTTP://" + tboxIp + "/api/send/" + sendParametre);
                    httpWebRequest.ContentType = "application/json";
                    httpWebRequest.AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip;
                    httpWebRequest.Accept = "application/json";
                    httpWebRequest.Method = "POST";
                    httpWebRequest.AllowWriteStreamBuffering = true;


                    // The request body must be written and its stream closed before GetResponse
                    // sends the request, so the response is read only after Close.
                    using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                    {
                        streamWriter.Write(serializer);
                        streamWriter.Flush();
                        streamWriter.Close();

                        HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                        using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                        {
                            json = streamReader.ReadToEnd();
                        }
                    }

                    using (var reader = new JsonTextReader(new StringReader(json)))
                    {
                        while (reader.Read())
                        {
                            if (reader.Value != null)
                            {
                                retVal = reader.Value.ToString().Trim();
                            }
                        }
                        reader.Close();
                    }
                    httpWebRequest = null;
                    json = null;
                }
                catch (Exception)
                {

                }
            }
            return retVal;
        }

		/// <summary>
		/// Asks the server for a table's column list and creates the table locally. Each DataSchema
		/// token's text, quotes removed, is split at ':' into a name and a type. "CODE: varchar(25)
		/// NULL" gives CODE with "nvarchar(25) NULL", while "QTY: float NULL" gives "float". When
		/// parsing succeeds, the trailing comma is trimmed and the list closed before PutDataTable
		/// runs the statement.
		/// </summary>
		private static void getSchema(string tableName)
		{
			Dictionary<string, Object> dictionary = new Dictionary<string, Object>();
			dictionary.Add("mykey", "<SERVICE_KEY>");
			dictionary.Add("progrestype", "SCHEMA");
			dictionary.Add("machine_id", machineId);
			dictionary.Add("Date", beginDateTime);
			dictionary.Add("extraQuery", tableName);
			JObject jsonMainNode = getMessage(globalVal.serverIp, "getjsonresult", dictionary);

			if (jsonMainNode != null)
			{
				bool schemaErr = false;
				string sendString = string.Empty;
				try
				{
					sendString = "CREATE TABLE " + tableName + " ( ";
					foreach (JToken items in jsonMainNode["DataSchema"])
					{
						string[] item = items.ToString().Replace("\"", "").Split(':');
						string res = item[1].Trim();
						if (res.Contains("char"))
						{
							res = "nvarchar" + res.Substring(res.IndexOf('('));
						}
						else
						{
							res = res.Substring(0, res.LastIndexOf(' '));
						}
						sendString = sendString + item[0].Trim() + " " + res + ", ";
					}
				}
				catch (System.Exception)
				{
					schemaErr = true;
				}
				if (!schemaErr)
				{
					sendString = sendString.Substring(0, sendString.LastIndexOf(','));
					sendString = sendString + " )";
				}
				mydll.PutDataTable(sendString);
				jsonMainNode.RemoveAll();
			}
			jsonMainNode = null;
		}

		/// <summary>
		/// Replaces the local database with one downloaded from the Upload/Windows folder on the
		/// server. The file name is built from the padded firm and period. After a good download it
		/// closes the database, deletes the local .Sdf file and renames the download to that name.
		/// It then reopens it, writes the mobile number and terminal id into BS_DEFINITION, logs in
		/// with the firm and period stored there, and sets the user to ADMIN with id 0. It returns
		/// true only when every step succeeds.
		/// </summary>
		private Boolean downloadFile(int aMobile, String aTerId, String aFirmLong, String APerLong)
		{
			Boolean dwn = false;

            String appPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            String sourceFile = "Galravia_" + aFirmLong + "_" + APerLong + ".zip";

            // rootDir is passed with a trailing backslash; Path.Combine then appends the file name
            // without adding another separator.
            Boolean FileDownloaded = FileDownloader.DownloadFile(sourceFile, appPath + "\\", "http://" + globalVal.serverIp + "/Upload/Windows");
			if (FileDownloaded)
			{
				mydll.Close();

				try
				{
					// A failed delete is ignored here. The File.Exists test below then skips the
					// rename, and the method returns false.
					File.Delete(appPath + "\\Galravia.Mobile.Sdf");
				}
				catch (System.Exception)
				{
				}

				if (System.IO.File.Exists(appPath + "\\Galravia.Mobile.Sdf") == false)
				{
				    // The downloaded file is moved into place as it is, not unpacked, so despite
				    // its .zip name it must already be the database file.
				    File.Move(appPath + "\\" + sourceFile, appPath + "\\Galravia.Mobile.Sdf");
				    try
				    {
				        mydll.o_CnnOpen();
				        // Login then reads MOBILENR back from the row just updated, together with
				        // the firm and period stored in the downloaded database.
				        mydll.PutDataTable("UPDATE BS_DEFINITION SET MOBILENR=" + aMobile + ",MACADDRS=" + mydll.QuotedStr(aTerId));
				        DataRow tmpDataRow = mydll.GetDataTable("SELECT * FROM BS_DEFINITION").Rows[0];
				        mydll.LoginEx((Int16) tmpDataRow["FIRMNR"], (Int16) tmpDataRow["FIRMDNMNR"],
				                      (int) tmpDataRow["MOBILENR"], "<SERVICE_KEY>");
						userInfo.Code = "ADMIN";
						userInfo.Pass = "ADMIN";
						userInfo.Id = 0;
						userInfo.userId = 0;
				        dwn = true;
				    }
				    catch (Exception)
				    {
				    }
				}

			}

			return dwn;
		}


		/// <summary>
		/// Hides the wait panel through Invoke. It only acts when called off the UI thread, which
		/// is how RemoteProseding calls it.
		/// </summary>
		private void msgHide()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(() =>
				{
					panel1.Visible = false;
				}));
			}
		}

		/// <summary>
		/// Shows the connection state: label1 turns steel blue "On-Line" or red "Off-Line", and
		/// toolBarButton7 shows image 6 or 7. Like msgHide, it does nothing when called on the UI
		/// thread.
		/// </summary>
		private void onlineMsg(Boolean msg)
		{
			if (msg)
			{
				if (this.InvokeRequired)
				{
					this.Invoke(new MethodInvoker(() =>
					{
						label1.BackColor = System.Drawing.Color.SteelBlue;
						label1.Text = "On-Line";
						label1.Visible = true;
						toolBarButton7.ImageIndex = 6;
					}));
				}
			}
			else
			{
				if (this.InvokeRequired)
				{
					this.Invoke(new MethodInvoker(() =>
					{
						label1.BackColor = System.Drawing.Color.Red;
						label1.Text = "Off-Line";
						label1.Visible = true;
						toolBarButton7.ImageIndex = 7;
					}));
				}
			}
		}
        /// <summary>
        /// Shows msg in a message box on the UI thread; does nothing when called from the UI thread
        /// itself.
        /// </summary>
        private void lagit(string msg)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    MessageBox.Show(msg);
                }));
            }
        }
		/// <summary>
		/// Polling loop of the background thread, one cycle every 15 seconds while th1Continue is
		/// true. When a user is logged in and a server is set, a cycle asks the server for its
		/// table messages and stores READY ones in BS_TERMINAL_MESSAGES. It then works through the
		/// stored messages, downloading a full database, pulling a full table in pages or applying
		/// changed records. Each message that succeeded is acknowledged, and finally the documents
		/// waiting in BS_TRANSFER are posted. Other cycles only hide the wait panel and refresh the
		/// indicator.
		/// </summary>
		private void RemoteProseding()
		{
		    int MobileNumber;
		    short FirmNr, PeriodNr;
		    string TermId;

		    Dictionary<String, Object> dictionary;
		    JObject jsonMainNode;
		    String textMsg;

		    SqlCeParameter[] parameters;

		    while (th1Continue)
		    {
		        msgHide();
		        if (userInfo.Code != string.Empty && !string.IsNullOrEmpty(globalVal.serverIp))
		        {
		            machineId = AppMac;
		            // The FULLTABLES values start at 0 and empty in every cycle. A stored
		            // FULLTABLES row is therefore downloaded with the values from this same
		            // cycle's reply, or with zeros when the reply had none.
		            MobileNumber = 0;
                    FirmNr = 0;
                    PeriodNr = 0;
                    TermId = string.Empty;

		            dictionary = new Dictionary<String, Object>();
		            dictionary.Add("mykey", "<SERVICE_KEY>");
		            dictionary.Add("progrestype", "MESSAGES");
		            dictionary.Add("machine_id", machineId);
		            dictionary.Add("Date", beginDateTime);
		            jsonMainNode = getMessage(globalVal.serverIp, "getjsonresult", dictionary);

                    #region Sunucuya Bağlantı Varsa
                    // Any reply counts as on-line. A null from getMessage marks the terminal
                    // off-line and skips the pulling and sending below.
                    if (jsonMainNode != null)
                    {
                        globalVal.OffOrOnline = true;
                        foreach (JToken item in jsonMainNode["Data"])
                        {
                            JObject Nodes = (JObject)item;
                            if (ParseSimple(Nodes["CONTENT"]).Equals("FULLTABLES"))
                            {
                                MobileNumber = Convert.ToInt32(ParseSimple(Nodes["MOBILENR"]));
                                TermId = ParseSimple(Nodes["MACHINEID"]);
                                FirmNr = Convert.ToInt16(ParseSimple(Nodes["FIRMNR"]));
                                PeriodNr = Convert.ToInt16(ParseSimple(Nodes["FIRMDNMNR"]));
                            }
                            // A READY message replaces the stored row for the same CONTENT. The
                            // old row is deleted and a new one inserted with the reply's date_,
                            // parsed as en-US text, and the record count. Errors for one message
                            // are skipped so the others are still stored.
                            if (ParseSimple(Nodes["STATUS"]).Equals("READY"))
                            {
                                try
                                {
                                    mydll.PutDataTable("DELETE BS_TERMINAL_MESSAGES WHERE CONTENT=@p1",
                                        new SqlCeParameter[]
                                        {
                                            new SqlCeParameter("@p1", System.Data.SqlDbType.NVarChar)
                                            {
                                                Value = ParseSimple(Nodes["CONTENT"])
                                            }
                                        });

                                    parameters = new SqlCeParameter[]
													{
														new SqlCeParameter("@p1", System.Data.SqlDbType.NVarChar) 
														{ 
															Value = ParseSimple(Nodes["CONTENT"])
														},
                
														new SqlCeParameter("@p2", System.Data.SqlDbType.NVarChar) 
														{ 
															Value = ParseSimple(Nodes["STATUS"])
														},

														new SqlCeParameter("@p3", System.Data.SqlDbType.DateTime)
														{
															Value = parseDateLong(ParseSimple(jsonMainNode["date_"]))
														},
														new SqlCeParameter("@p4", System.Data.SqlDbType.Int)
														{
															Value = ParseSimple(Nodes["RECORDCOUNT"])
														}
													};
                                    mydll.PutDataTable("INSERT INTO BS_TERMINAL_MESSAGES (CONTENT, STATUS, DATE_, RECORDCOUNT) VALUES (@p1, @p2, @p3, @p4)", parameters);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                        jsonMainNode.RemoveAll();
                        jsonMainNode = null;
                    }
                    #endregion
                    else
                    {
                        globalVal.OffOrOnline = false;
                    }

                    #region Sunucuya Bağlantı Varsa Full Tabloları Çekiyor
                    if (globalVal.OffOrOnline)
                    {
                        try
                        {
                            // Messages are handled in STATUS text order, so "READY" rows come
                            // before "RECEIPT" rows, since 'A' sorts before 'C'.
                            DataTable dtbl = mydll.GetDataTable("SELECT * FROM BS_TERMINAL_MESSAGES ORDER BY STATUS");
                            foreach (DataRow dr in dtbl.Rows)
                            {
                                string Content = ((string)dr["CONTENT"]).Trim();
                                string Status = ((string)dr["STATUS"]).Trim();
                                string dateValue = ((DateTime)dr["DATE_"]).ToString(date_format_long);
                                int recCount = (int)dr["RECORDCOUNT"];

                                Boolean table = true;
                                Boolean createFlag = false;

                                // A FULLTABLES message replaces the whole database through
                                // downloadFile instead of pulling tables. table is set false so no
                                // JSON request is made for it, and createFlag records whether the
                                // download worked.
                                if (Status.Equals("READY") && Content.Equals("FULLTABLES"))
                                {
                                    if (this.InvokeRequired)
                                    {
                                        this.Invoke(new MethodInvoker(() =>
                                        {
                                            panel1.Visible = true;
                                            label1.Visible = true;
                                            label2.Visible = true;
                                            label2.Text = "Full çekim yapılıyor... ";
                                        }));
                                    }
                                    // FirmNr 7 and PeriodNr 1 are padded to "007" and "01" for the
                                    // file name.
                                    if (downloadFile(MobileNumber, TermId, FirmNr.ToString().PadLeft(3, '0'), PeriodNr.ToString().PadLeft(2, '0')))
                                    {
                                        createFlag = true;
                                        msgHide();
                                    }
                                    table = false;
                                }
                                // Splits a full pull into pages of at most 1000 rows by RowNum.
                                // With recCount 2500 the passes ask for rows 1 to 1000, 1001 to
                                // 2000 and 2001 to 2500; thereIs is false on the last pass, so the
                                // loop ends. With recCount 0 there is a single pass for rows 1 to
                                // 0.
                                string state = null;
                                int y = recCount;
                                int x = 0;
                                int z = 0;
                                Boolean thereIs = false;
                                int limit = 1000;
                                Boolean clearTable = true;
                                while (true)
                                {
                                    if (y > limit)
                                    {
                                        if (x == 0)
                                        {
                                            x = 1;
                                            z = limit;
                                        }
                                        else
                                        {
                                            x = z + 1;
                                            z = z + limit;
                                        }
                                        thereIs = true;
                                        y = y - limit;
                                    }
                                    else
                                    {
                                        if (x == 0)
                                        {
                                            x = 1;
                                            z = recCount;
                                        }
                                        else
                                        {
                                            x = z + 1;
                                            z = recCount;
                                        }
                                        thereIs = false;
                                    }

                                    // A request is made only when pulling is allowed (cekme) and
                                    // the message is not FULLTABLES, and then only for READY
                                    // messages or contents starting with '_'. An empty CONTENT
                                    // makes Content[0] throw, and the outer catch then ends
                                    // handling of all remaining messages for this cycle.
                                    if (table && cekme && (Content[0].Equals('_') || Status.Equals("READY")))
                                    {
                                        dictionary = new Dictionary<String, Object>();
                                        dictionary.Add("mykey", "<SERVICE_KEY>");
                                        dictionary.Add("progrestype", Content);
                                        dictionary.Add("machine_id", machineId);
                                        dictionary.Add("Date", dateValue);
                                        // READY means a full table: each page asks for its RowNum
                                        // range, and the local table is emptied once, before the
                                        // first page, so later pages add to it. Other statuses
                                        // send the stored date with no range.
                                        if (Status.Equals("READY"))
                                        {
                                            dictionary.Add("extraQuery", "WHERE RowNum BETWEEN " + x + " AND " + z);
                                            if (clearTable)
                                            {
                                                try
                                                {
                                                    // The table name comes from the server message, so
                                                    // it is bracket-quoted. A failed delete, for example
                                                    // on a missing table, is ignored and the pull goes
                                                    // on.
                                                    SqlCeCommand cmdDelete = new SqlCeCommand("DELETE FROM " + QuoteIdentifier(Content), mydll.GetConnection());
                                                    using (cmdDelete)
                                                    {
                                                        cmdDelete.ExecuteNonQuery();
                                                    }
                                                }
                                                catch (Exception)
                                                {
                                                }
                                                // Cleared even when the delete failed, so later
                                                // pages of the same message do not delete again.
                                                clearTable = false;
                                            }
                                        }
                                        jsonMainNode = getMessage(globalVal.serverIp, "getjsonresult", dictionary);
                                        if (jsonMainNode != null)
                                        {
                                            // The server's date_, with '.' replaced by '/', is
                                            // kept in state and written as DATE_ when the message
                                            // is acknowledged.
                                            state = ParseSimple(jsonMainNode["date_"]).Replace('.', '/');
                                            if (Status.Equals("READY"))
                                            {
                                                textMsg = Content;
                                                if (textMsg != null && this.InvokeRequired)
                                                {
                                                    this.Invoke(new MethodInvoker(() =>
                                                    {
                                                        panel1.Visible = true;
                                                        label1.Visible = true;
                                                        label2.Visible = true;
                                                        // Progress is x as a percentage of recCount, so x
                                                        // 1001 of 2500 shows "%40". With recCount 0 the
                                                        // division gives infinity, which fails the 0 to 100
                                                        // test, so no percentage is shown.
                                                        label2.Text = "Çekim yapılıyor [" + textMsg.Trim() + "] " +
                                                                      ((Double)x / recCount * 100 >= 0 && (Double)x / recCount * 100 <= 100 ?
                                                                        (String.Format("%{0:0}", ((Double)x / recCount * 100))) : "");
                                                    }));
                                                }
                                                // Each page overwrites createFlag, so the last
                                                // page's result decides whether the message is
                                                // acknowledged.
                                                createFlag = BulkInsertFromJSON(Content, (JArray)jsonMainNode["Data"]);
                                                msgHide();
                                            }
                                            else
                                            {
                                                // Change messages are applied record by record by
                                                // tableInsertForChange.
                                                createFlag = tableInsertForChange(Content, Status, (JArray)jsonMainNode["Data"]);
                                            }
                                            jsonMainNode.RemoveAll();
                                            jsonMainNode = null;
                                        }
                                    }

                                    if (thereIs == false) break;
                                }

                                // After a successful pull, a READY message is first acknowledged
                                // to the server with RECEIPT. A "0" reply or an error leaves
                                // updateFlag false, so the local row keeps READY and is pulled
                                // again next cycle. Other statuses skip the server call. When
                                // updateFlag holds, the local row's STATUS becomes RECEIPT with
                                // the reply date.
                                if (createFlag)
                                {
                                    Boolean updateFlag = true;
                                    if (Status.Equals("READY"))
                                    {
                                        dictionary = new Dictionary<String, Object>();
                                        dictionary.Add("progrestype", Content);
                                        dictionary.Add("progresokey", "RECEIPT");
                                        dictionary.Add("machine_id", machineId);
                                        // The acknowledgement goes to the setmessage endpoint with
                                        // the content and RECEIPT; a Data value of "0" is treated
                                        // as failure.
                                        JObject jsonResult = getMessage(globalVal.serverIp, "setmessage", dictionary);
                                        try
                                        {
                                            if (ParseSimple(jsonResult["Data"]).Equals("0"))
                                            {
                                                updateFlag = false;
                                            }
                                            jsonResult = null;
                                        }
                                        catch (Exception)
                                        {
                                            updateFlag = false;
                                        }
                                    }
                                    if (updateFlag)
                                    {
                                        try
                                        {
                                            parameters = new SqlCeParameter[] 
                                                        { 
                                                            new SqlCeParameter("@P1", System.Data.SqlDbType.NVarChar) 
                                                            { 
                                                                Value = "RECEIPT"
                                                            },
                                                            new SqlCeParameter("@P2", System.Data.SqlDbType.DateTime) 
                                                            { 
                                                                Value = parseDateLong(state)
                                                            },
                                                            new SqlCeParameter("@P3", System.Data.SqlDbType.NVarChar)
                                                            {
                                                                Value = Content
                                                            }
                                                        };
                                            mydll.PutDataTable("UPDATE BS_TERMINAL_MESSAGES SET STATUS=@P1, DATE_=@P2 WHERE CONTENT=@P3", parameters);
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                }
                            }
                        }
                        catch (System.Exception)
                        {
                        }

                        #region Belge Gönder
                        String SqlString;
                        // Rows with STATUS -1 are held and rows with 3 are done; every other row
                        // is sent on each on-line cycle. A row is marked 1 before posting, then 3
                        // when the server returns a positive number and 2 otherwise, so failed
                        // rows are retried. Module 30 in manual mode moves held rows from -1 to 0.
                        SqlString = "SELECT ID, REFERANSNR, TABLENAME, STATUS FROM BS_TRANSFER WITH (NOLOCK) WHERE NOT STATUS IN (-1,3)";
                        try
                        {
                            DataTable gonderilecekler = mydll.GetDataTable(SqlString);
                            foreach (DataRow dr in gonderilecekler.Rows)
                            {
                                Int32 ID = (Int32)dr["ID"];
                                Int32 REF = (Int32)dr["REFERANSNR"];
                                String TAB = ((string)dr["TABLENAME"]).Trim();

                                // Because only -1 and 3 are excluded, a row left at 1 by an
                                // interrupted send is picked up again.
                                mydll.PutDataTable("UPDATE BS_TRANSFER SET STATUS=1 WHERE ID = " + ID);
                                // A document that ourTable cannot pack gives null; jsonPost then
                                // returns "" and the row is marked 2.
                                String sendResult = jsonPost(globalVal.serverIp, ourTable(REF, TAB), "CreateOrder");
                                int sendNr;
                                if (Int32.TryParse(sendResult, out sendNr) && sendNr > 0)
                                {
                                    mydll.PutDataTable("UPDATE BS_TRANSFER SET STATUS=3 WHERE ID = " + ID);
                                }
                                else
                                {
                                    mydll.PutDataTable("UPDATE BS_TRANSFER SET STATUS=2 WHERE ID = " + ID);
                                }
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                        #endregion
                    }
                    #endregion
                }

		        // Runs on every cycle, logged in or not, so the indicator follows the last known
		        // state.
		        onlineMsg(globalVal.OffOrOnline);

		        // The stop flag is checked only between cycles, so after ProgramClosing clears it
		        // the thread can run for up to 15 seconds plus the current cycle's work.
		        Thread.Sleep(15 * 1000); //Mesaj çekme işlemi 15 snyede bir çekiliyor.
		    }

		}

	    #region Bulk Insert from Json Cihaza Yeni Düşen Malzemeler
        /// <summary>
        /// Appends each object of the JSON array as a row of table tableType, through an updatable
        /// TableDirect result set. For each column in the table schema it reads the value with the
        /// same name and converts it by the column's type name. A missing or unconvertible value
        /// leaves that type's default: empty text, the current time, 0, null binary, or 0. Returns
        /// true once all rows are inserted; an insert error throws to the caller. The array is
        /// emptied afterwards, which also empties the caller's token.
        /// </summary>
        public Boolean BulkInsertFromJSON(string tableType, JArray jsonMainNode)
		{
			var bRet = false;
            using (SqlCeCommand cmd = Form1.mydll.GetConnection().CreateCommand())
			{
                cmd.CommandText = tableType;
				cmd.CommandType = CommandType.TableDirect;

				// One result set serves the whole array, unlike TableDirect, which opens a new one
				// for each row.
				SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable);
				{
					int subMainNodeCount = jsonMainNode.Count;
                    for (int i = 0; i < subMainNodeCount; i++)
                    {
                        SqlCeUpdatableRecord rec = rs.CreateRecord();
                        // tarih is reset to DateTime.Now for each column, so a missing or
                        // unparsable date is stored with the current date and time, while a parsed
                        // one keeps only its date part.
                        DateTime tarih = default(DateTime);
                        Byte[] blob = null;
						String kelime = String.Empty;
						Double doub = 0;
						Int16 sint = 0;
						Int32 iint = 0;

                        JToken subMainNode = jsonMainNode[i];

						for (int j = 0, recFieldCount = rec.FieldCount; j < recFieldCount; j++)
                        {
							tarih = DateTime.Now;
							blob = null;
							kelime = string.Empty;
							doub = 0;
							sint = 0;
							iint = 0;
                            try
                            {
                                if (rec.GetDataTypeName(j).Equals("nvarchar") ||
                                    rec.GetDataTypeName(j).Equals("nchar") ||
                                    rec.GetDataTypeName(j).Equals("varchar") ||
                                    rec.GetDataTypeName(j).Equals("ntext"))
                                {
                                    kelime = ParseSimple(subMainNode[rec.GetName(j)]);
                                }
                                else if (rec.GetDataTypeName(j).Equals("datetime"))
                                {
                                    tarih = parseDateShort(ParseSimple(subMainNode[rec.GetName(j)]));
                                }
                                else if (rec.GetDataTypeName(j).Equals("float"))
                                {
                                    // The text is parsed with InvariantCulture as a
                                    // single-precision float, so '.' is always the decimal mark.
                                    // Only about seven significant digits survive before
                                    // mydll.RoundToNearest with 2 and the widening to double.
                                    doub = mydll.RoundToNearest(float.Parse(ParseSimple(subMainNode[rec.GetName(j)]), System.Globalization.NumberStyles.Any,
                                                    System.Globalization.CultureInfo.InvariantCulture), 2);
                                }
                                else if (rec.GetDataTypeName(j).Equals("image"))
                                {
                                    // image columns carry base64 text in the JSON.
                                    blob = Convert.FromBase64String(ParseSimple(subMainNode[rec.GetName(j)]));
                                }
                                else if (rec.GetDataTypeName(j).Equals("smallint"))
                                {
									sint = Convert.ToInt16(ParseSimple(subMainNode[rec.GetName(j)]));
                                }
                                else
                                {
                                    // Any type not listed above, for example int, is read as a
                                    // 32-bit integer.
                                    iint = Convert.ToInt32(ParseSimple(subMainNode[rec.GetName(j)]));
                                }
                            }
                            catch (System.Exception)
                            {
                            }
							// The setter is chosen by the same type-name test as the parse, so
							// each column is still set when its parse failed.
							if (rec.GetDataTypeName(j).Equals("nvarchar") ||
								rec.GetDataTypeName(j).Equals("nchar") ||
								rec.GetDataTypeName(j).Equals("varchar") ||
								rec.GetDataTypeName(j).Equals("ntext"))
							{
								rec.SetSqlString(j, kelime);
							}
							else if (rec.GetDataTypeName(j).Equals("datetime"))
							{
								rec.SetSqlDateTime(j, tarih);
							}
							else if (rec.GetDataTypeName(j).Equals("float"))
							{
								rec.SetSqlDouble(j, doub);
							}
							else if (rec.GetDataTypeName(j).Equals("image"))
							{
								rec.SetSqlBinary(j, blob);
							}
							else if (rec.GetDataTypeName(j).Equals("smallint"))
							{
								rec.SetSqlInt16(j, sint);
							}
							else
							{
								rec.SetSqlInt32(j, iint);
							}
                        }
                        // No transaction is attached to this command, so rows inserted before a
                        // failing one stay in the table.
                        rs.Insert(rec);
                    }
				}
				rs.Close();
				rs.Dispose();
				cmd.Dispose();
				bRet = true;
			}
			jsonMainNode.RemoveAll();
			jsonMainNode = null;

			return bRet;
		}

        /// <summary>
        /// Applies changed records for one message type, each record in its own transaction.
        /// Existing rows with that LOGICALREF and their child rows are deleted, then the record and
        /// its child arrays are inserted with TableDirect. A failing record is rolled back alone
        /// and the rest go on. Returns true when at least one record was committed. ReceivingOrSend
        /// stays true during the loop so ProgramClosing waits for it, and the array is emptied at
        /// the end.
        /// </summary>
        public Boolean tableInsertForChange(String tableType, String status, JArray jsonMainNode)
		{
			Boolean tableRet = false;

            SqlCeConnection cnn = mydll.GetConnection();
			ReceivingOrSend = false;
			for (int i = 0; i < jsonMainNode.Count; i++)
			{
				ReceivingOrSend = true;
                #region "_ITEMS"
                // The type is matched with Contains, so a name containing "_ITEMS" selects this
                // branch; a name that matches several branches runs each of them for the same
                // record.
                if (tableType.Contains("_ITEMS"))
				{
					SqlCeTransaction tran = cnn.BeginTransaction();
					try
					{
                        // A record without a readable LOGICALREF throws here and is rolled back
                        // before anything is deleted.
                        Int32 delLogicalref = Convert.ToInt32(ParseSimple(jsonMainNode[i]["LOGICALREF"]));
                        using (SqlCeCommand cmdLine = new SqlCeCommand("DELETE FROM ITEMS WHERE LOGICALREF =" + delLogicalref, cnn, tran))
                        {
                            cmdLine.ExecuteNonQuery();
                            cmdLine.CommandText = "DELETE FROM PRCLIST WHERE CARDREF = " + delLogicalref;
                            cmdLine.ExecuteNonQuery();
                            cmdLine.CommandText = "DELETE FROM UNITBARCODE WHERE ITEMREF =" + delLogicalref;
                            cmdLine.ExecuteNonQuery();
                            cmdLine.CommandText = "DELETE FROM ITMUNITA WHERE ITEMREF =" + delLogicalref;
                            cmdLine.ExecuteNonQuery();
                            //bakiye satırı siliniyor
                            cmdLine.CommandText = "DELETE FROM INVDEF WHERE ITEMREF =" + delLogicalref;
                            cmdLine.ExecuteNonQuery();
                        }

						// Only the ITEMS row must insert. All four child arrays must be present,
						// though they may be empty, because a missing key makes foreach throw and
						// rolls the item back. A child row that fails to insert does not stop the
						// commit.
						if (TableDirect(cnn, tran, "ITEMS", (JObject)jsonMainNode[i]))
						{
							foreach (JToken itemsx in jsonMainNode[i]["PRCLIST"])
							{
                                JObject subNode = (JObject)itemsx;
								TableDirect(cnn, tran, "PRCLIST", subNode);
							}
							foreach (JToken itemsx in jsonMainNode[i]["UNITBARCODE"])
							{
								JObject subNode = (JObject)itemsx;
								TableDirect(cnn, tran, "UNITBARCODE", subNode);
							}
							foreach (JToken itemsx in jsonMainNode[i]["ITMUNITA"])
							{
								JObject subNode = (JObject)itemsx;
								TableDirect(cnn, tran, "ITMUNITA", subNode);
							}
                            //bakiye datası alınıyor
							foreach (JToken itemsx in jsonMainNode[i]["INVDEF"])
							{
								JObject subNode = (JObject)itemsx;
								TableDirect(cnn, tran, "INVDEF", subNode);
							}
						}
						else
							throw new Exception("ITEMS kaydı eklenemedi");

						tran.Commit();
						tableRet = true;
					}
					catch (System.Exception)
					{
						tran.Rollback();
					}
					tran.Dispose();
				}
                #endregion
                #region "_CLCARD"
                // Customer cards have no child rows; the card row itself must insert, or the
                // delete is rolled back.
                if (tableType.Contains("_CLCARD"))
                {
                    SqlCeTransaction tran = cnn.BeginTransaction();
                    try
                    {
                        Int32 delLogicalref = Convert.ToInt32(ParseSimple(jsonMainNode[i]["LOGICALREF"]));
                        using (SqlCeCommand cmdLine = new SqlCeCommand("DELETE FROM CLCARD WHERE LOGICALREF =" + delLogicalref, cnn, tran))
                        {
                            cmdLine.ExecuteNonQuery();
                        }
                        if (!TableDirect(cnn, tran, "CLCARD", (JObject)jsonMainNode[i]))
                            throw new Exception("CLCARD kaydı eklenemedi");

                        tran.Commit();
                        tableRet = true;
                    }
                    catch (System.Exception)
                    {
                        tran.Rollback();
                    }
                    tran.Dispose();
                }
	            #endregion
                #region "_CAMPAIGN"
                // CMPGNLINE must be present as an array; Line.Count on a missing key throws and
                // rolls the campaign back.
                if (tableType.Contains("_CAMPAIGN"))
                {
                    SqlCeTransaction tran = cnn.BeginTransaction();
                    try
                    {
                        Int32 delLogicalref = Convert.ToInt32(ParseSimple(jsonMainNode[i]["LOGICALREF"]));
                        using (SqlCeCommand cmdLine = new SqlCeCommand("DELETE FROM CAMPAIGN WHERE LOGICALREF =" + delLogicalref, cnn, tran))
                        {
                            cmdLine.ExecuteNonQuery();
                            cmdLine.CommandText = "DELETE FROM CMPGNLINE WHERE CAMPCARDREF = " + delLogicalref;
                            cmdLine.ExecuteNonQuery();
                        }
                        if (TableDirect(cnn, tran, "CAMPAIGN", (JObject)jsonMainNode[i]))
                        {
                            var Line = (JArray)jsonMainNode[i]["CMPGNLINE"];
                            for (int j = 0; j < Line.Count; j++)
                            {
                                TableDirect(cnn, tran, "CMPGNLINE", (JObject)Line[j]);
                            }
                        }
                        else
                            throw new Exception("CAMPAIGN kaydı eklenemedi");

                        tran.Commit();
                        tableRet = true;
                    }
                    catch (System.Exception)
                    {
                        tran.Rollback();
                    }
                    tran.Dispose();
                }
                #endregion
                #region "_NEWS"
                // News records are only inserted, with no delete first. LOGICALREF is still
                // parsed, so a record without it throws and is rolled back; the insert result is
                // not checked.
                if (tableType.Contains("_NEWS"))
                {
                    SqlCeTransaction tran = cnn.BeginTransaction();
                    try
					{
                        Int32 delLogicalref = Convert.ToInt32(ParseSimple(jsonMainNode[i]["LOGICALREF"]));
                        TableDirect(cnn, tran, "BS_TERMINAL_NEWS", (JObject)jsonMainNode[i]);

						tran.Commit();
						tableRet = true;
					}
					catch (System.Exception)
					{
						tran.Rollback();
					}
					tran.Dispose();
                }
                #endregion
                #region "_ROUTE"
                // Routes work like campaigns: the route and its ROUTETRS rows are deleted, the
                // route must insert, and its ROUTETRS array must be present.
                if (tableType.Contains("_ROUTE"))
                {
                    SqlCeTransaction tran = cnn.BeginTransaction();
                    try
                    {
                        Int32 delLogicalref = Convert.ToInt32(ParseSimple(jsonMainNode[i]["LOGICALREF"]));
                        using (SqlCeCommand cmdLine = new SqlCeCommand("DELETE FROM ROUTE WHERE LOGICALREF =" + delLogicalref, cnn, tran))
                        {
                            cmdLine.ExecuteNonQuery();
                            cmdLine.CommandText = "DELETE FROM ROUTETRS WHERE ROUTEREF = " + delLogicalref;
                            cmdLine.ExecuteNonQuery();
                        }
                        if (TableDirect(cnn, tran, "ROUTE", (JObject)jsonMainNode[i]))
                        {
                            var Line = (JArray)jsonMainNode[i]["ROUTETRS"];
                            for (int j = 0; j < Line.Count; j++)
                            {
                                TableDirect(cnn, tran, "ROUTETRS", (JObject)Line[j]);
                            }
                        }
                        else
                            throw new Exception("ROUTE kaydı eklenemedi");

                        tran.Commit();
                        tableRet = true;
                    }
                    catch (System.Exception)
                    {
                        tran.Rollback();
                    }
                    tran.Dispose();
                }
                #endregion
            }
			// Cleared after the loop; with an empty array it never became true.
			ReceivingOrSend = false;
			jsonMainNode.RemoveAll();
			jsonMainNode = null;

			return tableRet;
		}

		/// <summary>
		/// Reads a "\/Date(ms)\/" value as milliseconds since the Unix epoch in UTC, converts it to
		/// local time and keeps only the date; 86400000 is one day after the epoch. A time-zone
		/// suffix such as "+0300" is not stripped, so long.Parse throws on it.
		/// </summary>
		public static DateTime _parseTime(String json)
		{
			json = json.Replace("\\/Date(", "").Replace(")\\/", "").Replace("\"", "");
			var timestamp = long.Parse(json);
			// ToLocalTime is applied before the date is taken, so near midnight the local date can
			// differ from the UTC date.
			DateTime date1 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(timestamp).ToLocalTime();
			return new DateTime(date1.Year, date1.Month, date1.Day);
		}

        /// <summary>
        /// Parses text with en-US rules, month first, such as the MM/dd/yyyy HH:mm:ss form of
        /// date_format_long. The value is rebuilt to whole seconds, dropping milliseconds. Null or
        /// unparsable text throws.
        /// </summary>
        public DateTime parseDateLong(string dateTime)
        {
            IFormatProvider culture = new System.Globalization.CultureInfo("en-US").DateTimeFormat;
            DateTime DatTime = DateTime.Parse(dateTime, culture);
            return new DateTime(DatTime.Year, DatTime.Month, DatTime.Day, DatTime.Hour, DatTime.Minute, DatTime.Second);
        }

        /// <summary>
        /// Same en-US parse, keeping only the date part.
        /// </summary>
        public static DateTime parseDateShort(string dateTime)
        {
            IFormatProvider culture = new System.Globalization.CultureInfo("en-US").DateTimeFormat;
            DateTime DatTime = DateTime.Parse(dateTime, culture);
            return new DateTime(DatTime.Year, DatTime.Month, DatTime.Day);
        }

        /// <summary>
        /// Inserts one row into tableName from a JSON object, inside tran when one is given;
        /// RemoteRdaQueryCheck passes null. Values are converted per column exactly as in
        /// BulkInsertFromJSON, with the same defaults for missing or bad values. Only a failure to
        /// open the table or insert the row returns false, for example a missing table or a
        /// constraint violation.
        /// </summary>
        public static Boolean TableDirect(SqlCeConnection conn, SqlCeTransaction tran, String tableName, JObject appJSON)
        {
            DateTime zaman;

            zaman = default(DateTime);
            Byte[] blob = null;
            String kelime = String.Empty;
            Double doub = 0;
            Int16 sint = 0;
            Int32 iint = 0;
            Boolean tableRet = true;
            try
            {
                using (SqlCeCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandType = CommandType.TableDirect;
                    cmd.CommandText = tableName;
                    cmd.Transaction = tran;
                    using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable))
                    {
                        SqlCeUpdatableRecord rec = rs.CreateRecord();
                        // Each column of the target table is filled, whether or not the JSON
                        // object names it. Extra JSON fields are ignored, and missing ones get
                        // defaults.
                        for (int j = 0; j < rec.FieldCount; j++)
                        {
                            zaman = DateTime.Now;
                            blob = null;
                            kelime = String.Empty;
                            doub = 0;
                            sint = 0;
                            iint = 0;
                            try
                            {
                                if (rec.GetDataTypeName(j).Equals("nvarchar") ||
                                    rec.GetDataTypeName(j).Equals("nchar") ||
                                    rec.GetDataTypeName(j).Equals("varchar") ||
                                    rec.GetDataTypeName(j).Equals("ntext"))
                                {
                                    kelime = ParseSimple(appJSON[rec.GetName(j)]);
                                }
                                else if (rec.GetDataTypeName(j).Equals("datetime"))
                                {
                                    zaman = parseDateShort(ParseSimple(appJSON[rec.GetName(j)]));
                                }
                                else if (rec.GetDataTypeName(j).Equals("float"))
                                {
                                    doub = mydll.RoundToNearest(float.Parse(ParseSimple(appJSON[rec.GetName(j)]), System.Globalization.NumberStyles.Any,
                                                    System.Globalization.CultureInfo.InvariantCulture), 2);
                                }
                                else if (rec.GetDataTypeName(j).Equals("image"))
                                {
                                    blob = Convert.FromBase64String(ParseSimple(appJSON[rec.GetName(j)]));
                                }
                                else if (rec.GetDataTypeName(j).Equals("smallint"))
                                {
                                    sint = Convert.ToInt16(ParseSimple(appJSON[rec.GetName(j)]));
                                }
                                else
                                {
                                    iint = Convert.ToInt32(ParseSimple(appJSON[rec.GetName(j)]));
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            if (rec.GetDataTypeName(j).Equals("nvarchar") ||
                                rec.GetDataTypeName(j).Equals("nchar") ||
                                rec.GetDataTypeName(j).Equals("varchar") ||
                                rec.GetDataTypeName(j).Equals("ntext"))
                            {
                                rec.SetSqlString(j, kelime);
                            }
                            else if (rec.GetDataTypeName(j).Equals("datetime"))
                            {
                                rec.SetSqlDateTime(j, zaman);
                            }
                            else if (rec.GetDataTypeName(j).Equals("float"))
                            {
                                rec.SetSqlDouble(j, doub);
                            }
                            else if (rec.GetDataTypeName(j).Equals("image"))
                            {
                                rec.SetSqlBinary(j, blob);
                            }
                            else if (rec.GetDataTypeName(j).Equals("smallint"))
                            {
                                rec.SetSqlInt16(j, sint);
                            }
                            else
                            {
                                rec.SetSqlInt32(j, iint);
                            }
                        }
                        rs.Insert(rec);
                        rs.Close();
                    }
                }
            }
            catch (System.Exception)
            {
                tableRet = false;
            }
            return tableRet;
        }

		#endregion

        /// <summary>
        /// Ekranlara ve Menülere ait isimler çağırılmalı ne yazık ki
        /// </summary>
		private void HandleIconLaunch(Icon icon)
		{
            LangFieldname = "MESSAGE_0" + Language_id;

		    ResourceManager rm = new ResourceManager("Galravia.Mobile.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());
		    string xmlMenu = (String) rm.GetObject("MenuXml");
		    // Single throws unless exactly one menu item carries the tapped MenuId. Only the
		    // built-in resource is read here, not the MyMenu.xml file that MenuView may use.
		    MenuInfo menuItemCP = XmlHelpers.DeserializeObject<MenuInfo>(xmlMenu)
                .Where(cust => cust.MenuId.Equals(icon.MenuId)).Single();
            int MenuReferans = 0;
            int LevelNext = 0;

            if (icon.ImageName.Equals("Önceki"))
            {
                MenuReferans = menuItemCP.MenuRef;
                LevelNext = menuItemCP.Level;
            }
            else
            {
                LevelNext = menuItemCP.Level +  1;
                MenuReferans = menuItemCP.MenuId;
            }

            DataTable dtResource = mydll.GetDataTable("SELECT MESSAGE_NUM, " + LangFieldname + " FROM BS_TERMINAL_LANG WITH (NOLOCK) WHERE MESSAGE_ID='treeView1'");
            if (LevelNext.Equals(1))
		    {
		        LevelNext = 1;
		    }

            // Level 1 ignores MenuRef and lists all top-level items; deeper levels need both the
            // level and the parent's MenuId.
            var results = from cust in XmlHelpers.DeserializeObject<MenuInfo>(xmlMenu)
                          where (LevelNext != 1 ? cust.MenuRef.Equals((byte)MenuReferans) && cust.Level.Equals((byte)LevelNext) : cust.Level.Equals((byte)LevelNext))
						  select cust;
		    // The current icons are removed only when at least one item matches, so a leaf item
		    // leaves the menu as it is and only its action runs through AfterSelect below.
		    Boolean iconkill = true;
		    foreach (MenuInfo item in results)
            {
				if (iconkill)
				{
					iconMenu.KillIcon();
					iconkill = false;
				}
                if (item.Visible)
                {
                    // An item needs a BS_TERMINAL_LANG row for its Langnr, or dtRowRes[0] throws.
                    // The listed message numbers get their own "_" + number image, and all others
                    // get the "x2" image.
                    DataRow[] dtRowRes = dtResource.Select("MESSAGE_NUM=" + item.Langnr);
                    string ikonAdi = "x2";
                    if ((short)dtRowRes[0]["MESSAGE_NUM"] == 0
                        || (short)dtRowRes[0]["MESSAGE_NUM"] == 41
                        || (short)dtRowRes[0]["MESSAGE_NUM"] == 42
                        || (short)dtRowRes[0]["MESSAGE_NUM"] == 17
                        || (short)dtRowRes[0]["MESSAGE_NUM"] == 21
                        || (short)dtRowRes[0]["MESSAGE_NUM"] == 33
                        || (short)dtRowRes[0]["MESSAGE_NUM"] == 37
                        || (short)dtRowRes[0]["MESSAGE_NUM"] == 38
                        || (short)dtRowRes[0]["MESSAGE_NUM"] == 32
                        )
                        ikonAdi = "_" + dtRowRes[0]["MESSAGE_NUM"].ToString();

                    AddIconMenu = new Icon((System.Drawing.Image)rm.GetObject(ikonAdi), false, (string)dtRowRes[0][LangFieldname], item.MenuId);
                    AddIconMenu.Launch += HandleIconLaunch;
                    iconMenu.AddIcon(AddIconMenu);
                }
            }

			// A back icon is added after the children on any level other than the top. It carries
			// the parent's MenuId, so tapping it returns to that level.
			if (!iconkill && !LevelNext.Equals(1))
			{
				AddIconMenu = new Icon((System.Drawing.Image)rm.GetObject("_" + 44), false, "Önceki" , (byte)MenuReferans);
				AddIconMenu.Launch += HandleIconLaunch;
				iconMenu.AddIcon(AddIconMenu);
			}
			rm = null;
			dtResource = null;
		    xmlMenu = null;
		    results = null;
			// The tapped icon's ImageName goes to AfterSelect, which looks it up as menu text;
			// text with no language row falls back to module 0, which opens nothing.
			AfterSelect(icon.ImageName);
		}
        /// <summary>
        /// Builds the menu from the MenuXml resource, or from MyMenu.xml in the application folder
        /// when that file exists and loads. In "Klasik" mode, visible level-1 items become tree
        /// roots, and levels 2 and 3 hang under the most recent root and child, so the XML must
        /// list each child after its parent. Items L1, L2, L2, L1 give roots 0 and 1, with two
        /// children under root 0. In any other mode level-1 items become icons and the tree is
        /// disposed.
        /// </summary>
        private void MenuView()
        {
			LangFieldname = "MESSAGE_0" + Language_id;
			short Father = -1;
            short Child = -1;

            treeView1.BeginUpdate(); //Menu değerleri oturtuluyor
            treeView1.Nodes.Clear();

            try
            {
				ResourceManager rm = new ResourceManager("Galravia.Mobile.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());
				string xmlMenu = (string)rm.GetObject("MenuXml");
				#region Kullanıcı Xml
				try
	            {
					String DocumentFile = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\MyMenu.xml";
					if (File.Exists(DocumentFile))
					{
						xmlMenu = XDocument.Load(DocumentFile).ToString();
					}
	            }
	            catch (System.Exception)
	            {
	            }
				#endregion
                // Language rows are loaded once and filtered per item by Langnr. The column is
                // MESSAGE_0 followed by the language id, e.g. MESSAGE_01 for language "1".
                DataTable dtResource = mydll.GetDataTable("SELECT MESSAGE_NUM, " + LangFieldname + " FROM BS_TERMINAL_LANG WITH (NOLOCK) WHERE MESSAGE_ID='treeView1'");
				foreach (MenuInfo item in XmlHelpers.DeserializeObject<MenuInfo>(xmlMenu))
				{
					try
					{
						DataRow[] dtRowRes = dtResource.Select("MESSAGE_NUM=" + item.Langnr);
						// A SHOP terminal shows only items whose Pos flag is false, and a POS
						// terminal shows every item. Any other AppName shows none of them, though
						// the texts below are still set.
						Boolean uygulamadaGorunur = false;
						if (AppName == "SHOP" && item.Pos == false)
						{
							uygulamadaGorunur = true;
						}
						if (AppName == "POS")
						{
							uygulamadaGorunur = true;
						}
						if (item.Visible)
						{
						    if (uygulamadaGorunur)
						    {
						        if (item.Level.Equals((byte) 1))
						        {
						            if (MenuUse.Equals("Klasik"))
						            {
						                treeView1.Nodes.Add((string) dtRowRes[0][LangFieldname]);
						                Father++;
						                Child = -1;
						            }
						            else
						            {
						                AddIconMenu =
						                    new Icon(
						                        (Image) rm.GetObject("_" + dtRowRes[0]["MESSAGE_NUM"].ToString()),
						                        false, (string) dtRowRes[0][LangFieldname], item.MenuId);
						                AddIconMenu.Launch += HandleIconLaunch;
						                iconMenu.AddIcon(AddIconMenu);
						            }
						        }

						        if (item.Level.Equals((byte) 2) && MenuUse.Equals("Klasik"))
						        {
						            // Father and Child are the positions of the last added root
						            // and second-level node. A level-2 item before any root leaves
						            // Father at -1 and throws, which the per-item catch skips.
						            treeView1.Nodes[Father].Nodes.Add((string) dtRowRes[0][LangFieldname]);
						            Child++;
						        }
						        if (item.Level.Equals((byte) 3) && MenuUse.Equals("Klasik"))
						        {
						            treeView1.Nodes[Father].Nodes[Child].Nodes.Add((string) dtRowRes[0][LangFieldname]);
						        }
						    }
						}
						// Toolbar tags hold the menu text that toolBar1_ButtonClick hands to
						// AfterSelect: Langnr 28 for button 0, 13 for button 2 and 32 for button
						// 8. These tags and the menu texts below are set for each item with a
						// language row, visible or not.
						if (item.Langnr.Equals((byte)28))
						{
							toolBarButton1.Tag = (string)dtRowRes[0][LangFieldname];
						}
						if (item.Langnr.Equals((byte)13))
						{
							toolBarButton3.Tag = (string)dtRowRes[0][LangFieldname];
						}
                        if (item.Langnr.Equals((byte)32))
                        {
                            toolBarButton11.Tag = (string)dtRowRes[0][LangFieldname];
                        }
                        // POS terminals take the first two context menu texts from Langnr 18 and
                        // 12, other terminals from Langnr 4 and 36, so the same menu item maps to
                        // different text per AppName.
                        if (AppName == "POS")
						{
                            if (item.Langnr.Equals((byte)18))
							    menuItem6.Text = ((String)dtRowRes[0][LangFieldname]).Trim();
                            if (item.Langnr.Equals((byte)12))
                                menuItem4.Text = ((String)dtRowRes[0][LangFieldname]).Trim();
						}
						else
						{
                            if (item.Langnr.Equals((byte)4))
							    menuItem6.Text = ((String)dtRowRes[0][LangFieldname]).Trim();
                            if (item.Langnr.Equals((byte)36))
                                menuItem4.Text = ((String)dtRowRes[0][LangFieldname]).Trim();
						}
						if (item.Langnr.Equals((byte)15))
						{
							menuItem5.Text = ((String)dtRowRes[0][LangFieldname]).Trim();
						}
						if (item.Langnr.Equals((byte)3))
						{
							menuItem3.Text = ((String)dtRowRes[0][LangFieldname]).Trim();
						}
						if (item.Langnr.Equals((byte)9))
						{
							menuItem7.Text = ((String)dtRowRes[0][LangFieldname]).Trim();
						}
						if (item.Langnr.Equals((byte)19))
						{
							menuItem8.Text = ((String)dtRowRes[0][LangFieldname]).Trim();
						}
						if (item.Langnr.Equals((byte)20))
						{
							menuItem9.Text = ((String)dtRowRes[0][LangFieldname]).Trim();
						}
                        if (item.Langnr.Equals((byte)30))
						{
                            menuItem11.Text = ((String)dtRowRes[0][LangFieldname]).Trim();
						}
                        if (item.Langnr.Equals((byte)31))
						{
                            menuItem12.Text = ((String)dtRowRes[0][LangFieldname]).Trim();
						}

					}
					catch (System.Exception)
					{
					}
				}
				rm = null;
                dtResource = null;
            }
            catch (System.Exception)
            {
            }

            // EndUpdate runs before the tree may be disposed; once disposed, the tree can no
            // longer be used.
            treeView1.EndUpdate();
			if (!MenuUse.Equals("Klasik"))
				treeView1.Dispose();
        }
        /// <summary>
        /// Reads the firm name and version, and the current period's begin and end dates, local
        /// currency type and reporting currency, into globalVal. It writes a status bar line of
        /// firm number, name, period number and the period as dd/MM/yy..dd/MM/yy. It stops at the
        /// first missing row or bad value and keeps whatever was already set. The program id
        /// changes only when PERREPCURR is neither 160 nor 53.
        /// </summary>
        private void statusBarAndDefinition()
        {
            try
            {
                DataRow drFirmaNr = mydll.GetDataTable("SELECT NAME, MAJVERSNR FROM " +
                   "L_CAPIFIRM WITH (NOLOCK) WHERE (NR=" + mydll.Firmnr + ")").Rows[0];
                DataRow perioddata = mydll.GetDataTable("SELECT BEGDATE, ENDDATE, PERLOCALCTYPE, PERREPCURR FROM L_CAPIPERIOD WITH (NOLOCK) " +
                    "WHERE (NR=" + mydll.Firmdnmnr + ") AND (FIRMNR=" + mydll.Firmnr + ")").Rows[0];
                String name = mydll.strtamamla((string)drFirmaNr["NAME"], ' ', 'R', 8);

                globalVal.financialperiodBegDate = (DateTime)perioddata["BEGDATE"];
                globalVal.financialperiodEndDate = (DateTime)perioddata["ENDDATE"];
                globalVal.financialPerlocalctype = (Int16)perioddata["PERLOCALCTYPE"];
                globalVal.financialPerrepcurr = (Int16)perioddata["PERREPCURR"];
                if (globalVal.financialPerrepcurr != 160 && globalVal.financialPerrepcurr != 53)
                    globalVal.LogoProgramId = Enums.eLogoProgram.TIGER;
                globalVal.logomajversnr = (Int16)drFirmaNr["MAJVERSNR"];
                try
                {
                    statusBar1.Text = "(" + mydll.strtamamla(mydll.Firmnr, '0', 'L', 3) + ") " + name + " ("
                        + mydll.Firmdnmnr + ") " + Convert.ToDateTime(perioddata["BEGDATE"]).ToString("dd/MM/yy") + ".."
                        + Convert.ToDateTime(perioddata["ENDDATE"]).ToString("dd/MM/yy");
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Decodes base64 text into a Bitmap read from a memory stream over the decoded bytes;
        /// invalid base64 throws FormatException.
        /// </summary>
        public static Image Base64ToImage(string base64String)
        {
            byte[] imageBytes = Convert.FromBase64String(base64String);
            MemoryStream ms = new MemoryStream(imageBytes, 0, imageBytes.Length);

            ms.Write(imageBytes, 0, imageBytes.Length);
            Image image = new Bitmap(ms);
            return image;
        }

        /// <summary>
        /// Encodes the text with StreamWriter's default UTF-8 encoding. MemoryStream.ToArray still
        /// works after the writer has closed the stream.
        /// </summary>
        public static byte[] ConvertStringToBytes(string input)
        {
            MemoryStream ms = new MemoryStream();
            using (StreamWriter sw = new StreamWriter(ms))
            {
                sw.Write(input);
                sw.Flush();
            }
            return ms.ToArray();
        }
        /// <summary>
        /// Returns the text of the last element in RFIDDEF.XML, in the application folder, whose
        /// name equals AValue after trimming. A missing file, bad XML or no match gives null.
        /// </summary>
        public static string getRfidStartValue(string AValue)
        {
            string result = null;
            string RfidConfPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            RfidConfPath = RfidConfPath + "\\RFIDDEF.XML";
            try
            {
                using (XmlReader reader = XmlReader.Create(RfidConfPath))
                {
                    while (reader.Read())
                    {
                        if (reader.IsStartElement())
                        {
                            if (reader.Name.Trim() == AValue.Trim())
                                result = reader.ReadString();
                        }
                    }
                }
            }
            catch
            {
            }

            return result;
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        private void button4_Click(object sender, EventArgs e)
        {
        }

        private void button2_Click(object sender, EventArgs e)
        {
        }

        private void button3_Click(object sender, EventArgs e)
        {
        }
		#region Form1-Hook Methods
        /// <summary>
        /// Startup sequence. It reads BS_DEFINITION and logs in to the stored firm, or runs the
        /// table creation script when that read fails. It then reads the server, language and
        /// activation values from the registry and checks activation. Next it upgrades and checks
        /// the database version, loads work settings, builds the menu and checks the stored MAC.
        /// Finally it starts the polling thread, unless this run has just completed activation, in
        /// which case the form closes.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
		{
            // The taskbar is hidden only on a device whose host name is "WindowsCE", and is shown
            // again in Form1_Closing.
            if (System.Net.Dns.GetHostName().Equals("WindowsCE"))
            {
                pdaTaskVisibility.HideTaskbar();
            }

            // Icon slots of 75 by 75 on the reference form are scaled to this form's size.
            iconMenu.SlotHeight = Form1._Height(Height,75);
            iconMenu.SlotWidth = Form1._Width(Width, 75);

            Boolean firstCreateTable = true; //Tablolar dolu geliyor ise true
			panel2.Visible = false;
            DataRow tmpDataRow;
			try
			{
                // A missing or unreadable BS_DEFINITION row marks the database as not set up, and
                // the creation script runs below.
                tmpDataRow = mydll.GetDataTable("SELECT * FROM BS_DEFINITION WITH (NOLOCK)").Rows[0];
                mydll.LoginEx((Int16)tmpDataRow["FIRMNR"], (Int16)tmpDataRow["FIRMDNMNR"], (int)tmpDataRow["MOBILENR"], "<SERVICE_KEY>");
                MacAdress = (string)tmpDataRow["MACADDRS"];
                tmpDataRow = null;
			}
			catch (Exception)
			{
				firstCreateTable = false;
			}
			deviceSLEEP.DisableDeviceSleep();
            Boolean Exit_ = false;
			basilanbtn = "";
			if (!firstCreateTable)
			{
				CreateTable("Mobile_Default_SQL.Trn");
			}
            try
            {
                // Registry values are read through the hidden RegTextBox and trimmed. ISSIP gives
                // the server address for both RemoteServerIp and globalVal.serverIp, and
                // LANGUAGENR gives the language. A failed read keeps the earlier values.
                RegTextBox.Text = CERegister.RegGetStringValue(RegRoot.HKEY_CURRENT_USER, "pocketpc\\CERegistry\\ISSIP", "StringValue");
                RemoteServerIp = RegTextBox.Text.Trim();
            	globalVal.serverIp = RegTextBox.Text.Trim();
                RegTextBox.Text = CERegister.RegGetStringValue(RegRoot.HKEY_CURRENT_USER, "pocketpc\\CERegistry\\LANGUAGENR", "StringValue");
                Language_id = RegTextBox.Text.Trim();
            }
            catch
            {
            }
            // Char.GetNumericValue returns -1 for a non-digit, so "A" or an empty value falls back
            // to language "1", while "2" is kept.
            if (Language_id.Length.Equals(0) || Char.GetNumericValue(Language_id[0]).Equals(-1d))
            {
				Language_id = "1";
            }

			string actKey = string.Empty;
            try
            {
                // ACTIVATIONKEY, APPNAME and MACHINEMAC are read in that order. If any read
                // throws, the MAC is taken from GenelFunc.GetMacAdress and saved to MACHINEMAC,
                // while values read before the failure are kept.
                RegTextBox.Text = CERegister.RegGetStringValue(RegRoot.HKEY_CURRENT_USER, "pocketpc\\CERegistry\\ACTIVATIONKEY", "StringValue");
                actKey = RegTextBox.Text.Trim();
                RegTextBox.Text = CERegister.RegGetStringValue(RegRoot.HKEY_CURRENT_USER, "pocketpc\\CERegistry\\APPNAME", "StringValue");
                AppName = RegTextBox.Text.Trim();
                RegTextBox.Text = CERegister.RegGetStringValue(RegRoot.HKEY_CURRENT_USER, "pocketpc\\CERegistry\\MACHINEMAC", "StringValue");
                AppMac = RegTextBox.Text.Trim();
            }
            catch (Exception)
            {
                CERegister.RegSetStringValue(RegRoot.HKEY_CURRENT_USER, "pocketpc\\CERegistry\\MACHINEMAC", "StringValue", GenelFunc.GetMacAdress());
                AppMac = GenelFunc.GetMacAdress();
            }

            // Read outside any try, so an empty BS_TERMINAL_VER table throws out of Form1_Load.
            DataRow dRow = mydll.GetDataTable("SELECT * FROM BS_TERMINAL_VER WITH (NOLOCK)").Rows[0];

            Boolean ActivationSuccess = false;
            Form2 Frm2 = new Form2();
            Frm2.MaximizeBox = false;
            Frm2.MinimizeBox = false;
			// Without an activation key the activation form opens. Otherwise the key must decrypt
			// to this device's MAC, using the POS or SHOP pair chosen by AppName; a mismatch also
			// opens the activation form.
			if (actKey == "")
			{
				Frm2.ShowDialog();
			}
			else
			{
                try
                {
                    if (AppName == "POS")
                    {
                        desKey = desKeyPos;
                        desIv = desIvPos;
                    }
                    else if (AppName == "SHOP")
                    {
                        desKey = desKeyShop;
                        desIv = desIvShop;
                    }
                    if (AppMac != mydll.Decrypt(actKey, desKey, desIv))
                        Frm2.ShowDialog();
                    else
                    {
                        Byte ActPabod = 0;
                        try
                        {
                            RegTextBox.Text = CERegister.RegGetStringValue(RegRoot.HKEY_CURRENT_USER, "pocketpc\\CERegistry\\EKPAKET1ACTPAS", "StringValue");
                            ActPabod = Convert.ToByte(RegTextBox.Text.Trim());
                            // Any non-zero registry value counts as 1. That demands a second key
                            // which must decrypt to the MAC with the Paket1 pair before
                            // Paket1Aktif is set.
                            if (ActPabod != 0) { ActPabod = 1; }
                        }
                        catch (System.Exception)
                        {
                        }
                        if (ActPabod == 1)
                        {
                            string actKey2 = "";
                            try
                            {
                                RegTextBox.Text = CERegister.RegGetStringValue(RegRoot.HKEY_CURRENT_USER, "pocketpc\\CERegistry\\EKPAKET1KEY", "StringValue");
                                actKey2 = RegTextBox.Text.Trim();
                            }
                            catch (System.Exception)
                            {
                            }
                            if (actKey2 == "") { Frm2.ShowDialog(); }
                            else
                            {
                                if (AppMac != mydll.Decrypt(actKey2, desKeyPaket1, desIvPaket1)) { Frm2.ShowDialog(); }
                                else { Paket1Aktif = true; }
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // A failure while checking keys shows message 23 with the error text, and the
                    // form is closed below.
                    System.Windows.Forms.MessageBox.Show(mydll.MessageShow(23, Language_id) + ex.Message.ToString());
                    Exit_ = true;
                }
            }
			

            // When activasyonOk is true, the polling thread is not started and the form closes at
            // the end of Load.
            ActivationSuccess = Frm2.activasyonOk;
            Frm2.Dispose();

            if (!Exit_)
			{
                // Adds the BUILD column to older databases before the version check.
                if (!mydll.isValidField("BS_TERMINAL_VER", "BUILD"))
                {
                    mydll.PutDataTable("ALTER TABLE BS_TERMINAL_VER ADD COLUMN BUILD INT DEFAULT (0)");
                }
                // Requires database version 2.16 or later: 2.15 or any 1.x exits the application,
                // while 2.16 and 3.0 go on.
                if ((int)dRow["MAJDBVERS"] < 2 || ((int)dRow["MAJDBVERS"] == 2 && (int)dRow["MINDBVERS"] < 16))
                {
                    System.Windows.Forms.MessageBox.Show("Database sürümü çok düşük, Database'i yeniden oluşturulmalısınız.");
                    Application.Exit();
                    return;
                }

                // Work settings are keyed by MESSAGE_NUM, compared as trimmed text. 21 is the send
                // mode and 22 the receive mode, each OTOMATIK or not. 24, 25, 27 and 28 are price
                // settings, kept only when non-empty. 33 is GPS, 41 the menu style and 42 running
                // totals.
                DataTable dtWorking = mydll.GetDataTable("SELECT * FROM BS_TERMINAL_WORKINFO WITH (NOLOCK) WHERE MESSAGE_NUM IN (21,22,24,25,27,28,33,41,42)");
                foreach (DataRow dr1 in dtWorking.Rows)
				{
					if (dr1["MESSAGE_NUM"].ToString().Trim() == "21")
					{
						// The raw text is kept, because module 30 compares it with both "OTOMATIK"
						// and "MANUEL".
						BilgiGonderimSekli = dr1["WORKVALUE"].ToString().Trim();
						iletme = false;
						if (BilgiGonderimSekli == "OTOMATIK")
						{
							iletme = true;
						}
					}
					if (dr1["MESSAGE_NUM"].ToString().Trim() == "22")
					{
						BilgiAlimSekli = dr1["WORKVALUE"].ToString().Trim();
						cekme = false;
						if (BilgiAlimSekli == "OTOMATIK")
						{
							cekme = true;
						}
					}
					if (dr1["MESSAGE_NUM"].ToString().Trim() == "24")
					{
						if (dr1["WORKVALUE"].ToString().Trim().Length != 0)
							receipprcpriorytnr = dr1["WORKVALUE"].ToString().Trim();
					}
					if (dr1["MESSAGE_NUM"].ToString().Trim() == "25")
					{
						if (dr1["WORKVALUE"].ToString().Trim().Length != 0)
							receipprcordernr = dr1["WORKVALUE"].ToString().Trim();
					}
					if (dr1["MESSAGE_NUM"].ToString().Trim() == "27")
					{
						if (dr1["WORKVALUE"].ToString().Trim().Length != 0)
							salesprcpriorytnr = dr1["WORKVALUE"].ToString().Trim();
					}
					if (dr1["MESSAGE_NUM"].ToString().Trim() == "28")
					{
						if (dr1["WORKVALUE"].ToString().Trim().Length != 0)
							salesprcordernr = dr1["WORKVALUE"].ToString().Trim();
					}
					if (dr1["MESSAGE_NUM"].ToString().Trim() == "33")
					{
						if (dr1["WORKVALUE"].ToString().Trim() == "EVET")
						{
							try
							{
								// The GPS is opened once; GpsValid becomes true only when Open
								// returns without an exception.
								if (gps.Opened == false)
								{
									gps.Open();
									GpsValid = true;
								}
							}
							catch (System.Exception)
							{
								GpsValid = false;
							}
						}
					}
                    if (dr1["MESSAGE_NUM"].ToString().Trim() == "41")
                    {
                        // Both menus are hidden first; "Alternatif" then shows the icon menu, and
                        // any other value shows the tree.
                        MenuUse = dr1["WORKVALUE"].ToString().Trim();
                        iconMenu.Hide();
                        treeView1.Hide();
                        if (MenuUse == "Alternatif")
                        {
                            iconMenu.Show();
                        }
                        else
                            treeView1.Show();
                    }
                    if (dr1["MESSAGE_NUM"].ToString().Trim() == "42")
                    {
                        if (dr1["WORKVALUE"].ToString().Trim() == "EVET")
                        {
                            // Only "EVET" turns running totals on; any other value leaves
                            // OfforOnSum false.
                            OfforOnSum = true;
                        }
                    }
                }
                #region Menü Yükleme

                // MenuView runs after the settings loop because it reads MenuUse and AppName.
                MenuView();

                // MacAdress stays null when BS_DEFINITION could not be read, and this device's MAC
                // is then stored. A different stored MAC only raises a warning that the database
                // is a copy.
                if (MacAdress == null)
                    mydll.PutDataTable("UPDATE BS_DEFINITION SET MACADDRS=@p1",
                        new SqlCeParameter[]
                        {
                            new SqlCeParameter("@p1", System.Data.SqlDbType.NVarChar) { Value = AppMac }
                        });
                else if (MacAdress.Trim() != AppMac)
					System.Windows.Forms.MessageBox.Show("Kopyadan alınmış database !!! Mac Adresini eşleştirip, Full aktarım yapınız ...");
				
                #endregion

                tazele = true;
				if (!ActivationSuccess)
				{
					// IsBackground lets the process end without waiting for the polling thread.
					Thread th1 = new Thread(new ThreadStart(RemoteProseding)) { IsBackground = true };
					th1.Start();
				}
			}
            else
                this.Close();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			this.Text = "Galravia Mobile .NET 571";
			if (ActivationSuccess)
			{
				this.Close();
			}
		}
        /// <summary>
        /// On the first activation with the icon menu, AfterSelect("") opens the login form because
        /// no user is logged in yet. A null basilanbtn makes Trim throw, and the catch ignores it.
        /// </summary>
        private void Form1_Activated(object sender, EventArgs e)
        {
            if (!MenuUse.Equals("Klasik") && kullanicigirisbirkez)
            {
                AfterSelect("");
                kullanicigirisbirkez = false;
            }
            try
            {
                if (basilanbtn.Trim() == "Vazgeç")
                {
                    this.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        private void Form1_Closed(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Restores the taskbar hidden in Form1_Load, drops the shared mydll reference, and closes
        /// the GPS if it was opened.
        /// </summary>
        private void Form1_Closing(object sender, CancelEventArgs e)
        {
            if (System.Net.Dns.GetHostName().Equals("WindowsCE"))
            {
                pdaTaskVisibility.ShowTaskbar();
            }
            mydll = null;
			if (GpsValid && gps.Opened)
				gps.Close();
        }

        private void button7_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The node text is the language text MenuView put there, which AfterSelect maps back to a
        /// module.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            AfterSelect((e.Node).Text.Trim());
        }

        #region Menü seçimi
        /// <summary>
        /// Central menu action. With no user logged in, it first opens the login form and, after a
        /// successful login, loads rights and the status bar. Then, for a non-empty item, it finds
        /// the MESSAGE_NUM of that text in the current language column of BS_TERMINAL_LANG. It maps
        /// that number to AppModule and AppAuthority, and opens the module's form when mydll.RIGHTS
        /// allows it. An unknown text maps to module 0, which opens nothing.
        /// </summary>
        private void AfterSelect(string SelectItem)
        {
            if (userInfo.Code == string.Empty)
            {
                // UserloginStatus is true while a modal form from this menu is open, and false
                // again once it closes.
                UserloginStatus = true;
                this.SendToBack();
                Form10 Frm10 = new Form10();
				Frm10.ControlBox = false;
                Frm10.ShowDialog();
                Frm10.Dispose();
                if (userInfo.Code != string.Empty)
                {
                    CyphCodeToTable();
                    statusBarAndDefinition();
                }
                System.Globalization.CultureInfo MyCulture = System.Globalization.CultureInfo.CurrentCulture;
                // decimalsymbol is refreshed at each login from the current culture's currency
                // separator.
                decimalsymbol = MyCulture.NumberFormat.CurrencyDecimalSeparator;
                UserloginStatus = false;
            }

            if (SelectItem != string.Empty && userInfo.Code != string.Empty)
            {
                string langfield = "MESSAGE_0" + Language_id;
                Byte secilenModul = 0;
                string menuMetni = string.Empty;
                try
                {
                    // The text is matched exactly in the current language column, with quotes
                    // doubled so item names containing an apostrophe still match.
                    DataTable dtb2 = mydll.GetDataTable("SELECT MESSAGE_NUM," + langfield + " FROM BS_TERMINAL_LANG WITH (NOLOCK) WHERE MESSAGE_ID='treeView1' AND " + langfield + " = '" + SelectItem.Replace("'", "''") + "'");
                    secilenModul = (Byte)((short)dtb2.Rows[0]["MESSAGE_NUM"]);
                    menuMetni = ((string)dtb2.Rows[0][langfield]).Trim();
                    dtb2.Dispose();
                }
                catch (Exception)
                {
                }
                // Numbers 0 to 32 map to the same module and authority. Numbers 33 to 38 keep
                // their module but use authorities 37, 38, 39, 40, 42 and 43, so 34 checks right
                // 38 and opens FormReport. Any other number becomes module 0.
                switch (secilenModul)
                {
                    case 0:
                        Form1.AppModule = 0;
                        Form1.AppAuthority = 0;
                        break;
                    case 1:
                        Form1.AppModule = 1;
                        Form1.AppAuthority = 1;
                        break;
                    case 2:
                        Form1.AppModule = 2;
                        Form1.AppAuthority = 2;
                        break;
                    case 3:
                        Form1.AppModule = 3;
                        Form1.AppAuthority = 3;
                        break;
                    case 4:
                        Form1.AppModule = 4;
                        Form1.AppAuthority = 4;
                        break;
                    case 5:
                        Form1.AppModule = 5;
                        Form1.AppAuthority = 5;
                        break;
                    case 6:
                        Form1.AppModule = 6;
                        Form1.AppAuthority = 6;
                        break;
                    case 7:
                        Form1.AppModule = 7;
                        Form1.AppAuthority = 7;
                        break;
                    case 8:
                        Form1.AppModule = 8;
                        Form1.AppAuthority = 8;
                        break;
                    case 9:
                        Form1.AppModule = 9;
                        Form1.AppAuthority = 9;
                        break;
                    case 10:
                        Form1.AppModule = 10;
                        Form1.AppAuthority = 10;
                        break;
                    case 11:
                        Form1.AppModule = 11;
                        Form1.AppAuthority = 11;
                        break;
                    case 12:
                        Form1.AppModule = 12;
                        Form1.AppAuthority = 12;
                        break;
                    case 13:
                        Form1.AppModule = 13;
                        Form1.AppAuthority = 13;
                        break;
                    case 14:
                        Form1.AppModule = 14;
                        Form1.AppAuthority = 14;
                        break;
                    case 15:
                        Form1.AppModule = 15;
                        Form1.AppAuthority = 15;
                        break;
                    case 16:
                        Form1.AppModule = 16;
                        Form1.AppAuthority = 16;
                        break;
                    case 17:
                        Form1.AppModule = 17;
                        Form1.AppAuthority = 17;
                        break;
                    case 18:
                        Form1.AppModule = 18;
                        Form1.AppAuthority = 18;
                        break;
                    case 19:
                        Form1.AppModule = 19;
                        Form1.AppAuthority = 19;
                        break;
                    case 20:
                        Form1.AppModule = 20;
                        Form1.AppAuthority = 20;
                        break;
                    case 21:
                        Form1.AppModule = 21;
                        Form1.AppAuthority = 21;
                        break;
                    case 22:
                        Form1.AppModule = 22;
                        Form1.AppAuthority = 22;
                        break;
                    case 23:
                        Form1.AppModule = 23;
                        Form1.AppAuthority = 23;
                        break;
                    case 24:
                        Form1.AppModule = 24;
                        Form1.AppAuthority = 24;
                        break;
                    case 25:
                        Form1.AppModule = 25;
                        Form1.AppAuthority = 25;
                        break;
                    case 26:
                        Form1.AppModule = 26;
                        Form1.AppAuthority = 26;
                        break;
                    case 27:
                        Form1.AppModule = 27;
                        Form1.AppAuthority = 27;
                        break;
                    case 28:
                        Form1.AppModule = 28;
                        Form1.AppAuthority = 28;
                        break;
                    case 29:
                        Form1.AppModule = 29;
                        Form1.AppAuthority = 29;
                        break;
                    case 30:
                        Form1.AppModule = 30;
                        Form1.AppAuthority = 30;
                        break;
                    case 31:
                        Form1.AppModule = 31;
                        Form1.AppAuthority = 31;
                        break;
                    case 32:
                        Form1.AppModule = 32;
                        Form1.AppAuthority = 32;
                        break;
                    case 33:
                        Form1.AppModule = 33;
                        Form1.AppAuthority = 37;
                        break;
                    case 34:
                        Form1.AppModule = 34;
                        Form1.AppAuthority = 38;
                        break;
                    case 35:
                        Form1.AppModule = 35;
                        Form1.AppAuthority = 39;
                        break;
                    case 36:
                        Form1.AppModule = 36;
                        Form1.AppAuthority = 40;
                        break;
                    case 37:
                        Form1.AppModule = 37;
                        Form1.AppAuthority = 42;
                        break;
                    case 38:
                        Form1.AppModule = 38;
                        Form1.AppAuthority = 43;
                        break;
                    default:
                        Form1.AppModule = 0;
                        Form1.AppAuthority = 0;
                        break;
                }
                // Module 1 checks the right before the ADMIN test, and sets Warehouse to -1 before
                // opening Form3.
                if (Form1.AppModule == 1)
                {
					if (mydll.RIGHTS(userInfo.Code, 1, 0))
					{
						if (userInfo.Code != "ADMIN")
						{
						    Form3 Frm3;
							Form1.Warehouse = -1;
							UserloginStatus = true;
							Frm3 = new Form3();
							Frm3.MaximizeBox = false;
							Frm3.MinimizeBox = false;
							Frm3.ShowDialog();
                            Frm3.Dispose();
							UserloginStatus = false;
						}
						else
						{
                            MessageBox.Show(mydll.MessageShow(24, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
						}
					}
					else
					{
                        MessageBox.Show(mydll.MessageShow(25, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
					}
                }
                // The document modules share Form6, titled with the clicked menu text. The ADMIN
                // user gets message 24 instead, and a missing right gives message 25.
                if (Form1.AppModule == 2 || Form1.AppModule == 3 ||
                     Form1.AppModule == 4 || Form1.AppModule == 6 || Form1.AppModule == 7 || Form1.AppModule == 8 ||
                     Form1.AppModule == 11 || Form1.AppModule == 12 || Form1.AppModule == 15 || Form1.AppModule == 16 || Form1.AppModule == 18 || Form1.AppModule == 19
                     || Form1.AppModule == 20)
                {
                    if (userInfo.Code != "ADMIN")
                    {
                        Form6 Frm6;
                        if (mydll.RIGHTS(userInfo.Code, Form1.AppAuthority, 0))
                        {
                            UserloginStatus = true;
                            Frm6 = new Form6();
                            Frm6.Text = menuMetni;
                            Frm6.ShowDialog();
                            Frm6.Dispose();
                            UserloginStatus = false;
                        }
                        else
                        {
                            MessageBox.Show(mydll.MessageShow(25, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }
                    }
                    else
                    {
                        MessageBox.Show(mydll.MessageShow(24, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }

                if (Form1.AppModule == 9)
                {
                    if (userInfo.Code != "ADMIN")
                    {
                        Form5 Frm5;
                        if (mydll.RIGHTS(userInfo.Code, Form1.AppAuthority, 0))
                        {
                            // WareBranch is set to -1 before Form5 opens.
                            Form1.WareBranch = -1;
                            UserloginStatus = true;
                            Frm5 = new Form5();
                            Frm5.ShowDialog();
                            Frm5.Dispose();
                            UserloginStatus = false;
                        }
                        else
                        {
                            MessageBox.Show(mydll.MessageShow(25, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }
                    }
                    else
                    {
                        MessageBox.Show(mydll.MessageShow(24, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }

                if (Form1.AppModule == 22)
                {
                    if (mydll.RIGHTS(userInfo.Code, Form1.AppAuthority, 0))
                    {
                        Form7 Frm7;
                        UserloginStatus = true;
                        Frm7 = new Form7();
                        Frm7.Text = menuMetni;
                        Frm7.ControlBox = false;
                        Frm7.MaximizeBox = false;
                        Frm7.MinimizeBox = false;
                        Frm7.ShowDialog();
                        Frm7.Dispose();
                        UserloginStatus = false;
                    }
                    else
                    {
                        MessageBox.Show(mydll.MessageShow(25, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }

                if (Form1.AppModule == 23)
                {
                    if (mydll.RIGHTS(userInfo.Code, Form1.AppAuthority, 0))
                    {
                        Form8 Frm8;
                        Frm8 = new Form8();
                        Frm8.ControlBox = true;
                        Frm8.MaximizeBox = false;
                        Frm8.MinimizeBox = false;
                        Frm8.Text = "Kullanıcı Şablonu / Yetkiler";
                        Frm8.ShowDialog();
                        Frm8.Dispose();
                    }
                    else
                    {
                        MessageBox.Show(mydll.MessageShow(25, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }

                if (Form1.AppModule == 24)
                {
                    if (mydll.RIGHTS(userInfo.Code, Form1.AppAuthority, 0))
                    {
                        Form9 Frm9;
                        Frm9 = new Form9();
                        Frm9.ControlBox = false;
                        Frm9.MaximizeBox = false;
                        Frm9.MinimizeBox = false;
                        Frm9.Text = "Çalışma Bilgileri";
                        Frm9.ShowDialog();
                        Frm9.Dispose();
                    }
                    else
                    {
                        MessageBox.Show(mydll.MessageShow(25, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }

                if (Form1.AppModule == 13)
                {
                    if (userInfo.Code != "ADMIN")
                    {
                        Form4 Frm4;
                        if (mydll.RIGHTS(userInfo.Code, Form1.AppAuthority, 0))
                        {
                            UserloginStatus = true;
                            Frm4 = new Form4();
                            Frm4.MaximizeBox = false;
                            Frm4.MinimizeBox = false;
                            Frm4.ShowDialog();
                            Frm4.Dispose();
                            UserloginStatus = false;
                        }
                        else
                        {
                            MessageBox.Show(mydll.MessageShow(25, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }
                    }
                    else
                    {
                        MessageBox.Show(mydll.MessageShow(24, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }

                if (Form1.AppModule == 28)
                {
                    if (mydll.RIGHTS(userInfo.Code, Form1.AppAuthority, 0))
                    {
                        Form10 Frm10;
                        UserloginStatus = true;
                        Frm10 = new Form10();
                        Frm10.ControlBox = false;
                        Frm10.MaximizeBox = false;
                        Frm10.MinimizeBox = false;
                        Frm10.ShowDialog();
                        Frm10.Dispose();
                        UserloginStatus = false;
                    }
                    else
                    {
                        MessageBox.Show(mydll.MessageShow(25, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                    // After Form10, rights and the status bar are reloaded whether or not the user
                    // had the right.
                    CyphCodeToTable();
                    statusBarAndDefinition();
                }

                if (Form1.AppModule == 30)
                {
                    if (mydll.RIGHTS(userInfo.Code, Form1.AppAuthority, 0))
                    {
                        // In automatic mode only message 26 is shown. In manual mode, rows held
                        // with STATUS -1 are set to 0, so the next polling cycle sends them.
                        if (BilgiGonderimSekli == "OTOMATIK")
                        {
                            MessageBox.Show(mydll.MessageShow(26, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }
                        if (BilgiGonderimSekli == "MANUEL")
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            mydll.PutDataTable("UPDATE BS_TRANSFER SET STATUS=0 WHERE STATUS=-1");
                            Cursor.Current = Cursors.Default;
                            iletme = true;
                            MessageBox.Show(mydll.MessageShow(27, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }

                    }
                    else
                    {
                        MessageBox.Show(mydll.MessageShow(25, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }

                if (Form1.AppModule == 31)
                {
                    if (mydll.RIGHTS(userInfo.Code, Form1.AppAuthority, 0))
                    {
                        if (BilgiAlimSekli == "OTOMATIK")
                        {
                            MessageBox.Show(mydll.MessageShow(26, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }
                        // In manual mode this sets cekme, so the polling thread starts pulling
                        // tables from its next cycle.
                        if (BilgiAlimSekli == "MANUEL")
                        {
                            cekme = true;
                            MessageBox.Show(mydll.MessageShow(30, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }
                    }
                    else
                    {
                        MessageBox.Show(mydll.MessageShow(25, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }

                if (Form1.AppModule == 25)
                {
                    if (mydll.RIGHTS(userInfo.Code, Form1.AppAuthority, 0))
                    {
                        PrinterDefined prtDefined;
                        prtDefined = new PrinterDefined();
                        prtDefined.MaximizeBox = false;
                        prtDefined.MinimizeBox = false;
                        prtDefined.Text = menuMetni;
                        prtDefined.ShowDialog();
                        prtDefined.Dispose();
                    }
                    else
                    {
                        MessageBox.Show(mydll.MessageShow(25, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }

                if (Form1.AppModule == 26)
                {
                    if (mydll.RIGHTS(userInfo.Code, Form1.AppAuthority, 0))
                    {
                        DefaultDesign ddesign;
                        ddesign = new DefaultDesign();
                        ddesign.MaximizeBox = false;
                        ddesign.MinimizeBox = false;
                        ddesign.Text = menuMetni;
                        ddesign.ShowDialog();
                        ddesign.Dispose();
                    }
                    else
                    {
                        MessageBox.Show(mydll.MessageShow(25, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }

                if (Form1.AppModule == 27)
                {
                    if (mydll.RIGHTS(userInfo.Code, Form1.AppAuthority, 0))
                    {
                        FormDesign fdesign;
                        fdesign = new FormDesign();
                        fdesign.MaximizeBox = false;
                        fdesign.MinimizeBox = false;
                        fdesign.Text = menuMetni;
                        fdesign.ShowDialog();
                        fdesign.Dispose();
                    }
                    else
                    {
                        MessageBox.Show(mydll.MessageShow(25, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }

                if (Form1.AppModule == 34 || Form1.AppModule == 35 || Form1.AppModule == 36)
                {
                    if (userInfo.Code != "ADMIN")
                    {
                        FormReport frmdesign;
                        if (mydll.RIGHTS(userInfo.Code, Form1.AppAuthority, 0))
                        {
                            UserloginStatus = true;
                            frmdesign = new FormReport();
                            frmdesign.Text = menuMetni;
                            frmdesign.ShowDialog();
                            frmdesign.Dispose();
                            UserloginStatus = false;
                        }
                        else
                        {
                            MessageBox.Show(mydll.MessageShow(25, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }
                    }
                    else
                    {
                        MessageBox.Show(mydll.MessageShow(24, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }

                if (Form1.AppModule == 37)
                {
                    if (userInfo.Code != "ADMIN")
                    {
                        FormRoute RouteForm;
                        if (mydll.RIGHTS(userInfo.Code, Form1.AppAuthority, 0))
                        {
                            RouteForm = new FormRoute();
                            RouteForm.MaximizeBox = false;
                            RouteForm.MinimizeBox = false;
                            RouteForm.Text = menuMetni;
                            RouteForm.ShowDialog();
                            RouteForm.Dispose();
                        }
                        else
                        {
                            MessageBox.Show(mydll.MessageShow(25, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }
                    }
                    else
                    {
                        MessageBox.Show(mydll.MessageShow(24, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }

                if (Form1.AppModule == 38)
                {
                    if (userInfo.Code != "ADMIN")
                    {
                        FormMessage MessageForm;
                        if (mydll.RIGHTS(userInfo.Code, Form1.AppAuthority, 0))
                        {
                            try
                            {
                                MessageForm = new FormMessage();
                                MessageForm.MaximizeBox = false;
                                MessageForm.MinimizeBox = false;
                                MessageForm.Text = menuMetni;
                                MessageForm.ShowDialog();
                                MessageForm.Dispose();
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else
                        {
                            MessageBox.Show(mydll.MessageShow(25, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }
                    }
                    else
                    {
                        MessageBox.Show(mydll.MessageShow(24, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }

				// Module 32 asks for confirmation with No as the default. It then stops through
				// ProgramClosing on a background thread, so the UI thread stays free to run the
				// Invoke calls that ProgramClosing makes.
				if (Form1.AppModule == 32)
				{
					if (MessageBox.Show(mydll.MessageShow(29, Language_id), "Dikkat", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						if (mydll.RIGHTS(userInfo.Code, Form1.AppAuthority, 0))
						{
							new Thread(new ThreadStart(this.ProgramClosing)) { IsBackground = true }.Start();
						}
						else
						{
							MessageBox.Show(mydll.MessageShow(25, Language_id), "Dikkat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
						}
					}
				}
            }
        }
        #endregion
        #region Menu E/O

        /// <summary>
        /// Maps the clicked button's index in toolBar1.Buttons: 0, 2 and 8 pass their Tag text to
        /// AfterSelect, and 6 shows the connection panel. Separators and the drop-down button leave
        /// the text empty, so AfterSelect then only asks for a login when nobody is logged in.
        /// </summary>
        private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            string Select_var = string.Empty;
            switch (toolBar1.Buttons.IndexOf(e.Button))
            {
                case 0:
                    Select_var = (string)e.Button.Tag;
                    break;
                case 2:
                    Select_var = (string)e.Button.Tag;
                    break;
                case 6:
                    panel2.Visible = true;
                    break;
                case 8:
                    Select_var = (string)e.Button.Tag;
                    break;
                case 11:
                    Select_var = (string)e.Button.Tag;
                    break;
            }
            AfterSelect(Select_var);
        }

        /// <summary>
        /// Each context menu handler passes its item's text, which MenuView set from the language
        /// table, so AfterSelect can map it back to a module.
        /// </summary>
        private void menuItem6_Click(object sender, EventArgs e)
        {
            AfterSelect(menuItem6.Text.Trim());
        }

        private void menuItem4_Click(object sender, EventArgs e)
        {
            AfterSelect(menuItem4.Text.Trim());
        }

        private void menuItem3_Click(object sender, EventArgs e)
        {
            AfterSelect(menuItem3.Text.Trim());
        }

        private void menuItem5_Click(object sender, EventArgs e)
        {
            AfterSelect(menuItem5.Text.Trim());
        }

        /// <summary>
        /// Closes the connection panel opened from toolbar button 6.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            panel2.Visible = false;
        }

        private void menuItem7_Click(object sender, EventArgs e)
        {
            AfterSelect(menuItem7.Text.Trim());
        }

        private void menuItem8_Click(object sender, EventArgs e)
        {
            AfterSelect(menuItem8.Text.Trim());
        }

        private void menuItem9_Click(object sender, EventArgs e)
        {
            AfterSelect(menuItem9.Text.Trim());
        }
        #endregion

        /// <summary>
        /// menuItem11 and menuItem12 take their texts from Langnr 30 and 31 in MenuView.
        /// </summary>
        private void menuItem11_Click(object sender, EventArgs e)
        {
            AfterSelect(menuItem11.Text.Trim());
        }

        private void menuItem12_Click(object sender, EventArgs e)
        {
            AfterSelect(menuItem12.Text.Trim());
        }

        /// <summary>
        /// MenuView does not set this item's text, so its designer text is what AfterSelect looks
        /// up.
        /// </summary>
        private void menuItem13_Click(object sender, EventArgs e)
        {
            AfterSelect(menuItem13.Text.Trim());
        }
        #endregion
	}
}
