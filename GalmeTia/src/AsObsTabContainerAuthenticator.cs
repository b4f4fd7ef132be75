namespace GalmeTia
{
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Observer tab container for Authenticator editor.
    /// </summary>
    public class AsObsTabContainerAuthenticator : AsObsTabContainer
    {
        /// <summary>
        /// Created in InitializeComponent; the constructor stores it and sets its observer, so it
        /// must not be null there.
        /// </summary>
        private AsFormEditorAuthenticator m_asFormEditorAuthenticator;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        public AsObsTabContainerAuthenticator()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Must run after InitializeComponent has created the editor; slot 0 is the form editor
            // tab.
            m_dTabContents[0] = m_asFormEditorAuthenticator;
            // The editor reports changes back to this container.
            m_asFormEditorAuthenticator.SetObserver(this);
        }

        ///<summary>
        ///Gets readonly signatures.
        ///</summary>
        public override void GetReadOnlyViewSig(out ArrayList arlOut)
        {
            arlOut = new ArrayList();
            // Read-only view key for authenticators; the group container uses its own key.
            arlOut.Add("authenticators");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AsObsTabContainerAuthenticator));
            this.m_asFormEditorAuthenticator = new AsFormEditorAuthenticator();
            this.m_tabControl.SuspendLayout();
            this.m_tpFormEditor.SuspendLayout();
            this.m_tpXMLEditor.SuspendLayout();
            this.m_tpXMLViewer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tabControl
            // 
            this.m_tabControl.Tag = "pn_tab_ctrl";
            // 
            // m_tpFormEditor
            // 
            this.m_tpFormEditor.Controls.Add(this.m_asFormEditorAuthenticator);
            // 
            // m_asFormEditorAuthenticator
            // 
            resources.ApplyResources(this.m_asFormEditorAuthenticator, "m_asFormEditorAuthenticator");
            this.m_asFormEditorAuthenticator.Name = "m_asFormEditorAuthenticator";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "AsObsTabContainerAuthenticator";
            this.Tag = "pn_auth_tab_container";
            this.m_tabControl.ResumeLayout(false);
            this.m_tpFormEditor.ResumeLayout(false);
            this.m_tpXMLEditor.ResumeLayout(false);
            this.m_tpXMLViewer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
