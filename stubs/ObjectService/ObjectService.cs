// Stand-in for the object service that the handheld talks to at Global.serverIp, which is outside code that cannot be
// had here. A small working HTTP server on 127.0.0.1 with its own SQLite data file (schema: ObjectService.sql), doing
// the real work for exactly the calls Form1 makes: announcements (MESSAGES), table pages, change feeds, receipts
// (setmessage), remote queries (QUERY), documents sent by the device (CreateOrder) and full database downloads.
// Usage: mono Galravia.ObjectService.exe PORT DATAFILE UPLOADDIR
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Galravia.ObjectService
{
    public class ObjectService : IDisposable
    {
        private const string LongDate = "MM/dd/yyyy HH:mm:ss";
        private static readonly Dictionary<string, string[]> Feeds = new Dictionary<string, string[]>
        {
            { "_ITEMS", new[] { "ITEMS", "PRCLIST:CARDREF", "UNITBARCODE:ITEMREF", "ITMUNITA:ITEMREF", "INVDEF:ITEMREF" } },
            { "_CLCARD", new[] { "CLCARD" } },
            { "_CAMPAIGN", new[] { "CAMPAIGN", "CMPGNLINE:CAMPCARDREF" } },
            { "_NEWS", new[] { "BS_TERMINAL_NEWS" } },
            { "_ROUTE", new[] { "ROUTE", "ROUTETRS:ROUTEREF" } },
        };

        private readonly HttpListener listener = new HttpListener();
        private readonly SqliteConnection db;
        private readonly string uploadDir;

        public ObjectService(int port, string dataFile, string uploadDir)
        {
            this.uploadDir = uploadDir;
            db = new SqliteConnection("Data Source=" + dataFile);
            db.Open();
            Run(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(ObjectService).Assembly.Location), "ObjectService.sql")));
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static void Main(string[] args)
        {
            ObjectService service = new ObjectService(int.Parse(args[0]), args[1], args[2]);
            service.Start();
            Console.WriteLine("Nesne servisi http://127.0.0.1:" + args[0] + "/ adresinde çalışıyor.");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
            db.Close();
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    lock (db)
                        Answer(context);
                }
                catch (Exception ex)
                {
                    Reply(context, 500, Encoding.UTF8.GetBytes(ex.Message));
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string raw = context.Request.RawUrl;
            int q = raw.IndexOf('?');
            string path = Uri.UnescapeDataString(q < 0 ? raw : raw.Substring(0, q));
            Dictionary<string, string> args = new Dictionary<string, string>();
            if (q >= 0)
            {
                // The device does not encode its values: split only where a known name follows.
                foreach (string part in Regex.Split(raw.Substring(q + 1), "&(?=(?:mykey|progrestype|machine_id|Date|extraQuery|progresokey)=)"))
                {
                    int eq = part.IndexOf('=');
                    if (eq > 0)
                        args[part.Substring(0, eq)] = Uri.UnescapeDataString(part.Substring(eq + 1));
                }
            }

            if (path == "/mobile/getjsonresult")
                Json(context, Result(args));
            else if (path == "/mobile/setmessage")
                Json(context, new JObject { { "Data", Run("UPDATE ANNOUNCE SET STATUS='RECEIPT' WHERE MACHINE_ID=@m AND CONTENT=@c AND STATUS='READY'",
                    "@m", args["machine_id"], "@c", args["progrestype"]) > 0 ? "1" : "0" } });
            else if (path == "/api/send/CreateOrder" && context.Request.HttpMethod == "POST")
                Json(context, new JObject { { "Id", Store(new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd()) } });
            else if (path.StartsWith("/Upload/Windows/") && File.Exists(Path.Combine(uploadDir, Path.GetFileName(path))))
                Reply(context, 200, File.ReadAllBytes(Path.Combine(uploadDir, Path.GetFileName(path))));
            else
                Reply(context, 404, new byte[0]);
        }

        private JObject Result(Dictionary<string, string> args)
        {
            string type = args["progrestype"];
            JObject answer = new JObject { { "date_", DateTime.Now.ToString(LongDate, CultureInfo.InvariantCulture) } };
            if (type == "MESSAGES")
            {
                JArray data = Rows("SELECT CONTENT, STATUS, MOBILENR, MACHINE_ID AS MACHINEID, FIRMNR, FIRMDNMNR FROM ANNOUNCE WHERE MACHINE_ID=@m AND STATUS='READY'", null,
                    "@m", args["machine_id"]);
                foreach (JObject row in data)
                {
                    string content = (string)row["CONTENT"];
                    row["RECORDCOUNT"] = content == "FULLTABLES" ? 0 : Convert.ToInt32(Scalar("SELECT COUNT(*) FROM " + Table(content)));
                    if (content != "FULLTABLES")
                        foreach (string key in new[] { "MOBILENR", "MACHINEID", "FIRMNR", "FIRMDNMNR" })
                            row.Remove(key);
                }
                answer["Data"] = data;
            }
            else if (type == "QUERY")
            {
                JObject schema = new JObject();
                string sql = Regex.Replace(Regex.Replace(args["extraQuery"], @"\b\w+\.dbo\.", ""), @"\s+WITH\s*\(\s*NOLOCK\s*\)", "", RegexOptions.IgnoreCase);
                answer["Data"] = Rows(sql, schema);
                answer["Shema"] = schema;
            }
            else if (Feeds.ContainsKey(type))
            {
                string[] tables = Feeds[type];
                DateTime since = DateTime.ParseExact(args["Date"], LongDate, CultureInfo.InvariantCulture);
                JArray data = Rows("SELECT * FROM " + tables[0] + " WHERE CHANGEDATE > @d", null, "@d", since);
                foreach (JObject row in data)
                    for (int i = 1; i < tables.Length; i++)
                    {
                        string[] child = tables[i].Split(':');
                        row[child[0]] = Rows("SELECT * FROM " + child[0] + " WHERE " + child[1] + "=@r", null, "@r", (int)row["LOGICALREF"]);
                    }
                answer["Data"] = data;
            }
            else
            {
                Match page = Regex.Match(args.ContainsKey("extraQuery") ? args["extraQuery"] : "", @"BETWEEN\s+(\d+)\s+AND\s+(\d+)");
                answer["Data"] = Rows("SELECT * FROM (SELECT *, ROW_NUMBER() OVER (ORDER BY rowid) AS RowNum FROM " + Table(type) + ") WHERE RowNum BETWEEN @x AND @z", null,
                    "@x", page.Success ? int.Parse(page.Groups[1].Value) : 1, "@z", page.Success ? int.Parse(page.Groups[2].Value) : int.MaxValue);
            }
            return answer;
        }

        /// <summary>Stores a document the device sent; the same document twice is refused with 0.</summary>
        private long Store(string body)
        {
            JObject document = JObject.Parse(body);
            object[] key = { "@m", (string)document["MACHINE_ID"], "@t", (string)document["TABLE_NAME"], "@r", (int)document["LOGICALREF"] };
            if (Convert.ToInt32(Scalar("SELECT COUNT(*) FROM DOCUMENTS WHERE MACHINE_ID=@m AND TABLE_NAME=@t AND LOGICALREF=@r", key)) > 0)
                return 0;
            Run("INSERT INTO DOCUMENTS (MACHINE_ID, TABLE_NAME, LOGICALREF, BODY) VALUES (@m, @t, @r, @b)", key[0], key[1], key[2], key[3], key[4], key[5], "@b", body);
            return Convert.ToInt64(Scalar("SELECT last_insert_rowid()"));
        }

        /// <summary>A table of the service's data, named by the device; anything else is refused.</summary>
        private string Table(string name)
        {
            if (Convert.ToInt32(Scalar("SELECT COUNT(*) FROM sqlite_master WHERE type='table' AND name=@n AND name NOT IN ('ANNOUNCE', 'DOCUMENTS')", "@n", name)) == 0)
                throw new ArgumentException("Tablo yok: " + name);
            return "[" + name + "]";
        }

        private SqliteCommand Command(string sql, object[] parameters)
        {
            SqliteCommand command = db.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i + 1 < parameters.Length; i += 2)
                command.Parameters.Add(new SqliteParameter((string)parameters[i], parameters[i + 1]));
            return command;
        }

        private int Run(string sql, params object[] parameters)
        {
            return Command(sql, parameters).ExecuteNonQuery();
        }

        private object Scalar(string sql, params object[] parameters)
        {
            return Command(sql, parameters).ExecuteScalar();
        }

        /// <summary>Rows as the device parses them: dates MM/dd/yyyy, invariant numbers, images in base64.</summary>
        private JArray Rows(string sql, JObject schema, params object[] parameters)
        {
            JArray rows = new JArray();
            using (SqliteDataReader reader = Command(sql, parameters).ExecuteReader())
            {
                for (int i = 0; schema != null && i < reader.FieldCount; i++)
                {
                    string declared = reader.GetDataTypeName(i).ToLowerInvariant();
                    bool text = declared.Contains("char") || declared.Contains("text") || reader.GetFieldType(i) == typeof(string);
                    schema[reader.GetName(i)] = text ? (declared.Contains("(") ? declared.Substring(declared.IndexOf('(')).Insert(0, "nvarchar") : "nvarchar(255)") : declared + " NULL";
                }
                while (reader.Read())
                {
                    JObject row = new JObject();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        object value = reader.GetValue(i);
                        row[reader.GetName(i)] = value is DateTime ? ((DateTime)value).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) : value is DBNull ? JValue.CreateNull() : JToken.FromObject(value);
                    }
                    rows.Add(row);
                }
            }
            return rows;
        }

        private static void Json(HttpListenerContext context, JObject answer)
        {
            Reply(context, 200, Encoding.UTF8.GetBytes(answer.ToString(Formatting.None)));
        }

        private static void Reply(HttpListenerContext context, int status, byte[] body)
        {
            context.Response.StatusCode = status;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
