using System.Drawing;
using System.Windows.Forms;
using GalmeTia;
using Xunit;

namespace GalmeTia.Tests
{
    /// <summary>
    /// The studio listens for the agent's debug messages while the user types into the panes.
    /// </summary>
    public class PaneScrollingTests
    {
        [Fact]
        public void TextBoxScrollsWhileTheDebugListenerRuns()
        {
            CDbgMsgListener oListener = new CDbgMsgListener();
            Assert.True(oListener.StartListening());
            using (Form frm = new Form())
            {
                TextBox txt = new TextBox();
                txt.Size = new Size(60, 20);
                frm.Controls.Add(txt);
                frm.Show();
                Application.DoEvents();

                // Text wider than the box scrolls it to the caret.
                txt.Focus();
                txt.AppendText("/child::wnd[@title=\"Sign in to the account\"]/child::wnd[@ctrl_id=1]");
                Application.DoEvents();

                Assert.True(txt.SelectionStart > 0);
            }
        }
    }
}
