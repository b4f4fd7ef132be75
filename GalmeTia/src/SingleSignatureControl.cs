using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace GalmeTia
{
    public class SingleSignatureControl : GalmeTia.BidiControl
    {
        // Summary:
        //     An XPath which selects an ancestor-window which is a parent of the desktop. This selects
        //     the 'top-level' window that contains the chain.
        private const string ANCESTOR_XPATH = "/ancestor::wnd[@parent_hwnd=\"desktop\"]";

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private bool m_bExe;
        private bool m_bWeb;
        private bool m_bHtm;
        private bool m_bWnd;
        private bool m_bJava;
        private bool m_bHtmUrl;
        private string m_strTextSignature;
        private string m_strImageSignature;
        private bool m_bCheckWndSigIsTopLvl;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Passed on to the signatures dialog the next time it is opened.
        /// </summary>
        public void SetCheckWndSigIsTopLvl(bool val)
        {
            m_bCheckWndSigIsTopLvl = val;
        }

        // Summary:
        //      Constructor
        public SingleSignatureControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            m_bExe = false;
            m_bWeb = false;
            m_bHtm = false;
            m_bWnd = false;
            m_bJava = false;
            m_bHtmUrl = false;
            m_strTextSignature = "";
            m_strImageSignature = "";

            // Off by default; when turned on, signatures chosen in the dialog get ANCESTOR_XPATH
            // added to them.
            ModalOnRootWnd = false;
        }

        // Summary:
        //      Resource cleanup
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SingleSignatureControl));
            this.button1 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            //
            // button1
            //
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.Click += new EventHandler(this.button1_Click);
            //
            // textBox1
            //
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.Tag = "ct_login_screen_signature";
            //
            // pictureBox1
            //
            this.pictureBox1.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            //
            // SingleSignatureControl
            //
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.pictureBox1);
            this.Name = "SingleSignatureControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // Summary:
        //      Sets the target type inforamtion of the begin-wormhole dialog.
        // Parameters:
        //      bExe - indicates whether we are looking for an application window(sWnd)
        //             and the application target should be displayed.
        //      bWeb - indicates whether we are looking for a web page (Htm Window sHwn)
        //             and the web target should be displayed.

        public void SetTypes(bool bExe, bool bWeb, bool bHtm, bool bWnd, bool bHtmUrl, bool bJava)
        {
            m_bExe = bExe;
            m_bWeb = bWeb;
            m_bHtm = bHtm;
            m_bWnd = bWnd;
            m_bJava = bJava;

            m_bHtmUrl = bHtmUrl;

        }
        

        // Summary:
        //      Displays the signatures dialog to the user and lets him modify the
        //      signature.
        private void ShowSigDlg()
        {
            Signatures sigDlg = new Signatures(m_strTextSignature, m_strImageSignature, m_bWnd , m_bHtm , m_bExe , m_bWeb , m_bHtmUrl , m_bJava);
            sigDlg.SetCheckWndSigIsTopLvl(m_bCheckWndSigIsTopLvl);
            sigDlg.ShowDialog();
            //get the data from the dlg
            if (!sigDlg.IsSignatureChanged)
            {
                return;
            }
            // The dialog's values are copied only when it reports a change; closing it without a
            // change keeps the old signatures.
            m_strTextSignature = sigDlg.GetSignature();

            // The suffix is added only once and never to an empty signature; for example
            // "/wnd[@x]" becomes "/wnd[@x]" + ANCESTOR_XPATH.
            bool isItRoot = ModalOnRootWnd && m_strTextSignature.Length > 0 && !m_strTextSignature.EndsWith(ANCESTOR_XPATH);
            if (isItRoot)
            {
                m_strTextSignature += ANCESTOR_XPATH;
                this.textBox1.Focus();
            }
            
            m_strImageSignature = sigDlg.GetImageSignature();
            RefreshDisplay();
        }

        // Summary:
        //      Event handler
        private void button1_Click(object sender, System.EventArgs e)
        {
            ShowSigDlg();
        }

        // Summary:
        //      The ... signature
        public string Signature
        {
            get
            {
                // Returns the text box, so a signature the user typed by hand is returned, not
                // m_strTextSignature.
                return this.textBox1.Text;
            }
            set
            {
                m_strTextSignature = value;
                RefreshDisplay();
            }
        }

        // Summary:
        //      The image signature
        public string ImageSignature
        {
            get
            {
                return m_strImageSignature;
            }
            set
            {
                m_strImageSignature = value;
                RefreshDisplay();
            }
        }

        // Summary:
        //      Toggles whether this item should show the anchor-element (on root window).
        public bool ModalOnRootWnd { get; set; }

        /// <summary>
        /// Always shows the text signature and hides the picture; the image signature is kept.
        /// </summary>
        private void RefreshDisplay()
        {
            textBox1.Text = m_strTextSignature;
            textBox1.Visible = true;
            pictureBox1.Visible = false;
        }
    }
}
