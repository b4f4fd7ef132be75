/*
 * Maps the signature "account_data_item_template" to the UC_not_impl placeholder pane and every
 * other signature to null. Each call builds a new pane.
 */
using System;
using System.ComponentModel;

namespace GalmeTia
{
    /// <summary>
    /// Form editor of an account data item template.
    /// </summary>
    public class AsFormEditorAccountDataItemTemplate : AsFormEditorBase
    {
        public AsFormEditorAccountDataItemTemplate()
        {
            InitializeComponent();
        }

        #region Protected methods
        /// <summary>
        /// The InvariantCulture comparison is case-sensitive, so "Account_Data_Item_Template"
        /// yields null. A null sSig throws a NullReferenceException on the Equals call.
        /// </summary>
        protected override BasePaneWithSubjectAndXMLEditUI GetNewPaneForSignature(string sSig)
        {
            BasePaneWithSubjectAndXMLEditUI uc = null;
            // account_data_item_template: not supported in GalmeTia
            if (sSig.Equals("account_data_item_template", StringComparison.InvariantCulture))
            { uc = new UC_not_impl(); }
            // Null here means no branch matched sSig.
            return uc;
        }
        #endregion

        #region Private methods
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AsFormEditorAccountDataItemTemplate));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.Name = "AsFormEditorAccountDataItemTemplate";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
