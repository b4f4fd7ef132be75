namespace SourceCodeEditor
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// The script text box of the advanced editor: a RichTextBox whose helpers check the script as
	/// it is typed (ErrorToolTip), colour it (HighlightingManager), offer completions
	/// (AutoCompleteBox), indent blocks (IndentationManager) and keep its block tree (Parser).
	/// </summary>
	public class ScriptEditorControl : RichTextBox
	{
		public delegate void LineChangedHandler(string[] Lines, int lineNumber);

		/// <summary>
		/// Raised when the caret moves to another line of any editor.
		/// </summary>
		public static event LineChangedHandler LineChanged;

		private HighlightingManager highlightingManager;
		private IndentationManager indentationManager;
		private AutoCompleteBox autoCompleteBox;
		private ErrorToolTip errorToolTip;
		private Parser parser;
		private int currentLine = -1;

		/// <summary>
		/// Builds the editor for VBScript.
		/// </summary>
		/// <param name="methodHelpFile">plug-in interface help file (PluginNodeHelp)</param>
		/// <param name="resourceProvider">localized texts of the error messages</param>
		/// <param name="nodeDescFile">script library reference file listing the type libraries
		/// (comlibs/comlib/guid) whose methods are offered for completion</param>
		public ScriptEditorControl(string methodHelpFile, IResourceProvider resourceProvider, string nodeDescFile)
		{
			MethodHelpFile = methodHelpFile;
			NodeDescFile = nodeDescFile;
			this.resourceProvider = resourceProvider;
			strLanguage = "VBScript";
			Language = LanguageDefinition.getLanguage(strLanguage);
			ProgramBlock = new Block();
			tooltip = new ToolTip();
			// Lines and GetLineFromCharIndex must count the same lines.
			WordWrap = false;

			// The check on TextChanged must run before the highlighting reads its result.
			errorToolTip = new ErrorToolTip(this);
			highlightingManager = new HighlightingManager(this);
			// The open completion list takes Return and Tab before the indentation does.
			autoCompleteBox = new AutoCompleteBox(this, new Dictionary<string, string>());
			autoCompleteBox.Visible = false;
			Controls.Add(autoCompleteBox);
			indentationManager = new IndentationManager(this);
			parser = new Parser(this);
		}

		public string MethodHelpFile { get; private set; }

		public string NodeDescFile { get; private set; }

		public IResourceProvider resourceProvider { get; private set; }

		/// <summary>"VBScript" or "JScript", as the script checker knows them.</summary>
		public string strLanguage { get; private set; }

		public SyntaxSettings Language { get; private set; }

		/// <summary>Shows the syntax error of the line under the mouse.</summary>
		public ToolTip tooltip { get; private set; }

		/// <summary>Root of the block tree the Parser builds from the text.</summary>
		public Block ProgramBlock { get; set; }

		public Label LineNumberLabel { get; set; }

		/// <summary>
		/// Switches to "VBScript" or "JScript" and checks and colours the text again; another name
		/// is ignored.
		/// </summary>
		public void setLanguage(string language)
		{
			SyntaxSettings syntaxSettings = LanguageDefinition.getLanguage(language);
			if (syntaxSettings == null)
			{
				return;
			}
			strLanguage = language;
			Language = syntaxSettings;
			highlightingManager.CompileRegexps();
			OnTextChanged(EventArgs.Empty);
			highlightingManager.ProcessAllLines();
		}

		/// <summary>
		/// Marks a line (zero-based) with a background colour and an underline; the selection is
		/// kept.
		/// </summary>
		public void HighlightLine(int line, Color color)
		{
			if (line < 0 || line >= Lines.Length)
			{
				return;
			}
			int selectionStart = SelectionStart;
			int selectionLength = SelectionLength;
			Select(GetFirstCharIndexFromLine(line), Lines[line].Length);
			SelectionBackColor = color;
			SelectionFont = new Font(Font, Font.Style | FontStyle.Underline);
			Select(selectionStart, selectionLength);
		}

		/// <summary>
		/// Takes every line mark away; the selection is kept.
		/// </summary>
		public void ClearHighlights()
		{
			int selectionStart = SelectionStart;
			int selectionLength = SelectionLength;
			SelectAll();
			SelectionBackColor = BackColor;
			SelectionFont = Font;
			Select(selectionStart, selectionLength);
		}

		/// <summary>
		/// The text of the caret's line.
		/// </summary>
		public string GetCurrentLine()
		{
			int line = GetLineFromCharIndex(SelectionStart);
			string[] lines = Lines;
			return line < lines.Length ? lines[line] : "";
		}

		/// <summary>
		/// The word (letters, digits, _) that ends at the caret, e.g. "Meth" in "obj.Meth|".
		/// </summary>
		public string GetCurrentWord()
		{
			int start = GetWordStart(false);
			return Text.Substring(start, SelectionStart - start);
		}

		/// <summary>
		/// Everything from the last blank to the caret, e.g. "obj.Meth" in "x = obj.Meth|".
		/// </summary>
		public string GetLastWord()
		{
			int start = GetWordStart(true);
			return Text.Substring(start, SelectionStart - start);
		}

		/// <summary>
		/// Replaces the word that ends at the caret (GetCurrentWord) with the text; the caret goes
		/// after it.
		/// </summary>
		public void ReplaceCurrentWord(string text)
		{
			int start = GetWordStart(false);
			Select(start, SelectionStart - start);
			SelectedText = text;
		}

		/// <summary>
		/// Start of the word ending at the caret: up to a blank when anythingButBlanks, else up to
		/// any character that cannot be part of a name. It never goes back past the line's start.
		/// </summary>
		private int GetWordStart(bool anythingButBlanks)
		{
			string text = Text;
			int start = Math.Min(SelectionStart, text.Length);
			while (start > 0)
			{
				char c = text[start - 1];
				bool inWord = anythingButBlanks ? !char.IsWhiteSpace(c) : (char.IsLetterOrDigit(c) || c == '_');
				if (!inWord)
				{
					break;
				}
				start--;
			}
			return start;
		}

		/// <summary>
		/// A key a helper took on its way down does not reach the text either, as with a RichEdit
		/// box: Return handled by the indentation adds no second line break.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled)
			{
				e.SuppressKeyPress = true;
			}
		}

		protected override void OnSelectionChanged(EventArgs e)
		{
			base.OnSelectionChanged(e);
			if (LineChanged == null)
			{
				return;
			}
			int line = GetLineFromCharIndex(SelectionStart);
			if (line != currentLine)
			{
				currentLine = line;
				LineChanged(Lines, line);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				tooltip.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
