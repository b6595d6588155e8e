/*
 * Command-line example for CERegister that works under HKEY_CURRENT_USER and returns exit code 0
 * on set or get. Any other argument shape prints usage and returns 1.
 */
using System;
using PocketRegistry;

namespace PocketRegistry.Example
{
    /// <summary>
    /// Örnek: "set YOL AD DEGER" bir metin değeri yazar, "get YOL AD" okur.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // The count is checked together with the verb, so "set" with only three arguments
            // falls through to the usage line.
            if (args.Length == 4 && args[0] == "set")
            {
                CERegister.RegSetStringValue(RegRoot.HKEY_CURRENT_USER, args[1], args[2], args[3]);
                return 0;
            }
            if (args.Length == 3 && args[0] == "get")
            {
                Console.WriteLine(CERegister.RegGetStringValue(RegRoot.HKEY_CURRENT_USER, args[1], args[2]));
                return 0;
            }
            Console.WriteLine("Kullanım: PocketRegistry.Example.exe set YOL AD DEGER | get YOL AD");
            return 1;
        }
    }
}
