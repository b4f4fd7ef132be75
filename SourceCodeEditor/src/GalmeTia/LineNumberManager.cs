using SourceCodeEditor;
using System.Drawing;
using System.Windows.Forms;

namespace GalmeTia
{
    class LineNumberManager
    {
        ScriptEditorControl scriptEditorControl;
        public LineNumberManager(ScriptEditorControl scriptEditorControl)
        {
            this.scriptEditorControl = scriptEditorControl;
            // The label is created but never added to a Controls collection, so Show and
            // BringToFront alone may not display it.
            this.scriptEditorControl.LineNumberLabel = new Label();
            this.scriptEditorControl.LineNumberLabel.Location = new Point(100, 100);
            this.scriptEditorControl.LineNumberLabel.BringToFront();
            this.scriptEditorControl.LineNumberLabel.Show();
            this.scriptEditorControl.LineNumberLabel.Text = "232";

            // Subscribes through the static event, so every editor's line change reaches this
            // instance, which numbers the lines of its own editor.
            ScriptEditorControl.LineChanged += ScriptEditorControl_LineChanged;
        }

        void ScriptEditorControl_LineChanged(string[] Lines, int lineNumber)
        {
            scriptEditorControl.LineNumberLabel.Text = "";
            for (int i = 0; i < scriptEditorControl.Lines.Length; i++)
            {
                // Appends each line number to the text cleared above.
                scriptEditorControl.LineNumberLabel.Text += (i + 1) + "\r\n";
            }
        }
    }
}
