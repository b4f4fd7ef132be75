/*
 * Shows a fixed About dialog whose OK button is both accept and cancel button, so Enter and Escape
 * both close it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace GalmeTia
{
    /// <summary>
    /// Help > About: the product name and the version of the studio.
    /// </summary>
    public class AboutBox : BidiForm
    {
        private PictureBox m_pbLogo;
        private Label m_lblProductName;
        private Label m_lblVersion;
        private Button m_btnOk;

        public AboutBox()
        {
            InitializeComponent();

            m_lblProductName.Text = ASResourceProvider.GetInstance().GetString("AS_RES_TAMESSOAccessStudio");
            m_lblVersion.Text = string.Format(m_lblVersion.Text, Assembly.GetExecutingAssembly().GetName().Version.ToString());
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutBox));
            this.m_pbLogo = new System.Windows.Forms.PictureBox();
            this.m_lblProductName = new System.Windows.Forms.Label();
            this.m_lblVersion = new System.Windows.Forms.Label();
            this.m_btnOk = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // m_pbLogo
            // 
            resources.ApplyResources(this.m_pbLogo, "m_pbLogo");
            this.m_pbLogo.Name = "m_pbLogo";
            this.m_pbLogo.TabStop = false;
            // 
            // m_lblProductName
            // 
            resources.ApplyResources(this.m_lblProductName, "m_lblProductName");
            this.m_lblProductName.Name = "m_lblProductName";
            // 
            // m_lblVersion
            // 
            resources.ApplyResources(this.m_lblVersion, "m_lblVersion");
            this.m_lblVersion.Name = "m_lblVersion";
            // 
            // m_btnOk
            // 
            this.m_btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.m_btnOk, "m_btnOk");
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.UseVisualStyleBackColor = true;
            // 
            // AboutBox
            // 
            this.AcceptButton = this.m_btnOk;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.m_btnOk;
            this.Controls.Add(this.m_pbLogo);
            this.Controls.Add(this.m_lblProductName);
            this.Controls.Add(this.m_lblVersion);
            this.Controls.Add(this.m_btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.m_pbLogo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
