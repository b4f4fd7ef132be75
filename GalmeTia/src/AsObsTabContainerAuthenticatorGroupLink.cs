using System.Collections;
using System.ComponentModel;

namespace GalmeTia
{
    /// <summary>
    /// Observer tab container for the authenticator group link editor. A link has no form editor:
    /// it is edited in the XML editor and shown in the XML viewer.
    /// </summary>
    public class AsObsTabContainerAuthenticatorGroupLink : AsObsTabContainer
    {
        public AsObsTabContainerAuthenticatorGroupLink()
        {
            InitializeComponent();

            // Arrange tabs here; the tab indexes are the slots of m_dTabContents.
            m_tabControl.Controls.Clear();
            m_tabControl.Controls.Add(m_tpXMLEditor);
            m_tabControl.Controls.Add(m_tpXMLViewer);

            m_dTabContents.Clear();
            m_dTabContents[0] = m_asObsXMLEditor;
            m_dTabContents[1] = m_asObsXMLViewer;
        }

        public override void GetTabNumsWithDelayedRefresh(out ArrayList arTabs)
        {
            arTabs = new ArrayList();
            // Index 1 is the XML viewer as placed in the constructor.
            arTabs.Add(1);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AsObsTabContainerAuthenticatorGroupLink));
            this.SuspendLayout();
            // 
            // m_tabControl
            // 
            this.m_tabControl.Tag = "pn_tab_ctrl";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "AsObsTabContainerAuthenticatorGroupLink";
            this.ResumeLayout(false);
        }
    }
}
