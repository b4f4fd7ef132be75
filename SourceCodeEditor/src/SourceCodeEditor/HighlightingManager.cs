/*
 * Colours syntax in the editor's rich text by selecting ranges and setting their colour, using
 * regexes built from the editor's Language settings. Each TextChanged first redraws the error-line
 * highlight, then recolours one of three ranges depending on how much the text length and line
 * count changed: the lines between the previous and current caret, every line, or just the current
 * line. Every line goes through ProcessLine, which resets it to black and applies each enabled
 * regex through ProcessRegex. The caret position, line count and text stored at the end of each
 * change are what the next change is compared with.
 */
namespace SourceCodeEditor
{
	using SourceCodeEditor.ScriptUtils;
	using System;
	using System.Drawing;
	using System.Text.RegularExpressions;
	
	public class HighlightingManager
	{
		/// <summary>
		/// Caret offset saved after each change; ProcessChangedLines uses it as the start of the
		/// range that was just inserted.
		/// </summary>
		private int caretPosition;
		
		private Regex keywordsRegexp;
		/// <summary>
		/// Line count after the last change, compared with the new count to tell whether lines were
		/// added or removed.
		/// </summary>
		private int prevNumLines;
		
		private Regex typeNamesRegexp;
		
		private Regex stringsRegexp;
		
		private Regex numbersRegexp;
		
		private Regex multiLineCommentRegexp;
		
		private Regex commentsRegexp;
		
		private Regex varFuncDecRegexp;
		
		// If true, highlighting will be suppressed
		public bool SuppressHightlighting
		{
			get;
			set;
		}
		
		private ScriptEditorControl scriptEditorControl;
		
		// Holds the text used in the internal text change processing and highlighting
		private string processedText = string.Empty;

		// Default constructor
		public HighlightingManager(ScriptEditorControl scriptEditorControl)
		{
			this.scriptEditorControl = scriptEditorControl;
			
			// Compile regular expressions and more
			CompileRegexps();
			
			// Initialize event handlers
			scriptEditorControl.TextChanged += ScriptEditorUtils.EventHandlerWrapper(s_TextChanged);
			
		}
		
		private void scriptEditorControl_PasteOccurred()
		{
			DoErrorHighlighting();
			ProcessAllLines();
		}

		#region TextChanged
		private void s_TextChanged(object sender, EventArgs e)
		{
			using (ScriptEditorUtils.SuspendLayout(scriptEditorControl)) {
				DoErrorHighlighting();
				// A change of more than three characters that added lines, such as pasting 20
				// characters over 2 lines, recolours only the lines from the old caret to the new
				// one; a one-character edit falls through to the current line alone.
				if (Math.Abs(processedText.Length - scriptEditorControl.Text.Length) > 3 &&
				    scriptEditorControl.Lines.Length > prevNumLines) {
					ProcessChangedLines();
				} else if (Math.Abs(processedText.Length - scriptEditorControl.Text.Length) > 3 &&
				           scriptEditorControl.Lines.Length < prevNumLines) {
					// A larger change removed lines, so highlight the
					// entire contents again.
					ProcessAllLines();
				} else {
					DoHighlighting();
				}
				
				// Set current text for future processing
				processedText = scriptEditorControl.Text;				
				
			}
			
			// Other cleanup
			caretPosition = scriptEditorControl.SelectionStart;
			// Both values are stored only after highlighting because ProcessChangedLines reads
			// them as the state before the next change.
			prevNumLines = scriptEditorControl.Lines.Length;
		}
		#endregion
		
		#region ProcessChangedLines
		/// <summary>
		/// Determines the indices of affected lines, then passes them to
		/// ProcessLines(), which performs the actual highlighting
		/// </summary>
		private void ProcessChangedLines()
		{
			int index1, index2;
			
			// The range runs from the caret before the change to the caret after it, so it covers
			// text inserted at the caret.
			index1 = caretPosition;
			index2 = scriptEditorControl.SelectionStart;
			
			// Nothing is done if the old caret lies past the end of the text or the caret didn't
			// move forward.
			if (index1 > scriptEditorControl.TextLength ||
			    index2 <= index1) {
				return;
			}
			
			int line1 = scriptEditorControl.GetLineFromCharIndex(index1);
			int line2 = scriptEditorControl.GetLineFromCharIndex(index2);
			
			ProcessLines(line1, line2);
		}
		#endregion
		
		private void DoErrorHighlighting()
		{
			// The static flag is shared by all instances; IndentationManager clears it while Tab
			// indentation edits the text.
			if (!bCheckEnabled) {
				return;
			}
			using (ScriptEditorUtils.SuspendLayout(scriptEditorControl)) {
				// All highlights are cleared before the checker's error line, if any, is marked
				// again, so a line that no longer has an error loses its mark.
				scriptEditorControl.ClearHighlights();
				if (ScriptChecker.bLastError) {
					scriptEditorControl.HighlightLine(ScriptChecker.lineNo, Color.LightCoral);
				}
			}
		}
		
		#region CompileRegexps
		public void CompileRegexps()
		{
			// Cache some values
			SyntaxSettings l = scriptEditorControl.Language;
			
			// Compile Keywords Regexp
			string keywordsRegexplan = string.Empty;
			int i = 0;
			// Joins the words into one alternation with word boundaries, so If and Then become
			// \bIf\b|\bThen\b; words are inserted unescaped, so regex characters in them act as
			// pattern syntax.
			foreach (string s in l.Keywords.WordList) {
				if (i == l.Keywords.WordList.Count - 1) {
					keywordsRegexplan = keywordsRegexplan + "\\b" + s + "\\b";
				} else {
					keywordsRegexplan = keywordsRegexplan + "\\b" + s + "\\b" + "|";
				}

				i++;
			}
			// Keywords match regardless of case; the numbers regex that follows matches only whole
			// digit runs, so in "a12 34" only "34" is found.
			keywordsRegexp = new Regex(keywordsRegexplan,
			                           RegexOptions.IgnoreCase |
			                           RegexOptions.Multiline |
			                           RegexOptions.Compiled);
			
			
			
			// Compile Strings Regexp
			stringsRegexp = new Regex("\"[^\"\\\\\\r\\n]*(?:\\\\.[^\"\\\\\\r\\n]*)*\"",
			                          RegexOptions.Multiline | RegexOptions.Compiled);
			
			// Compile Comments Regexp
			commentsRegexp = new Regex(l.Comment + ".*$",
			                           RegexOptions.Multiline | RegexOptions.Compiled);
			
			// Compile Integer Regexp
			numbersRegexp = new Regex(@"\b\d+\b",
			                          RegexOptions.Multiline | RegexOptions.Compiled);
			
			// Declarations use Pattern.CompileRegex on the FuncDec word list, the same alternation
			// form as the keywords, but without IgnoreCase, so their case must match.
			varFuncDecRegexp = new Regex(Pattern.CompileRegex(l.FuncDec.WordList),
			                             RegexOptions.Multiline | RegexOptions.Compiled);
			
			// Compile MultiLIne Comments
			multiLineCommentRegexp = new Regex(Pattern.Regex_Multi_Line_Comment,
			                                   RegexOptions.Compiled | RegexOptions.Singleline);
		}
		#endregion
		
		#region ProcessAllLines
		/// <summary>
		/// Walks every line with its first character offset; needed after lines are removed, when
		/// the changed range can't be taken from the caret.
		/// </summary>
		public void ProcessAllLines()
		{
			int index = 0;
			
			using (ScriptEditorUtils.SuspendLayout(scriptEditorControl)) {
				foreach (string line in scriptEditorControl.Lines) {
					ProcessLine(line, scriptEditorControl.GetFirstCharIndexFromLine(index));
					index++;
				}
			}
		}
		#endregion
		
		#region ProcessLines
		/// <summary>
		/// Processes lines line1 through line2 inclusive, so both indices must lie within Lines.
		/// </summary>
		private void ProcessLines(int line1, int line2)
		{
			int index;
			string line;
			using (ScriptEditorUtils.SuspendLayout(scriptEditorControl)) {
				// Loop through all affected lines and give them special treatment
				for (index = line1; index <= line2; ++index) {
					line = scriptEditorControl.Lines[index];
					ProcessLine(line, scriptEditorControl.GetFirstCharIndexFromLine(index));
				}
			}
		}
		#endregion		
		
		#region ProcessLine
		private void ProcessLine(string line, int lineStart)
		{
			int cursorPosition;
			SyntaxSettings l = scriptEditorControl.Language;
			
			using (ProtectedSuspendLayout ProtectedSuspendLayout = ScriptEditorUtils.SuspendLayout(scriptEditorControl)) {
				// Get cursor location
				cursorPosition = scriptEditorControl.SelectionStart;
				
				// Select line
				scriptEditorControl.SelectionStart = lineStart;
				scriptEditorControl.SelectionLength = line.Length;
				// The whole line is reset to black first so text that no longer matches a pattern
				// loses its old colour.
				scriptEditorControl.SelectionColor = Color.Black;
				
				// Returns on an empty line; the using block still resumes layout and the caret is
				// restored here.
				if (scriptEditorControl.SelectionLength <= 0) {
					scriptEditorControl.SelectionStart = cursorPosition;
					scriptEditorControl.SelectionLength = 0;
					return;
				}
				
				//check keywords
				ProcessRegex(line, lineStart, keywordsRegexp, l.Keywords.WordColor);
				
				// Process Numbers
				if (l.EnableIntegers) {
					ProcessRegex(line, lineStart, numbersRegexp, l.IntegerColor);
				}
				
				// Process Strings
				if (l.EnableStrings) {
					ProcessRegex(line, lineStart, stringsRegexp, l.StringColor);
				}
				
				// Process Comments
				if (l.EnableComments && !string.IsNullOrEmpty(l.Comment)) {
					// Later passes overwrite earlier colours: a keyword inside a string or comment
					// ends up in the string or comment colour, and declaration matches, applied
					// last, override all of them.
					ProcessRegex(line, lineStart, commentsRegexp, l.CommentColor);
					if (l.EnableMultiLineComment) {
						// The multi-line comment pattern is matched only within the single line
						// passed in, so it colours only comments that open and close on that line.
						ProcessRegex(line, lineStart, multiLineCommentRegexp, l.CommentColor);
					}
				}
				
				if (l.EnableDec) {
					ProcessRegex(line, lineStart, varFuncDecRegexp, l.FuncDec.WordColor);
				}
				
				// Restore cursor location
				scriptEditorControl.SelectionStart = cursorPosition;
				// Restores the caret saved above with no selection, so highlighting doesn't move
				// the user's cursor.
				scriptEditorControl.SelectionLength = 0;
			}
		}
		#endregion

		#region ProcessRegex
		private void ProcessRegex(string line, int lineStart, Regex regexp, Color color)
		{
			Match match;
			int matchStart;
			
			int matchLength;
			
			// A regex that hasn't been compiled is skipped.
			if (regexp == null) {
				return;
			}
			
			match = regexp.Match(line);
			
			while (match.Success) {
				// Match indices are relative to the line, so the line's start offset is added;
				// with lineStart 120 and a match at index 4 of length 3, characters 124 to 126 are
				// coloured.
				matchStart = lineStart + match.Index;
				matchLength = match.Length;
				
				scriptEditorControl.SelectionStart = matchStart;
				scriptEditorControl.SelectionLength = matchLength;
				scriptEditorControl.SelectionColor = color;
				
				match = match.NextMatch();
			}
		}
		#endregion
		
		#region DoHighlighting
		public void DoHighlighting()
		{
			string currentLine;
			int firstCharIndex;
			
			currentLine = scriptEditorControl.GetCurrentLine();
			firstCharIndex = scriptEditorControl.GetFirstCharIndexOfCurrentLine();
			
			// -1 means the current line has no first character index, and nothing is coloured.
			if (firstCharIndex == -1) {
				return;
			}
			
			ProcessLine(currentLine, firstCharIndex);
		}
		#endregion
		
        /// <summary>
        /// Static, so one switch governs error highlighting for every HighlightingManager.
        /// </summary>
        public static bool bCheckEnabled = true;
	}
}
