// Stand-in for the VBScript engine coclass of Windows' Active Scripting (ActivScpLib.VBScriptEngine).
// It checks what a VBScript compile finds first in most scripts: unterminated strings and the block
// structure (If/End If, Sub/End Sub, Function/End Function, Property/End Property, Class/End Class,
// For/Next, Do/Loop, While/Wend, Select/End Select, With/End With, and Then after If).
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace ActivScpLib
{
	public class VBScriptEngine : ScriptEngine
	{
		/// <summary>Block keyword (lower case) to the words that close it.</summary>
		private static readonly Dictionary<string, string> s_mapCloser = new Dictionary<string, string>
		{
			{ "if", "End If" }, { "sub", "End Sub" }, { "function", "End Function" },
			{ "property", "End Property" }, { "class", "End Class" }, { "for", "Next" },
			{ "do", "Loop" }, { "while", "Wend" }, { "select", "End Select" }, { "with", "End With" }
		};

		private static readonly Regex s_rxThen = new Regex(@"\bthen\b", RegexOptions.IgnoreCase);

		/// <summary>One statement of a line, its string literals emptied, and where it starts.</summary>
		private class Statement
		{
			public string m_sText;
			public int m_nLine;
			public int m_nColumn;
		}

		protected override string Name
		{
			get { return "VBScript"; }
		}

		protected override bool FindFirstError(string sCode, out int nLine, out int nColumn, out string sDescription)
		{
			string[] arrLines = SplitLines(sCode);
			List<Statement> lstStatements = new List<Statement>();
			Statement oContinued = null;
			for (int i = 0; i < arrLines.Length; i++)
			{
				if (!SplitStatements(arrLines[i], i, lstStatements, ref oContinued, out nColumn))
				{
					nLine = i;
					sDescription = "Unterminated string constant";
					return true;
				}
			}

			Stack<string> stBlocks = new Stack<string>();
			foreach (Statement oStatement in lstStatements)
			{
				sDescription = CheckStatement(oStatement.m_sText, stBlocks);
				if (sDescription != null)
				{
					nLine = oStatement.m_nLine;
					nColumn = oStatement.m_nColumn;
					return true;
				}
			}
			if (stBlocks.Count > 0)
			{
				// The script ends inside a block: reported on the last line, after its text.
				nLine = arrLines.Length - 1;
				nColumn = arrLines[nLine].Length;
				sDescription = "Expected '" + s_mapCloser[stBlocks.Peek()] + "'";
				return true;
			}
			nLine = 0;
			nColumn = 0;
			sDescription = null;
			return false;
		}

		/// <summary>
		/// Cuts a line into its statements (split on ':', comments after ' or Rem dropped, string
		/// contents emptied). A line ending in " _" goes on in the next one. Returns false with the
		/// column of the opening quote when a string is not closed on its line.
		/// </summary>
		private static bool SplitStatements(string sLine, int nLine, List<Statement> lstStatements,
			ref Statement oContinued, out int nColumn)
		{
			StringBuilder sbText = new StringBuilder();
			int nStart = -1;
			int i = 0;
			nColumn = 0;
			while (i < sLine.Length)
			{
				char c = sLine[i];
				if (nStart < 0)
				{
					if (char.IsWhiteSpace(c))
					{
						i++;
						continue;
					}
					if (Regex.IsMatch(sLine.Substring(i), @"^rem(\s|$)", RegexOptions.IgnoreCase))
						break;
					nStart = i;
				}
				if (c == '"')
				{
					int nQuote = i;
					i++;
					while (true)
					{
						if (i >= sLine.Length)
						{
							nColumn = nQuote;
							return false;
						}
						if (sLine[i] == '"')
						{
							if (i + 1 < sLine.Length && sLine[i + 1] == '"')
							{
								i += 2;
								continue;
							}
							break;
						}
						i++;
					}
					sbText.Append("\"\"");
					i++;
					continue;
				}
				if (c == '\'')
					break;
				if (c == ':')
				{
					AddStatement(sbText, nLine, nStart, lstStatements, ref oContinued);
					nStart = -1;
					i++;
					continue;
				}
				sbText.Append(c);
				i++;
			}
			if (nStart >= 0)
			{
				string sText = sbText.ToString().TrimEnd();
				if (sText == "_" || sText.EndsWith(" _") || sText.EndsWith("\t_"))
				{
					// Line continuation: the statement goes on in the next line.
					sText = sText.Substring(0, sText.Length - 1);
					if (oContinued == null)
						oContinued = new Statement { m_sText = sText, m_nLine = nLine, m_nColumn = nStart };
					else
						oContinued.m_sText += " " + sText;
					return true;
				}
				AddStatement(sbText, nLine, nStart, lstStatements, ref oContinued);
			}
			return true;
		}

		private static void AddStatement(StringBuilder sbText, int nLine, int nStart, List<Statement> lstStatements,
			ref Statement oContinued)
		{
			Statement oStatement = oContinued ?? new Statement { m_sText = "", m_nLine = nLine, m_nColumn = nStart };
			oStatement.m_sText = (oStatement.m_sText + " " + sbText.ToString()).Trim();
			oContinued = null;
			sbText.Length = 0;
			if (oStatement.m_sText.Length > 0)
				lstStatements.Add(oStatement);
		}

		/// <summary>
		/// Opens or closes the block a statement starts or ends. Returns the error's description,
		/// or null when the statement fits the blocks open.
		/// </summary>
		private static string CheckStatement(string sText, Stack<string> stBlocks)
		{
			string[] arrWords = sText.ToLowerInvariant().Split(new char[] { ' ', '\t', '(' },
				System.StringSplitOptions.RemoveEmptyEntries);
			int nFirst = 0;
			// Public / Private [Default] in front of Sub, Function and Property.
			if (arrWords.Length > 1 && (arrWords[0] == "public" || arrWords[0] == "private"))
			{
				nFirst = 1;
				if (arrWords.Length > 2 && arrWords[1] == "default")
					nFirst = 2;
			}
			string sFirst = arrWords[nFirst];
			string sSecond = arrWords.Length > nFirst + 1 ? arrWords[nFirst + 1] : "";
			string sTop = stBlocks.Count > 0 ? stBlocks.Peek() : null;

			switch (sFirst)
			{
				case "if":
					Match oThen = s_rxThen.Match(sText);
					if (!oThen.Success)
						return "Expected 'Then'";
					// Only an If with nothing after Then opens a block.
					if (sText.Substring(oThen.Index + oThen.Length).Trim().Length == 0)
						stBlocks.Push("if");
					return null;
				case "elseif":
				case "else":
					return sTop == "if" ? null : "Expected statement";
				case "case":
					return sTop == "select" ? null : "Expected statement";
				case "sub":
				case "function":
				case "property":
				case "class":
				case "for":
				case "do":
				case "while":
				case "select":
				case "with":
					stBlocks.Push(sFirst);
					return null;
				case "next":
					return Close("for", stBlocks);
				case "loop":
					return Close("do", stBlocks);
				case "wend":
					return Close("while", stBlocks);
				case "end":
					if (sSecond == "if" || sSecond == "sub" || sSecond == "function" || sSecond == "property"
						|| sSecond == "class" || sSecond == "select" || sSecond == "with")
						return Close(sSecond, stBlocks);
					return "Syntax error";
			}
			return null;
		}

		/// <summary>Closes the innermost block, which must be the one named.</summary>
		private static string Close(string sKeyword, Stack<string> stBlocks)
		{
			if (stBlocks.Count == 0)
				return "Expected statement";
			if (stBlocks.Peek() != sKeyword)
				return "Expected '" + s_mapCloser[stBlocks.Peek()] + "'";
			stBlocks.Pop();
			return null;
		}
	}
}
