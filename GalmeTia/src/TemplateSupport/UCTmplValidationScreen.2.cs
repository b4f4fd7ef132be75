/*
 * Wizard pane where the user chooses how a successful logon, logoff or password change is
 * recognized: not at all, by the action's screen closing, or by a success screen identified with a
 * signature captured through the crosshair control. ClearPane resets the choices and rewrites the
 * captions for the current action. RefreshPaneFromState loads the choices from the last screen
 * returned by GetScreens, and ReflectPaneToState writes them back to that same last screen. Each
 * radio change and signature change runs ReportUserInput, which tells the base pane whether the
 * minimum input is present. The title and text boxes mirror the signature's window title and
 * element text and supply GetAdvSettingsBean.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using GalmeTia;
using GalmeTia.Wizard;
using GalmeTia.Wizard.SsoSiteSimpleSupport;

using LogUtils;


namespace TemplateSupport
{

	public class UCTmplValidationScreen : BasePaneSupport
	{
		protected System.Windows.Forms.RadioButton dontValidateSuccessRadBut;
		protected System.Windows.Forms.RadioButton radio_screenClosed;
		protected System.Windows.Forms.Label labelDescr;
		protected System.Windows.Forms.RadioButton radio_successScreen;
		protected System.Windows.Forms.GroupBox groupScreenTitleText;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.Label label1;
		protected System.Windows.Forms.Label labelDragC;
		/// <summary>
		/// Crosshair control that captures the success-screen signature; its WindowTitle and
		/// ElementText are mirrored in wndTitleTextBox and wndCtrlTextBox.
		/// </summary>
		protected GalmeTia.UCWizardSigCrosshair ucScrSignGen;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.LinkLabel linkLabel2;
		private System.Windows.Forms.TextBox wndCtrlTextBox;
		private System.Windows.Forms.TextBox wndTitleTextBox;
		private Label label2;

		public UCTmplValidationScreen()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}


		/// <summary>
		/// Resets the pane to defaults for the wizard's current action;
		/// ReflectWndWebChangePwdPaneToState also calls it when no change-password screen exists.
		/// </summary>
		public override void ClearPane(WizardState ws)
		{
			this.UseExistingScreen = false;

			SetApplicationType( ws.CurrentSsoSite.AppType );
			// No is the default choice; for change password it is replaced further down.
			dontValidateSuccessRadBut.Checked = true;
			
			ucScrSignGen.ClearSigs();
			linkLabel2.Enabled = false;			
			wndTitleTextBox.Clear();
			linkLabel2.Enabled = false;
			// Emptying m_strAdvSig lets ucScrSignGen_SignatureChanged copy the next captured title
			// and element text into the boxes.
			m_strAdvSig = "";			

			// Alter pane's title and captions according to the pane selector value.
			string actionString, outputString;
			const string gitsString = " to avoid capturing incorrectly-typed credentials?";
			// For logon, labelDescr ends up reading "Do you want to identify successful logon to
			// avoid capturing incorrectly-typed credentials?"; the logoff question omits the
			// credentials phrase.
			outputString = "Do you want to identify successful ";

			// Change password cannot go unvalidated: No is disabled, and checking
			// radio_screenClosed unchecks No because all three radios share this control as their
			// parent.
			if(ws.IsActionChangePw())
			{
				actionString = "change password";
				outputString = outputString + actionString + gitsString;
				dontValidateSuccessRadBut.Enabled		 = false;
				radio_screenClosed.Checked = true;
			}
			else if(ws.IsActionLogoff())
			{
				actionString = "logoff";
				outputString = outputString + actionString + "?";
				dontValidateSuccessRadBut.Enabled		 = true;
			}
			else
			{
				actionString = "logon";
				outputString = outputString + actionString + gitsString;
				dontValidateSuccessRadBut.Enabled		 = true;
			}

			labelDescr.Text					 = outputString;
			radio_screenClosed.Text    = "Yes, simply detect closure of the " + actionString + " screen.";
			radio_successScreen.Text   = "Yes, identify the screen that appears upon successful " + actionString + ".";

			wndCtrlTextBox.Text			= "";
			wndCtrlTextBox.Enabled		= false;
			wndTitleTextBox.Text		= "";
			wndTitleTextBox.Enabled		= false;

			// Advanced settings start disabled; within this pane they are enabled again only from
			// ucScrSignGen_SignatureChanged.
			OnDisableAdvSettings(null);

            try
            {
                // For change password, the change-password screens for the site's application type
                // are searched, and if none reports a username, the pane signals that no user
                // input is needed. Any exception raised during this check is caught and ignored,
                // so ClearPane still finishes.
                if (ws.IsActionChangePw())
                {
                    bool usernamePresent = false;

                    // Auto press in change pwd
                    if (ws.CurrentSsoSite.AppType == ApplicationType.at_windows || ws.CurrentSsoSite.AppType == ApplicationType.at_web)
                    {
                        for (int i = 0; i < ws.CurrentSsoSite.WndWebScreens.ChangePwdScreens.Count; i++)
                        {
                            ChangePwdScreen wndCp = (ChangePwdScreen)ws.CurrentSsoSite.WndWebScreens.ChangePwdScreens[i];
                            if (wndCp.usernamePresent())
                            {
                                usernamePresent = true;
                                break;
                            }
                        }
                    }
                    else if (ws.CurrentSsoSite.AppType == ApplicationType.at_mainframe)
                    {
                        for (int i = 0; i < ws.CurrentSsoSite.MainFrameScreens.MfChangePwdScreens.Count; i++)
                        {
                            MFChangePwdScreen mfCp = (MFChangePwdScreen)ws.CurrentSsoSite.MainFrameScreens.MfChangePwdScreens[i];
                            if (mfCp.usernamePresent())
                            {
                                usernamePresent = true;
                                break;
                            }
                        }
                    }
                    else if (ws.CurrentSsoSite.AppType == ApplicationType.at_terminal)
                    {
                        for (int i = 0; i < ws.CurrentSsoSite.TerminalScreens.TrmChangePwdScreens.Count; i++)
                        {
                            TrmChangePwdScreen trmCp = (TrmChangePwdScreen)ws.CurrentSsoSite.TerminalScreens.TrmChangePwdScreens[i];
                            if (trmCp.usernamePresent())
                            {
                                usernamePresent = true;
                                break;
                            }
                        }
                    }

                    if (!usernamePresent)
                    {
                        OnUserInputNotNeeded(null);  // Disable Next button
                    }
                }
            }
            catch (Exception)
            {
            }

		}
	
		/// <summary>
		/// Writes the choice to the last screen for the current action. An action that is none of
		/// logon, logoff or change password writes nothing.
		/// </summary>
		public override void ReflectPaneToState(WizardState ws)
		{
			if(ws.IsActionLogon())
			{
				ReflectWndWebLogonPaneToState(ws);
			}
			else if(ws.IsActionLogoff())
			{
				ReflectWndWebLogoffPaneToState(ws);
			}
			else if(ws.IsActionChangePw())
			{
				ReflectWndWebChangePwdPaneToState(ws);
			}
		}

		/// <summary>
		/// Restores the radios and the signature from the last screen in GetScreens. With no
		/// screens, the pane keeps whatever state it already had.
		/// </summary>
		public override void RefreshPaneFromState(WizardState ws)
		{	
			this.UseExistingScreen = true;
			SetApplicationType( ws.CurrentSsoSite.AppType );
						
			// If we don't have any screens, we can't do anything, so just exit
			if(GetScreens(ws).Count<1)
				return;
			
			WndWebScreen tmpWndScr = (WndWebScreen) GetScreens(ws)[GetScreens(ws).Count-1];
			
			radio_screenClosed.Checked   = tmpWndScr.SuccessScreenClosed;
			radio_successScreen.Checked  = tmpWndScr.SuccessScreenShown;

			// Select the 'No' radBtn if screen-closed or screen-shown radio choices are not selected. 
			dontValidateSuccessRadBut.Checked = !tmpWndScr.hasSuccessIndicator();

			if (radio_successScreen.Checked)
			{									
				ucScrSignGen.Sig = tmpWndScr.SuccessScreenSignature;
				// Clear signature is clickable only when a stored signature is present.
				if (ucScrSignGen.Sig.Length <= 0)
					linkLabel2.Enabled = false;					
				else
					linkLabel2.Enabled = true;
				
				// SigAccPt takes the site's last signature only when there are at least two; with
				// one or none it is emptied. For example, with three site signatures, the one at
				// index 2 is used.
				if ( ws.CurrentSsoSite.SiteSignatures.Count > 1 )
				{  
					ucScrSignGen.SigAccPt = (string)ws.CurrentSsoSite.SiteSignatures[ws.CurrentSsoSite.SiteSignatures.Count-1];
				}
				else
				{
					ucScrSignGen.SigAccPt = "";
				}				
				
			}
			
		}

		/// <summary>
		/// Only the last screen is updated. The signature is overwritten only when the
		/// success-screen option is chosen, so choosing No or screen closure leaves an earlier
		/// signature in place.
		/// </summary>
		private void ReflectWndWebLogonPaneToState(WizardState ws)
		{
			ArrayList webScreens = GetScreens(ws);
			if(webScreens.Count < 1)
				return;
			LoginScreen tmpScr = (LoginScreen) webScreens[webScreens.Count-1];
			tmpScr.SuccessScreenClosed = radio_screenClosed.Checked;
			tmpScr.SuccessScreenShown  = radio_successScreen.Checked;
			if ( radio_successScreen.Checked )
			{
				tmpScr.SuccessScreenSignature = ucScrSignGen.Sig;
			}
		}

		private void ReflectWndWebLogoffPaneToState(WizardState ws)
		{
			ArrayList wndScreens = GetScreens(ws); 
			if(wndScreens.Count < 1)
				return;
			WndWebLogoffScreen tmpScr = (WndWebLogoffScreen) wndScreens[wndScreens.Count-1];
			tmpScr.SuccessScreenClosed = radio_screenClosed.Checked;
			tmpScr.SuccessScreenShown  = radio_successScreen.Checked;
			if ( radio_successScreen.Checked )
			{
				tmpScr.SuccessScreenSignature = ucScrSignGen.Sig;
			}
		}

		private void ReflectWndWebChangePwdPaneToState(WizardState ws)
		{
			ArrayList wndScreens = GetScreens(ws); 
			// A missing change-password screen is logged and the pane is reset instead of anything
			// being written.
			if(wndScreens.Count < 1)  
			{
				Log.Write(Log.ll_low, "change password screen not found where one was expected");
				ClearPane(ws);
			    return;
			}
			ChangePwdScreen tmpScr	   = (ChangePwdScreen) wndScreens[wndScreens.Count-1];
			tmpScr.SuccessScreenClosed = radio_screenClosed.Checked;
			tmpScr.SuccessScreenShown  = radio_successScreen.Checked;
			if ( radio_successScreen.Checked )
			{
				tmpScr.SuccessScreenSignature = ucScrSignGen.Sig;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.labelDescr = new Label();
			this.dontValidateSuccessRadBut = new System.Windows.Forms.RadioButton();
			this.radio_screenClosed = new System.Windows.Forms.RadioButton();
			this.radio_successScreen = new System.Windows.Forms.RadioButton();
			this.groupScreenTitleText = new System.Windows.Forms.GroupBox();
			this.wndCtrlTextBox = new System.Windows.Forms.TextBox();
			this.wndTitleTextBox = new System.Windows.Forms.TextBox();
			this.linkLabel2 = new System.Windows.Forms.LinkLabel();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.ucScrSignGen = new GalmeTia.UCWizardSigCrosshair();
			this.labelDragC = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.titleLabel = new System.Windows.Forms.Label();
			this.label2 = new Label();
			this.groupScreenTitleText.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelDescr
			// 
			this.labelDescr.Location = new System.Drawing.Point(24, 3);
			this.labelDescr.Name = "labelDescr";
			this.labelDescr.Size = new System.Drawing.Size(389, 32);
			this.labelDescr.TabIndex = 7;
			this.labelDescr.Text = "Do you want to identify successful logon to avoid capturing incorrectly-typed cre" +
				"dentials?";
			// 
			// dontValidateSuccessRadBut
			// 
			this.dontValidateSuccessRadBut.Location = new System.Drawing.Point(27, 36);
			this.dontValidateSuccessRadBut.Name = "dontValidateSuccessRadBut";
			this.dontValidateSuccessRadBut.Size = new System.Drawing.Size(312, 16);
			this.dontValidateSuccessRadBut.TabIndex = 1;
			this.dontValidateSuccessRadBut.Text = "No";
			this.dontValidateSuccessRadBut.CheckedChanged += new System.EventHandler(this.radio_moveOn_CheckedChanged);
			// 
			// radio_screenClosed
			// 
			this.radio_screenClosed.Location = new System.Drawing.Point(27, 265);
			this.radio_screenClosed.Name = "radio_screenClosed";
			this.radio_screenClosed.Size = new System.Drawing.Size(373, 19);
			this.radio_screenClosed.TabIndex = 2;
			this.radio_screenClosed.Text = "Yes, detect closure of the logon screen.";
			this.radio_screenClosed.CheckedChanged += new System.EventHandler(this.radio_screenClosed_CheckedChanged);
			// 
			// radio_successScreen
			// 
			this.radio_successScreen.Location = new System.Drawing.Point(27, 55);
			this.radio_successScreen.Name = "radio_successScreen";
			this.radio_successScreen.Size = new System.Drawing.Size(395, 17);
			this.radio_successScreen.TabIndex = 13;
			this.radio_successScreen.Text = "Yes, identify the screen that appears upon successful logon.";
			this.radio_successScreen.CheckedChanged += new System.EventHandler(this.radio_successScreen_CheckedChanged);
			// 
			// groupScreenTitleText
			// 
			this.groupScreenTitleText.Controls.Add(this.wndCtrlTextBox);
			this.groupScreenTitleText.Controls.Add(this.wndTitleTextBox);
			this.groupScreenTitleText.Controls.Add(this.linkLabel2);
			this.groupScreenTitleText.Controls.Add(this.linkLabel1);
			this.groupScreenTitleText.Controls.Add(this.ucScrSignGen);
			this.groupScreenTitleText.Controls.Add(this.labelDragC);
			this.groupScreenTitleText.Controls.Add(this.label1);
			this.groupScreenTitleText.Controls.Add(this.titleLabel);
			this.groupScreenTitleText.Controls.Add(this.label2);
			this.groupScreenTitleText.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.groupScreenTitleText.Location = new System.Drawing.Point(43, 78);
			this.groupScreenTitleText.Name = "groupScreenTitleText";
			this.groupScreenTitleText.Size = new System.Drawing.Size(379, 181);
			this.groupScreenTitleText.TabIndex = 15;
			this.groupScreenTitleText.TabStop = false;
			this.groupScreenTitleText.Text = "Unique screen text for identification (optional)";
			// 
			// wndCtrlTextBox
			// 
			this.wndCtrlTextBox.Location = new System.Drawing.Point(80, 149);
			this.wndCtrlTextBox.Name = "wndCtrlTextBox";
			this.wndCtrlTextBox.Size = new System.Drawing.Size(175, 20);
			this.wndCtrlTextBox.TabIndex = 26;
			this.wndCtrlTextBox.Leave += new System.EventHandler(this.wndCtrlTextBox_Leave);
			// 
			// wndTitleTextBox
			// 
			this.wndTitleTextBox.Location = new System.Drawing.Point(80, 123);
			this.wndTitleTextBox.Name = "wndTitleTextBox";
			this.wndTitleTextBox.Size = new System.Drawing.Size(175, 20);
			this.wndTitleTextBox.TabIndex = 25;
			this.wndTitleTextBox.Leave += new System.EventHandler(this.wndTitleTextBox_Leave);
			// 
			// linkLabel2
			// 
			this.linkLabel2.AutoSize = true;
			this.linkLabel2.Location = new System.Drawing.Point(216, 61);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new System.Drawing.Size(77, 13);
			this.linkLabel2.TabIndex = 24;
			this.linkLabel2.TabStop = true;
			this.linkLabel2.Text = "Clear signature";
			this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Location = new System.Drawing.Point(139, 61);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(71, 13);
			this.linkLabel1.TabIndex = 23;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Edit signature";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// ucScrSignGen
			// 
			this.ucScrSignGen.ElementText = "";
			this.ucScrSignGen.IncludeTitle = true;
			this.ucScrSignGen.IncludeWinVisCheck = false;
			this.ucScrSignGen.Location = new System.Drawing.Point(81, 52);
			this.ucScrSignGen.MinimumSize = new System.Drawing.Size(26, 26);
			this.ucScrSignGen.Name = "ucScrSignGen";
			this.ucScrSignGen.Sig = "";
			this.ucScrSignGen.SigAccPt = "";
			this.ucScrSignGen.SignatureType = "Window";
			this.ucScrSignGen.SigScreen = "";
			this.ucScrSignGen.SigWithTitle = "";
			this.ucScrSignGen.Size = new System.Drawing.Size(26, 26);
			this.ucScrSignGen.TabIndex = 21;
			this.ucScrSignGen.WindowTitle = "";
			this.ucScrSignGen.SignatureChanged += new System.EventHandler(this.ucScrSignGen_SignatureChanged);
			// 
			// labelDragC
			// 
			this.labelDragC.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelDragC.Location = new System.Drawing.Point(11, 16);
			this.labelDragC.Name = "labelDragC";
			this.labelDragC.Size = new System.Drawing.Size(333, 29);
			this.labelDragC.TabIndex = 19;
			this.labelDragC.Text = "Drag the crosshair onto a text string, field or button on the screen that can uni" +
				"quely identify the screen together with the screen title.";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label1.Location = new System.Drawing.Point(11, 123);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(63, 13);
			this.label1.TabIndex = 19;
			this.label1.Text = "Screen title:";
			// 
			// titleLabel
			// 
			this.titleLabel.AutoSize = true;
			this.titleLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.titleLabel.Location = new System.Drawing.Point(40, 149);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new System.Drawing.Size(34, 13);
			this.titleLabel.TabIndex = 18;
			this.titleLabel.Text = "Text: ";
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label2.Location = new System.Drawing.Point(11, 86);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(359, 34);
			this.label2.TabIndex = 56;
			this.label2.Text = "Edit the title to make it generic and consistent by replacing the variable text w" +
				"ith an asterisk (*). The variable text is case-sensitive.";
			// 
			// UCTmplValidationScreen
			// 
			this.Controls.Add(this.radio_successScreen);
			this.Controls.Add(this.radio_screenClosed);
			this.Controls.Add(this.dontValidateSuccessRadBut);
			this.Controls.Add(this.labelDescr);
			this.Controls.Add(this.groupScreenTitleText);
			this.Name = "UCTmplValidationScreen";
			this.Size = new System.Drawing.Size(436, 292);
			this.groupScreenTitleText.ResumeLayout(false);
			this.groupScreenTitleText.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Advanced settings are disabled for No and for screen closure. Minimum input counts as
		/// missing only when the success-screen option is chosen with an empty signature; every
		/// other combination reports it as available.
		/// </summary>
		public override void ReportUserInput(EventArgs e)
		{		
			
			if( dontValidateSuccessRadBut.Checked || radio_screenClosed.Checked)
			{
		        OnDisableAdvSettings( e );				
			}			
			
			if ( radio_successScreen.Checked && ucScrSignGen.Sig.Equals("") )
			{				
				OnMinUserInputNotAvlbl(e); 
			}
			else
			{				
				OnMinUserInputAvlbl(e);
			}
			
		}

		// Added the following for Adv. Settings
		static UCTmplValidationScreen()
		{
			// Maps application types to the crosshair's SignatureType. Types not listed here, such
			// as mainframe and terminal, make the Hashtable indexer return null.
			appTypeMap = new Hashtable(4);
			appTypeMap.Add(ApplicationType.at_unknown,  "Window");
			appTypeMap.Add(ApplicationType.at_windows,  "Window");
			appTypeMap.Add(ApplicationType.at_web, 		"Web element");
		}
		/// <summary>
		/// Called from ClearPane and RefreshPaneFromState; it also turns on the window visibility
		/// check that InitializeComponent leaves off.
		/// </summary>
		public void SetApplicationType(ApplicationType appType)
		{			
			ucScrSignGen.SignatureType = (string) appTypeMap[appType];
			ucScrSignGen.IncludeWinVisCheck = true;
			ucScrSignGen.IncludeTitle = true;
		}
		/// <summary>
		/// The signature group and the crosshair are usable only while the success-screen option is
		/// checked. CheckedChanged also fires for the radio being unchecked, so one switch between
		/// options runs ReportUserInput twice.
		/// </summary>
		private void radio_successScreen_CheckedChanged(object sender, System.EventArgs e)
		{
			groupScreenTitleText.Enabled = radio_successScreen.Checked;
			ucScrSignGen.Enabled = radio_successScreen.Checked;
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
		/// Refreshes the mirrored title and text boxes from the crosshair and leaves empty boxes
		/// disabled. It then updates the Clear link, enables advanced settings and reports input
		/// again.
		/// </summary>
		private void ucScrSignGen_SignatureChanged(object sender, EventArgs e)
		{
			// if adv sig exists, don't update
			if (m_strAdvSig.Length <= 0)
            {
				wndTitleTextBox.Text = ucScrSignGen.WindowTitle;
				if (wndTitleTextBox.Text.Length <= 0)
					wndTitleTextBox.Enabled = false;
				else
					wndTitleTextBox.Enabled = true;
				wndCtrlTextBox.Text = ucScrSignGen.ElementText;
				if (wndCtrlTextBox.Text.Length <= 0)
					wndCtrlTextBox.Enabled = false;
				else
					wndCtrlTextBox.Enabled = true;
			}
			
			if( ucScrSignGen.Sig.Length > 0 )
				linkLabel2.Enabled = true;
			else
				linkLabel2.Enabled = false;

			this.Refresh();
			OnEnableAdvSettings(e);
			this.ReportUserInput( e );

		}

		/// <summary>
		/// Builds the advanced-settings values from the boxes as the user last left them;
		/// SupportCondition is always false here.
		/// </summary>
		public override AdvSettingsBean GetAdvSettingsBean(WizardState ws)
		{
			AdvSettingsBean adBean = new AdvSettingsBean();
			adBean.ScrTitle        = wndTitleTextBox.Text;
			adBean.CtrlText        = wndCtrlTextBox.Text;
			adBean.SupportCondition= false;

			return adBean;
		}
		/// <summary>
		/// Pushes edited advanced settings back into the crosshair, the reverse direction of
		/// GetAdvSettingsBean.
		/// </summary>
		public override void UpdateAdvSettings(AdvSettingsBean adbean)
		{
			ucScrSignGen.WindowTitle = adbean.ScrTitle;
			ucScrSignGen.ElementText = adbean.CtrlText;
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
            ucScrSignGen.ShowEditorPopup();
		}

		private void linkLabel2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Empties the signature and disables this link until a signature is present again.
			ucScrSignGen.Sig = "";
			linkLabel2.Enabled = false;
		}

		/// <summary>
		/// On leaving the box, the edited title is copied into the crosshair's WindowTitle, and the
		/// box is re-enabled even if it was empty.
		/// </summary>
		private void wndTitleTextBox_Leave(object sender, EventArgs e)
		{
			wndTitleTextBox.Enabled = true;
			string tmp = wndTitleTextBox.Text;
			ucScrSignGen.WindowTitle = tmp;
		}

		/// <summary>
		/// On leaving the box, the edited text is copied into the crosshair's ElementText, and the
		/// box is re-enabled.
		/// </summary>
		private void wndCtrlTextBox_Leave(object sender, EventArgs e)
		{
			wndCtrlTextBox.Enabled = true;
			string tmp = wndCtrlTextBox.Text;			
			ucScrSignGen.ElementText = tmp;
		}

		/// <summary>
		/// Advanced signature text; while it is empty, captured titles and element text are copied
		/// into the boxes.
		/// </summary>
		private string      m_strAdvSig = "";
		/// <summary>
		/// Shared by all instances and filled once by the static constructor.
		/// </summary>
		private static	Hashtable	appTypeMap;		
	}
}
