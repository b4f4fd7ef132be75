/*
 * Exercises the script editor library in two ways. ScriptChecker.CheckScript runs on VBScript and
 * JScript text, and its outcome is read from static fields right after each call. A
 * ScriptEditorControl subclass is driven by inserted text and Return and Space presses to check
 * colouring, auto-indent, completion and error underlining. The tests share one class so that
 * xUnit runs them one after another, because concurrent checks would overwrite each other's static
 * results.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SourceCodeEditor;
using SourceCodeEditor.ScriptUtils;
using Xunit;

namespace GalmeTia.Tests
{
    /// <summary>
    /// The script editor library: the syntax check behind the error marks, the highlighting and
    /// the indentation. ScriptChecker keeps its result in static fields, so these run in one class.
    /// </summary>
    public class ScriptEditorTests
    {
        /// <summary>
        /// Answers every lookup with the key it was given, so the editor and checker need no
        /// resource file.
        /// </summary>
        private class KeyResources : IResourceProvider
        {
            public string GetString(string sName) { return sName; }
        }

        /// <summary>The editor, with its key handling reachable as the window would call it.</summary>
        private class Editor : ScriptEditorControl
        {
            /// <summary>
            /// The empty text and the file name are passed as they stand. CreateControl is called
            /// so the control exists before the tests select and colour text.
            /// </summary>
            public Editor() : base("", new KeyResources(), "no_such_file.xml") { CreateControl(); }
            /// <summary>
            /// OnKeyDown is protected, so this exposes it to run the editor's key handling as a
            /// real key press would.
            /// </summary>
            public void Press(Keys key) { OnKeyDown(new KeyEventArgs(key)); }
        }

        [Fact]
        public void VBScriptBlockClosedByTheWrongEndIsReportedOnItsLine()
        {
            // The If on line index 2 is closed by End Sub on index 4. The expected lineNo of 4
            // points at the End Sub line, so line numbers here are zero-based.
            ScriptChecker.CheckScript("Dim x\nx = 1\nIf x = 1 Then\n   x = 2\nEnd Sub\n", "VBScript", new KeyResources());
            Assert.True(ScriptChecker.bLastError);
            Assert.Equal(4, ScriptChecker.lineNo);
            Assert.Equal("End Sub", ScriptChecker.strErrorSourceLineText);
            Assert.Equal("Expected 'End If'", ScriptChecker.strErrorDescription);
        }

        [Fact]
        public void VBScriptUnterminatedStringIsReportedAtItsQuote()
        {
            // The apostrophe inside "it's fine" and the quote in the trailing comment must not
            // start a string. The error is at line index 2, column 7, which is the opening quote
            // of "no end" after "MsgBox ".
            ScriptChecker.CheckScript("Dim s\ns = \"it's fine\" ' a \"comment\nMsgBox \"no end\n", "VBScript", new KeyResources());
            Assert.True(ScriptChecker.bLastError);
            Assert.Equal(2, ScriptChecker.lineNo);
            Assert.Equal(7, ScriptChecker.columnNo);
        }

        [Fact]
        public void CorrectVBScriptHasNoError()
        {
            // Covers a colon-joined line with a one-line If, a doubled quote inside a string and a
            // line continued with an underscore. None of these may be taken for an error.
            string sScript = "Function Twice(n)\n   Twice = n * 2\nEnd Function\n" +
                "For i = 1 To 3 : If i = 2 Then x = Twice(i)\nNext\n" +
                "Do While x < 10\n   x = x + 1\nLoop\n" +
                "Select Case x\n   Case 10\n      s = \"ten \"\" quoted\" _\n        & \"!\"\n   Case Else\nEnd Select\n";
            ScriptChecker.CheckScript(sScript, "VBScript", new KeyResources());
            Assert.False(ScriptChecker.bLastError);
        }

        [Fact]
        public void JScriptSyntaxErrorIsReportedOnItsLine()
        {
            // The error is reported on index 2, the return line, together with that line's text.
            ScriptChecker.CheckScript("var a = 1;\nfunction f() {\n  return a +;\n}\n", "JScript", new KeyResources());
            Assert.True(ScriptChecker.bLastError);
            Assert.Equal(2, ScriptChecker.lineNo);
            Assert.Equal("  return a +;", ScriptChecker.strErrorSourceLineText);
        }

        [Fact]
        public void CorrectJScriptHasNoError()
        {
            ScriptChecker.CheckScript("var a = [1, 2];\nfunction f(x) { return x.length > 1; }\nf(a);\n", "JScript", new KeyResources());
            Assert.False(ScriptChecker.bLastError);
        }

        [Fact]
        public void TypedKeywordTakesTheKeywordColour()
        {
            using (Editor editor = new Editor())
            {
                // Setting SelectedText inserts text as typing would, so the highlighter runs.
                // Characters 0 to 2 are Dim, and characters 4 to 8 are the plain word count.
                editor.SelectedText = "Dim count";
                editor.Select(0, 3);
                Assert.Equal(SyntaxSettings.VBScript.Keywords.WordColor.ToArgb(), editor.SelectionColor.ToArgb());
                editor.Select(4, 5);
                Assert.Equal(Color.Black.ToArgb(), editor.SelectionColor.ToArgb());
            }
        }

        [Fact]
        public void ReturnAfterIfIndentsTheBlockAndCloses()
        {
            using (Editor editor = new Editor())
            {
                editor.SelectedText = "If x Then";
                editor.Press(Keys.Return);
                // Return after an If line inserts a line of three spaces and a closing End If. The
                // caret is left at the end of that indent, offset 13.
                Assert.Equal(new[] { "If x Then", "   ", "End If" }, editor.Lines);
                Assert.Equal("If x Then\n   ".Length, editor.SelectionStart);

                // Return after an If whose block is already closed indents without a second End If
                // or a stray blank line.
                editor.Text = "";
                editor.SelectedText = "If x Then\nEnd If";
                // Puts the caret at the end of the If line, just before the End If that is already
                // there.
                editor.Select("If x Then".Length, 0);
                editor.Press(Keys.Return);
                Assert.Equal(new[] { "If x Then", "   ", "End If" }, editor.Lines);
            }
        }

        [Fact]
        public void ColouringAllLinesKeepsTheCaretWhereItWas()
        {
            using (Editor editor = new Editor())
            {
                editor.SelectedText = "x = 1\n\nDim a";
                editor.Select(2, 0);
                // setLanguage recolours every line, and the caret that was at index 2 must end up
                // there again.
                editor.setLanguage("VBScript");
                Assert.Equal(2, editor.SelectionStart);
            }
        }

        [Fact]
        public void JScriptBlockIsClosedWithABrace()
        {
            using (Editor editor = new Editor())
            {
                editor.setLanguage("JScript");
                editor.SelectedText = "function f(x) {";
                editor.Press(Keys.Return);
                // In JScript the block gets a closing brace instead of End If, with the same
                // three-space indent.
                Assert.Equal(new[] { "function f(x) {", "   ", "}" }, editor.Lines);
            }
        }

        [Fact]
        public void AVariableDeclaredOnTheLastLineIsOfferedForCompletion()
        {
            using (Editor editor = new Editor())
            {
                editor.SelectedText = "x = 1\n\nDim total";
                // Index 6 is the empty middle line, so total is declared below the caret, on the
                // last line.
                editor.Select(6, 0);
                // Space has the script parsed half a second later; the next Space lists its names.
                editor.Press(Keys.Space);
                // Pumps the message loop for a full second, so the delayed parse can run before
                // the second Space.
                for (DateTime dtEnd = DateTime.Now.AddSeconds(1); DateTime.Now < dtEnd; )
                    Application.DoEvents();
                editor.Press(Keys.Space);

                // Single also fails if the editor holds more than one completion box.
                AutoCompleteBox box = editor.Controls.OfType<AutoCompleteBox>().Single();
                Assert.Contains("total", box.Items.Cast<object>().Select(o => o.ToString()));
            }
        }

        [Fact]
        public void SyntaxErrorLineIsMarked()
        {
            using (Editor editor = new Editor())
            {
                editor.SelectedText = "x = 1\nWend";
                editor.Select(editor.GetFirstCharIndexFromLine(1), 4);
                Assert.True(editor.SelectionFont.Underline);
                editor.Select(0, 5);
                Assert.False(editor.SelectionFont.Underline);
            }
        }
    }
}
