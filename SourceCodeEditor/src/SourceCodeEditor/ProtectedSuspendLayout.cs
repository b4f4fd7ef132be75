using System;

namespace SourceCodeEditor
{
    /// <summary>
    /// When instantiated calls SuspendLayout() on the given control,
    /// when Dispose()d it calls ResumeLayout()
    /// </summary>
    public class ProtectedSuspendLayout : IDisposable
    {
        private ScriptEditorControl control;

        /// <summary>
        /// Suspends immediately; every instance must be disposed exactly once to balance the call.
        /// </summary>
        public ProtectedSuspendLayout(ScriptEditorControl control)
        {
            this.control = control;
            control.SuspendLayout();
        }

        public void Dispose()
        {
            // Layout is resumed with ResumeLayout(), which triggers a pending layout pass.
            control.ResumeLayout();
        }
    }
}
