/*
 * Shows a fixed, topmost wait dialog with no control box, holding a top line of text, a marquee
 * progress bar, an OK button and a footer message. InitializeComponent builds these controls and
 * applies their layout and text from the form's resources. After construction, callers change each
 * part's text or visibility through the public setters. Clicking the OK button closes the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;


namespace GalmeTia.BaseImpl
{
    //
    //	AsWaitStatusWindow
    //
    //  Wait status dialog for galmetia
    //

    public class AsWaitStatusWindow : BidiForm
    {
        //
        //	Member Variables
        //


        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_lblTopLine;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button m_btnOk;
        private System.Windows.Forms.Label m_lblMsg;

        //
        //	Constructor: AsWaitStatusWindow
        //
        //
        public AsWaitStatusWindow()
        {
            // Every setter dereferences the control fields assigned here.
            InitializeComponent();
        }


        public void SetButtonVisible(Boolean f)
        {
            // With ControlBox off, hiding this button leaves this class no way for the user to
            // close the dialog.
            m_btnOk.Visible = f;

        }
        public void SetProgressbarVisible(Boolean f)
        {
            progressBar1.Visible = f;
        }


        public void SetBodyText(String s,Boolean bShowRefreshMsg)

        {
            this.m_lblTopLine.Text = s;
            // This flag toggles the footer label, not the top line, so passing false hides any
            // footer set earlier.
            this.m_lblMsg.Visible = bShowRefreshMsg;

        }

        public void SetFooterText(String s, Boolean bShowRefreshMsg)
        {
            this.m_lblMsg.Text = s;
            // Uses the same label and flag as SetBodyText, so whichever call runs last decides the
            // footer's visibility.
            this.m_lblMsg.Visible = bShowRefreshMsg;
        }

        public void SetTitle(String s)
        {
            this.Text = s;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AsWaitStatusWindow));
            this.m_lblTopLine = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.m_btnOk = new System.Windows.Forms.Button();
            this.m_lblMsg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_lblTopLine
            // 
            resources.ApplyResources(this.m_lblTopLine, "m_lblTopLine");
            this.m_lblTopLine.Name = "m_lblTopLine";
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // m_btnOk
            // 
            resources.ApplyResources(this.m_btnOk, "m_btnOk");
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.UseVisualStyleBackColor = true;
            this.m_btnOk.Click += new System.EventHandler(this.button1_Click);
            // 
            // m_lblMsg
            // 
            resources.ApplyResources(this.m_lblMsg, "m_lblMsg");
            this.m_lblMsg.Name = "m_lblMsg";
            // 
            // AsWaitStatusWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.m_lblMsg);
            this.Controls.Add(this.m_btnOk);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.m_lblTopLine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AsWaitStatusWindow";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
