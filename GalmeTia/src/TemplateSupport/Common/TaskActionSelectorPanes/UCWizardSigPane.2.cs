/*
 * A user control pairs a crosshair control that produces a signature string with an "Edit
 * signature" link that opens a popup editor for that string. The popup is created on the first
 * link click, wired to the crosshair's highlight method and to OnOK and OnCancel, then reused.
 * While it is open, the link and the parent form are disabled. OK writes the edited text back into
 * the crosshair's Sig, and both OK and Cancel re-enable the link and the form. When the pane is
 * hidden, the visibility handler and every timer tick hide the popup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalmeTia;

namespace TemplateSupport.Common.TaskActionSelectorPanes {

    public class UCWizardSigPane : System.Windows.Forms.UserControl {
        private System.Windows.Forms.Label           dragLabel;
        private System.Windows.Forms.LinkLabel       linkLabel1;
        private GalmeTia.UCWizardSigCrosshair ucClickSignGen;
        private System.Windows.Forms.Timer           timer1;
        private UCSigEditPopup                       m_oSigEditor;

        private System.ComponentModel.IContainer components;
        public UCWizardSigPane() {
            InitializeComponent();
        }
        /// <summary>
        /// True only after the popup has been created and while it is visible, so it is false
        /// before the first link click.
        /// </summary>
        public bool IsEditing {
            get {
                if (null == m_oSigEditor) {
                    return false;
                }
                return m_oSigEditor.Visible;
            }
        }
        public GalmeTia.UCWizardSigCrosshair SignGen {
            get {
                return ucClickSignGen;
            }
        }
        /// <summary>
        /// Backing delegate for SignatureChanged, combined and removed by hand in the event
        /// accessors.
        /// </summary>
        EventHandler  cf; // Create Event object  
        public event EventHandler SignatureChanged {
            add    { cf = (EventHandler)Delegate.Combine(cf, value); }
            remove { cf = (EventHandler)Delegate.Remove(cf, value); }
        }
        /// <summary>
        /// Wired to the crosshair's SignatureChanged, so sender is expected to be that crosshair;
        /// the cast fails for any other sender.
        /// </summary>
        private void OnSignatureChanged(object sender, System.EventArgs e) {
            if (cf != null) {
                if (m_oSigEditor != null) {
                    m_oSigEditor.DisplaySig = ((GalmeTia.UCWizardSigCrosshair)sender).Sig;
                }
                cf(sender, e); // Notify Consumers
            }
        }
        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if ( disposing ) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.dragLabel = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.ucClickSignGen = new GalmeTia.UCWizardSigCrosshair();
            this.SuspendLayout();
            // 
            // dragLabel
            // 
            this.dragLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dragLabel.Location = new System.Drawing.Point(1, 2);
            this.dragLabel.Name = "dragLabel";
            this.dragLabel.Size = new System.Drawing.Size(172, 30);
            this.dragLabel.TabIndex = 16;
            this.dragLabel.Text = "Drag the crosshair over the target button, edit box or link.";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(66, 40);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(71, 13);
            this.linkLabel1.TabIndex = 18;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Edit signature";
            this.linkLabel1.VisibleChanged += new System.EventHandler(this.linkLabel1_VisibleChanged);
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ucClickSignGen
            // 
            this.ucClickSignGen.ElementText = "";
            this.ucClickSignGen.IncludeTitle = true;
            this.ucClickSignGen.IncludeWinVisCheck = false;
            this.ucClickSignGen.Location = new System.Drawing.Point(34, 35);
            this.ucClickSignGen.MinimumSize = new System.Drawing.Size(26, 26);
            this.ucClickSignGen.Name = "ucClickSignGen";
            this.ucClickSignGen.Sig = "";
            this.ucClickSignGen.SigAccPt = "";
            this.ucClickSignGen.SignatureType = "Window";
            this.ucClickSignGen.SigScreen = "";
            this.ucClickSignGen.SigWithTitle = "";
            this.ucClickSignGen.Size = new System.Drawing.Size(26, 26);
            this.ucClickSignGen.TabIndex = 17;
            this.ucClickSignGen.WindowTitle = "";
            this.ucClickSignGen.SignatureChanged += new System.EventHandler(this.OnSignatureChanged);
            // 
            // UCWizardSigPane
            // 
            this.Controls.Add(this.ucClickSignGen);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.dragLabel);
            this.Name = "UCWizardSigPane";
            this.Size = new System.Drawing.Size(176, 69);
            this.VisibleChanged += new System.EventHandler(this.UCWizardSigPane_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
        /// <summary>
        /// OK callback from the popup: stores the edited string as the crosshair's signature and
        /// undoes the disabling done when the link was clicked.
        /// </summary>
        private void OnOK(string s) {
            ucClickSignGen.Sig = s;
            linkLabel1.Enabled = true;
            if (null != this.ParentForm) {
                this.ParentForm.Enabled = true;
            }
        }
        /// <summary>
        /// Cancel callback: the edited string is discarded, and only the link and the parent form
        /// are re-enabled.
        /// </summary>
        private void OnCancel(string s) {
            linkLabel1.Enabled = true;
            if (null != this.ParentForm) {
                this.ParentForm.Enabled = true;
            }
        }

        /// <summary>
        /// The popup is built and positioned only once; later clicks reuse the same instance.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
            if (null == m_oSigEditor) {
                m_oSigEditor = new UCSigEditPopup(ucClickSignGen.Sig);
                m_oSigEditor.HighlightClick   += new UCSigEditPopup.DelegeteHighlight(ucClickSignGen.HighlightElementWithSig);
                m_oSigEditor.OkClick          += new UCSigEditPopup.DelegateOnOk(OnOK);
                m_oSigEditor.CancelClick      += new UCSigEditPopup.DelegateOnCancel(OnCancel);
                
                int   x;
                int   y;
                // Converts a point inside the link to an offset from the parent form's origin. For
                // example, if the link point lands at screen (620,410) and the form origin is at
                // (400,300), the balloon is placed at (220,110).
                x = linkLabel1.PointToScreen(new Point(20,6)).X -
                    this.ParentForm.PointToScreen(new Point(0,0)).X;
                y = linkLabel1.PointToScreen(new Point(20,6)).Y -
                    this.ParentForm.PointToScreen(new Point(0,0)).Y;
                m_oSigEditor.setBalloonPosition(this.ParentForm, new Point(x,y));
            }
            // Refreshed on every open because the reused popup may hold a signature that has since
            // changed in the crosshair.
            m_oSigEditor.DisplaySig = ucClickSignGen.Sig;
            m_oSigEditor.Show();
            // Disabling the link and the parent form keeps the user in the popup until OK or
            // Cancel re-enables them.
            linkLabel1.Enabled = false;
            if (null != this.ParentForm) {
                this.ParentForm.Enabled = false;
            }
            m_oSigEditor.Appear();
        }

        private void linkLabel1_VisibleChanged(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// Hiding the pane also hides the popup and its shadow and re-enables the link.
        /// </summary>
        private void UCWizardSigPane_VisibleChanged(object sender, System.EventArgs e) {
            if (false == this.Visible && null != m_oSigEditor) {
                m_oSigEditor.HideShadow();
                m_oSigEditor.Hide();
                linkLabel1.Enabled = true;
            }

        }

        /// <summary>
        /// The timer is enabled in InitializeComponent and repeats the hidden-pane check on every
        /// tick.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e) {
            if (false == this.Visible && null != m_oSigEditor) {
                m_oSigEditor.HideShadow();
                m_oSigEditor.Hide();
                linkLabel1.Enabled = true;
            }

        }
    }//public class UCWizardSigPane
}//namespace TemplateSupport.Common.TaskActionSelectorPanes
