/*
 * Maps the signature "account_data_template" to a fresh UC_account_data_template pane and any
 * other signature to null.
 */
using System;
using System.ComponentModel;

namespace GalmeTia
{
    /// <summary>
    /// Form editor of an account data template.
    /// </summary>
    public class AsFormEditorAccountDataTemplate : AsFormEditorBase
    {
        public AsFormEditorAccountDataTemplate()
        {
            InitializeComponent();
        }

        #region Protected methods
        /// <summary>
        /// The InvariantCulture comparison is case-sensitive, so "Account_data_template" gets no
        /// pane. A null sSig makes the Equals call throw a NullReferenceException, so callers need
        /// a non-null signature.
        /// </summary>
        protected override BasePaneWithSubjectAndXMLEditUI GetNewPaneForSignature(string sSig)
        {
            BasePaneWithSubjectAndXMLEditUI uc = null;
            // account_data_template
            if (sSig.Equals("account_data_template", StringComparison.InvariantCulture))
            { uc = new UC_account_data_template(); }
            // Null here means no branch matched sSig.
            return uc;
        }
        #endregion

        #region Private methods
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AsFormEditorAccountDataTemplate));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.Name = "AsFormEditorAccountDataTemplate";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
