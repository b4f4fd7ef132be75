// Stand-in for the interfaces of Windows' Active Scripting interop library ActivScpLib: the
// script site a host implements, the error an engine reports through it, and the two engine
// interfaces the script checker calls. They are plain managed interfaces; the engines beside
// them (VBScriptEngine, JScriptEngine) are managed classes, not COM objects.
using System;

namespace ActivScpLib
{
	/// <summary>
	/// Script states an engine passes to IActiveScriptSite.OnStateChange. The engines here never
	/// change state (they only parse), so no state is named.
	/// </summary>
	public enum tagSCRIPTSTATE
	{
	}

	/// <summary>
	/// The host's side of a script engine: the engine calls back through it, above all to report
	/// an error with OnScriptError.
	/// </summary>
	public interface IActiveScriptSite
	{
		void GetLCID(out uint id);
		void GetItemInfo(string pstrName, uint dwReturnMask, out object item, out Type ppti);
		void GetDocVersionString(out string v);
		void OnScriptTerminate(ref object result, ref stdole.EXCEPINFO info);
		void OnStateChange(tagSCRIPTSTATE state);
		void OnScriptError(IActiveScriptError err);
		void OnEnterScript();
		void OnLeaveScript();
	}

	/// <summary>
	/// One error found in a script: its texts, its place and the source line it is on.
	/// </summary>
	public interface IActiveScriptError
	{
		/// <summary>Fills the source and description of the error.</summary>
		void RemoteGetExceptionInfo(ref stdole.EXCEPINFO pexcepinfo);
		/// <summary>Gives the source cookie, the zero-based line and the zero-based column.</summary>
		void GetSourcePosition(out uint pdwSourceContext, out uint pulLineNumber, out int plCharacterPosition);
		/// <summary>Gives the text of the line the error is on.</summary>
		void GetSourceLineText(out string pbstrSourceLine);
	}

	/// <summary>
	/// An engine: the host hands it its site first.
	/// </summary>
	public interface IActiveScript
	{
		void SetScriptSite(IActiveScriptSite pass);
	}

	/// <summary>
	/// Parses script text into an engine. A syntax error is reported through the site's
	/// OnScriptError and the call then fails with a COMException.
	/// </summary>
	public interface IActiveScriptParse32
	{
		void ParseScriptText(string pstrCode, string pstrItemName, object punkContext, string pstrDelimiter,
			uint dwSourceContextCookie, uint ulStartingLineNumber, uint dwFlags, IntPtr pvarResult,
			ref stdole.EXCEPINFO pexcepinfo);
	}
}
