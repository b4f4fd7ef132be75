/*
 * Groups smaller interop declarations: handle closing, module path lookup, WOW task enumeration,
 * process opening and reading a file's version resource. CVersion holds the only logic:
 * GetFileVersion loads the whole version block once, GetTranslationUnits lists its language and
 * code-page pairs, and GetValue looks up one string under a chosen pair, so a caller gets a pair
 * first and then asks for values.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Diagnostics;
namespace Win32
{
	#region "Win32Common"
	internal class Win32Common
	{
		[DllImport("kernel32.dll", EntryPoint = "CloseHandle", CallingConvention = CallingConvention.StdCall)]
		public static extern int CloseHandle(IntPtr h);
	}
	#endregion

	#region "PSApi"
	internal class PSApi
	{
		[DllImport("Psapi.dll", EntryPoint = "GetModuleFileNameExW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern int GetModuleFileNameEx(IntPtr hProcess, IntPtr hModule, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder strFileName, int nBufSize);
   }
   #endregion

	#region "EntryPoint/WOW"
	internal class VdmDbg
	{
		/// <summary>
		/// Callback invoked for each 16-bit task VDMEnumTaskWOWEx reports, with the module name,
		/// file name and the caller's argument.
		/// </summary>
		public delegate bool GetTaskInfo(IntPtr pThreadId, UIntPtr hMod16, UIntPtr hTask16, [MarshalAs(UnmanagedType.LPStr)] string strModName, [MarshalAs(UnmanagedType.LPStr)] string strFileName, IntPtr pCallBackArg);

		[DllImport("VDMDBG.dll", EntryPoint = "VDMEnumTaskWOWEx", CharSet = CharSet.Auto)]
		public static extern int VDMEnumTaskWOWEx(IntPtr hProcess, GetTaskInfo pFunc, IntPtr pCallBackArg);
	}
	#endregion "EntryPoint/WOW"

	#region "Process"
	internal class CProcess
	{
		#region "Enums"

		public enum ProcessAccessFlags : uint
		{
			STANDARD_RIGHTS_REQUIRED = 0x000F0000,
			SYNCHRONIZE = 0x00100000,
			/// <summary>
			/// Combines the standard required rights, SYNCHRONIZE and all twelve low specific-right
			/// bits (0xFFF).
			/// </summary>
			PROCESS_ALL_ACCESS = (STANDARD_RIGHTS_REQUIRED | SYNCHRONIZE) | 0xFFF
		}
		#endregion "Enums"

		[DllImport("kernel32.dll", EntryPoint = "OpenProcess", CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr OpenProcess(uint nAccess, int bInherit, int nPid);
   }
	#endregion "Process"

	#region "VersionInfo"
	internal class CVersion
	{
		/// <summary>
		/// Raw version resource block; VerQueryValue returns pointers into it, so it must stay
		/// alive while those pointers are read.
		/// </summary>
		private byte[] m_lpBlock;

		[DllImport("Version.dll", EntryPoint = "GetFileVersionInfoSizeW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern int GetFileVersionInfoSize(string strFileName, out int nHandle);


		[DllImport("Version.dll", EntryPoint = "GetFileVersionInfoW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern int GetFileVersionInfo(string strFileName, int nIgnored, int nLen, byte[] pArray);

		[DllImport("Version.dll", EntryPoint = "VerQueryValueW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern int VerQueryByteValue(byte[] lpBlock, string strBlock, out IntPtr strBuff, out int nBuffSize);

		public static CVersion GetFileVersion(string strFileName)
		{
			int nNull = 0;
			//Determine if there is any version information 
			int nSize = GetFileVersionInfoSize(strFileName, out nNull);
			// A zero size means the file has no version resource or cannot be read; a zero return
			// from GetFileVersionInfo likewise means failure, and both give null.
			if (nSize == 0)
				return null;

			//retrieve version info
			byte[] lpBlock = new byte[nSize];
			if (GetFileVersionInfo(strFileName, 0, nSize, lpBlock) == 0)
			{
				//no version info
				return null;
			}

			//create version info object
			return new CVersion(lpBlock);
		}
		private CVersion(byte[] lpBlock)
		{
			m_lpBlock = lpBlock;
		}

		public struct LangAndCodePage
		{
			public ushort wLangId;
			public ushort wCodePage;
		}

		public LangAndCodePage[] GetTranslationUnits()
		{
			int nBuffSize = 0;
			IntPtr lpUnits = IntPtr.Zero;
			// nBuffSize starts at 0, so if the query writes nothing the size test returns null.
			VerQueryByteValue(m_lpBlock, "\\VarFileInfo\\Translation", out lpUnits, out nBuffSize);

			if (nBuffSize < 4)
				return null;

			byte[] tmp = new byte[nBuffSize];
			Marshal.Copy(lpUnits, tmp, 0, nBuffSize);


			//ensure nBuffSize is multiple of 4
			nBuffSize = (nBuffSize / 4) * 4;


			// Each entry is 4 bytes, so a trailing partial entry is dropped (e.g. 10 bytes give 8
			// and two entries); the copy above used the untruncated size.
			LangAndCodePage[] lang_units = new LangAndCodePage[nBuffSize / 4];

			for (int i = 0; i < nBuffSize; i += 4)
			{
				// Within each 4-byte entry the first two bytes are the language id and the next
				// two the code page, read in the machine's byte order.
				lang_units[i / 4].wLangId = BitConverter.ToUInt16(tmp, i);
				lang_units[i / 4].wCodePage = BitConverter.ToUInt16(tmp, i + 2);
			}

			return lang_units;
		}

		public string GetValue(LangAndCodePage lp, string strId)
		{
			StringBuilder sbBuff = new StringBuilder(256);
			sbBuff.Append("\\StringFileInfo\\");
			// Both parts are formatted as four uppercase hex digits, e.g. language 0x1234 with
			// code page 0x00AB gives \StringFileInfo\123400AB\ followed by strId.
			sbBuff.Append(lp.wLangId.ToString("X04"));
			sbBuff.Append(lp.wCodePage.ToString("X04"));
			sbBuff.Append("\\");
			sbBuff.Append(strId);

			int nBuffSize = 0;
			IntPtr lpVersion = IntPtr.Zero;
			VerQueryByteValue(m_lpBlock, sbBuff.ToString(), out lpVersion, out nBuffSize);
			if (nBuffSize <= 0)
				return null;

			// For string values the reported size counts UTF-16 characters including the
			// terminator, hence two bytes per character; for example, "1.0" reports 4, so 8 bytes
			// are copied.
			byte[] buff = new byte[nBuffSize * 2];
			Marshal.Copy(lpVersion, buff, 0, buff.Length);

			byte[] utf8 = System.Text.Encoding.Convert(System.Text.Encoding.Unicode, System.Text.Encoding.UTF8, buff);
			int nCount = System.Text.Encoding.UTF8.GetCharCount(utf8, 0, utf8.Length);
			if (nCount == 0)
				return null;

			char[] uchBuff = new char[nCount];
			System.Text.Encoding.UTF8.GetChars(utf8, 0, utf8.Length, uchBuff, 0);

			// Drops the last character, the terminator counted in nBuffSize, so "1.0\0" returns
			// "1.0".
			return new string(uchBuff, 0, uchBuff.Length - 1);
		}
	}
	#endregion
}
