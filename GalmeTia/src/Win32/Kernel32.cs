/*
 * Wraps a few kernel32 calls and turns a possibly shortened 8.3 path into its long form.
 * GetLongPath tries a fixed MAX_PATH buffer first and retries once, with the exact size the API
 * reports, when the first buffer is too small.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Win32
{
	#region "Kernel32"
	internal class Kernel32
	{
		public const int MAX_PATH = 260;

		[DllImport("Kernel32.dll", EntryPoint = "SetDllDirectory", CallingConvention = CallingConvention.Winapi, SetLastError = true)]
		public static extern bool SetDllDirectory(string lpPathName);

		[DllImport("kernel32.dll", EntryPoint = "Beep")]
		public static extern bool Beep(int freq, int duration);

		//******************************
		// API for remote memory handling
		[DllImport("kernel32.dll", EntryPoint = "VirtualAllocEx", CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr VirtualAllocEx(IntPtr hProcess, IntPtr lpAddress, int dwSize, uint flAllocationType, uint flProtect);

		[DllImport("kernel32.dll", EntryPoint = "VirtualFreeEx", CallingConvention = CallingConvention.StdCall)]
		public static extern bool VirtualFreeEx(IntPtr hProcess, IntPtr lpAddress, int dwSize, uint dwFreeType);

		[DllImport("kernel32.dll", EntryPoint = "ReadProcessMemory", CallingConvention = CallingConvention.StdCall)]
		public static extern bool ReadProcessMemory(IntPtr hProcess, IntPtr lpBaseAddress, [Out] byte[] lpBuffer, int dwSize, out IntPtr lpNumberOfBytesRead);

		[DllImport("kernel32.dll", EntryPoint = "GetLongPathNameW", CharSet = CharSet.Unicode)]
		public static extern uint GetLongPathNameW(string strShortPath, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder sbLongPath, uint nSize);

      //**********************************
      // returns the long form of the path name
      public static string GetLongPath(string strPath)
      {
         StringBuilder sbBuf = new StringBuilder(MAX_PATH);
         // GetLongPathNameW returns 0 on failure, the copied length without the terminator when
         // the buffer is large enough, or the required size including the terminator when it is
         // not.
         uint nLength = GetLongPathNameW(strPath, sbBuf, (uint)sbBuf.Capacity);
			if (nLength == 0)
				return strPath; // error occured. return path name as it is
			else if (nLength <= sbBuf.Capacity)
				return sbBuf.ToString(0, (int)nLength);
			else
			{
				// Example: a 300-character long path makes the first call return 301; the buffer
				// is rebuilt with capacity 301 and the second call returns 300.
				sbBuf = new StringBuilder((int)nLength);
				nLength = GetLongPathNameW(strPath, sbBuf, (uint)sbBuf.Capacity);
				if (nLength == 0)
					return strPath; // error occured. return path name as it is
				return sbBuf.ToString();
			}
      }
	}
	#endregion
}
