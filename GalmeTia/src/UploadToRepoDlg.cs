/*
 * Builds one sso_site, together with the nodes it depends on, into a new all_data document and
 * sends it to the access repository service under a chosen name and version. The constructor keeps
 * the site node and fills in the stored repository address and the site's id. On Upload, the
 * handler checks the address and stores it if it changed. It then calls GetBundleXml for the
 * payload and GetMetadata for the search pairs. The outcome sets what happens next: a null result,
 * an error code, a failed connection or any other exception each leave the dialog open, and only a
 * successful upload closes it with OK.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia {
    /// <summary>
    /// Uploads one access profile of the profile list to the repository: an all_data bundle with
    /// the sso_site, its application and its authenticators (with their policies), under a name the
    /// user chooses. The executable names and domains of the site signatures go with it as the
    /// metadata the repository's searches look at.
    /// </summary>
    public class UploadToRepoDlg : BidiForm {

        #region Private Members

        private Label m_lblRepoAddress;
        private TextBox m_tbRepoAddress;
        private Label m_lblName;
        private TextBox m_tbName;
        private Label m_lblAAVersion;
        private TextBox m_tbAAVersion;
        private Button m_btnUpload;
        private Button m_btnCancel;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The node stays in its own document; GetBundleXml imports deep copies, so uploading does
        /// not move it.
        /// </summary>
        private XmlNode m_xnSsoSite;

        /// <summary>Metadata names of the search keys, as the repository's searches read them.</summary>
        private const string m_csMetaExeName = "exe_name";
        private const string m_csMetaDomain = "domain";

        #endregion

        #region C'tor/D'tor

        /// <summary>
        /// xnSsoSite is the profile's sso_site node inside the loaded all_data document; its id
        /// is the name proposed.
        /// </summary>
        public UploadToRepoDlg(XmlNode xnSsoSite) {
            InitializeComponent();
            m_xnSsoSite = xnSsoSite;
            m_tbRepoAddress.Text = ASConfig.GetRepoServerAddress();
            // When the site has no id the name box stays empty, and the handler sends the trimmed
            // text as it is, even if it is empty.
            XmlNode xnId = xnSsoSite.SelectSingleNode("storage_template_id_value_pair/id");
            if (xnId != null) {
                m_tbName.Text = xnId.InnerText;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Private

        /// <summary>
        /// The sso_site and the data it depends on, copied into a new all_data document.
        /// </summary>
        private string GetBundleXml() {
            List<XmlNode> liData = new List<XmlNode>();
            // The site goes in first; both dependency lookups are handed the same list, and every
            // entry is then imported in list order, duplicates included.
            liData.Add(m_xnSsoSite);
            DataUtils.GetAppDepData(m_xnSsoSite, liData);
            DataUtils.GetAuthDepData(m_xnSsoSite, liData);

            XmlDocument xdBundle = new XmlDocument();
            XmlNode xnAllData = xdBundle.AppendChild(xdBundle.CreateElement("all_data"));
            foreach (XmlNode xn in liData) {
                // A node from another document cannot be appended directly; ImportNode with deep
                // true copies the whole subtree into xdBundle.
                xnAllData.AppendChild(xdBundle.ImportNode(xn, true));
            }
            return xdBundle.OuterXml;
        }

        /// <summary>
        /// One exe_name or domain pair per distinct value found in the site signatures, e.g.
        /// /child::wnd[@exe_name="notepad.exe"] gives exe_name=notepad.exe.
        /// </summary>
        private NameValue[] GetMetadata() {
            List<NameValue> liMeta = new List<NameValue>();
            // With no site_signature elements under this path the array is empty and the upload
            // carries no metadata.
            XmlNodeList xnlSigs = m_xnSsoSite.SelectNodes("storage_template_id_value_pair/value/site_signatures/site_signature");
            foreach (XmlNode xnSig in xnlSigs) {
                // Each signature is scanned once per attribute name, so one signature can yield
                // both an exe_name and a domain pair.
                AddMetadata(liMeta, m_csMetaExeName, xnSig.InnerText);
                AddMetadata(liMeta, m_csMetaDomain, xnSig.InnerText);
            }
            return liMeta.ToArray();
        }

        private void AddMetadata(List<NameValue> liMeta, string sAttrib, string sSignature) {
            // Group 1 is the double-quoted value after @name, with optional spaces around the
            // equals sign, e.g. @domain = "example.com" gives example.com; single-quoted values
            // are not matched, and an empty value is kept.
            foreach (Match ma in Regex.Matches(sSignature, "@" + sAttrib + "\\s*=\\s*\"([^\"]*)\"")) {
                string sValue = ma.Groups[1].Value;
                // The duplicate check ignores case but is kept per name, so NOTEPAD.EXE after
                // notepad.exe is skipped and the first spelling stays.
                if (liMeta.Exists(delegate(NameValue nv) { return nv.name == sAttrib && nv.value.Equals(sValue, StringComparison.OrdinalIgnoreCase); })) {
                    continue;
                }
                NameValue nvNew = new NameValue();
                nvNew.name = sAttrib;
                nvNew.value = sValue;
                liMeta.Add(nvNew);
            }
        }

        #endregion

        #region Event Handlers

        private void m_btnUpload_Click(object sender, EventArgs e) {
            string sAddress = m_tbRepoAddress.Text.Trim();
            // A blank address shows an error and keeps the dialog open.
            if (sAddress.Length == 0) {
                OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_EmptyAccessRepoAddress"), ASResourceProvider.GetInstance().GetString("AS_RES_Error"));
                return;
            }
            // The address is stored before the upload, so it is kept even when the upload fails.
            if (sAddress != ASConfig.GetRepoServerAddress()) {
                ASConfig.SetRepoServerAddress(sAddress);
            }

            // The finally block restores the cursor on every path, including the early returns.
            Cursor = Cursors.WaitCursor;
            try {
                AccessRepositoryService repoSvc = new AccessRepositoryService(sAddress);
                // GetBundleXml and GetMetadata run before the call; the language list holds only
                // the current language.
                UploadBundleReturnContainer ubrc = repoSvc.UploadBundle(GetBundleXml(), m_tbName.Text.Trim(), m_tbAAVersion.Text.Trim(),
                    new string[] { ASConfig.GetCurrentLanguage() }, GetMetadata());
                // A null result is only logged; the dialog stays open and shows no message.
                if (ubrc == null) {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "The repository returned no upload result");
                    return;
                }
                // A missing error object or an error code of 0 counts as success.
                if (ubrc.error != null && ubrc.error.errorCode != 0) {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "The repository refused the upload: " + ubrc.error.errorMessage);
                    OKMessageBox.Show(ubrc.error.errorMessage, ASResourceProvider.GetInstance().GetString("AS_RES_Error"));
                    return;
                }
                LogUtils.Log.Write(LogUtils.Log.ll_medium, "Uploaded to the repository as bundle " + ubrc.UID);
                OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_SuccessUploadToRepo"), ASResourceProvider.GetInstance().GetString("AS_RES_UploadToRepo"));
                // OK tells the caller the upload succeeded; the Cancel button sets Cancel instead.
                DialogResult = DialogResult.OK;
                Close();
            } catch (WebException we) {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception = " + we.ToString());
                OKMessageBox.Show(string.Format(ASResourceProvider.GetInstance().GetString("AS_RES_RepoContactException"), sAddress), ASResourceProvider.GetInstance().GetString("AS_RES_Error"));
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadToRepoDlg));
            this.m_lblRepoAddress = new System.Windows.Forms.Label();
            this.m_tbRepoAddress = new System.Windows.Forms.TextBox();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_tbName = new System.Windows.Forms.TextBox();
            this.m_lblAAVersion = new System.Windows.Forms.Label();
            this.m_tbAAVersion = new System.Windows.Forms.TextBox();
            this.m_btnUpload = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_lblRepoAddress
            // 
            resources.ApplyResources(this.m_lblRepoAddress, "m_lblRepoAddress");
            this.m_lblRepoAddress.Name = "m_lblRepoAddress";
            // 
            // m_tbRepoAddress
            // 
            resources.ApplyResources(this.m_tbRepoAddress, "m_tbRepoAddress");
            this.m_tbRepoAddress.Name = "m_tbRepoAddress";
            // 
            // m_lblName
            // 
            resources.ApplyResources(this.m_lblName, "m_lblName");
            this.m_lblName.Name = "m_lblName";
            // 
            // m_tbName
            // 
            resources.ApplyResources(this.m_tbName, "m_tbName");
            this.m_tbName.Name = "m_tbName";
            // 
            // m_lblAAVersion
            // 
            resources.ApplyResources(this.m_lblAAVersion, "m_lblAAVersion");
            this.m_lblAAVersion.Name = "m_lblAAVersion";
            // 
            // m_tbAAVersion
            // 
            resources.ApplyResources(this.m_tbAAVersion, "m_tbAAVersion");
            this.m_tbAAVersion.Name = "m_tbAAVersion";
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
            // UploadToRepoDlg
            // 
            this.AcceptButton = this.m_btnUpload;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.m_btnCancel;
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnUpload);
            this.Controls.Add(this.m_tbAAVersion);
            this.Controls.Add(this.m_lblAAVersion);
            this.Controls.Add(this.m_tbName);
            this.Controls.Add(this.m_lblName);
            this.Controls.Add(this.m_tbRepoAddress);
            this.Controls.Add(this.m_lblRepoAddress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UploadToRepoDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
