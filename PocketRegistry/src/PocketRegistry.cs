using System;

namespace PocketRegistry {
    /// <summary>
    /// Properies of a Registry key.
    /// </summary>
    public enum RegRoot : uint {
        /// <summary>
        /// The values are the native predefined key handles, so a root is cast straight to the
        /// native handle and to Microsoft.Win32.RegistryHive.
        /// </summary>
        HKEY_CLASSES_ROOT = 0x80000000,
        HKEY_CURRENT_USER = 0x80000001,
        HKEY_LOCAL_MACHINE = 0x80000002,
        HKEY_USERS = 0x80000003,
    }

    /// <summary>
    /// Registry type.
    /// </summary>
    public enum RegType {
        REG_DWORD = 4,
        /// <summary>
        /// RegType keeps the same numbers as the native REG_ constants, so a value can be compared
        /// directly with the type that RegQueryValueEx returns.
        /// </summary>
        REG_SZ = 1,
    }

    /// <summary>
    /// Class to acess the WindowsCE Registry
    /// </summary>
    public class CERegister {
        #region Win32 consts

        private const uint HKEY_CLASSES_ROOT = 0x80000000;
        private const uint HKEY_CURRENT_USER = 0x80000001;
        private const uint HKEY_LOCAL_MACHINE = 0x80000002;
        private const uint HKEY_USERS = 0x80000003;

        private const uint HKEY_PERFORMANCE_DATA = 0x80000004;
        private const uint HKEY_PERFORMANCE_TEXT = 0x80000050;
        private const uint HKEY_PERFORMANCE_NLSTEXT = 0x80000060;

        private const uint HKEY_CURRENT_CONFIG = 0x80000005;
        private const uint HKEY_DYN_DATA = 0x80000006;

        private const int REG_NONE = 0;
        private const int REG_SZ = 1;
        private const int REG_EXPAND_SZ = 2;
        private const int REG_BINARY = 3;
        private const int REG_DWORD_LITTLE_ENDIAN = 4;
        private const int REG_DWORD = 4;
        private const int REG_DWORD_BIG_ENDIAN = 5;
        private const int REG_LINK = 6;
        private const int REG_MULTI_SZ = 7;

        private const int ERROR_MORE_DATA = 234;

        #endregion

        #region Win32 Methods

        //close register key
        [System.Runtime.InteropServices.DllImport("coredll.dll")]
        private static extern int RegCloseKey(uint key);

        //creates a new register key
        [System.Runtime.InteropServices.DllImport("coredll.dll")]
        private static extern int RegCreateKeyEx(uint hKey, string lpSubKey, uint Reserved, string lpClass, uint dwOptions, uint samDesired, uint lpSecurityAttributes, ref uint phkResult, ref uint lpdwDisposition);

        //Retrieves the specified registry key from the Windows registry in the Microsoft recommended manner
        [System.Runtime.InteropServices.DllImport("coredll.dll")]
        private static extern int RegOpenKeyEx(uint hKey, string lpSubKey, uint ulOptions, uint samDesired, ref uint phkResult);

        //Stores in the register a value to the register key
        [System.Runtime.InteropServices.DllImport("coredll.dll")]
        private static extern int RegSetValueEx(uint hKey, string lpValueName, int Reserved, int dwType, byte[] lpData, int cbData);

        //Retrieves the type and data for the specified value name associated with an open registry key
        [System.Runtime.InteropServices.DllImport("coredll.dll")]
        private static extern unsafe int RegQueryValueEx(uint hKey, string lpValueName, uint lpReserved, out uint lpType, byte* lpData, ref uint lpcbData);

        //Removes a named value from the specified registry key
        [System.Runtime.InteropServices.DllImport("coredll.dll")]
        private static extern int RegDeleteValue(uint hKey, string lpValueName);

        //deletes sub key
        //WinCE Note: You cannot use RegDeleteKey to remove a key that has subkeys.
        [System.Runtime.InteropServices.DllImport("coredll.dll")]
        private static extern int RegDeleteKey(uint hKey, string lpSubKey);

        //write the content of this register key into the registry store
        [System.Runtime.InteropServices.DllImport("coredll.dll")]
        private static extern int RegFlushKey(uint hKey);

        #endregion

        #region Helper methods

        /// <summary>
        /// Serves the creation of a new key
        /// </summary>
        /// <param name="root">Root path</param>
        /// <param name="Path">File path in the root path</param>
        /// <returns>A uint the points to the key</returns>
        private static uint CreateKey(RegRoot root, string Path) {
            // The returned handle must be closed with RegCloseKey by the caller.
            uint hKey = 0;
            uint pos = 0;

            // The options, access mask and security attributes are all passed as 0. pos receives
            // the disposition, which tells whether the key was created or opened, and it is
            // dropped.
            int ret = RegCreateKeyEx((uint)root, Path, 0, String.Empty, 0, 0, 0, ref hKey, ref pos);
            if (ret != 0)
                throw new Exception("Can't create key");

            return hKey;
        }

        /// <summary>
        /// Serves the opening of a signle key from the registry
        /// </summary>
        /// <param name="root">Root path</param>
        /// <param name="Path">File path in the root</param>
        /// <returns>A uint that points to the key</returns> 
        private static uint OpenKey(RegRoot root, string Path) {
            uint hKey = 0;

            // On success the caller owns hKey and must release it with RegCloseKey.
            int ret = RegOpenKeyEx((uint)root, Path, 0, 0, ref hKey);
            if (ret != 0)
                throw new Exception("Can't open key");

            return hKey;
        }

        /// <summary>
        /// Serves the creation of a register value
        /// </summary>
        /// <param name="Key">Register key Handle</param>
        /// <param name="Name">Name of the register value</param>
        /// <param name="Value">Register value to set</param>
        /// <returns>A uint pointing to the key</returns>
        private static uint SetStringValue(uint Key, string Name, string Value) {
            //Convert Unicode string into ASCII bytes
            byte[] lpdata = System.Text.Encoding.ASCII.GetBytes(Value);

            // cbData is Value.Length, the count of chars. This matches the byte count only because
            // the ASCII encoding gives exactly one byte per char, and no terminating zero is
            // written.
            int ret = RegSetValueEx(Key, Name, 0, REG_SZ, lpdata, Value.Length);
            if (ret != 0)
                throw new Exception("Can't set value");

            return Key;
        }

        /// <summary>
        /// Serves the retrieval of the String content of a key
        /// </summary>
        /// <param name="Key">Registry key handle</param>
        /// <param name="Name">Name of the value</param>
        /// <returns>A string that contains the needed infos</returns>
        private static unsafe string GetStringValue(uint Key, string Name) {
            uint dwSize = 0, type = 0;

            char[] lpchars = null;

            // The first call passes a null buffer so that only the type and the byte size come
            // back. Its return code is not checked, because a nonzero code such as ERROR_MORE_DATA
            // can be expected from a size query.
            RegQueryValueEx(Key, Name, 0, out type, null, ref dwSize);
            // When the value is missing, type stays at its starting 0 and this throws. REG_SZ is
            // 1, so a missing value never gets past this check.
            if (type != (uint)RegType.REG_SZ)
                throw new Exception("The key is not of string value");

            byte[] lpdata = new byte[dwSize];

            // If dwSize is 0, lpdata is empty and taking &lpdata[0] throws
            // IndexOutOfRangeException before the native call.
            fixed (byte* lpdataptr = &lpdata[0]) {
                int ret = RegQueryValueEx(Key, Name, 0, out type, lpdataptr, ref dwSize);
                if (ret != 0)
                    throw new Exception("Can't get value");
            }

            // Each byte becomes one char, so a value stored as UTF-16 comes back with a zero char
            // after every ASCII letter, and any terminating zero bytes are kept. For example, "ab"
            // stored as 6 bytes gives 6 chars.
            lpchars = new char[dwSize];
            for (int i = 0; i < dwSize; i++)
                lpchars[i] = (char)lpdata[i];

            return new String(lpchars);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Method for reading String value from registry.
        /// </summary>
        /// <param name="root">Root key to search in</param>
        /// <param name="Path">Path to the key</param>
        /// <param name="Attr">Name of the attribute giving the value</param>
        public static string RegGetStringValue(RegRoot root, string Path, string Attr) {
            try {
                // The lookup goes under the hive that root names. A missing key makes OpenSubKey
                // return null, and the NullReferenceException on the next line is caught below, so
                // it also gives "".
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.RegistryKey.OpenBaseKey((Microsoft.Win32.RegistryHive)root, Microsoft.Win32.RegistryView.Default).OpenSubKey (Path)) {
                    // A value that exists but is not a string makes the cast throw, and that also
                    // ends in "". A missing value name gives null rather than "".
                    return (string)key.GetValue(Attr);
                }
            } catch (Exception) {
                return "";
            }
        }

        /// <summary>
        /// Method for setting String value to registry.
        /// </summary>
        /// <param name="root">Root key to search in</param>
        /// <param name="Path">Path to the key</param>
        /// <param name="Value">The value to set it to</param>
        /// <param name="Attr">Name of the attribute to set</param>
        public static void RegSetStringValue(RegRoot root, string Path, string Attr, string Value) {
            // Every failure is swallowed, so the caller cannot tell whether the value was stored.
            try {
                // The key goes under the hive that root names. CreateSubKey opens the key if it
                // already exists, so calling this again for the same path only overwrites the value.
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.RegistryKey.OpenBaseKey((Microsoft.Win32.RegistryHive)root, Microsoft.Win32.RegistryView.Default).CreateSubKey(Path))
                    key.SetValue(Attr, Value);
            } catch (Exception) {
            }
        }

        #endregion
    }
}
