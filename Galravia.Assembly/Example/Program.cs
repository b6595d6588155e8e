/*
 * Console example that passes the two command-line arguments to a CSample.Baslangic login and
 * prints, one per line, the login result, the connection check and two query results, the second
 * limited to doSalesInvoice.
 */
using System;
using Galravia.Assembly;

namespace Galravia.Assembly.Example
{
    /// <summary>
    /// Örnek: kullanıcı adı ve şifre ile giriş yapar, bağlantı ve sorgu cevaplarını yazar.
    /// Kullanım: Galravia.Assembly.Example.exe KULLANICI SIFRE
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Any argument count other than two prints the usage line and ends with exit code 1.
            if (args.Length != 2)
            {
                Console.WriteLine("Kullanım: Galravia.Assembly.Example.exe KULLANICI SIFRE");
                return 1;
            }
            CSample.Baslangic baslangic = new CSample.Baslangic();
            CSample.IBaslangic giris = baslangic;
            CSample.IDiger diger = baslangic;
            Console.WriteLine("UserLogin: " + giris.UserLogin(args[0], args[1]));
            Console.WriteLine("IsConnect: " + giris.IsConnect());
            Console.WriteLine("Query: " + diger.Query());
            Console.WriteLine("Query(doSalesInvoice): " + diger.Query(CSample.DataObjectType.doSalesInvoice));
            return 0;
        }
    }
}
