/*
 * Form editor for an authenticator group: the only signature it maps to a pane is
 * authenticator_group, which gets a UC_not_impl pane, and construction only applies the form's
 * resources.
 */
using System;
using System.ComponentModel;

namespace GalmeTia
{
    /// <summary>
    /// Form editor of an authentication service group.
    /// </summary>
    public class AsFormEditorAuthenticatorGroup : AsFormEditorBase
    {
        public AsFormEditorAuthenticatorGroup()
        {
            InitializeComponent();
        }

        #region Protected methods
        /// <summary>
        /// The match is exact and case-sensitive, and sSig must not be null because Equals is
        /// called on it.
        /// </summary>
        protected override BasePaneWithSubjectAndXMLEditUI GetNewPaneForSignature(string sSig)
        {
            BasePaneWithSubjectAndXMLEditUI uc = null;
            // authenticator_group: not supported in GalmeTia
            if (sSig.Equals("authenticator_group", StringComparison.InvariantCulture))
            { uc = new UC_not_impl(); }
            // Null here means no branch matched sSig.
            return uc;
        }
        #endregion

        #region Private methods
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AsFormEditorAuthenticatorGroup));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.Name = "AsFormEditorAuthenticatorGroup";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
