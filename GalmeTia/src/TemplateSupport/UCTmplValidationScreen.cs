/*
 * A wizard pane that sets how success of a logon, logoff or change-password action is recognised:
 * no check, the screen closing, or a success screen matched by a signature captured with the
 * crosshair control. ClearPane resets the controls and loads action-specific texts from resources.
 * RefreshPaneFromState and ReflectPaneToState read and write the radio choice and signature on the
 * last screen returned by GetScreens. Every radio change and signature change goes through
 * ReportUserInput, which raises the minimum-input events. The title and control-text boxes mirror
 * the signature control's WindowTitle and ElementText, and GetAdvSettingsBean reads them.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using LogUtils;

using GalmeTia.Wizard;
using static GalmeTia.Wizard.SsoSiteSimpleSupport;
using GalmeTia.TemplateSupport;

namespace GalmeTia.TemplateSupport
{
	public class UCTmplValidationScreen : BasePaneSupport
	{
        /// <summary>
        /// Default choice of a cleared pane, except for change password, where ClearPane disables
        /// it and checks radio_screenClosed instead.
        /// </summary>
        protected System.Windows.Forms.RadioButton dontValidateSuccessRadBut;

		protected System.Windows.Forms.RadioButton 	radio_screenClosed;

		protected System.Windows.Forms.Label		labelDescr;
		protected System.Windows.Forms.RadioButton  radio_successScreen;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label label1;

		protected System.Windows.Forms.Label		labelDragC;
        /// <summary>
        /// Holds the captured signature in Sig; when the success-screen option is chosen, an empty
        /// Sig means the pane lacks its minimum input.
        /// </summary>
        protected UCWizardSigCrosshair					ucScrSignGen;

        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel linkLabel2;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Reset to empty by ClearPane; while it is empty, ucScrSignGen_SignatureChanged copies the
		/// title and element text into the text boxes.
		/// </summary>
		private string m_strAdvSig = "";

        private System.Windows.Forms.TextBox wndCtrlTextBox;
        private System.Windows.Forms.TextBox wndTitleTextBox;
        private Label label2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        protected System.Windows.Forms.GroupBox groupScreenTitleText;

        public UCTmplValidationScreen()
        {
            InitializeComponent();
            // Blanks the group caption that ApplyResources set in InitializeComponent.
            this.groupScreenTitleText.Text = "";
        }

		public override void ClearPane(WizardState ws)
		{
			// RefreshPaneFromState sets this back to true when loading an existing screen.
			UseExistingScreen = false;

			// Application Type
			SetApplicationType(ws.CurrentSsoSite.AppType);

			// All three radio buttons share this control as their container, so checking one
			// unchecks the others.
			this.dontValidateSuccessRadBut.Checked = true;
			ucScrSignGen.ClearSigs();
            linkLabel2.Enabled = false;

            this.wndTitleTextBox.Clear();
            linkLabel2.Enabled = false;

			m_strAdvSig = "";
            String descSuccess;
			if (ws.IsActionChangePw())
			{
                this.radio_screenClosed.Text	= ASResourceProvider.GetInstance().GetString("AS_RES_DetectClosureChangePwd");
                this.radio_successScreen.Text	= ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyScreenSuccessChangePwd");
                descSuccess						= ASResourceProvider.GetInstance().GetString("AS_RES_IdentifySuccessChangePwd");

				// Disabling the no-check option means a change-password action cannot skip
				// validation from this pane.
				dontValidateSuccessRadBut.Enabled = false;
                this.radio_screenClosed.Checked = true;
			}
            else if (ws.IsActionLogoff())
            {
                this.radio_screenClosed.Text = ASResourceProvider.GetInstance().GetString("AS_RES_DetectClosureLogoff");
                this.radio_successScreen.Text = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyScreenSuccessLogoff");
                descSuccess = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifySuccessfulLogoff");

                dontValidateSuccessRadBut.Enabled = true;
            }
			else
			{
                this.radio_screenClosed.Text	= ASResourceProvider.GetInstance().GetString("AS_RES_DetectClosureLogon");
                this.radio_successScreen.Text	= ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyScreenSuccessLogon");
                descSuccess						= ASResourceProvider.GetInstance().GetString("AS_RES_IdentifySuccessLogon");

                dontValidateSuccessRadBut.Enabled = true;
			}

            this.labelDescr.Text = descSuccess;


			this.wndCtrlTextBox.Clear();
			this.wndCtrlTextBox.Enabled = false;
            this.wndTitleTextBox.Clear();
            this.wndTitleTextBox.Enabled = false;
			// Advanced settings stay off until a signature is captured;
			// ucScrSignGen_SignatureChanged turns them on again.
			OnDisableAdvSettings(null);

			// If we are a change password af, if none of the screens are config to take an
			// username, then we have to call OnUserInputNotNeeded to tell the screen that
			// it should disable the screen to enter the username!

			try
			{
				// Any exception raised while scanning the screens is swallowed by the empty catch
				// below, so ClearPane still returns, and OnUserInputNotNeeded is then not raised.
				if (ws.IsActionChangePw())
				{
					bool hasUser = false;

					// Each application type keeps its change-password screens in its own
					// collection; any other type leaves hasUser false and so also raises
					// OnUserInputNotNeeded.
					if (ws.CurrentSsoSite.AppType == ApplicationType.at_windows ||
						ws.CurrentSsoSite.AppType == ApplicationType.at_web)
					{
						for (int i = 0; i < ws.CurrentSsoSite.WndWebScreens.ChangePwdScreens.Count; ++i)
						{
							ChangePwdScreen screen = (ChangePwdScreen)ws.CurrentSsoSite.WndWebScreens.ChangePwdScreens[i];

							if (screen.usernamePresent() == true)
							{
								hasUser = true;
								break;
							}
						}
					}

					else if (ws.CurrentSsoSite.AppType == ApplicationType.at_mainframe)
					{
						for (int i = 0; i < ws.CurrentSsoSite.MainFrameScreens.MfChangePwdScreens.Count; ++i)
						{
							MFChangePwdScreen screen = (MFChangePwdScreen)ws.CurrentSsoSite.MainFrameScreens.MfChangePwdScreens[i];

							if (screen.usernamePresent() == true)
							{
								hasUser = true;
								break;
							}
						}
					}

					else if (ws.CurrentSsoSite.AppType == ApplicationType.at_terminal)
					{
						for (int i = 0; i < ws.CurrentSsoSite.TerminalScreens.TrmChangePwdScreens.Count; ++i)
						{
							TrmChangePwdScreen screen = (TrmChangePwdScreen)ws.CurrentSsoSite.TerminalScreens.TrmChangePwdScreens[i];

							if (screen.usernamePresent() == true)
							{
								hasUser = true;
								break;
							}
						}
					}

					// If no user is present
					if (!hasUser)
						OnUserInputNotNeeded(null);
				}

			}
			catch (System.Exception)
			{
			}
		}


		public override void ReflectPaneToState(WizardState ws)
		{
			// Exactly one branch runs per action; for an action that is none of the three, nothing
			// is written to the state.
			if (ws.IsActionLogon())
				ReflectWndWebLogonPaneToState(ws);

            else if (ws.IsActionLogoff())
                ReflectWndWebLogoffPaneToState(ws);

			else if (ws.IsActionChangePw())
				ReflectWndWebChangePwdPaneToState(ws);
		}

		public override void RefreshPaneFromState(WizardState ws)
		{
			UseExistingScreen = true;

			// Application Type
            SetApplicationType(ws.CurrentSsoSite.AppType);

			// Only the last screen in the list is read; with an empty list, the controls keep
			// their current values.
			ArrayList screens = GetScreens(ws);

			if (screens.Count < 1) return;

			WndWebScreen onSomething = (WndWebScreen) screens[screens.Count-1];

			// For auto-checking radio buttons in one container, each true assignment unchecks the
			// siblings, so the last true assignment of these three decides the choice.
			this.radio_screenClosed.Checked				= onSomething.SuccessScreenClosed;
			this.radio_successScreen.Checked			= onSomething.SuccessScreenShown;
            this.dontValidateSuccessRadBut.Checked = !onSomething.hasSuccessIndicator();
			if (this.radio_successScreen.Checked)
			{
				ucScrSignGen.Sig = onSomething.SuccessScreenSignature;
                // The clearing link is usable only while a signature exists.
                if (ucScrSignGen.Sig.Length <= 0) linkLabel2.Enabled = false;
                else linkLabel2.Enabled = true;

                // SigAccPt takes the last site signature only when there are at least two; for
                // example, Count 3 gives index 2, while Count 1 clears it.
                if (ws.CurrentSsoSite.SiteSignatures.Count > 1)
                {
                    ucScrSignGen.SigAccPt = (string)ws.CurrentSsoSite.SiteSignatures[ws.CurrentSsoSite.SiteSignatures.Count - 1];
                }
                else
                {
                    ucScrSignGen.SigAccPt = "";
                }
			}
		}

		/// <summary>
		/// Reflect the screen state to the application state
		/// </summary>
		private void ReflectWndWebLogonPaneToState(WizardState ws)
		{
			ArrayList wndWebScreens = GetScreens(ws);

			if (wndWebScreens.Count < 1) return;

			// The signature is written only when the success-screen option is checked; otherwise
			// the screen keeps any signature it already had.
			LoginScreen onSomething = (LoginScreen) wndWebScreens[wndWebScreens.Count-1];

			onSomething.SuccessScreenClosed	= this.radio_screenClosed.Checked;
			onSomething.SuccessScreenShown	= this.radio_successScreen.Checked;

			if (this.radio_successScreen.Checked)
			{
				onSomething.SuccessScreenSignature  = this.ucScrSignGen.Sig;
			}

		}

        private void ReflectWndWebLogoffPaneToState(WizardState ws)
        {
            ArrayList wndWebScreens = GetScreens(ws);

            if (wndWebScreens.Count < 1) return;

            // Same mapping as the logon case, applied to a logoff screen.
            WndWebLogoffScreen onSomething = (WndWebLogoffScreen)wndWebScreens[wndWebScreens.Count - 1];

            onSomething.SuccessScreenClosed = this.radio_screenClosed.Checked;
            onSomething.SuccessScreenShown = this.radio_successScreen.Checked;

            if (this.radio_successScreen.Checked)
            {
                onSomething.SuccessScreenSignature = this.ucScrSignGen.Sig;
            }

        }

		/// <summary>
		/// Reflect the screen state to the application state
		/// </summary>
		private void ReflectWndWebChangePwdPaneToState(WizardState ws)
		{
			ArrayList wndWebScreens = GetScreens(ws);

			// Unlike logon and logoff, an empty list here is logged, and the pane is reset through
			// ClearPane.
			if (wndWebScreens.Count < 1)
			{
				Log.Write(Log.ll_low, "change password screen not found where one was expected");
				ClearPane(ws);
				return;
			}

			else
			{
				ChangePwdScreen onSomething = (ChangePwdScreen)wndWebScreens[wndWebScreens.Count-1];

				onSomething.SuccessScreenClosed = this.radio_screenClosed.Checked;
				onSomething.SuccessScreenShown = this.radio_successScreen.Checked;

				if (this.radio_successScreen.Checked)
				{
					onSomething.SuccessScreenSignature = this.ucScrSignGen.Sig;
				}
			}

		}

		#region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Owned components are released only on an explicit Dispose, not from the finalizer
            // path.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }

            }
            base.Dispose( disposing );
        }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplValidationScreen));
            this.labelDescr = new System.Windows.Forms.Label();
            this.dontValidateSuccessRadBut = new System.Windows.Forms.RadioButton();
            this.radio_screenClosed = new System.Windows.Forms.RadioButton();
            this.radio_successScreen = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.titleLabel = new System.Windows.Forms.Label();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.wndCtrlTextBox = new System.Windows.Forms.TextBox();
            this.wndTitleTextBox = new System.Windows.Forms.TextBox();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.ucScrSignGen = new GalmeTia.UCWizardSigCrosshair();
            this.labelDragC = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupScreenTitleText = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.groupScreenTitleText.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelDescr
            // 
            resources.ApplyResources(this.labelDescr, "labelDescr");
            this.labelDescr.Name = "labelDescr";
            // 
            // dontValidateSuccessRadBut
            // 
            resources.ApplyResources(this.dontValidateSuccessRadBut, "dontValidateSuccessRadBut");
            this.dontValidateSuccessRadBut.Name = "dontValidateSuccessRadBut";
            this.dontValidateSuccessRadBut.CheckedChanged += new System.EventHandler(this.radio_moveOn_CheckedChanged);
            // 
            // radio_screenClosed
            // 
            resources.ApplyResources(this.radio_screenClosed, "radio_screenClosed");
            this.radio_screenClosed.Name = "radio_screenClosed";
            this.radio_screenClosed.CheckedChanged += new System.EventHandler(this.radio_screenClosed_CheckedChanged);
            // 
            // radio_successScreen
            // 
            resources.ApplyResources(this.radio_successScreen, "radio_successScreen");
            this.radio_successScreen.Name = "radio_successScreen";
            this.radio_successScreen.CheckedChanged += new System.EventHandler(this.radio_successScreen_CheckedChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanel2);
            this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanel3);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.label1);
            this.flowLayoutPanel2.Controls.Add(this.titleLabel);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "label1";
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.titleLabel.Name = "titleLabel";
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.wndCtrlTextBox);
            this.flowLayoutPanel3.Controls.Add(this.wndTitleTextBox);
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // wndCtrlTextBox
            // 
            resources.ApplyResources(this.wndCtrlTextBox, "wndCtrlTextBox");
            this.wndCtrlTextBox.Name = "wndCtrlTextBox";
            this.wndCtrlTextBox.Leave += new System.EventHandler(this.wndCtrlTextBox_Leave);
            // 
            // wndTitleTextBox
            // 
            resources.ApplyResources(this.wndTitleTextBox, "wndTitleTextBox");
            this.wndTitleTextBox.Name = "wndTitleTextBox";
            this.wndTitleTextBox.Leave += new System.EventHandler(this.wndTitleTextBox_Leave);
            // 
            // linkLabel2
            // 
            resources.ApplyResources(this.linkLabel2, "linkLabel2");
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.TabStop = true;
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // ucScrSignGen
            // 
            resources.ApplyResources(this.ucScrSignGen, "ucScrSignGen");
            this.ucScrSignGen.ElementText = "";
            this.ucScrSignGen.FlipForBidi = true;
            this.ucScrSignGen.HasBeenFlipped = false;
            this.ucScrSignGen.IncludeTitle = true;
            this.ucScrSignGen.IncludeWinVisCheck = false;
            this.ucScrSignGen.Name = "ucScrSignGen";
            this.ucScrSignGen.Sig = "";
            this.ucScrSignGen.SigAccPt = "";
            this.ucScrSignGen.SignatureType = "Window";
            this.ucScrSignGen.SigScreen = "";
            this.ucScrSignGen.SigWithTitle = "";
            this.ucScrSignGen.WindowTitle = "";
            this.ucScrSignGen.SignatureChanged += new System.EventHandler(this.ucScrSignGen_SignatureChanged);
            // 
            // labelDragC
            // 
            this.labelDragC.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.labelDragC, "labelDragC");
            this.labelDragC.Name = "labelDragC";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupScreenTitleText
            // 
            this.groupScreenTitleText.Controls.Add(this.flowLayoutPanel1);
            this.groupScreenTitleText.Controls.Add(this.linkLabel2);
            this.groupScreenTitleText.Controls.Add(this.linkLabel1);
            this.groupScreenTitleText.Controls.Add(this.ucScrSignGen);
            this.groupScreenTitleText.Controls.Add(this.labelDragC);
            this.groupScreenTitleText.Controls.Add(this.label2);
            this.groupScreenTitleText.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            resources.ApplyResources(this.groupScreenTitleText, "groupScreenTitleText");
            this.groupScreenTitleText.Name = "groupScreenTitleText";
            this.groupScreenTitleText.TabStop = false;
            // 
            // UCTmplValidationScreen
            // 
            this.AllowDrop = true;
            this.Controls.Add(this.radio_successScreen);
            this.Controls.Add(this.radio_screenClosed);
            this.Controls.Add(this.dontValidateSuccessRadBut);
            this.Controls.Add(this.labelDescr);
            this.Controls.Add(this.groupScreenTitleText);
            this.Name = "UCTmplValidationScreen";
            resources.ApplyResources(this, "$this");
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.groupScreenTitleText.ResumeLayout(false);
            this.groupScreenTitleText.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion



		/// <summary>
		/// Checks whether any information necessary to saving the current state
		/// of the pane has been filled in.  If so, then the event MinUserInputAvlbl is fired.
		/// Otherwise, MinUserInputNotAvlbl is fired.
		/// </summary>
		public override void ReportUserInput(System.EventArgs e)
		{
			// Advanced settings are switched off whenever a success screen is not being
			// identified.
			if (dontValidateSuccessRadBut.Checked  || this.radio_screenClosed.Checked)
			{
				OnDisableAdvSettings(e);
			}
			
			// Only the combination of the success-screen option and an empty signature blocks
			// progress; for example, screen-closed with no signature still raises
			// OnMinUserInputAvlbl.
			if ( this.radio_successScreen.Checked && ucScrSignGen.Sig.Equals("") )
			{
				OnMinUserInputNotAvlbl(e);
				return;
			}

			OnMinUserInputAvlbl(e);
			return;
		}



		private void radio_successScreen_CheckedChanged(object sender, System.EventArgs e)
		{
			// The signature group and control are usable only while the success-screen option is
			// chosen.
			this.groupScreenTitleText.Enabled = radio_successScreen.Checked;
			this.ucScrSignGen.Enabled			= radio_successScreen.Checked;

			ReportUserInput(e);
		}



		private void radio_screenClosed_CheckedChanged(object sender, System.EventArgs e)
		{
			ReportUserInput(e);
		}



		private void radio_moveOn_CheckedChanged(object sender, System.EventArgs e)
		{
			ReportUserInput(e);
		}



        /// <summary>
        /// Maps an application type to the signature type string passed to ucScrSignGen; types
        /// without a key, such as mainframe or terminal, read back as null from the Hashtable
        /// indexer.
        /// </summary>
        private static System.Collections.Hashtable appTypeMap;

        static UCTmplValidationScreen()
        {
            appTypeMap = new System.Collections.Hashtable(4);

            appTypeMap.Add( ApplicationType.at_unknown,    "Window"  );
            appTypeMap.Add( ApplicationType.at_windows,    "Window"  );
            appTypeMap.Add( ApplicationType.at_web,        "Web element"  );
            appTypeMap.Add( ApplicationType.at_java_wnd,   "Java window" );
            appTypeMap.Add( ApplicationType.at_java_web,   "Java window" ); // fallback to java wndstring
        }


        public void SetApplicationType(ApplicationType appType)
        {
            // "Web element" is narrowed to its Internet Explorer form after the lookup.
            ucScrSignGen.SignatureType = (string)appTypeMap[appType];
            if ( "Web element".Equals(ucScrSignGen.SignatureType) ) ucScrSignGen.SignatureType = "Web element - Internet Explorer";

            // Both checks are turned on each time the type is set, overriding the designer's false
            // for IncludeWinVisCheck.
            ucScrSignGen.IncludeWinVisCheck = true;
            ucScrSignGen.IncludeTitle = true;
        }


		private void ucScrSignGen_SignatureChanged(object sender, System.EventArgs e)
		{
			// Each box is enabled only when the control supplies non-empty text for it; for
			// example, an empty ElementText leaves the control-text box disabled.
			if (m_strAdvSig.Length <= 0)
			{
                wndTitleTextBox.Text = ucScrSignGen.WindowTitle;
				if (wndTitleTextBox.Text.Length <= 0) wndTitleTextBox.Enabled = false;
                else wndTitleTextBox.Enabled = true;

				this.wndCtrlTextBox.Text = ucScrSignGen.ElementText;
				if (this.wndCtrlTextBox.Text.Length <= 0) this.wndCtrlTextBox.Enabled = false;
				else this.wndCtrlTextBox.Enabled = true;
			}

			// The clearing link follows whether a signature is now present.
			if (ucScrSignGen.Sig.Length >0) linkLabel2.Enabled = true;
			else  linkLabel2.Enabled = false;

			this.Refresh();
			// Advanced settings are switched on for any change, but ReportUserInput below switches
			// them off again unless the success-screen option is checked.
			OnEnableAdvSettings(e);

			ReportUserInput(e);
		}



		public override AdvSettingsBean GetAdvSettingsBean(WizardState ws)
		{
			AdvSettingsBean bn = new AdvSettingsBean();

            // Values come from the text boxes as the user left them, not from ucScrSignGen
            // directly.
            bn.ScrTitle			= this.wndTitleTextBox.Text;
			bn.CtrlText		= this.wndCtrlTextBox.Text;
			bn.SupportCondition	= false;

			return bn;
		}



		public override void UpdateAdvSettings(AdvSettingsBean adbean)
		{
			// Only the signature control is updated here; the text boxes are refreshed when it
			// next raises SignatureChanged and m_strAdvSig is empty.
			ucScrSignGen.WindowTitle = adbean.ScrTitle;
			ucScrSignGen.ElementText = adbean.CtrlText;
		}






		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Opens the signature control's own editor popup.
			ucScrSignGen.ShowEditorPopup();
		}



		private void linkLabel2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Empties the signature and disables this link until a new signature is captured.
			ucScrSignGen.Sig = "";
			this.linkLabel2.Enabled = false;
		}



        private void wndTitleTextBox_Leave(object sender, System.EventArgs e)
        {
            // Re-enables the box and pushes the edited title into the signature control when focus
            // leaves it.
            wndTitleTextBox.Enabled = true;
            string strNewTitle = wndTitleTextBox.Text;
            ucScrSignGen.WindowTitle = strNewTitle;
        }
        private void wndCtrlTextBox_Leave(object sender, System.EventArgs e)
        {
            // Same as the title box: the edited control text is pushed into
            // ucScrSignGen.ElementText when focus leaves.
            wndCtrlTextBox.Enabled = true;
            string strNewCtrlText = wndCtrlTextBox.Text;
            ucScrSignGen.ElementText = strNewCtrlText;
        }


	}
}
