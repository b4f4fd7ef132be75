namespace GalmeTia
{
    using MdiWindowAuthenticator.ListView;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Authenticator Mdi window.
    /// </summary>
    public class Authenticators : MdiWindowBase, IListControlSupport
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public Authenticators()
        {
            // The window title comes from the resource provider at run time instead of being
            // fixed.
            Text = ASResourceProvider.GetInstance().GetString("AS_RES_AuthenticationServices");
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Authenticators));
            this.SuspendLayout();
            // 
            // m_oDataListView
            // 
            resources.ApplyResources(this.m_oDataListView, "m_oDataListView");
            // 
            // m_asObsTabContainer
            // 
            resources.ApplyResources(this.m_asObsTabContainer, "m_asObsTabContainer");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            HelpButton = false;
            this.MinimizeBox = false;
            this.Name = "Authenticators";
            this.Tag = "frm_authenticators";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Gets hints for data modified when user invokes sync methods
        /// in Mdi window class.
        /// </summary>
        /// <param name="arlHint">list of hints.</param>
        public override void GetModifiedDataHint(out System.Collections.Generic.List<DataUtils.ModifiedDataHints> arlHint)
        {
            // Only authenticator changes are reported, so a sync only refreshes data of that kind.
            arlHint = new System.Collections.Generic.List<DataUtils.ModifiedDataHints>();
            arlHint.Add(DataUtils.ModifiedDataHints.mdh_authenticator);
        }

        /// <summary>
        /// Inits tab container, and tab list of the control.
        /// </summary>
        public override void InitControls(out DataListViewBase teb, out UserControlWithObserverTabChild otc)
        {
            // Logged at high level so each window's control setup can be traced.
            LogUtils.Log.Write(LogUtils.Log.ll_high, "Called for " + ToString());

            // The list view and tab container are created as a pair; the base window hosts both,
            // and the tab container edits a single authenticator.
            teb = new DataListViewAuthenticator();
            otc = new AsObsTabContainerAuthenticator();
        }
    }
}
