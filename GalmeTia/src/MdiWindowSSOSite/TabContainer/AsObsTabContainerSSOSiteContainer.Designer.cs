namespace GalmeTia.MdiWindowSSOSite.TabContainer
{
    using System.Windows.Forms;

    internal partial class AsObsTabContainerSSOSiteContainer
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsObsTabContainerSSOSiteContainer));
            m_asTabContainerSSOSite = new AsObsTabContainerSSOSite();
            SuspendLayout();
            // 
            // m_asTabContainerSSOSite
            // 
            resources.ApplyResources(m_asTabContainerSSOSite, "m_asTabContainerSSOSite");
            m_asTabContainerSSOSite.Name = "m_asTabContainerSSOSite";
            m_asTabContainerSSOSite.Tag = "pn_tab_container";
            // 
            // AsObsTabContainerSSOSiteContainer
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(m_asTabContainerSSOSite);
            Name = "AsObsTabContainerSSOSiteContainer";
            ResumeLayout(false);
        }

        #endregion
    }
}
