/*
 * Form editor of an application record: only the exact signature "application" yields a pane, a
 * new UC_application built on every call.
 */
using System;
using System.ComponentModel;

namespace GalmeTia
{
    /// <summary>
    /// Form editor of an application.
    /// </summary>
    public class AsFormEditorApplication : AsFormEditorBase
    {
        public AsFormEditorApplication()
        {
            InitializeComponent();
        }

        #region Protected methods
        /// <summary>
        /// Case counts in the match, so "Application" returns null. sSig must not be null, since
        /// Equals is called on it.
        /// </summary>
        protected override BasePaneWithSubjectAndXMLEditUI GetNewPaneForSignature(string sSig)
        {
            BasePaneWithSubjectAndXMLEditUI uc = null;
            // application
            if (sSig.Equals("application", StringComparison.InvariantCulture))
            { uc = new UC_application(); }
            // Null here means no branch matched sSig.
            return uc;
        }
        #endregion

        #region Private methods
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AsFormEditorApplication));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.Name = "AsFormEditorApplication";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
