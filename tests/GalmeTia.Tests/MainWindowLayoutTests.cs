using System.Windows.Forms;
using Xunit;

namespace GalmeTia.Tests
{
    /// <summary>
    /// The main window's view as it opens: the maximized access profiles window fills the MDI area.
    /// </summary>
    [Collection("Main window")]
    public class MainWindowLayoutTests
    {
        /// <summary>
        /// Mono scrolls the MDI area as if the maximized window were bigger than it (cutting its
        /// right and bottom edges) unless that window stands in front of the hidden ones.
        /// </summary>
        [Fact]
        public void TheViewShownOnStartStandsInFrontOfTheMdiArea()
        {
            Form frmSites = (Form)Studio.Field("m_frmSSOSiteEd");

            Assert.True(Studio.Get(() => frmSites.Visible && frmSites.WindowState == FormWindowState.Maximized));
            Assert.Same(frmSites, Studio.Get(() => frmSites.Parent.Controls[0]));
        }
    }
}
