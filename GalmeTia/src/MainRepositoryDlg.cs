using System;
using System.Net;
using System.Windows.Forms;

namespace GalmeTia {
    /// <summary>
    /// Tools > Access repository: searches the repository for the profiles of a window application
    /// (by executable name) or of a web site (by domain), shows the hits in a BundleTree and hands
    /// the chosen bundle's XML back through ReturnedXML for the profile list to import.
    /// </summary>
    public class MainRepositoryDlg : BidiForm {

        #region Private Members

        private Label m_lblRepoAddress;
        private TextBox m_tbRepoAddress;
        private RadioButton m_rbWindow;
        private RadioButton m_rbWeb;
        private TextBox m_tbSearch;
        private Button m_btnSearch;
        private BundleTree m_bundleTree;
        private Button m_btnImport;
        private Button m_btnCancel;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Null until Import is pressed; then the XML of the bundle selected in the tree, "" when
        /// none could be loaded.
        /// </summary>
        private string m_sReturnedXML = null;

        #endregion

        #region C'tor/D'tor

        public MainRepositoryDlg() {
            InitializeComponent();
            m_tbRepoAddress.Text = ASConfig.GetRepoServerAddress();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Public

        public string ReturnedXML {
            get { return m_sReturnedXML; }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Saves the address as the user setting first: the tree loads each selected bundle from
        /// the address the setting names. A search without hits empties the tree.
        /// </summary>
        private void m_btnSearch_Click(object sender, EventArgs e) {
            string sAddress = m_tbRepoAddress.Text.Trim();
            if (sAddress.Length == 0) {
                OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_EmptyAccessRepositoryAddress"), ASResourceProvider.GetInstance().GetString("AS_RES_Error"));
                return;
            }
            if (sAddress != ASConfig.GetRepoServerAddress()) {
                ASConfig.SetRepoServerAddress(sAddress);
            }

            Cursor = Cursors.WaitCursor;
            try {
                AccessRepositoryService repoSvc = new AccessRepositoryService(sAddress);
                QueryReturnContainer qrc;
                if (m_rbWindow.Checked) {
                    WndAppDescriptor wndAppDesc = new WndAppDescriptor();
                    wndAppDesc.exeName = m_tbSearch.Text.Trim();
                    qrc = repoSvc.QueryForWndProfile(wndAppDesc);
                }
                else {
                    WebDescriptor webDesc = new WebDescriptor();
                    webDesc.domain = m_tbSearch.Text.Trim();
                    qrc = repoSvc.QueryForWebProfile(webDesc);
                }

                if (qrc == null) {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "The repository returned no query result");
                    return;
                }
                if (qrc.error != null && qrc.error.errorCode != 0) {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "The repository refused the query: " + qrc.error.errorMessage);
                    OKMessageBox.Show(qrc.error.errorMessage, ASResourceProvider.GetInstance().GetString("AS_RES_Error"));
                    return;
                }

                BundleDescriptor[] arBundles = qrc.bundles;
                if (arBundles == null) {
                    arBundles = new BundleDescriptor[0];
                }
                m_bundleTree.SetBundles(arBundles);
                if (arBundles.Length == 0) {
                    OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_NoAccessProfileFoundMsg"), ASResourceProvider.GetInstance().GetString("AS_RES_NoAccessProfilesFoundTitle"));
                }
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

        private void m_btnImport_Click(object sender, EventArgs e) {
            m_sReturnedXML = m_bundleTree.SelectedBundleXML;
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainRepositoryDlg));
            this.m_lblRepoAddress = new System.Windows.Forms.Label();
            this.m_tbRepoAddress = new System.Windows.Forms.TextBox();
            this.m_rbWindow = new System.Windows.Forms.RadioButton();
            this.m_rbWeb = new System.Windows.Forms.RadioButton();
            this.m_tbSearch = new System.Windows.Forms.TextBox();
            this.m_btnSearch = new System.Windows.Forms.Button();
            this.m_bundleTree = new GalmeTia.BundleTree();
            this.m_btnImport = new System.Windows.Forms.Button();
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
            // m_rbWindow
            // 
            resources.ApplyResources(this.m_rbWindow, "m_rbWindow");
            this.m_rbWindow.Checked = true;
            this.m_rbWindow.Name = "m_rbWindow";
            this.m_rbWindow.TabStop = true;
            this.m_rbWindow.UseVisualStyleBackColor = true;
            // 
            // m_rbWeb
            // 
            resources.ApplyResources(this.m_rbWeb, "m_rbWeb");
            this.m_rbWeb.Name = "m_rbWeb";
            this.m_rbWeb.UseVisualStyleBackColor = true;
            // 
            // m_tbSearch
            // 
            resources.ApplyResources(this.m_tbSearch, "m_tbSearch");
            this.m_tbSearch.Name = "m_tbSearch";
            // 
            // m_btnSearch
            // 
            resources.ApplyResources(this.m_btnSearch, "m_btnSearch");
            this.m_btnSearch.Name = "m_btnSearch";
            this.m_btnSearch.UseVisualStyleBackColor = true;
            this.m_btnSearch.Click += new System.EventHandler(this.m_btnSearch_Click);
            // 
            // m_bundleTree
            // 
            resources.ApplyResources(this.m_bundleTree, "m_bundleTree");
            this.m_bundleTree.Name = "m_bundleTree";
            // 
            // m_btnImport
            // 
            resources.ApplyResources(this.m_btnImport, "m_btnImport");
            this.m_btnImport.Name = "m_btnImport";
            this.m_btnImport.UseVisualStyleBackColor = true;
            this.m_btnImport.Click += new System.EventHandler(this.m_btnImport_Click);
            // 
            // m_btnCancel
            // 
            resources.ApplyResources(this.m_btnCancel, "m_btnCancel");
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            // 
            // MainRepositoryDlg
            // 
            this.AcceptButton = this.m_btnSearch;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.m_btnCancel;
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnImport);
            this.Controls.Add(this.m_bundleTree);
            this.Controls.Add(this.m_btnSearch);
            this.Controls.Add(this.m_tbSearch);
            this.Controls.Add(this.m_rbWeb);
            this.Controls.Add(this.m_rbWindow);
            this.Controls.Add(this.m_tbRepoAddress);
            this.Controls.Add(this.m_lblRepoAddress);
            this.MinimizeBox = false;
            this.Name = "MainRepositoryDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
