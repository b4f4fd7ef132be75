// Stand-in for stdole.EXCEPINFO, the OLE automation exception record of Windows' stdole interop
// library. Only the two texts the script checker reads are kept: the engine fills them in when it
// reports a syntax error.
namespace stdole
{
	/// <summary>
	/// Exception information handed back by a script engine.
	/// </summary>
	public struct EXCEPINFO
	{
		/// <summary>Who raised the error, e.g. "VBScript compilation error".</summary>
		public string bstrSource;
		/// <summary>What went wrong, e.g. "Expected 'End If'".</summary>
		public string bstrDescription;
	}
}
