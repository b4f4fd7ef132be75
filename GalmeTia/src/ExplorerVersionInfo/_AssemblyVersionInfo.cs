/*
 * Sets the assembly and file versions, and exposes public static version fields that callers read
 * directly without creating an instance.
 */
using System.Reflection;

[assembly: AssemblyVersion("8.2.2.189")]
[assembly: AssemblyFileVersion("8.2.2.189")]

namespace ExplorerVersionInfo
{
	public class Version
	{
		/// <summary>
		/// These fields are separate from the assembly attributes; changing one does not change the
		/// other.
		/// </summary>
		public static string versionString = "8.2-3B";
		public static double doubleValue = 8.2;
		public static string buildString = "154";
		public static string localizationString = "ENU";
		public static string levelString = "";

		public Version()
		{
		}
	}

	public class FipsVersion
	{
		public static string fipsString = "";

		public FipsVersion()
		{
		}
	}
}
