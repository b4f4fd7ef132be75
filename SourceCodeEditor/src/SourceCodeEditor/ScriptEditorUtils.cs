/*
 * Helpers for the script editor control: one pairs SuspendLayout with ResumeLayout through a
 * disposable object, and the rest wrap Windows Forms event handlers so that any exception thrown
 * by the handler is caught and passed to HandleException instead of leaving the event. Each
 * wrapper returns a new delegate of the same type that closes over the handler it was given.
 */
using System;
using System.Windows.Forms;
using ActivScpLib;
using SourceCodeEditor.ScriptUtils;

namespace SourceCodeEditor
{
    public class ScriptEditorUtils
    {
        /// <summary>
        /// Meant for a using block: the constructor suspends layout at once, and ResumeLayout runs
        /// only when the returned object is disposed.
        /// </summary>
        public static ProtectedSuspendLayout SuspendLayout(ScriptEditorControl scriptControlEditor)
        {
            return new ProtectedSuspendLayout(scriptControlEditor);
        }

        /// <summary>
        /// All four wrappers send caught exceptions here, and none of them rethrows, so the event
        /// returns normally.
        /// </summary>
        public static void HandleException(Exception exception)
        {
        }

        public static EventHandler EventHandlerWrapper(EventHandler toWrap)
        {
            return delegate (object o, EventArgs e)
            {
                try
                {
                    toWrap(o, e);
                }
                catch (Exception exception)
                {
                    HandleException(exception);
                }
            };
        }

        public static KeyEventHandler KeyEventHandlerWrapper(KeyEventHandler toWrap)
        {
            return delegate (object o, KeyEventArgs e)
            {
                try
                {
                    toWrap(o, e);
                }
                catch (Exception exception)
                {
                    HandleException(exception);
                }
            };
        }

        public static KeyPressEventHandler KeyPressEventHandlerWrapper(KeyPressEventHandler toWrap)
        {
            return delegate (object o, KeyPressEventArgs e)
            {
                try
                {
                    toWrap(o, e);
                }
                catch (Exception exception)
                {
                    HandleException(exception);
                }
            };
        }

        public static MouseEventHandler MouseEventHandlerWrapper(MouseEventHandler toWrap)
        {
            return delegate (object o, MouseEventArgs e)
            {
                try
                {
                    toWrap(o, e);
                }
                catch (Exception exception)
                {
                    HandleException(exception);
                }
            };
        }

    }
}
