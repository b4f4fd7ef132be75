/*
 * Collects a screen name and two crosshair captures, one for the page area and one for the
 * username field, and moves them between the wizard state and the controls. RefreshPaneFromState
 * loads the last stored screen plus the site's owner-drawn signatures, and ReflectPaneToState
 * writes them back, but only for logon actions. Every signature change updates that capture's
 * Clear link and calls ReportUserInput, which raises the available or not-available event.
 * UseExistingScreen is the shared state: ClearPane sets it false, RefreshPaneFromState sets it
 * true, and the logon reflect reads it to choose between editing the last screen and appending a
 * new one.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalmeTia;

namespace GalmeTia.TemplateSupport.OwnerDrawn
{
    /// <summary>
    /// Wizard pane that captures a web logon screen from two crosshair signatures: the page area
    /// where credentials are typed, and the username field within it.
    /// </summary>
    public class UCTmplWebOdScreen : BasePaneSupport
    {
        private const string str_blank = "[        --        ]";
        private const string str_captured = "["+"  Captured  " + "]";
        private System.Windows.Forms.GroupBox urlGrpBox;
        private GalmeTia.UCWizardSigCrosshair ucUrlSigGen;
        protected System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private GalmeTia.UCWizardSigCrosshair ucUnameSigGen;
        protected System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel unameLinkLabel;
        private System.Windows.Forms.LinkLabel urlLinkLabel;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel linkLabel2;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public UCTmplWebOdScreen()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // These types replace the designer's "Window" value; ClearPane sets the same pair
            // again, so both places must change together.
            ucUnameSigGen.SignatureType = "Window plus";	// Usage of window signatures
            ucUrlSigGen.SignatureType = "Web element plus";
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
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
        private void InitializeComponent()
        {
            this.urlGrpBox = new System.Windows.Forms.GroupBox();
            this.urlLinkLabel = new System.Windows.Forms.LinkLabel();
            this.ucUrlSigGen = new GalmeTia.UCWizardSigCrosshair();
            this.label2 = new System.Windows.Forms.Label();
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.unameLinkLabel = new System.Windows.Forms.LinkLabel();
            this.ucUnameSigGen = new GalmeTia.UCWizardSigCrosshair();
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.urlGrpBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // urlGrpBox
            // 
            this.urlGrpBox.Controls.Add(this.linkLabel1);
            this.urlGrpBox.Controls.Add(this.urlLinkLabel);
            this.urlGrpBox.Controls.Add(this.ucUrlSigGen);
            this.urlGrpBox.Controls.Add(this.label2);
            this.urlGrpBox.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.urlGrpBox.Location = new System.Drawing.Point(35, 29);
            this.urlGrpBox.Name = "urlGrpBox";
            this.urlGrpBox.Size = new System.Drawing.Size(367, 79);
            this.urlGrpBox.TabIndex = 30;
            this.urlGrpBox.TabStop = false;
            this.urlGrpBox.Text = "URL for identification";
            // 
            // urlLinkLabel
            // 
            this.urlLinkLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.urlLinkLabel.Location = new System.Drawing.Point(268, 52);
            this.urlLinkLabel.Name = "urlLinkLabel";
            this.urlLinkLabel.Size = new System.Drawing.Size(32, 16);
            this.urlLinkLabel.TabIndex = 45;
            this.urlLinkLabel.TabStop = true;
            this.urlLinkLabel.Text = "Clear";
            this.urlLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.urlLinkLabel_LinkClicked);
            // 
            // ucUrlSigGen
            // 
            this.ucUrlSigGen.ElementText = "";
            this.ucUrlSigGen.IncludeTitle = true;
            this.ucUrlSigGen.IncludeWinVisCheck = false;
            this.ucUrlSigGen.Location = new System.Drawing.Point(66, 47);
            this.ucUrlSigGen.MinimumSize = new System.Drawing.Size(26, 26);
            this.ucUrlSigGen.Name = "ucUrlSigGen";
            this.ucUrlSigGen.Sig = "";
            this.ucUrlSigGen.SigAccPt = "";
            this.ucUrlSigGen.SignatureType = "Window";
            this.ucUrlSigGen.SigScreen = "";
            this.ucUrlSigGen.SigWithTitle = "";
            this.ucUrlSigGen.Size = new System.Drawing.Size(27, 27);
            this.ucUrlSigGen.TabIndex = 22;
            this.ucUrlSigGen.WindowTitle = "";
            this.ucUrlSigGen.SignatureChanged += new System.EventHandler(this.ucUrlSigGen_SignatureChanged);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(5, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(313, 30);
            this.label2.TabIndex = 21;
            this.label2.Text = "Drag the crosshair onto the window area where you would enter your username and" +
                " password. ";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(50, 6);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(73, 13);
            this.nameLabel.TabIndex = 29;
            this.nameLabel.Text = "Enter a name:";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(140, 3);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(213, 20);
            this.nameTextBox.TabIndex = 28;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.linkLabel2);
            this.groupBox1.Controls.Add(this.unameLinkLabel);
            this.groupBox1.Controls.Add(this.ucUnameSigGen);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.groupBox1.Location = new System.Drawing.Point(35, 123);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(367, 72);
            this.groupBox1.TabIndex = 31;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Username field identification";
            // 
            // unameLinkLabel
            // 
            this.unameLinkLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.unameLinkLabel.Location = new System.Drawing.Point(268, 43);
            this.unameLinkLabel.Name = "unameLinkLabel";
            this.unameLinkLabel.Size = new System.Drawing.Size(32, 16);
            this.unameLinkLabel.TabIndex = 43;
            this.unameLinkLabel.TabStop = true;
            this.unameLinkLabel.Text = "Clear";
            this.unameLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.unameLinkLabel_LinkClicked);
            // 
            // ucUnameSigGen
            // 
            this.ucUnameSigGen.ElementText = "";
            this.ucUnameSigGen.IncludeTitle = true;
            this.ucUnameSigGen.IncludeWinVisCheck = false;
            this.ucUnameSigGen.Location = new System.Drawing.Point(66, 38);
            this.ucUnameSigGen.MinimumSize = new System.Drawing.Size(26, 26);
            this.ucUnameSigGen.Name = "ucUnameSigGen";
            this.ucUnameSigGen.Sig = "";
            this.ucUnameSigGen.SigAccPt = "";
            this.ucUnameSigGen.SignatureType = "Window";
            this.ucUnameSigGen.SigScreen = "";
            this.ucUnameSigGen.SigWithTitle = "";
            this.ucUnameSigGen.Size = new System.Drawing.Size(27, 27);
            this.ucUnameSigGen.TabIndex = 22;
            this.ucUnameSigGen.WindowTitle = "";
            this.ucUnameSigGen.SignatureChanged += new System.EventHandler(this.ucUnameSigGen_SignatureChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(5, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(356, 20);
            this.label1.TabIndex = 21;
            this.label1.Text = "Drag the crosshair onto the username field on the application screen.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // linkLabel1
            // 
            this.linkLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel1.Location = new System.Drawing.Point(150, 52);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(74, 16);
            this.linkLabel1.TabIndex = 46;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Edit signature";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // linkLabel2
            // 
            this.linkLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel2.Location = new System.Drawing.Point(150, 43);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(74, 16);
            this.linkLabel2.TabIndex = 47;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "Edit signature";
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // UCTmplWebOdScreen
            // 
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.urlGrpBox);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameTextBox);
            this.Name = "UCTmplWebOdScreen";
            this.Size = new System.Drawing.Size(436, 240);
            this.urlGrpBox.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void ucUrlSigGen_SignatureChanged(object sender, System.EventArgs e)
        {
            // A signature typed in the editor popup names the window as well
            if( e is UCWizardSigCrosshair.SigChangedEventArgs && ((UCWizardSigCrosshair.SigChangedEventArgs)e).IsAdvEdited )
            {
                // SigScreen is the value the logon reflect stores as the screen's Signature, so
                // without this copy an advanced edit would change Sig but never reach the saved
                // screen.
                ucUrlSigGen.SigScreen = ucUrlSigGen.Sig;
            }
            // The Clear link is enabled only while a signature exists, so clearing an empty
            // capture is never offered.
            if( ucUrlSigGen.Sig.Equals("") )
            {
                urlLinkLabel.Enabled = false;
            }
            else
            {
                urlLinkLabel.Enabled = true;
            }

            // Re-evaluates whether both signatures are present and raises the matching
            // availability event.
            ReportUserInput(e);
        }

        private void ucUnameSigGen_SignatureChanged(object sender, System.EventArgs e)
        {
            // Same rule as the URL handler: an edited Sig is copied into SigScreen, which the
            // logon reflect saves as BrowserWndSig.
            if( e is UCWizardSigCrosshair.SigChangedEventArgs && ((UCWizardSigCrosshair.SigChangedEventArgs)e).IsAdvEdited )
            {
                ucUnameSigGen.SigScreen = ucUnameSigGen.Sig;
            }
            // An empty Sig disables the username Clear link; any other value enables it.
            if( ucUnameSigGen.Sig.Equals("") )
            {
                unameLinkLabel.Enabled = false;
            }
            else
            {
                unameLinkLabel.Enabled = true;
            }

            // Passes on the crosshair's own event args, so the availability event carries the same
            // arguments.
            ReportUserInput(e);
        }

        private void unameLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Clears only the username capture; the URL capture and the screen name stay as they
            // are.
            ucUnameSigGen.ClearSigs();
        }

        private void urlLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            ucUrlSigGen.ClearSigs();
        }

        /// <summary>
        /// Resets both captures and their signature types for a new screen; UseExistingScreen false
        /// makes the next reflect add a new screen instead of editing the last one.
        /// </summary>
        override public void ClearPane( WizardState ws )
        {
            // Both captures are emptied before their types and title flags are set again.
            ucUrlSigGen.ClearSigs();
            ucUnameSigGen.ClearSigs();
			
			ucUrlSigGen.SignatureType = "Web element plus";
			// The URL capture keeps the title, which matches the designer's IncludeTitle value.
			ucUrlSigGen.IncludeTitle = true;

			ucUnameSigGen.SignatureType = "Window plus";
			// Only the username capture drops the window title; the URL capture keeps it.
			ucUnameSigGen.IncludeTitle = false;

			
			// Default name for a new screen; RefreshPaneFromState replaces it with the stored
			// ScreenName when a screen exists.
			nameTextBox.Text = "Logon screen";

            this.UseExistingScreen = false;
        }

        override public void RefreshPaneFromState( WizardState ws )
        {
            // Set before the empty check, so a later reflect edits the last screen even when none
            // was found here.
            this.UseExistingScreen = true;

            // Entries are cast to OdLoginScreen below, so the list must hold only that type or the
            // cast throws.
            ArrayList al = GetScreens( ws );

            if( al.Count < 1 )
            {
                return;
            }

			// The last entry is the most recently added screen, since the logon reflect appends
			// new screens at the end.
			GalmeTia.Wizard.OdLoginScreen odls = null;
            // Only the last screen in the list is shown; earlier entries are left untouched.
            odls = (GalmeTia.Wizard.OdLoginScreen)al[al.Count-1];

			nameTextBox.Text = odls.ScreenName;
            // The stored Signature fills both SigScreen and Sig, so the Clear link and the
            // availability check see a non-empty capture, and a reflect without changes writes the
            // same value back.
            ucUrlSigGen.SigScreen = odls.Signature;
            ucUrlSigGen.Sig = odls.Signature;
            // The username signatures are stored on the site's owner-drawn screen settings, not on
            // the screen object.
            ucUnameSigGen.Sig = ws.CurrentSsoSite.OwnerDrawnScreens.BrowserOdWndSig;
            // This mirrors the reflect: Sig maps to BrowserOdWndSig and SigScreen maps to
            // BrowserWndSig, so swapping either side would exchange the two values.
            ucUnameSigGen.SigScreen = ws.CurrentSsoSite.OwnerDrawnScreens.BrowserWndSig;
        }

        override public void ReflectPaneToState( WizardState ws )
        {
            // When the action is neither logon nor logoff, nothing is written to the state.
            if( ws.IsActionLogon() )
            {
                ReflectODLogonPaneToState( ws );
            }
            else if( ws.IsActionLogoff() )
            {
                ReflectODLogoffPaneToState( ws );
            }
        }

        //---------------------------------------------------------------------------
        // ReportUserInput()
        override public void ReportUserInput( System.EventArgs e )
        {
            // Both signatures are required; either one empty blocks the wizard from going on.
            if( ucUnameSigGen.Sig.Equals("") || ucUrlSigGen.Sig.Equals("") )
            {
                // Both branches receive the args that triggered the check, such as a crosshair's
                // SignatureChanged args.
                OnMinUserInputNotAvlbl( e );
            }
            else
            {
                OnMinUserInputAvlbl( e );
            }
        }


        /// <summary>
        /// Writes the pane into the last existing screen or into a new one appended at the end.
        /// </summary>
        private void ReflectODLogonPaneToState( WizardState ws )
        {
            ArrayList al = GetScreens( ws );
			GalmeTia.Wizard.OdLoginScreen odls = null;

            // Example: after ClearPane the flag is false, so a reflect appends a second screen;
            // after RefreshPaneFromState it is true, so the last screen is edited in place.
            if( this.UseExistingScreen )
            {
                if( al.Count < 1 )
                {
                    // No screen exists yet, so a new one is created and appended below.
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Screen not found when one was expected");
					// The new object is only appended after its fields are filled, further below.
					odls = new GalmeTia.Wizard.OdLoginScreen();
                }
                else
                {
					odls = (GalmeTia.Wizard.OdLoginScreen)al[al.Count-1];
                }
            }
            else
            {
				odls = new GalmeTia.Wizard.OdLoginScreen();
            }

			// When editing, these fields change the object that is already in the list, so no
			// re-add is needed.
			odls.ScreenName = nameTextBox.Text;
			odls.Signature = ucUrlSigGen.SigScreen; // ACCPT must be set separately
			odls.IsWebScreen = true;

            // These two values live on the site, not on the screen, so every screen of the site
            // shares one username capture.
            ws.CurrentSsoSite.OwnerDrawnScreens.BrowserOdWndSig = ucUnameSigGen.Sig;
            ws.CurrentSsoSite.OwnerDrawnScreens.BrowserWndSig = ucUnameSigGen.SigScreen;

            // The screen is appended only after all its fields are set.
            if( !al.Contains( odls ) )
            {
                // The Contains check keeps an edited screen from being added a second time.
                al.Add( odls );
            }

			// The access point signature is stored separately from Signature, which holds only
			// SigScreen.
			AppendAccPtSignature(ws, ucUrlSigGen.SigAccPt);
        }

        /// <summary>
        /// Logoff has nothing to store for this pane.
        /// </summary>
        private void ReflectODLogoffPaneToState( WizardState ws )
        {
        }

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Edit signature link of the URL group; linkLabel2 below does the same for the
			// username capture.
			ucUrlSigGen.ShowEditorPopup();
		}

		private void linkLabel2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ucUnameSigGen.ShowEditorPopup();
		}
    }
}
