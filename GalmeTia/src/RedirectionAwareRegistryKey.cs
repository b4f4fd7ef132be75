/*
 * Wraps the Win32 registry calls in advapi32 so HKLM or HKCU subkeys can be opened read-only,
 * optionally in the 64-bit view even from a 32-bit process, and their string or DWORD values read.
 * One key handle is held at a time: LoadSubKey closes any previous handle first, the ReadValue
 * overloads fail while no key is open, and Dispose closes the handle, so callers wrap it in using
 * blocks.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace GalmeTia {
    class RedirectionAwareRegistryKey : IDisposable {
        const int NONE = 0;
        const int KEY_WOW64_64KEY = 256;
        const int KEY_WOW64_32KEY = 512;
        const int KEY_READ = 131097;

        [DllImport("advapi32.dll", CharSet = CharSet.Auto)]
        static extern int RegOpenKeyEx(UIntPtr hKey, string subKey, int ulOptions, int samDesired, out UIntPtr hkResult);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern int RegCloseKey(UIntPtr hKey);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode, EntryPoint = "RegQueryValueExW")]
        static extern int RegQueryValueExInt(UIntPtr hKey, string lpValueName, int lpReserved, out UInt32 lpType, out int lpData, ref UInt32 lpcbData);
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode, EntryPoint = "RegQueryValueExW")]
        static extern int RegQueryValueExString(UIntPtr hKey, string lpValueName, int lpReserved, out UInt32 lpType, StringBuilder lpData, ref UInt32 lpcbData);

        public static readonly UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr(0x80000002u);
        public static readonly UIntPtr HKEY_CURRENT_USER = new UIntPtr(0x80000001u);

        /// <summary>
        /// Zero means no key is open; every member tests this before using the handle.
        /// </summary>
        private UIntPtr hKey = new UIntPtr(0);

        public bool LoadSubKey(UIntPtr scope, string subKey, bool disableRedirection) {
            // If the previous handle cannot be closed, no new key is opened and false is returned.
            if (Close()) {
                // Requesting the 64-bit view bypasses WOW64 redirection; otherwise the process's
                // default view is used.
                int disReg = (disableRedirection)?KEY_WOW64_64KEY:NONE;
                // RegOpenKeyEx returns 0 on success; any other result makes LoadSubKey return
                // false.
                return RegOpenKeyEx(scope, subKey, 0, (KEY_READ|disReg), out hKey) == 0;
            } else {
                return false;
            }
        }

        public bool ReadValue(string valueName, out string value) {
            if (hKey.ToUInt32() != 0) {
                UInt32 type;
                // cbData counts bytes, so with the wide-character call a value longer than 1024
                // bytes makes the query fail, and the method returns false with "".
                UInt32 cbData = 1024;
                StringBuilder data = new StringBuilder((int)cbData) ;
                if (RegQueryValueExString(hKey, valueName, 0, out type, data, ref cbData) == 0) {
                    value = data.ToString();
                    return true;
                }
            }
            value = "";
            return false;
        }

        public bool ReadValue(string valueName, out int value) {
            if (hKey.ToUInt32() != 0) {
                UInt32 type;
                // A 4-byte buffer: a larger value makes the query fail, giving false and 0.
                UInt32 cbData = sizeof(Int32);
                if (RegQueryValueExInt(hKey, valueName, 0, out type, out value, ref cbData) == 0) {
                    return true;
                }
            }
            value = 0;
            return false;
        }

        public bool Close() {
            if(hKey.ToUInt32() != 0) {
                // The handle is zeroed only if closing succeeds; the return value tells whether no
                // handle remains.
                if(RegCloseKey(hKey) == 0) {
                    hKey = new UIntPtr(0);
                }
            }
            return (hKey.ToUInt32() == 0);
        }
        void IDisposable.Dispose() {
            Close();
        }
    }
}
