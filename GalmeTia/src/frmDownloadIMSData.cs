/*
 * Backs up the system data to a file. The target file is typed in or chosen through a save dialog.
 * The download button fetches the data through SyncWrapper as an XML string, parses it and saves
 * it to that file, reporting the outcome through UserMessages and logging failures.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
    /// <summary>
    /// Tools > backup of the system data: downloads the data kept on the IMS server and saves it
    /// to a file the user picks.
    /// </summary>
    public class frmDownloadIMSData : BidiForm
    {
        private Label m_lblFile;
        private TextBox m_tbFile;
        private Button m_btnBrowse;
        private Button m_btnDownload;
        private Button m_btnCancel;

        public frmDownloadIMSData()
        {
            InitializeComponent();
        }

        private void m_btnBrowse_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = "eas";
            // The .eas filter comes first; either way the file is written as XML.
            sfd.Filter = "AccessStudio file (*.eas)|*.eas|Xml File (*.xml)|*.xml";
            if (sfd.ShowDialog(this) == DialogResult.OK)
            {
                m_tbFile.Text = sfd.FileName;
            }
        }

        /// <summary>
        /// The dialog stays open while no file is named, and closes after the download whatever
        /// its outcome, which a message tells.
        /// </summary>
        private void m_btnDownload_Click(object sender, EventArgs e)
        {
            string sFile = m_tbFile.Text.Trim();
            // Because of Trim, a name made only of spaces counts as empty.
            if (sFile.Length == 0)
            {
                m_tbFile.Focus();
                return;
            }

            Cursor = Cursors.WaitCursor;
            try
            {
                string sData;
                SyncWrapper.SyncWrapperRet swr = SyncWrapper.GetInstance().DownloadDataFromIMS(out sData);
                if (swr != SyncWrapper.SyncWrapperRet.swr_ok)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "DownloadDataFromIMS failed with " + swr);
                    UserMessages.FailedSysScopeDnld();
                }
                else
                {
                    XmlDocument xdData = new XmlDocument();
                    // With no resolver, parsing fetches no external DTD or entity that the
                    // downloaded text might name.
                    xdData.XmlResolver = null;
                    // Text that is not well-formed XML throws here, before Save, so no file is
                    // written and the catch reports the failure.
                    xdData.LoadXml(sData);
                    xdData.Save(sFile);
                    UserMessages.SuccessSysScopeDnld(sFile);
                }
            }
            catch (Exception x)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception while backing up the system data to " + sFile + ", exception = " + x.ToString());
                UserMessages.FailedSysScopeDnld();
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            // This line is reached after a failure too, so an OK result only means the dialog is
            // done, not that the backup worked.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDownloadIMSData));
            this.m_lblFile = new System.Windows.Forms.Label();
            this.m_tbFile = new System.Windows.Forms.TextBox();
            this.m_btnBrowse = new System.Windows.Forms.Button();
            this.m_btnDownload = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_lblFile
            // 
            resources.ApplyResources(this.m_lblFile, "m_lblFile");
            this.m_lblFile.Name = "m_lblFile";
            // 
            // m_tbFile
            // 
            resources.ApplyResources(this.m_tbFile, "m_tbFile");
            this.m_tbFile.Name = "m_tbFile";
            // 
            // m_btnBrowse
            // 
            resources.ApplyResources(this.m_btnBrowse, "m_btnBrowse");
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.UseVisualStyleBackColor = true;
            this.m_btnBrowse.Click += new System.EventHandler(this.m_btnBrowse_Click);
            // 
            // m_btnDownload
            // 
            resources.ApplyResources(this.m_btnDownload, "m_btnDownload");
            this.m_btnDownload.Name = "m_btnDownload";
            this.m_btnDownload.UseVisualStyleBackColor = true;
            this.m_btnDownload.Click += new System.EventHandler(this.m_btnDownload_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.m_btnCancel, "m_btnCancel");
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmDownloadIMSData
            // 
            this.AcceptButton = this.m_btnDownload;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.m_btnCancel;
            this.Controls.Add(this.m_lblFile);
            this.Controls.Add(this.m_tbFile);
            this.Controls.Add(this.m_btnBrowse);
            this.Controls.Add(this.m_btnDownload);
            this.Controls.Add(this.m_btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDownloadIMSData";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
