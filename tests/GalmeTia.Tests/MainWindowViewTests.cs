/*
 * Tests the View menu and the New items of the main window. Each test clicks through the Studio
 * helpers and reads back forms and menu items by their member names with Studio.Field, so renaming
 * one of them breaks these tests. Every test except the Messages test first calls
 * Studio.NewDocument, so counts start from a new document.
 */
using System.Windows.Forms;
using Xunit;

namespace GalmeTia.Tests
{
    /// <summary>
    /// The View menu and the New button of the main window: each editor window is shown alone, and
    /// a new item goes into the data and the list of its window.
    /// </summary>
    [Collection("Main window")]
    public class MainWindowViewTests
    {
        [Theory]
        [InlineData("mnuViewSSOSites", "m_frmSSOSiteEd")]
        [InlineData("mnuViewAuth", "m_frmAuthEd")]
        [InlineData("mnuViewApp", "m_frmAppEd")]
        [InlineData("mnuViewAuthGroup", "m_frmAuthGroupEd")]
        [InlineData("mnuViewAuthGroupLink", "m_frmAuthGroupLinkEd")]
        [InlineData("mnuViewAccDataTmpl", "m_frmAccountDataTemplatesEd")]
        [InlineData("mnuViewAccDataItemTmpl", "m_frmAccountDataItemTemplatesEd")]
        [InlineData("mnuViewAllData", "m_frmAllData")]
        public void EachViewItemShowsItsWindowAlone(string sItem, string sWindow)
        {
            Studio.NewDocument();
            Studio.Click(sItem);

            // The clicked item becomes checked.
            Assert.True(Studio.Get(() => ((ToolStripMenuItem)Studio.Field(sItem)).Checked));
            // Exactly one editor window may be visible: the one matching the item.
            foreach (string sOther in new string[] { "m_frmSSOSiteEd", "m_frmAuthEd", "m_frmAppEd", "m_frmAuthGroupEd",
                "m_frmAuthGroupLinkEd", "m_frmAccountDataTemplatesEd", "m_frmAccountDataItemTemplatesEd", "m_frmAllData" })
            {
                Assert.Equal(sOther == sWindow, Studio.Get(() => ((Form)Studio.Field(sOther)).Visible));
            }
            // The access profile list is docked beside the access profiles window only.
            Assert.Equal(sWindow == "m_frmSSOSiteEd",
                Studio.Get(() => ((Form)Studio.CallStatic("GalmeTia.MdiWindowSSOSite.ProfileListView.ProfileListViewContainer", "GetInstance")).Visible));
        }

        [Fact]
        public void MessagesBringsBackTheClosedLogPane()
        {
            string sTitle = Studio.Text("AS_RES_Messages");
            // Hides the docked window by its resource title, "AS_RES_Messages", which also hides
            // the viewer.
            Studio.Get(delegate () { Studio.Window.m_oDockingManager.HideDockedWindow(sTitle); return 0; });
            Assert.False(Studio.Get(() => RealTimeLogViewer.GetInstance().Visible));

            Studio.Click("mnuViewLogs");
            Assert.True(Studio.Get(() => RealTimeLogViewer.GetInstance().Visible));
        }

        [Fact]
        public void TheAccountDataTemplateWindowsListTheInstalledTemplates()
        {
            Studio.NewDocument();
            System.Collections.ArrayList alTemplates;
            // GetADTList returns 1 here and fills the list; the templates window must list the
            // same number of templates.
            Assert.Equal(1, ADTDataProv.GetInstance().GetADTList(out alTemplates));
            Assert.NotEmpty(alTemplates);
            Assert.Equal(alTemplates.Count, Studio.ListCount("m_frmAccountDataTemplatesEd"));
        }

        [Theory]
        [InlineData("m_tsmiNewAuthService", "authenticator", "m_frmAuthEd")]
        [InlineData("m_tsmiNewApplication", "application", "m_frmAppEd")]
        [InlineData("m_tsmiNewAuthGroup", "authenticator_group", "m_frmAuthGroupEd")]
        [InlineData("m_tsmiNewAuthGroupLink", "authenticator_group_link", "m_frmAuthGroupLinkEd")]
        public void NewAddsTheItemToItsWindow(string sItem, string sElement, string sWindow)
        {
            Studio.NewDocument();
            Studio.Click(sItem);

            // The new item adds one element to the document and one row to its window. The window
            // is shown, and the title gains an asterisk.
            Assert.Equal(1, Studio.Data.SelectNodes("/all_data/" + sElement).Count);
            Assert.Equal(1, Studio.ListCount(sWindow));
            Assert.True(Studio.Get(() => ((Form)Studio.Field(sWindow)).Visible));
            Assert.Contains("*", Studio.Title);
        }

        [Fact]
        public void NewAdvancedAccessProfileAddsAProfileAndItsApplication()
        {
            Studio.NewDocument();
            Studio.Click("m_tsmiNewAdvancedAccProf");

            // One sso_site is added, its application appears in the applications window, and the
            // access profiles window is the one shown.
            Assert.Equal(1, Studio.Data.SelectNodes("/all_data/sso_site").Count);
            Assert.Equal(1, Studio.ListCount("m_frmAppEd"));
            Assert.True(Studio.Get(() => ((Form)Studio.Field("m_frmSSOSiteEd")).Visible));
        }
    }
}
