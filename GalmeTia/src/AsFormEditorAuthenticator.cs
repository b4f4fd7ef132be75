/*
 * Supplies the authentication service's form editor panes: for the signatures "authenticators" and
 * "authenticator" GetNewPaneForSignature gives a UC_not_impl pane, and for any other it gives
 * null.
 */
using System;
using System.ComponentModel;

namespace GalmeTia
{
    /// <summary>
    /// Form editor of an authentication service.
    /// </summary>
    public class AsFormEditorAuthenticator : AsFormEditorBase
    {
        public AsFormEditorAuthenticator()
        {
            InitializeComponent();
        }

        #region Protected methods
        protected override BasePaneWithSubjectAndXMLEditUI GetNewPaneForSignature(string sSig)
        {
            // The match is case-sensitive, so "Authenticator" matches neither branch.
            BasePaneWithSubjectAndXMLEditUI uc = null;
            // authenticators: not supported in GalmeTia
            if (sSig.Equals("authenticators", StringComparison.InvariantCulture))
            { uc = new UC_not_impl(); }
            // authenticator: not supported in GalmeTia
            else if (sSig.Equals("authenticator", StringComparison.InvariantCulture))
            { uc = new UC_not_impl(); }
            // Null here means no branch matched sSig.
            return uc;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Applies this type's "$this" resources and sets the name while layout is suspended.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AsFormEditorAuthenticator));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.Name = "AsFormEditorAuthenticator";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
