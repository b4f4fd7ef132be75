/*
 * Lets the user name a screen and capture its signature with a crosshair control, then writes that
 * screen into the wizard state's screen list. ClearPane prepares a new screen and suggests a name
 * numbered after the existing screens, and sets UseExistingScreen to false. RefreshPaneFromState
 * loads a stored screen and sets UseExistingScreen to true. ReflectPaneToState picks a writer by
 * application type and action: each writer updates the chosen screen in place or appends a new
 * one, depending on that flag. The fields m_strAdvSig and m_CondPlugin carry the advanced
 * signature and condition plugin between the pane, the advanced settings dialog and the screen
 * objects.
 */
using System;
using System.Collections;
using LogUtils;
using System.Drawing;
using System.Resources;
using static GalmeTia.Wizard.SsoSiteSimpleSupport;
using GalmeTia.Wizard;

using GalmeTia;

namespace GalmeTia.TemplateSupport.Common
{
	/// <summary>
	/// Wizard pane that names a screen and identifies it by its signature.
	/// </summary>
	public class UCTmplIdentifyScreen : GalmeTia.BasePaneSupport
	{
		#region windows controls
		
		protected System.Windows.Forms.TextBox wndTitleTextBox;
		/// <summary>
		/// Holds the signature state this pane reads and writes: Sig, SigScreen, SigAccPt,
		/// WindowTitle and ElementText.
		/// </summary>
		protected GalmeTia.UCWizardSigCrosshair ucScrSignGen;
		protected System.Windows.Forms.LinkLabel linkLabel1;
		protected System.Windows.Forms.LinkLabel linkLabel2;
		protected System.Windows.Forms.Label label2;
		private System.ComponentModel.IContainer components;
		protected System.Windows.Forms.Label nameLabel;
		protected System.Windows.Forms.TextBox nameTextBox;
		protected System.Windows.Forms.Label labelDragC;
		protected System.Windows.Forms.Label label1;
		protected System.Windows.Forms.GroupBox groupBox1;
		protected System.Windows.Forms.Label textLabel;
		protected System.Windows.Forms.TextBox ctrlTextBox;

		#endregion

		/// <summary>
		/// When non-empty it takes the place of the crosshair signature in GetScreenSigFrCtrl, and
		/// the title and text fields show ADVSIG locked. Only ClearPane empties it.
		/// </summary>
		protected string m_strAdvSig = "";	// the signature when user uses the expert mode to specific
		
		public UCTmplIdentifyScreen()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public override void ReportUserInput(System.EventArgs e)
		{
			// Minimum input is judged only on the crosshair control's Sig, not on m_strAdvSig.
			if (ucScrSignGen.Sig == null || ucScrSignGen.Sig.Equals(""))
			{
				OnMinUserInputNotAvlbl(e);
			}
			else
			{
				OnMinUserInputAvlbl(e);
			}
		}

		public override void ClearPane(GalmeTia.WizardState ws)
		{
			this.linkLabel2.Show();

			m_strAdvSig = "";
			ucScrSignGen.ClearSigs();
			string strScreen = "";

            // Must always recreate a new plugin
            m_CondPlugin = new WizardAAPlugin();
            // The Clear link stays disabled until ucScrSignGen_SignatureChanged sees a non-empty
            // signature.
            linkLabel2.Enabled = false;

            ctrlTextBox.Enabled	= false;
			wndTitleTextBox.Enabled = false;

			// Web applications hide the title and text rows and shrink the group box to height 90.
			// Other types restore the designer height of 159.
			if (ws.CurrentSsoSite.IsAppTypeWeb())
			{
				wndTitleTextBox.Hide();
				this.textLabel.Hide();
				this.label1.Hide();
				ctrlTextBox.Hide();
				groupBox1.Size = new System.Drawing.Size(groupBox1.Size.Width,90);
				this.label2.Hide();
			}
			else
			{
				wndTitleTextBox.Show();
				this.textLabel.Show();
				this.label1.Show();
				ctrlTextBox.Show();
				groupBox1.Size = new System.Drawing.Size(groupBox1.Size.Width, 159);
				this.label2.Show();
			}


			// To suggest a name for the screens
			if (ws.CurrentSsoSite.IsAppTypeWnd() ||
				ws.CurrentSsoSite.IsAppTypeWeb())
			{
				ArrayList alScrs = GetScreens(ws);
				if (ws.IsActionLogoff()){
					strScreen = "Logoff screen ";
				}
				else if (ws.IsActionAutomation()){
					// In the case of automatic sign-on, do not set up specific screen, index to the 'other' tasks items
					strScreen = "Task automation screen ";
				}
				// The number is one past the current screen count: with two logoff screens stored,
				// the name is "Logoff screen 3". For an action that is neither logoff nor
				// automation, strScreen stays empty and the name is just "3".
				this.nameTextBox.Text = strScreen + (alScrs.Count + 1);
			}
			else if (ws.CurrentSsoSite.IsAppTypeOD())
			{
				ArrayList alScrs = GetScreens(ws);
				if (ws.IsActionLogon()){
					strScreen = "Logon screen ";
				}

				// For on-demand logon with no screens yet, this gives "Logon screen 1".
				this.nameTextBox.Text = strScreen + (alScrs.Count + 1);
			}

			// check for edit
			this.UseExistingScreen = false;

			this.wndTitleTextBox.Text = "";
			this.ctrlTextBox.Text = "";

			// Advanced settings stay off until a signature exists; ucScrSignGen_SignatureChanged
			// turns them back on.
			OnDisableAdvSettings(null);
		}
		
		public override void RefreshPaneFromState(GalmeTia.WizardState ws)
		{
			// Tells the Reflect writers to update the loaded screen in place instead of appending
			// a new one.
			UseExistingScreen = true;

			if (ws.CurrentSsoSite.IsAppTypeWeb() || ws.CurrentSsoSite.IsAppTypeWnd())
			{
				GalmeTia.Wizard.WndWebLogoffScreen sc = null;

				
				ArrayList alScrs = GetScreens(ws);
				// In the edit wizard the clicked screen index is used if it is in range. Otherwise
				// the last screen in the list is shown, matching what
				// ReflectWndWebLogoffPaneToState updates.
				if (ws.IsEditWizard() && ws.EditClickArgs != null) {
					int iSc = ws.EditClickArgs.ScrIndex;
					if (iSc > -1 && iSc < alScrs.Count) {
						sc = (GalmeTia.Wizard.WndWebLogoffScreen)alScrs[iSc];
						}
					}
				else {
					sc = (GalmeTia.Wizard.WndWebLogoffScreen)alScrs[alScrs.Count - 1];
					}

				nameTextBox.Text = sc.ScreenName;

				// With an advanced signature, both fields show the ADVSIG marker and are locked,
				// and the Clear link is hidden.
				if (sc.IsAdvScrSig)
				{
					m_strAdvSig = sc.Signature;

					this.wndTitleTextBox.Text = ADVSIG;				
					this.ctrlTextBox.Text = ADVSIG;		

					wndTitleTextBox.Enabled = false;
					ctrlTextBox.Enabled = false;
					this.linkLabel2.Hide();
				}
				else {
					// After Sig is assigned, the fields are filled from the crosshair control's
					// WindowTitle and ElementText.
					ucScrSignGen.Sig = sc.Signature;
					
					this.wndTitleTextBox.Text = ucScrSignGen.WindowTitle;				
					this.ctrlTextBox.Text = ucScrSignGen.ElementText;
					
					this.linkLabel2.Show();
				}

				m_CondPlugin = sc.ConditionPlugin;
				// The Clear link is usable only when the loaded screen actually has a signature.
				if (sc.Signature.Length > 0)
				{
					linkLabel2.Enabled = true;
				}
				else
					linkLabel2.Enabled = false;
			}
			else if (ws.CurrentSsoSite.IsAppTypeOD() && ws.IsActionLogon())
			{
				ArrayList alScrs = GetScreens(ws);
				// With an empty list the pane keeps what ClearPane set.
				if (alScrs != null && alScrs.Count > 0)
				{
					// On-demand logon loads the first screen in the list.
					OdLoginScreen sc = (OdLoginScreen)alScrs[0];

					m_CondPlugin = sc.ConditionPlugin;

					nameTextBox.Text = sc.ScreenName;

					if (sc.IsAdvSig)
					{
						m_strAdvSig = sc.Signature;
						this.wndTitleTextBox.Text = ADVSIG;
						this.ctrlTextBox.Text = ADVSIG;
						this.wndTitleTextBox.Enabled = false;
						this.ctrlTextBox.Enabled = false;
						this.linkLabel2.Hide();
					}
					else 
					{
						this.ucScrSignGen.Sig = sc.Signature;
						wndTitleTextBox.Text = ucScrSignGen.WindowTitle;				
						ctrlTextBox.Text = ucScrSignGen.ElementText;

						this.linkLabel2.Show();
					}
				}
			}

			OnEnableAdvSettings(null);
		}

		/// <summary>
		/// Writes the pane into the state by application type and action. Combinations not matched
		/// here write no screen, but the crosshair's accessibility signature is still appended at
		/// the end. Java screens are only ever added when the pane holds a new screen.
		/// </summary>
		public override void ReflectPaneToState(GalmeTia.WizardState ws)
		{
			if (ws.CurrentSsoSite.IsAppTypeWeb() || ws.CurrentSsoSite.IsAppTypeWnd())
			{
				if (ws.IsActionLogoff())
				{
					ReflectWndWebLogoffPaneToState(ws);
				}
				else if (ws.IsActionAutomation())
				{
					ReflectWndWebAutomationPaneToState(ws);
				}
			}
			else if (ws.CurrentSsoSite.IsAppTypeOD())
			{
				if (ws.IsActionLogon()){
					ReflectODLoginPaneToState(ws);
				}
			}
			else if ((ws.CurrentSsoSite.IsAppTypeJavaWnd() || ws.CurrentSsoSite.IsAppTypeJavaWeb()) && !UseExistingScreen)
			{
				// A new Java logon screen starts here; the fields page goes on with it.
				JavaLoginScreen sc = new JavaLoginScreen();
				sc.ScreenName = nameTextBox.Text;
				sc.IsAdvScrSig = m_strAdvSig.Length > 0;
				sc.Signature = GetScreenSigFrCtrl();
				sc.ConditionPlugin = m_CondPlugin;
				GetScreens(ws).Add(sc);
			}

			// Here the accPath is appended before returning

			AppendAccPtSignature(ws, ucScrSignGen.SigAccPt);
		}
		
		/// <summary>
		/// Get the advanced settings bean and use it to populate the 
		/// advaced settings dialog
		/// </summary>
		public override AdvSettingsBean GetAdvSettingsBean(GalmeTia.WizardState ws)
		{
			AdvSettingsBean abean = new AdvSettingsBean();
			
			abean.ScrTitle = this.wndTitleTextBox.Text;
			abean.CtrlText = this.ctrlTextBox.Text;
			abean.AAPlugin = m_CondPlugin;
            // The signature given to the dialog is the effective one: the advanced signature if
            // set, else the crosshair's Sig.
            abean.ScrSig = GetScreenSigFrCtrl();

			return abean;

		}
		
		// Update the screen text back to screen controls
		public override void UpdateAdvSettings(GalmeTia.AdvSettingsBean abean)
		{
			// Set the advanced signature
			if (!abean.ScrSig.Equals(ucScrSignGen.SigScreen))
			{
				// A signature returned from the dialog that differs from the crosshair's SigScreen
				// is treated as advanced. It is stored and locks the title and text fields just as
				// RefreshPaneFromState does.
				m_strAdvSig = abean.ScrSig;

				this.wndTitleTextBox.Text = ADVSIG;
				this.ctrlTextBox.Text = ADVSIG;

				wndTitleTextBox.Enabled = false;
				ctrlTextBox.Enabled = false;
				this.linkLabel2.Hide();
			}

			// The plugin is always taken from the dialog, whether or not the signature changed.
			m_CondPlugin = abean.AAPlugin;
		}

		private string GetScreenSigFrCtrl()
		{
			// The advanced signature, when present, always wins over the crosshair signature.
			if (m_strAdvSig.Length > 0)
			{
				return m_strAdvSig;
			}

			return ucScrSignGen.Sig;
		}
		/// <summary>
		/// Updates the chosen logoff screen in place or builds a new one and appends it. Screens
		/// already in the list are edited by reference, so they need no re-adding.
		/// </summary>
		private void ReflectWndWebLogoffPaneToState(GalmeTia.WizardState ws)
		{
			ArrayList alScrs = GetScreens(ws);
			if (alScrs != null)
			{
				WndWebLogoffScreen sc = null;
				
				// When editing with an invalid index, or with an empty list, sc stays null and
				// nothing is written; an edit with no index (after Add...) takes the last screen,
				// as RefreshPaneFromState shows it.
				if (UseExistingScreen)
				{
					if (alScrs.Count < 1)
					{
						Log.Write(Log.ll_low, "Screen not found when one was expected");
					}
					else if (ws.IsEditWizard() && ws.EditClickArgs != null)
					{
						if (ws.EditClickArgs.ScrIndex > -1 && ws.EditClickArgs.ScrIndex < alScrs.Count)
						{
							sc = (WndWebLogoffScreen)alScrs[ws.EditClickArgs.ScrIndex];
						}
					}
					else {
						// An edit reached with no index, such as after Add, updates the last
						// screen.
						sc = (WndWebLogoffScreen) alScrs[alScrs.Count - 1];
						}
					}
				else {
					sc = new WndWebLogoffScreen();
					}

				if (sc != null)
				{
					sc.ScreenName = nameTextBox.Text;

					// This only raises IsAdvScrSig; an existing screen whose flag is already true
					// keeps it when m_strAdvSig is empty.
					if (m_strAdvSig.Length > 0)
					{
						sc.IsAdvScrSig = true;
					}

					sc.Signature = GetScreenSigFrCtrl();
					sc.ConditionPlugin = m_CondPlugin;
				}
				
				// When UseExistingScreen is false, sc was created above and is never null here.
				if (!UseExistingScreen) alScrs.Add(sc);
			}
		}
		
		/// <summary>
		/// Follows the same update-or-append rules as ReflectWndWebLogoffPaneToState, for task
		/// automation screens.
		/// </summary>
		private void ReflectWndWebAutomationPaneToState(GalmeTia.WizardState ws)
		{
			ArrayList alScrs = GetScreens(ws);

			if (alScrs != null)
			{
				WndWebAutomationScreen sc = null;
				
				if (UseExistingScreen)
				{
					if (alScrs.Count < 1){
						Log.Write(Log.ll_low, "Screen not found when one was expected");
					}
					else if (ws.IsEditWizard() && ws.EditClickArgs != null){
						if (ws.EditClickArgs.ScrIndex > -1 && ws.EditClickArgs.ScrIndex < alScrs.Count){
							sc = (WndWebAutomationScreen)alScrs[ws.EditClickArgs.ScrIndex];
						}
					}
					else{
						sc = (WndWebAutomationScreen)alScrs[alScrs.Count - 1];
					}
				}
				else{
					sc = new WndWebAutomationScreen();
				}

				if (sc != null)
				{
					sc.ScreenName = nameTextBox.Text;

					if (m_strAdvSig.Length > 0)
					{
						sc.IsAdvScrSig = true;
					}

					sc.Signature = GetScreenSigFrCtrl();
					sc.ConditionPlugin = m_CondPlugin;
				}
				
				if (!UseExistingScreen) alScrs.Add(sc);
			}
		}

		/// <summary>
		/// Reflect the control to the login screen
		/// </summary>
		/// <param name="ws"></param>
		private void ReflectODLoginPaneToState(GalmeTia.WizardState ws)
		{
			// Updates the last on-demand logon screen, or creates one when the list is empty or
			// the pane holds a new screen.
			ArrayList alScrs = GetScreens(ws);
			if (alScrs != null)
			{
				OdLoginScreen sc = null;
				if (UseExistingScreen)
				{
					// With no screen yet a new one is created and appended below.
					sc = alScrs.Count > 0 ? (OdLoginScreen)alScrs[alScrs.Count - 1] : new OdLoginScreen();
				}
				else 
				{
					sc = new OdLoginScreen();
				}

				if (sc != null)
				{
					sc.ScreenName = nameTextBox.Text;

					if (m_strAdvSig.Length > 0)
					{
						sc.IsAdvSig = true;
					}

					sc.Signature = GetScreenSigFrCtrl();
					sc.ConditionPlugin = m_CondPlugin;
				}
				
				// The screen is appended only if the list does not already hold it, so an updated
				// screen is not added twice.
				if (!alScrs.Contains(sc)) alScrs.Add(sc);
			}
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ucScrSignGen.ShowEditorPopup();
		}

		private void linkLabel2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Both Sig and SigScreen are emptied, so the next Leave handler starts from an empty
			// screen signature.
			ucScrSignGen.Sig = "";
			ucScrSignGen.SigScreen = "";

			linkLabel2.Enabled = false;

			// Advanced settings stay available while an advanced signature exists, since that
			// signature does not come from the crosshair.
			if (m_strAdvSig.Length <= 0)
			{
				OnDisableAdvSettings(null);
			}
		}

		protected void ucScrSignGen_SignatureChanged(object sender, System.EventArgs e)
		{
			// With an advanced signature set, the locked ADVSIG fields are left alone. Otherwise
			// each field is enabled only when the new capture gave it text.
			if (m_strAdvSig.Length <= 0)
			{
				wndTitleTextBox.Text = ucScrSignGen.WindowTitle;				
				ctrlTextBox.Text = ucScrSignGen.ElementText;

				if (wndTitleTextBox.Text.Length > 0)
				{
					wndTitleTextBox.Enabled = true;
				}
				else         
				{
					wndTitleTextBox.Enabled = false;
				}

				if (ctrlTextBox.Text.Length > 0)
				{
					ctrlTextBox.Enabled = true;
				}
				else
				{
					ctrlTextBox.Enabled = false;
				}
			}
			
			OnEnableAdvSettings(e);
			this.Refresh();
			
			if (ucScrSignGen.Sig.Length > 0)
			{
				linkLabel2.Enabled = true;
			}
			else
				linkLabel2.Enabled = false;

			// Re-reporting input lets the wizard follow the signature becoming empty or non-empty.
			this.ReportUserInput(e);
		}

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
			this.nameLabel = new System.Windows.Forms.Label();
			this.nameTextBox = new System.Windows.Forms.TextBox();
			this.labelDragC = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.linkLabel2 = new System.Windows.Forms.LinkLabel();
			this.wndTitleTextBox = new System.Windows.Forms.TextBox();
			this.ucScrSignGen = new GalmeTia.UCWizardSigCrosshair();
			this.textLabel = new System.Windows.Forms.Label();
			this.ctrlTextBox = new System.Windows.Forms.TextBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// nameLabel
			// 
			this.nameLabel.AutoSize = true;
			this.nameLabel.Location = new System.Drawing.Point(49, 6);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(73, 13);
			this.nameLabel.TabIndex = 45;
			this.nameLabel.Text = "Enter a name:";
			// 
			// nameTextBox
			// 
			this.nameTextBox.Location = new System.Drawing.Point(139, 3);
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.Size = new System.Drawing.Size(213, 20);
			this.nameTextBox.TabIndex = 44;
			// 
			// labelDragC
			// 
			this.labelDragC.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelDragC.Location = new System.Drawing.Point(6, 16);
			this.labelDragC.Name = "labelDragC";
			this.labelDragC.Size = new System.Drawing.Size(336, 31);
			this.labelDragC.TabIndex = 47;
			this.labelDragC.Text = "Drag the crosshair onto a text string, field or button on the screen that can uni" +
				"quely identify the screen and the screen title.\r\n\r\n";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label1.Location = new System.Drawing.Point(8, 105);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(63, 13);
			this.label1.TabIndex = 48;
			this.label1.Text = "Screen title:";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.linkLabel1);
			this.groupBox1.Controls.Add(this.linkLabel2);
			this.groupBox1.Controls.Add(this.wndTitleTextBox);
			this.groupBox1.Controls.Add(this.ucScrSignGen);
			this.groupBox1.Controls.Add(this.textLabel);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.ctrlTextBox);
			this.groupBox1.Controls.Add(this.labelDragC);
			this.groupBox1.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.groupBox1.Location = new System.Drawing.Point(44, 45);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(369, 159);
			this.groupBox1.TabIndex = 49;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Unique screen text for identification";
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label2.Location = new System.Drawing.Point(8, 76);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(355, 29);
			this.label2.TabIndex = 56;
			this.label2.Text = "Edit the title to make it generic and consistent by replacing the variable text w" +
				"ith an asterisk (*). The variable text is case-sensitive.";
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Location = new System.Drawing.Point(240, 60);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(71, 13);
			this.linkLabel1.TabIndex = 56;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Edit signature";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// linkLabel2
			// 
			this.linkLabel2.AutoSize = true;
			this.linkLabel2.Location = new System.Drawing.Point(149, 60);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new System.Drawing.Size(77, 13);
			this.linkLabel2.TabIndex = 55;
			this.linkLabel2.TabStop = true;
			this.linkLabel2.Text = "Clear signature";
			this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
			// 
			// wndTitleTextBox
			// 
			this.wndTitleTextBox.Location = new System.Drawing.Point(76, 105);
			this.wndTitleTextBox.Name = "wndTitleTextBox";
			this.wndTitleTextBox.Size = new System.Drawing.Size(233, 20);
			this.wndTitleTextBox.TabIndex = 53;
			this.wndTitleTextBox.TextChanged += new System.EventHandler(this.wndTitleTextBox_TextChanged);
			this.wndTitleTextBox.Leave += new System.EventHandler(this.wndTitleTextBox_Leave);
			// 
			// ucScrSignGen
			// 
			this.ucScrSignGen.ElementText = "";
			this.ucScrSignGen.IncludeTitle = true;
			this.ucScrSignGen.IncludeWinVisCheck = false;
			this.ucScrSignGen.Location = new System.Drawing.Point(107, 47);
			this.ucScrSignGen.MinimumSize = new System.Drawing.Size(26, 26);
			this.ucScrSignGen.Name = "ucScrSignGen";
			this.ucScrSignGen.Sig = "";
			this.ucScrSignGen.SigAccPt = "";
			this.ucScrSignGen.SignatureType = "Window plus";
			this.ucScrSignGen.SigScreen = "";
			this.ucScrSignGen.SigWithTitle = "";
			this.ucScrSignGen.Size = new System.Drawing.Size(26, 26);
			this.ucScrSignGen.TabIndex = 52;
			this.ucScrSignGen.WindowTitle = "";
			this.ucScrSignGen.SignatureChanged += new System.EventHandler(this.ucScrSignGen_SignatureChanged);
			// 
			// textLabel
			// 
			this.textLabel.AutoSize = true;
			this.textLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.textLabel.Location = new System.Drawing.Point(8, 135);
			this.textLabel.Name = "textLabel";
			this.textLabel.Size = new System.Drawing.Size(31, 13);
			this.textLabel.TabIndex = 51;
			this.textLabel.Text = "Text:";
			// 
			// ctrlTextBox
			// 
			this.ctrlTextBox.Location = new System.Drawing.Point(76, 132);
			this.ctrlTextBox.Name = "ctrlTextBox";
			this.ctrlTextBox.Size = new System.Drawing.Size(233, 20);
			this.ctrlTextBox.TabIndex = 50;
			this.ctrlTextBox.TextChanged += new System.EventHandler(this.ctrlTextBox_TextChanged);
			this.ctrlTextBox.Leave += new System.EventHandler(this.ctrlTextBox_Leave);
			// 
			// UCTmplIdentifyScreen
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.nameLabel);
			this.Controls.Add(this.nameTextBox);
			this.Name = "UCTmplIdentifyScreen";
			this.Size = new System.Drawing.Size(436, 240);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		// Set the application type to modify
		// the signature type

		private static Hashtable appTypeMap;

		/// <summary>
		/// Maps each application type to the crosshair signature type name. A type missing from the
		/// map yields null from the Hashtable indexer.
		/// </summary>
		static UCTmplIdentifyScreen()
		{
			appTypeMap = new Hashtable(4);

			appTypeMap.Add(GalmeTia.Wizard.SsoSiteSimpleSupport.ApplicationType.at_unknown, "Window plus");
			appTypeMap.Add(GalmeTia.Wizard.SsoSiteSimpleSupport.ApplicationType.at_windows, "Window plus");
			appTypeMap.Add(GalmeTia.Wizard.SsoSiteSimpleSupport.ApplicationType.at_web, "Web element plus");
			appTypeMap.Add(GalmeTia.Wizard.SsoSiteSimpleSupport.ApplicationType.at_java_wnd, "Java window");
			appTypeMap.Add(GalmeTia.Wizard.SsoSiteSimpleSupport.ApplicationType.at_java_web, "Java window");
		}

		public void SetApplicationType(ApplicationType appType)
		{
			// Also turns on the window visibility check, which the designer leaves off.
			ucScrSignGen.SignatureType = (string)appTypeMap[appType];
			ucScrSignGen.IncludeWinVisCheck = true;
			ucScrSignGen.IncludeTitle = true;
		}

		private void wndTitleTextBox_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void ctrlTextBox_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void wndTitleTextBox_Leave(object sender, System.EventArgs e)
		{
			wndTitleTextBox.Enabled = true;
			string strTitle = wndTitleTextBox.Text;

			// Sig is reset to SigScreen before the edited title is applied, and the Sig that
			// results is saved as the new SigScreen. UpdateAdvSettings later compares the dialog's
			// signature with that SigScreen.
			ucScrSignGen.Sig = ucScrSignGen.SigScreen;
			ucScrSignGen.WindowTitle = strTitle;

			ucScrSignGen.SigScreen = ucScrSignGen.Sig;
		}

		private void ctrlTextBox_Leave(object sender, System.EventArgs e)
		{
			ctrlTextBox.Enabled = true;
			string strText = ctrlTextBox.Text;

			// Uses the same reset, apply and save order as wndTitleTextBox_Leave, for the element
			// text.
			ucScrSignGen.Sig = ucScrSignGen.SigScreen;
			ucScrSignGen.ElementText = strText;

			ucScrSignGen.SigScreen = ucScrSignGen.Sig;
		}

	}
}
