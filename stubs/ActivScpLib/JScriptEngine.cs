// Stand-in for the JScript engine coclass of Windows' Active Scripting (ActivScpLib.JScriptEngine).
// The parsing is handed to the Acornima JavaScript parser, set to ECMAScript 5, the language
// level JScript scripts are written in.
using Acornima;

namespace ActivScpLib
{
	public class JScriptEngine : ScriptEngine
	{
		protected override string Name
		{
			get { return "JScript"; }
		}

		protected override bool FindFirstError(string sCode, out int nLine, out int nColumn, out string sDescription)
		{
			nLine = 0;
			nColumn = 0;
			sDescription = null;
			try
			{
				new Parser(new ParserOptions { EcmaVersion = EcmaVersion.ES5 }).ParseScript(sCode);
				return false;
			}
			catch (ParseErrorException e)
			{
				// The parser counts lines from one, Active Scripting from zero.
				nLine = e.LineNumber > 0 ? e.LineNumber - 1 : 0;
				nColumn = e.Column;
				sDescription = e.Description;
				return true;
			}
		}
	}
}
