// Stand-in for the handheld's UHF RFID reader (RFID_UHF_Net), a device this machine does not have. The "port" that the
// program opens names a text file: each non-empty line is the code of one tag in range of the reader.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RFID_UHF_Net
{
    public class UhfReader
    {
        private string port;

        public bool Open(string port)
        {
            this.port = port;
            return File.Exists(port);
        }

        /// <summary>The tags in range now.</summary>
        public List<string> Inventory()
        {
            return File.ReadAllLines(port).Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
        }

        public void Close()
        {
            port = null;
        }
    }
}
