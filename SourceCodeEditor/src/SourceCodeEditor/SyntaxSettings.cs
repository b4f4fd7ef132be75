namespace SourceCodeEditor
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Drawing;

	/// <summary>
	/// The words and colours of one script language: what is highlighted, which lines open and
	/// close blocks, which keywords indent and what closes them. Words are matched ignoring case.
	/// </summary>
	public class SyntaxSettings
	{
		/// <summary>Words coloured as keywords.</summary>
		public SyntaxList Keywords { get; private set; }

		/// <summary>Words that start a variable declaration.</summary>
		public SyntaxList VarDec { get; private set; }

		/// <summary>Words that start a function declaration; their colour is the declaration colour.</summary>
		public SyntaxList FuncDec { get; private set; }

		/// <summary>Words that, at the start of a line, open a block.</summary>
		public SyntaxList BlockKeywords { get; private set; }

		/// <summary>Words that, at the start of a line, close a block.</summary>
		public SyntaxList BlockEndKeywords { get; private set; }

		/// <summary>
		/// Words (regular expressions matched at the start of a line) after which Return indents the
		/// next line and adds the closing words.
		/// </summary>
		public SyntaxList IndentationKeywords { get; private set; }

		/// <summary>Each word of IndentationKeywords to the words (a string) that close its block.</summary>
		public Hashtable IndentationEndKeywords { get; private set; }

		/// <summary>What starts a comment that runs to the end of the line.</summary>
		public string Comment { get; private set; }

		public bool EnableIntegers { get; private set; }
		public bool EnableStrings { get; private set; }
		public bool EnableComments { get; private set; }
		public bool EnableMultiLineComment { get; private set; }
		public bool EnableDec { get; private set; }

		public Color IntegerColor { get; private set; }
		public Color StringColor { get; private set; }
		public Color CommentColor { get; private set; }

		private static SyntaxSettings s_oVBScript;
		private static SyntaxSettings s_oJScript;

		private SyntaxSettings()
		{
			EnableIntegers = true;
			EnableStrings = true;
			EnableComments = true;
			EnableDec = true;
			IntegerColor = Color.DarkMagenta;
			StringColor = Color.Brown;
			CommentColor = Color.Green;
			IndentationEndKeywords = new Hashtable();
		}

		private static SyntaxList MakeList(Color color, params string[] arrWords)
		{
			SyntaxList list = new SyntaxList();
			list.WordList = new List<string>(arrWords);
			list.WordColor = color;
			return list;
		}

		/// <summary>
		/// VBScript: ' comments, Dim/Const declarations, Sub/Function blocks.
		/// </summary>
		public static SyntaxSettings VBScript
		{
			get
			{
				if (s_oVBScript == null)
				{
					SyntaxSettings s = new SyntaxSettings();
					s.Comment = "'";
					s.Keywords = MakeList(Color.Blue,
						"And", "As", "ByRef", "ByVal", "Call", "Case", "Class", "Const", "Dim", "Do", "Each",
						"Else", "ElseIf", "Empty", "End", "Eqv", "Erase", "Error", "Exit", "Explicit", "False",
						"For", "Function", "Get", "Goto", "If", "Imp", "In", "Is", "Let", "Loop", "Me", "Mod",
						"New", "Next", "Not", "Nothing", "Null", "On", "Option", "Or", "Preserve", "Private",
						"Property", "Public", "ReDim", "Rem", "Resume", "Select", "Set", "Step", "Sub", "Then",
						"To", "True", "Until", "Wend", "While", "With", "Xor");
					s.VarDec = MakeList(Color.Blue, "Dim", "ReDim", "Const", "Private", "Public");
					s.FuncDec = MakeList(Color.DarkBlue, "Sub", "Function");
					s.BlockKeywords = MakeList(Color.Blue, "Sub", "Function", "If", "For", "Do", "While", "Select", "With");
					s.BlockEndKeywords = MakeList(Color.Blue, "End", "Next", "Loop", "Wend");
					// Whole words only: "Do" must not take "DoSomething" for a block.
					s.IndentationKeywords = MakeList(Color.Blue, @"Sub\b", @"Function\b", @"If\b", @"For\b", @"Do\b", @"While\b", @"Select\b", @"With\b");
					s.IndentationEndKeywords[@"Sub\b"] = "End Sub";
					s.IndentationEndKeywords[@"Function\b"] = "End Function";
					s.IndentationEndKeywords[@"If\b"] = "End If";
					s.IndentationEndKeywords[@"For\b"] = "Next";
					s.IndentationEndKeywords[@"Do\b"] = "Loop";
					s.IndentationEndKeywords[@"While\b"] = "Wend";
					s.IndentationEndKeywords[@"Select\b"] = "End Select";
					s.IndentationEndKeywords[@"With\b"] = "End With";
					s_oVBScript = s;
				}
				return s_oVBScript;
			}
		}

		/// <summary>
		/// JScript: // and /* */ comments, var declarations, function blocks closed by a brace.
		/// </summary>
		public static SyntaxSettings JScript
		{
			get
			{
				if (s_oJScript == null)
				{
					SyntaxSettings s = new SyntaxSettings();
					s.Comment = "//";
					s.EnableMultiLineComment = true;
					s.Keywords = MakeList(Color.Blue,
						"break", "case", "catch", "continue", "default", "delete", "do", "else", "false",
						"finally", "for", "function", "if", "in", "instanceof", "new", "null", "return",
						"switch", "this", "throw", "true", "try", "typeof", "var", "void", "while", "with");
					s.VarDec = MakeList(Color.Blue, "var");
					s.FuncDec = MakeList(Color.DarkBlue, "function");
					s.BlockKeywords = MakeList(Color.Blue, "function", "if", "for", "do", "while", "switch", "try", "with");
					s.BlockEndKeywords = MakeList(Color.Blue, "}");
					s.IndentationKeywords = MakeList(Color.Blue, @"function\b", @"if\b", @"for\b", @"do\b", @"while\b", @"switch\b", @"try\b", @"with\b");
					foreach (string sWord in s.IndentationKeywords.WordList)
					{
						s.IndentationEndKeywords[sWord] = "}";
					}
					s_oJScript = s;
				}
				return s_oJScript;
			}
		}
	}
}
