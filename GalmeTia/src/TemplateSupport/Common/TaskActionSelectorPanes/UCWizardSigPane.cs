/*
 * Hosts a signature-capture crosshair control with a link that opens its editor popup, and relays
 * the crosshair's SignatureChanged event to this pane's own subscribers. Before relaying, any
 * editor popup held in m_oSigEditor is given the new signature text. Whenever the pane is not
 * visible, the VisibleChanged handler and an always-enabled timer both hide that popup and its
 * shadow and re-enable the link.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;
using GalmeTia;

namespace GalmeTia.TemplateSupport.Common.TaskActionSelectorPanes
{
    /// <summary>
    /// Summary description for UCWizardSigPane.
    /// </summary>
    public class UCWizardSigPane : BidiControl
    {
        private System.Windows.Forms.Label dragLabel;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private UCWizardSigCrosshair ucClickSignGen;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Popup whose DisplaySig follows the crosshair's Sig; every use checks it for null first,
        /// and IsEditing reports false while it is null.
        /// </summary>
        private UCSigEditPopup m_oSigEditor;
        /// <summary>
        /// Backing delegate for SignatureChanged, changed only through the compare-and-swap loops
        /// in the accessors.
        /// </summary>
        private System.EventHandler cs;
        private System.ComponentModel.IContainer components;

        public UCWizardSigPane()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns if the UCSigEditPopup editor is visible
        /// </summary>
        public bool IsEditing
        {
            get
            {
                if (m_oSigEditor == null)
                {
                    return false;
                }
                return m_oSigEditor.Visible;
            }
        }

        /// <summary>
        /// Gets the SignatureGenerator user control
        /// </summary>
        public UCWizardSigCrosshair SignGen
        {
            get
            {
                return this.ucClickSignGen;
            }
        }

        public event EventHandler SignatureChanged
        {
            add
            {
                System.EventHandler eventHandler = this.cs;
                EventHandler value2;
                // Combine onto a snapshot and publish only if cs still equals that snapshot;
                // otherwise retry with the value CompareExchange returned, so concurrent
                // subscriptions are not lost.
                do
                {
                    value2 = eventHandler;
                    EventHandler value3 = (EventHandler)System.Delegate.Combine(value2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.cs, value3, value2);
                }
                while (eventHandler != value2);
            }
            remove
            {
                System.EventHandler eventHandler = this.cs;
                EventHandler value2;
                do
                {
                    value2 = eventHandler;
                    // Same retry loop as add; Delegate.Remove yields null once the last handler is
                    // removed, leaving cs null.
                    EventHandler value3 = (EventHandler)System.Delegate.Remove(value2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.cs, value3, value2);
                }
                while (eventHandler != value2);
            }
        }

        private void OnSignatureChanged(object sender, EventArgs e)
        {
            // With no subscribers nothing happens, including the editor update below.
            if (this.cs != null)
            {
                if (m_oSigEditor != null)
                {
                    // The cast assumes the sender is the crosshair, which holds because this
                    // handler is wired only to ucClickSignGen.
                    m_oSigEditor.DisplaySig = ((UCWizardSigCrosshair)sender).Sig;
                }

                // Subscribers receive the crosshair as sender, not this pane.
                this.cs((object)sender, e);
            }

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCWizardSigPane));
            this.dragLabel = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.ucClickSignGen = new GalmeTia.UCWizardSigCrosshair();
            this.SuspendLayout();
            // 
            // dragLabel
            // 
            this.dragLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.dragLabel, "dragLabel");
            this.dragLabel.Name = "dragLabel";
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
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
            resources.ApplyResources(this.ucClickSignGen, "ucClickSignGen");
            this.ucClickSignGen.ElementText = "";
            this.ucClickSignGen.IncludeTitle = true;
            this.ucClickSignGen.IncludeWinVisCheck = false;
            this.ucClickSignGen.MinimumSize = new System.Drawing.Size(26, 26);
            this.ucClickSignGen.Name = "ucClickSignGen";
            this.ucClickSignGen.Sig = "";
            this.ucClickSignGen.SigAccPt = "";
            this.ucClickSignGen.SignatureType = "Window";
            this.ucClickSignGen.SigScreen = "";
            this.ucClickSignGen.SigWithTitle = "";
            this.ucClickSignGen.WindowTitle = "";
            this.ucClickSignGen.SignatureChanged += new System.EventHandler(this.OnSignatureChanged);
            // 
            // UCWizardSigPane
            // 
            this.Controls.Add(this.ucClickSignGen);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.dragLabel);
            this.Name = "UCWizardSigPane";
            resources.ApplyResources(this, "$this");
            this.VisibleChanged += new System.EventHandler(this.UCWizardSigPane_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opening the editor is left to the crosshair control.
            ucClickSignGen.ShowEditorPopup();
        }

        private void linkLabel1_VisibleChanged(object sender, System.EventArgs e)
        {
        }

        private void UCWizardSigPane_VisibleChanged(object sender, EventArgs e)
        {
            // When the sig pane is hidden, also hide the editor and shadow (if needed).
            if (this.Visible == false)
            {
                if (m_oSigEditor != null)
                {
                    m_oSigEditor.HideShadow();
                    m_oSigEditor.Hide();
                    // The link is re-enabled only when an editor existed to hide.
                    this.linkLabel1.Enabled = true;
                }
            }
        }

        //identifier helper pane's editing button persists after navigating away from helper pane.
        private void timer1_Tick(object sender, EventArgs e)
        {
            // When the sig pane is hidden, also hide the editor and shadow (if needed).
            if (this.Visible == false)
            {
                // Repeats the VisibleChanged check on each tick of timer1, so a popup still shown
                // after the pane is hidden is closed at the next tick.
                if (m_oSigEditor != null)
                {
                    m_oSigEditor.HideShadow();
                    m_oSigEditor.Hide();
                    this.linkLabel1.Enabled = true;
                }
            }
        }
    }
}
