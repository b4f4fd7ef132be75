using System.Windows.Forms;

namespace GalmeTia
{
    /// <summary>
    /// A window of the main frame (an editor window or a docked pane) that lives as long as the
    /// studio: closing it by the user only hides it. CloseForm closes it for good, as the main
    /// window does for each child when the studio exits.
    /// </summary>
    public class FormWithCloseHandling : BidiForm
    {
        /// <summary>
        /// Set by CloseForm; until then a close asked for by the user is turned into a hide.
        /// </summary>
        private bool m_bCloseForGood = false;

        public FormWithCloseHandling()
        {
        }

        /// <summary>
        /// Closes the window for good.
        /// </summary>
        public void CloseForm()
        {
            m_bCloseForGood = true;
            Close();
        }

        /// <summary>
        /// A close by the user (Ctrl+F4, the close box) hides the window instead, so that it keeps
        /// its data and its place in the main window; any other close goes through.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!m_bCloseForGood && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
                return;
            }

            base.OnFormClosing(e);
        }
    }
}
