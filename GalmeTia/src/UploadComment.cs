/*
 * Dialog that sends a comment about one repository profile. The constructor takes the sso_site
 * node, pre-fills the e-mail id from ASConfig, and copies the profile id into a read-only box and
 * into m_sBundleUID. The Upload handler checks both values, then calls
 * AccessRepositoryService.AddCommentToProfile with the id, the comment text and the e-mail id. The
 * dialog closes with DialogResult.OK only when the repository reports no error; Cancel closes it
 * with DialogResult.Cancel.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia {
    /// <summary>
    /// Adds a comment, signed with the user's e-mail id, to an access profile imported from the
    /// repository (its sso_site marked _origin="repo"). The repository knows the profile by its id.
    /// </summary>
    public class UploadComment : BidiForm {

        #region Private Members

        private Label m_lblProfile;
        private TextBox m_tbProfile;
        private Label m_lblEmailId;
        private TextBox m_tbEmailId;
        private Label m_lblComment;
        private TextBox m_tbComment;
        private Button m_btnUpload;
        private Button m_btnCancel;

        private System.ComponentModel.IContainer components = null;

        /// <summary>The id of the access profile, "" when it has none.</summary>
        private string m_sBundleUID = "";

        #endregion

        #region C'tor/D'tor

        public UploadComment(XmlNode xnSsoSite) {
            InitializeComponent();
            m_tbEmailId.Text = ASConfig.GetRepoEmailId();
            // Without this element m_sBundleUID stays "", and the upload is refused later.
            XmlNode xnId = xnSsoSite.SelectSingleNode("storage_template_id_value_pair/id");
            if (xnId != null) {
                m_tbProfile.Text = m_sBundleUID = xnId.InnerText;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Event Handlers

        private void m_btnUpload_Click(object sender, EventArgs e) {
            // The id is trimmed before the empty check, so a box of only spaces shows an error
            // without contacting the repository.
            string sEmailId = m_tbEmailId.Text.Trim();
            if (sEmailId.Length == 0) {
                OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_EmptyRepoEmailId"), ASResourceProvider.GetInstance().GetString("AS_RES_Error"));
                return;
            }
            if (m_sBundleUID.Length == 0) {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "The profile carries no id");
                OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_ErrorUploadingComment"), ASResourceProvider.GetInstance().GetString("AS_RES_FailedToUploadCommentTitle"));
                return;
            }
            // A typed id that differs from the configured one is handed to ASConfig before the
            // upload, so it is kept even if the upload then fails.
            if (sEmailId != ASConfig.GetRepoEmailId()) {
                ASConfig.SetIBMEmailId(sEmailId);
            }

            // The finally block restores the cursor on every path out of the try, including the
            // early return on a refused comment.
            Cursor = Cursors.WaitCursor;
            try {
                AccessRepositoryService repoSvc = new AccessRepositoryService(ASConfig.GetRepoServerAddress());
                // The comment text is sent untrimmed and may be empty.
                RepositoryError err = repoSvc.AddCommentToProfile(m_sBundleUID, m_tbComment.Text, sEmailId);
                // A null result or an errorCode of 0 counts as success. Any other code puts the
                // server's errorMessage into the failure text and leaves the dialog open for
                // another try.
                if (err != null && err.errorCode != 0) {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "The repository refused the comment: " + err.errorMessage);
                    OKMessageBox.Show(string.Format(ASResourceProvider.GetInstance().GetString("AS_RES_FailedToUploadCommentMsg"), err.errorMessage), ASResourceProvider.GetInstance().GetString("AS_RES_FailedToUploadCommentTitle"));
                    return;
                }
                OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_SuccessfullyUploadedComment"), ASResourceProvider.GetInstance().GetString("AS_RES_AddCommentInRepo"));
                DialogResult = DialogResult.OK;
                Close();
            } catch (WebException we) {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception = " + we.ToString());
                OKMessageBox.Show(string.Format(ASResourceProvider.GetInstance().GetString("AS_RES_RepoContactException"), ASConfig.GetRepoServerAddress()), ASResourceProvider.GetInstance().GetString("AS_RES_Error"));
            }
            catch (Exception ex) {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception = " + ex.ToString());
                OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_CaughtUnhandledException") + " = " + ex.ToString());
            }
            finally {
                Cursor = Cursors.Default;
            }
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadComment));
            this.m_lblProfile = new System.Windows.Forms.Label();
            this.m_tbProfile = new System.Windows.Forms.TextBox();
            this.m_lblEmailId = new System.Windows.Forms.Label();
            this.m_tbEmailId = new System.Windows.Forms.TextBox();
            this.m_lblComment = new System.Windows.Forms.Label();
            this.m_tbComment = new System.Windows.Forms.TextBox();
            this.m_btnUpload = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_lblProfile
            // 
            resources.ApplyResources(this.m_lblProfile, "m_lblProfile");
            this.m_lblProfile.Name = "m_lblProfile";
            // 
            // m_tbProfile
            // 
            resources.ApplyResources(this.m_tbProfile, "m_tbProfile");
            this.m_tbProfile.Name = "m_tbProfile";
            this.m_tbProfile.ReadOnly = true;
            this.m_tbProfile.TabStop = false;
            // 
            // m_lblEmailId
            // 
            resources.ApplyResources(this.m_lblEmailId, "m_lblEmailId");
            this.m_lblEmailId.Name = "m_lblEmailId";
            // 
            // m_tbEmailId
            // 
            resources.ApplyResources(this.m_tbEmailId, "m_tbEmailId");
            this.m_tbEmailId.Name = "m_tbEmailId";
            // 
            // m_lblComment
            // 
            resources.ApplyResources(this.m_lblComment, "m_lblComment");
            this.m_lblComment.Name = "m_lblComment";
            // 
            // m_tbComment
            // 
            this.m_tbComment.AcceptsReturn = true;
            resources.ApplyResources(this.m_tbComment, "m_tbComment");
            this.m_tbComment.Multiline = true;
            this.m_tbComment.Name = "m_tbComment";
            this.m_tbComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // m_btnUpload
            // 
            resources.ApplyResources(this.m_btnUpload, "m_btnUpload");
            this.m_btnUpload.Name = "m_btnUpload";
            this.m_btnUpload.UseVisualStyleBackColor = true;
            this.m_btnUpload.Click += new System.EventHandler(this.m_btnUpload_Click);
            // 
            // m_btnCancel
            // 
            resources.ApplyResources(this.m_btnCancel, "m_btnCancel");
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            // 
            // UploadComment
            // 
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.m_btnCancel;
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnUpload);
            this.Controls.Add(this.m_tbComment);
            this.Controls.Add(this.m_lblComment);
            this.Controls.Add(this.m_tbEmailId);
            this.Controls.Add(this.m_lblEmailId);
            this.Controls.Add(this.m_tbProfile);
            this.Controls.Add(this.m_lblProfile);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UploadComment";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
