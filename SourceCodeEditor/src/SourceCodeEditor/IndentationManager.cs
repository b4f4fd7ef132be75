namespace SourceCodeEditor
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;


    /// <summary>
    /// Handles Tab, Shift+Tab and Return on the editor; indentation steps are always three spaces.
    /// </summary>
    public sealed class IndentationManager
    {
		/// <summary>
		/// The editor's current language, so a JScript block is closed with JScript words.
		/// </summary>
		SyntaxSettings language { get { return scriptEditorControl.Language; } }
		public bool AllowIndentation { get; set; }
		private static readonly string INDENTATION_AMOUNT = "   ";
		private readonly ScriptEditorControl scriptEditorControl;

	    public IndentationManager(ScriptEditorControl scriptEditorControl)
	    {
		    this.scriptEditorControl = scriptEditorControl;
		    AllowIndentation = true;
		    this.scriptEditorControl.KeyDown += ScriptEditorUtils.KeyEventHandlerWrapper(scriptEditorControl_KeyDown);
	    }

	    private void scriptEditorControl_KeyDown(object sender, KeyEventArgs keyEventArgs)
	    {
		    if (!AllowIndentation)
		    {
			    return;
		    }

		    // Skips keys another handler already consumed, so only one component reacts to a key.
		    if (keyEventArgs.Handled)
		    {
			    return;
		    }			

		    // If the KeyDown event is a Tab, with NO Shift, then on a 
		    // text selection that spans multiple lines, add a tab at the beginning
		    // of a each affected line.
		    // If Shift + Tab, then remove one.

		    if (keyEventArgs.KeyCode == Keys.Tab && keyEventArgs.Shift)
		    {
				// Error marks are suspended during the inserts so each one does not redraw the
				// error line.
				HighlightingManager.bCheckEnabled = false;
			    RemoveIndentation();
			    keyEventArgs.Handled = true;
			    keyEventArgs.SuppressKeyPress = true;
				HighlightingManager.bCheckEnabled = true;
		    }
		    else if (keyEventArgs.KeyCode == Keys.Tab)
		    {
				HighlightingManager.bCheckEnabled = false;
			    AddTabIndentation();
			    keyEventArgs.Handled = true;
			    keyEventArgs.SuppressKeyPress = true;
			    HighlightingManager.bCheckEnabled = true;
		    }
		    // Handled is set but SuppressKeyPress is not; the newline is always inserted here by
		    // ProcessIndent.
		    if (keyEventArgs.KeyCode == Keys.Return) {
				ProcessIndent(scriptEditorControl.GetCurrentLine());
				keyEventArgs.Handled = true;
		    }
	    }

	    #region AddTabIndentation
	    private void AddTabIndentation()
	    {
		    ScriptEditorControl s = scriptEditorControl;
		    // With no selection, Tab inserts one indentation step at the caret instead of
		    // indenting lines.
		    if (s.SelectionLength <= 0)
		    {
			    scriptEditorControl.SelectedText = INDENTATION_AMOUNT;
			    return;
		    }
		    int index1 = s.SelectionStart;
		    // The end index is one past the selection, so a selection ending exactly at a line
		    // start also indents that next line.
		    int index2 = s.SelectionStart + s.SelectionLength;

		    int line1 = s.GetLineFromCharIndex(index1);
		    int line2 = s.GetLineFromCharIndex(index2);
		    // The following will simply select the entire block of text
		    using (ScriptEditorUtils.SuspendLayout(scriptEditorControl))
		    {
			    AddTabIndentation(line1, line2);
		    }

		    // Reselects the whole lines so that repeated Tab presses keep indenting the same
		    // block.
		    index1 = s.GetFirstCharIndexFromLine(line1);
		    index2 = s.GetFirstCharIndexFromLine(line2) + s.Lines[line2].Length;

		    s.Select(index1, index2 - index1);
	    }
	    #endregion
	    #region AddTabIndentation(int line1, int line2)

	    private void AddTabIndentation(int line1, int line2)
	    {
		    ScriptEditorControl s = scriptEditorControl;
		    for (int i = line1; i <= line2; i++)
		    {
			    int index = s.GetFirstCharIndexFromLine(i);

			    s.Select(index, 0);
			    s.SelectedText = INDENTATION_AMOUNT + s.SelectedText;
			    s.Select();
		    }
	    }
	    #endregion
	    #region RemoveIndentation
	    private void RemoveIndentation()
	    {
		    ScriptEditorControl s = scriptEditorControl;
		    // With no selection, Shift+Tab unindents only the caret's line.
		    if (s.SelectionLength <= 0)
		    {
			    int index = s.SelectionStart;
			    int line = s.GetLineFromCharIndex(s.SelectionStart);
			    RemoveIndentation(line, line);
			    return;
		    }
		    int index1 = s.SelectionStart;
		    int index2 = s.SelectionStart + s.SelectionLength;

		    int line1 = s.GetLineFromCharIndex(index1);
		    int line2 = s.GetLineFromCharIndex(index2);
		    RemoveIndentation(line1, line2);
	    }
	    #endregion
	    #region RemoveIndentation(int line1, int line2)

	    private void RemoveIndentation(int line1, int line2)
	    {
		    ScriptEditorControl s = scriptEditorControl;
		    for (int i = line1; i <= line2 && i < s.Lines.Length; i++)
		    {
			    int index = s.GetFirstCharIndexFromLine(i);
			    // Stops at a line with no valid start or at the end of the text, which covers an
			    // empty last line.
			    if (index == -1 || index >= s.TextLength)
			    {
				    return;
			    }
			    if (char.IsWhiteSpace(s.Text[index]))
			    {
				    // The loop stops at the indentation amount or at the end of
				    // the line, since the current character might no longer 
				    // be the first non-whitespace, and thus the loop would continue
				    // to remove all whitespace - which is undesirable.

				    int j;
				    for (j = index; j < s.TextLength; j++)
				    {
					    // Removes at most three whitespace characters and never crosses into the
					    // next line, so "      x" becomes "   x" and "  x" becomes "x".
					    if (j - index >= INDENTATION_AMOUNT.Length || s.GetLineFromCharIndex(j) != i)
					    {
						    break;
					    }
					    if (!char.IsWhiteSpace(s.Text[j]))
					    {
						    break;
					    }
				    }
				    using (ScriptEditorUtils.SuspendLayout(scriptEditorControl))
				    {
					    s.Select(index, j - index);
					    s.SelectedText = string.Empty;
				    }
				    s.Select();
			    }
		    }
	    }
	    #endregion

		/// <summary>
		/// Decides whether an end keyword should be added for a block opened at lineIndent, by
		/// scanning the lines from lineNumber on for a matching end at the same indentation.
		/// </summary>
		private Boolean IsInsertionPossible(string keyword, int lineNumber, string lineIndent)
		{
			bool result = true; // default is true so if no other line with that indentation exists, it doesn't accidentally return false
			bool foundFirst = false;
			// The end keyword is looked up by the opening keyword; a missing entry gives null and
			// a pattern that matches almost any line.
			string keywordEnd = (string) language.IndentationEndKeywords[keyword];
			
			// starting from lineNumber, it will analyze if there is another statement with the same indentation.
			for (int i = lineNumber; i < scriptEditorControl.Lines.Length; i++) {
				Regex findKeyword = new Regex(string.Format(Pattern.Regex_Line_Start_Match, keyword), RegexOptions.IgnoreCase);
				Regex findKeywordEnd = new Regex(string.Format(Pattern.Regex_Line_Start_Match, keywordEnd), RegexOptions.IgnoreCase);
				
				Match mKeyword = findKeyword.Match(scriptEditorControl.Lines[i]);
				
				if (mKeyword.Success && !foundFirst) {
					
					string indent = getIndentation(scriptEditorControl, i);
					if (indent.Length > lineIndent.Length) {
						// A deeper opener with the same keyword makes the result false, but the
						// scan continues and a later end can still return early.
						result = false;
					} else if (indent == lineIndent) {
						foundFirst = true;
					}
				}
				
				Match mKeywordEnd = findKeywordEnd.Match(scriptEditorControl.Lines[i]);
				if (mKeywordEnd.Success) {
					string indentEnd = getIndentation(scriptEditorControl, i);
					if (indentEnd == lineIndent && !foundFirst) {
						// An end at the same indentation before any same-level opener means the
						// block is already closed.
						return false;	// exit immediately since there already exists a line which closes the current one
					}
				}
			}
			
			return result;
		}
		
		private bool isCaretAtEndOfCurrentLine(ScriptEditorControl s)
		{
			bool result = true;
			
			var t = s;
			
			int index1 = t.SelectionStart;
			int line = t.GetLineFromCharIndex(t.SelectionStart);
			int lineStart = t.GetFirstCharIndexFromLine(line);
			// True only when the caret sits right after the last character of its line.
			if (lineStart + t.Lines[line].Length == index1) {
				result = true;
			} else {
				result = false;
			}
			
			return result;
		}
		
		/// <summary>
		/// Inserts a newline carrying the current line's indentation; after a block keyword with
		/// the caret at line end it also adds the closing keyword and one extra indentation step.
		/// </summary>
		public void ProcessIndent(string line)
		{
			string currentLine = line;
			Trace.WriteLine(currentLine);
			
			int index1 = scriptEditorControl.SelectionStart;
			int lineNumber = scriptEditorControl.GetLineFromCharIndex(index1);
			string indentation = getIndentation(scriptEditorControl, lineNumber);
			
			bool shouldIndent = false;
			
			// In the middle of a line, the text is split with the same indentation and no keyword
			// handling.
			if (!isCaretAtEndOfCurrentLine(scriptEditorControl)) {
				scriptEditorControl.SelectionStart = index1;
				scriptEditorControl.SelectedText = "\n" + indentation + scriptEditorControl.SelectedText;
				return;
			}
				
			
				foreach (string s in language.IndentationKeywords.WordList) {
					Regex regex = new Regex(string.Format(Pattern.Regex_Line_Start_Match, s),RegexOptions.IgnoreCase);
					Match mat = regex.Match(currentLine);
					if (mat.Success) {
						shouldIndent = true;
						// The search starts one line down, past the current line.
						if (!IsInsertionPossible(s, lineNumber + 1, indentation)) {
							break;	// the block is already closed, so no END<keyword> is inserted
						}
						scriptEditorControl.SelectedText += "\n" + indentation;
						scriptEditorControl.SelectedText += ((string) language.IndentationEndKeywords[s]).ToString();
						break;	// a line can only have ONE of the indentation creation keywords
					}
				}
			
			scriptEditorControl.SelectionStart = index1;
			// Runs after the end keyword was inserted, so the caret returns to index1 and the new
			// body line goes between the opener and the end line.
			scriptEditorControl.SelectedText = "\n" + indentation + scriptEditorControl.SelectedText;
			if (shouldIndent) {
				scriptEditorControl.SelectedText = INDENTATION_AMOUNT + scriptEditorControl.SelectedText;
			}
		}
		
		/// <summary>
		/// Returns one space per leading whitespace character, so tabs are counted as single
		/// spaces.
		/// </summary>
		private string getIndentation(ScriptEditorControl s, int lineNo)
		{
			if (lineNo < 0) {
				return "";
			}
			
			// An empty document has no lines to index, so it returns early.
			if (s.Text == string.Empty) {
				return string.Empty;
			}
			
			string currentLine = s.Lines[lineNo];
			string result = "";
			for (int i = 0; i < currentLine.Length; i++) {
				if (!Char.IsWhiteSpace(currentLine[i])) {
					return result;
				}
				
				if (Char.IsWhiteSpace(currentLine[i])) {
					result += " ";
				}
			}
			
			return result;
		}
    }
}
