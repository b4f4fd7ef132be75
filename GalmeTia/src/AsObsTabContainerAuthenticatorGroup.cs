/*
 * Places an authenticator group form editor on the form-editor tab page of the inherited tab
 * container. The constructor builds the controls, then stores the editor as tab content 0, makes
 * this container its observer and docks it to fill the page. GetReadOnlyViewSig reports one
 * signature string.
 */
namespace GalmeTia
{
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Observer tab container for Authenticator group editor.
    /// </summary>
    public class AsObsTabContainerAuthenticatorGroup : AsObsTabContainer
    {
        private AsFormEditorAuthenticatorGroup m_asFormEditorAuthenticatorGroup;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        public AsObsTabContainerAuthenticatorGroup()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Must follow InitializeComponent, because the editor field is null until that method
            // creates it.
            m_dTabContents[0] = m_asFormEditorAuthenticatorGroup;
            m_asFormEditorAuthenticatorGroup.SetObserver(this);
            // Set after ApplyResources, so Fill wins over any docking the resources apply.
            m_asFormEditorAuthenticatorGroup.Dock = DockStyle.Fill;
        }

        ///<summary>
        ///Gets readonly signatures.
        ///</summary>
        public override void GetReadOnlyViewSig(out ArrayList arlOut)
        {
            arlOut = new ArrayList();
            // The returned list always holds exactly this one entry.
            arlOut.Add("authenticator_groups");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components stays null unless assigned, so the check avoids a null call; managed
            // cleanup runs only when disposing is true.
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
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsObsTabContainerApplication));
            this.m_asFormEditorAuthenticatorGroup = new AsFormEditorAuthenticatorGroup();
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
            this.m_tpFormEditor.Controls.Add(this.m_asFormEditorAuthenticatorGroup);
            // 
            // m_asFormEditorAuthenticatorGroup
            // 
            resources.ApplyResources(this.m_asFormEditorAuthenticatorGroup, "m_asFormEditorAuthenticatorGroup");
            this.m_asFormEditorAuthenticatorGroup.Name = "m_asFormEditorAuthenticatorGroup";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "AsObsTabContainerAuthenticatorGroup";
            this.Tag = "pn_auth_group_tab_container";
            this.m_tabControl.ResumeLayout(false);
            this.m_tpFormEditor.ResumeLayout(false);
            this.m_tpXMLEditor.ResumeLayout(false);
            this.m_tpXMLViewer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
