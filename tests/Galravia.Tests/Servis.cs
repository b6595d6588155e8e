/*
 * Runs an ObjectService on a free loopback port, with its database file in a new temp folder. It
 * opens a second SqlCe connection to that file so tests can seed and read server tables, and
 * points the device's ISSIP and MACHINEMAC settings at it. Dispose stops the service and closes
 * that connection.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Galravia.ObjectService;

namespace Galravia.Tests
{
    /// <summary>Test için boş bir loopback portunda başlatılan nesne servisi; cihaz ayarı ona yönlendirilir.</summary>
    internal sealed class Servis : IDisposable
    {
        public readonly string Adres;
        public readonly string Klasor = Path.Combine(Path.GetTempPath(), "galravia-servis-" + Guid.NewGuid().ToString("N"));
        private readonly ObjectService.ObjectService hizmet;
        private readonly SqlCeConnection veri;

        public Servis()
        {
            Directory.CreateDirectory(Klasor);
            // Port 0 lets the system pick a free port. The listener is stopped so the service can
            // bind the port that was read.
            TcpListener bos = new TcpListener(IPAddress.Loopback, 0);
            bos.Start();
            int port = ((IPEndPoint)bos.LocalEndpoint).Port;
            bos.Stop();
            hizmet = new ObjectService.ObjectService(port, Path.Combine(Klasor, "servis.db"), Klasor);
            hizmet.Start();
            veri = new SqlCeConnection("Data Source=" + Path.Combine(Klasor, "servis.db"));
            veri.Open();
            Adres = "127.0.0.1:" + port;
            Cihaz.Ayar("ISSIP", Adres);
            Cihaz.Ayar("MACHINEMAC", "MOBIL01");
        }

        public void Calistir(string sql)
        {
            new SqlCeCommand(sql, veri).ExecuteNonQuery();
        }

        public DataTable Oku(string sql)
        {
            DataTable dt = new DataTable();
            dt.Load(new SqlCeCommand(sql, veri).ExecuteReader());
            return dt;
        }

        public void Dispose()
        {
            hizmet.Dispose();
            veri.Close();
        }
    }
}
