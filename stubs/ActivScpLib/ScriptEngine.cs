// Stand-in for the engine side of Windows' Active Scripting (ActivScpLib): what the VBScript and
// JScript engines do when a host hands them a site and parses script text into them. Scripts are
// only parsed, never run: the first syntax error found goes to the site's OnScriptError and the
// parse call then fails with a COMException, as a Windows engine does.
using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace ActivScpLib
{
	/// <summary>
	/// What the two engines share: the site, and the reporting of the first syntax error.
	/// </summary>
	public abstract class ScriptEngine : IActiveScript, IActiveScriptParse32
	{
		/// <summary>HRESULT of a parse whose error was already reported to the site.</summary>
		private const int SCRIPT_E_REPORTED = unchecked((int)0x80020101);

		private IActiveScriptSite m_oSite;

		public void SetScriptSite(IActiveScriptSite pass)
		{
			m_oSite = pass;
		}

		public void ParseScriptText(string pstrCode, string pstrItemName, object punkContext, string pstrDelimiter,
			uint dwSourceContextCookie, uint ulStartingLineNumber, uint dwFlags, IntPtr pvarResult,
			ref stdole.EXCEPINFO pexcepinfo)
		{
			string sCode = pstrCode ?? "";
			int nLine, nColumn;
			string sDescription;
			if (!FindFirstError(sCode, out nLine, out nColumn, out sDescription))
				return;

			string[] arrLines = SplitLines(sCode);
			ScriptError oError = new ScriptError();
			oError.m_sSource = Name + " compilation error";
			oError.m_sDescription = sDescription;
			oError.m_nSourceContext = dwSourceContextCookie;
			oError.m_nLine = (uint)nLine + ulStartingLineNumber;
			oError.m_nColumn = nColumn;
			oError.m_sLineText = nLine < arrLines.Length ? arrLines[nLine] : "";

			pexcepinfo.bstrSource = oError.m_sSource;
			pexcepinfo.bstrDescription = oError.m_sDescription;
			if (m_oSite != null)
				m_oSite.OnScriptError(oError);
			throw new COMException(sDescription, SCRIPT_E_REPORTED);
		}

		/// <summary>The language name used in the error's source text.</summary>
		protected abstract string Name { get; }

		/// <summary>
		/// Looks for the first syntax error; the line and column are zero-based.
		/// </summary>
		protected abstract bool FindFirstError(string sCode, out int nLine, out int nColumn, out string sDescription);

		/// <summary>Splits on \r\n, \n and \r, the line ends both languages know.</summary>
		protected static string[] SplitLines(string sCode)
		{
			return Regex.Split(sCode, "\r\n|\n|\r");
		}

		/// <summary>
		/// The error an engine hands to the site.
		/// </summary>
		private class ScriptError : IActiveScriptError
		{
			internal string m_sSource;
			internal string m_sDescription;
			internal uint m_nSourceContext;
			internal uint m_nLine;
			internal int m_nColumn;
			internal string m_sLineText;

			public void RemoteGetExceptionInfo(ref stdole.EXCEPINFO pexcepinfo)
			{
				pexcepinfo.bstrSource = m_sSource;
				pexcepinfo.bstrDescription = m_sDescription;
			}

			public void GetSourcePosition(out uint pdwSourceContext, out uint pulLineNumber, out int plCharacterPosition)
			{
				pdwSourceContext = m_nSourceContext;
				pulLineNumber = m_nLine;
				plCharacterPosition = m_nColumn;
			}

			public void GetSourceLineText(out string pbstrSourceLine)
			{
				pbstrSourceLine = m_sLineText;
			}
		}
	}
}
