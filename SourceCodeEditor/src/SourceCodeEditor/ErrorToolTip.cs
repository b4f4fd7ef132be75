using System;
using System.Drawing;
using System.Windows.Forms;

namespace SourceCodeEditor
{
    /// <summary>
    /// Class definition which handles tool tip for the Syntax Errors
    /// </summary>
  
    class ErrorToolTip
    {
        /// <summary>
        /// Pixel Offset for Showing Tool Tip
        /// </summary>
        private const int OFFSET = 20;

        /// <summary>
        /// Reference to ScriptEditorControl Class
        /// </summary>
        private ScriptEditorControl scriptEditorControl;

        /// <summary>
        /// Last Mouse Location Stored
        /// </summary>
        private Point LastLocation;

        /// <summary>
        /// Private Method to Initialize the Tool Tip
        /// </summary>
        private void setTooltipOptions()
        {
            scriptEditorControl.tooltip.IsBalloon = false;
            scriptEditorControl.tooltip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Error;
            // ReshowDelay is in milliseconds.
            scriptEditorControl.tooltip.ReshowDelay = 500;   // Time in miliseconds for which the tool tip appears again on MouseOverEvent
            scriptEditorControl.tooltip.UseFading = false;   // If true, tool tip appears gradually on MouseOverEvent
            scriptEditorControl.tooltip.ToolTipTitle = "Syntax Error";  // Message Title
            scriptEditorControl.tooltip.UseAnimation = true;  // If true, tool tip is shown with an animation effect
        }

        /// <summary>
        /// Default Constructor to Initialize ErrorToolTip Class Attributes and Event Handlers
        /// </summary>
        /// <param name="scriptEditorControl">Reference of the ScriptEditorControl Class in ScriptEditor App</param>
        public ErrorToolTip(ScriptEditorControl scriptEditorControl)
        {
            this.scriptEditorControl = scriptEditorControl;
            scriptEditorControl.MouseHover += ScriptEditorUtils.EventHandlerWrapper(scriptEditorControl_MouseHover);
            this.scriptEditorControl.MouseMove += ScriptEditorUtils.MouseEventHandlerWrapper(new MouseEventHandler(scriptEditorControl_MouseMove));
            this.scriptEditorControl.TextChanged += ScriptEditorUtils.EventHandlerWrapper(new EventHandler(scriptEditorControl_TextChanged));
            this.setTooltipOptions();

        }


        /// <summary>
        /// Event Method called on TextChanged Event of Script Editor
        /// Checks the script based on the Updated Text in ScriptEditorControl
        /// </summary>
        /// <param name="sender">Object of ScriptEditorControl class that raised this event</param>
        /// <param name="e">Event Object</param>
        private void scriptEditorControl_TextChanged(object sender, EventArgs e)
        {
            // The script checker keeps the result in static fields (lineNo, columnNo, bLastError),
            // which MouseMove reads later.
            ScriptUtils.ScriptChecker.CheckScript(scriptEditorControl.Text, scriptEditorControl.strLanguage, scriptEditorControl.resourceProvider);
        }

        /// <summary>
        /// Event Method called on MouseHover Event of Script Editor
        /// </summary>
        /// <param name="sender">Object of ScriptEditorControl class that raised this event</param>
        /// <param name="e">Event Object</param>
        private void scriptEditorControl_MouseHover(object sender, EventArgs e)
        {
            // Once hovered, the tooltip stays up until hidden, since int.MaxValue never runs out
            // in practice.
            if (scriptEditorControl.tooltip.Active)
            {
                // Set Duration of Tool Tip Effect
                scriptEditorControl.tooltip.AutoPopDelay = int.MaxValue;
            }
        }

        private int DetermineHoveredIndex(MouseEventArgs e)
        {
            int index = -1;

            // Find the hovered character index in the text of the editor.
            index = scriptEditorControl.GetCharIndexFromPosition(new Point(e.X, e.Y));
            return index;
        }

        /// <summary>
        /// Event Method called on MouseMove Event of Script Editor
        /// </summary>
        /// <param name="sender">Object of ScriptEditorControl class that raised this event</param>
        /// <param name="e">Event Object</param>
        private void scriptEditorControl_MouseMove(object sender, MouseEventArgs e)
        {
            int index = DetermineHoveredIndex(e);
            
            if (index < 0)
            {
                return;
            }
            if (index >= scriptEditorControl.Text.Length)
            {
                return;
            }
            int LineNo = scriptEditorControl.GetLineFromCharIndex(index);
            Point p = scriptEditorControl.GetPositionFromCharIndex(index);

            // If the mouse is more than 20 px away on either axis from the nearest character, it
            // is over empty space, so the tooltip is hidden.
            if (Math.Abs(p.X - e.X) > OFFSET || Math.Abs(p.Y - e.Y) > OFFSET)
            {
                scriptEditorControl.tooltip.Hide(scriptEditorControl);
                return;
            }
            if (LineNo == ScriptUtils.ScriptChecker.lineNo && ScriptUtils.ScriptChecker.bLastError)
            {
                int charIndex = scriptEditorControl.GetFirstCharIndexFromLine(LineNo);
                // The error column is added to the start of the error line to find the error
                // character; the tooltip appears 20 px below it.
                charIndex = charIndex + ScriptUtils.ScriptChecker.columnNo;
                Point p1 = scriptEditorControl.GetPositionFromCharIndex(charIndex);
                string message = ScriptUtils.ScriptChecker.strErrorDescription + " in " + ScriptUtils.ScriptChecker.strErrorSourceLineText + " at line " + ScriptUtils.ScriptChecker.lineNo + " column " + ScriptUtils.ScriptChecker.columnNo;
                Point p2 = new Point(p1.X, p1.Y + OFFSET);
                LastLocation = p2;
                scriptEditorControl.tooltip.Show(message, scriptEditorControl, p2, int.MaxValue);
            }

        }

    }
}
