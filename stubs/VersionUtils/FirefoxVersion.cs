// Stand-in for the shared version utilities (VersionUtils.FirefoxVersion), from which the studio
// learns which Firefox is installed to pick the window classes of its pages (A/Signatures.cs).
// It reads the version Firefox's installer records in the registry (under Mono, Mono's registry
// store), HKLM\SOFTWARE\Mozilla\Mozilla Firefox, value CurrentVersion such as "3.6.28 (en-US)".
using System;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace VersionUtils
{
	public class FirefoxVersion
	{
		private const string FIREFOX_KEY = @"SOFTWARE\Mozilla\Mozilla Firefox";

		/// <summary>
		/// Null when no Firefox is recorded.
		/// </summary>
		public static Version GetFirefoxVersion()
		{
			using (RegistryKey oKey = Registry.LocalMachine.OpenSubKey(FIREFOX_KEY))
			{
				string strVersion = oKey == null ? null : oKey.GetValue("CurrentVersion") as string;
				if (strVersion == null)
					return null;
				Match m = Regex.Match(strVersion, @"^\d+(\.\d+){1,3}");
				return m.Success ? new Version(m.Value) : null;
			}
		}
	}
}
