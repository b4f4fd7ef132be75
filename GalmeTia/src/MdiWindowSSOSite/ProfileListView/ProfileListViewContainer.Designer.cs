namespace GalmeTia.MdiWindowSSOSite.ProfileListView
{
    partial class ProfileListViewContainer
    {
        private DataListViewSSOSite m_lvProfiles;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileListViewContainer));
            m_lvProfiles = new DataListViewSSOSite();
            SuspendLayout();
            // 
            // m_lvProfiles
            // 
            resources.ApplyResources(m_lvProfiles, "m_lvProfiles");
            m_lvProfiles.Name = "m_lvProfiles";
            // 
            // ProfileListViewContainer
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(m_lvProfiles);
            Name = "ProfileListViewContainer";
            ResumeLayout(false);
        }

        #endregion
    }
}
