namespace SourceCodeEditor
{
	/// <summary>
	/// Language settings; the parameterless overload caches VBScript as the default.
	/// </summary>
	public sealed class LanguageDefinition
	{
		private static SyntaxSettings language;

		
		// get language based on internally-set setting
		public static SyntaxSettings getLanguage()
		{
			if (language == null) {
				language = SyntaxSettings.VBScript;
			}
			return language;
		}
		
		// get language based on the input parameter
		public static SyntaxSettings getLanguage(string language)
		{
			if (language == "VBScript") {
				return SyntaxSettings.VBScript;
			} else if (language == "JScript") {
				return SyntaxSettings.JScript;
			}
			// Any name other than "VBScript" or "JScript", compared case-sensitively, yields null.
			return null;
		}
	}
}
