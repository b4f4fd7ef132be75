/*
 * Provides the wizard pane that identifies a mainframe screen, either as a popup window or as the
 * main window that all screens share. ClearPane prepares a new screen, and RefreshPaneFromState
 * loads the last existing one. ReflectPaneToState writes the pane back into the wizard state.
 * GetCurrentScreenByAction decides which of the two cases applies through UseExistingScreen, which
 * ClearPane sets false and RefreshPaneFromState sets true. Signatures edited in advanced settings
 * are kept in m_strAdvSigTitle and m_strAdvSig. When these are non-empty, they take precedence
 * over the crosshair values, and the matching text boxes show the ADVSIG placeholder and are
 * locked.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using GalmeTia.Wizard;
using GalmeTia.TemplateSupport.Common;

namespace GalmeTia.TemplateSupport.Mainframe
{
	/// <summary>
	/// Summary description for UCTmplMfIdentifyScreen.
	/// </summary>
	public class UCTmplMfIdentifyScreen : UCTmplIdentifyScreen
	{
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
		
		private System.Windows.Forms.Label isPopupLabel;
		private System.Windows.Forms.RadioButton notPopupRadBut;
		private System.Windows.Forms.RadioButton yesPopupRadBut;
		private System.Windows.Forms.Label labelBlinkDrag;
		private System.Windows.Forms.Label scrTitleLbl;
		private System.Windows.Forms.GroupBox titleGroupBox;
		private UCWizardSigCrosshair ucScrTitleSigGen;
        private System.Windows.Forms.TextBox mainWndTitleTxtBox;
        private LinkLabel linkLabel4;
        private LinkLabel linkLabel3;
        private Label label3;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Holds the advanced screen signature, with empty meaning none. In the main-window case it
		/// overrides the title crosshair's SigScreen, and in the popup case it overrides
		/// ucScrSignGen.Sig.
		/// </summary>
		protected string m_strAdvSigTitle = "";

        public UCTmplMfIdentifyScreen()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
		}
		
		/// <summary>
		/// Clear pane contents
		/// </summary>
		/// <param name="ws">wiard state</param>
		public override void ClearPane(WizardState ws)
		{
			// Both advanced signatures are emptied so that a later ReflectPaneToState or
			// GetAdvSettingsBean falls back to the crosshair values rather than to leftovers from
			// the previous screen.
			m_strAdvSigTitle = "";
			
			m_strAdvSig = "";
			//This creates a new screen
			UseExistingScreen = false;

            mainWndTitleTxtBox.Enabled = false;
            linkLabel4.Enabled = false;
            linkLabel2.Enabled = false;
            
			this.m_CondPlugin=new WizardAAPlugin();
			MFScreens screens=ws.CurrentSsoSite.MainFrameScreens;
			ArrayList arr=GetScreens(ws);
			//This is tom set the name of the screen
			String nameModifier="";
			if(ws.IsActionLogoff())
				nameModifier="Logoff screen ";
			else if (ws.IsActionAutomation())
				nameModifier="Automation screen ";

			// The new screen has not been added yet, so the default name counts existing screens
			// plus one. For example, a logoff action with 2 screens gives "Logoff screen 3".
			this.nameTextBox.Text = nameModifier + (arr.Count+1);
			this.notPopupRadBut.Checked=true;
			titleGroupBox.Enabled=true;
			this.yesPopupRadBut.Checked=false;
            this.groupBox1.Enabled = false;
			// The main-window crosshair starts from the site's existing top-level and keyboard
			// input signatures, so every screen shares the same main window.
			this.ucScrTitleSigGen.Sig=screens.KbInputWndSig;
			this.ucScrTitleSigGen.SigScreen=screens.TopLevelWndSig;
			wndTitleTextBox.Clear();
			wndTitleTextBox.Enabled=false;
            mainWndTitleTxtBox.Clear();
            mainWndTitleTxtBox.Enabled = false;
			ctrlTextBox.Clear();
			ctrlTextBox.Enabled=false;
			
			// Advanced settings stay off until a signature is captured, and
			// ucScrTitleSigGen_SignatureChanged turns them on again.
			OnDisableAdvSettings(null);
		}


		/// <summary>
		/// Replect pane contents into the wizard state
		/// </summary>
		/// <param name="ws"></param>
		public override void ReflectPaneToState(WizardState ws)
		{
			// When UseExistingScreen is false, this creates and appends a new screen. It returns
			// null only when an existing screen is expected but the list is empty, and in that
			// case nothing is written.
			MFAutomationScreen scr = GetCurrentScreenByAction(ws);
			if (scr != null) {
				scr.ScreenName = this.nameTextBox.Text;
				scr.PopupShown = yesPopupRadBut.Checked;
				scr.ConditionPlugin = m_CondPlugin;
				
				// Main-window signatures go to the site's MainFrameScreens, not to scr. Each half
				// falls back separately: if only m_strAdvSig is set, TopLevelWndSig comes from the
				// crosshair SigScreen, KbInputWndSig from m_strAdvSig, and IsAdvSig becomes true.
				if(this.notPopupRadBut.Checked) {
					if(this.m_strAdvSigTitle.Length >0 || this.m_strAdvSig.Length > 0){
						MFScreens screens=ws.CurrentSsoSite.MainFrameScreens;
						screens.IsAdvSig = true;
						if(this.m_strAdvSigTitle.Length >0)
							screens.TopLevelWndSig = this.m_strAdvSigTitle;
						else
							screens.TopLevelWndSig=ucScrTitleSigGen.SigScreen;
						
						if(this.m_strAdvSig.Length > 0)
							screens.KbInputWndSig=this.m_strAdvSig;
						else
							screens.KbInputWndSig = ucScrTitleSigGen.Sig;
						
					}else {
						MFScreens screens=ws.CurrentSsoSite.MainFrameScreens;
						screens.IsAdvSig = false;
						screens.TopLevelWndSig=ucScrTitleSigGen.SigScreen;
						screens.KbInputWndSig = ucScrTitleSigGen.Sig;
					}
					AppendAccPtSignature(ws, ucScrTitleSigGen.SigAccPt);
				}
				else if(yesPopupRadBut.Checked) {
					
					// Popup signatures are stored on the screen as PopupSignature and also copied
					// into the site's TopLevelWndSig, with IsAdvSig set on both.
					if(this.m_strAdvSigTitle.Length > 0) {
						scr.IsAdvSig = true;
						scr.PopupSignature=this.m_strAdvSigTitle;
						MFScreens screens=ws.CurrentSsoSite.MainFrameScreens;
						screens.IsAdvSig = true;
						screens.TopLevelWndSig = this.m_strAdvSigTitle;
						
					} else {
						scr.IsAdvSig = false;
						scr.PopupSignature = ucScrSignGen.Sig;
						MFScreens screens=ws.CurrentSsoSite.MainFrameScreens;
						screens.IsAdvSig = false;
						screens.TopLevelWndSig = ucScrSignGen.Sig;
					}
					AppendAccPtSignature(ws, ucScrSignGen.SigAccPt);
				}
			}
		}
		
		public override void RefreshPaneFromState(WizardState ws)
		{
			// UseExistingScreen must be set before the lookup so that the last screen is returned
			// instead of a new one being created. At least one screen must exist, because scr is
			// used without a null check.
			this.UseExistingScreen=true;
			MFAutomationScreen scr = GetCurrentScreenByAction(ws);
			this.m_CondPlugin=scr.ConditionPlugin;
			
			if(scr.PopupShown) {
				yesPopupRadBut.Checked=true;
				notPopupRadBut.Checked=false;
				if(scr.IsAdvSig)
				{
					// The raw advanced signature is kept in m_strAdvSigTitle behind the
					// placeholder, so ReflectPaneToState writes it back unchanged.
					wndTitleTextBox.Text= BasePaneSupport.ADVSIG;
					ctrlTextBox.Text = BasePaneSupport.ADVSIG;
					wndTitleTextBox.Enabled = false;
					ctrlTextBox.Enabled = false;
					this.m_strAdvSigTitle = scr.PopupSignature;
				}
				else
					ucScrSignGen.Sig=scr.PopupSignature;
			} else {
				yesPopupRadBut.Checked=false;
				notPopupRadBut.Checked=true;
				if(ws.CurrentSsoSite.MainFrameScreens.IsAdvSig) {
					mainWndTitleTxtBox.Text=BasePaneSupport.ADVSIG;
                    mainWndTitleTxtBox.Enabled = false;
					// The crosshair also receives the keyboard signature, so ReportUserInput sees
					// a non-empty Sig when a screen is reloaded.
					this.m_strAdvSig = ws.CurrentSsoSite.MainFrameScreens.KbInputWndSig;
					this.m_strAdvSigTitle = ws.CurrentSsoSite.MainFrameScreens.TopLevelWndSig;
					ucScrTitleSigGen.Sig = this.m_strAdvSig;
				}
				else 
				{
					ucScrTitleSigGen.Sig=ws.CurrentSsoSite.MainFrameScreens.KbInputWndSig;
					ucScrTitleSigGen.SigScreen=ws.CurrentSsoSite.MainFrameScreens.TopLevelWndSig;
				}
			}	
		}

		public override void ReportUserInput(EventArgs e) {
			// The page may advance once either crosshair holds a signature, with null and empty
			// treated alike.
			if(((ucScrTitleSigGen.Sig == null) || (ucScrTitleSigGen.Sig.Length == 0)) &&
				((ucScrSignGen.Sig == null) || (ucScrSignGen.Sig.Length == 0))) {
			
      			// Don't enable. Send notification to the page.
				OnMinUserInputNotAvlbl(e);
			}
			else {
				// We have enough user input to enable the page.
				// Send notification to the page.
				OnMinUserInputAvlbl(e);
			}
		}

		#region Advanced settings

		/// <summary>
		/// ScrSig follows the same precedence as ReflectPaneToState: the advanced title comes
		/// first, otherwise the value from the crosshair that matches the selected radio button.
		/// </summary>
		public override AdvSettingsBean GetAdvSettingsBean(WizardState ws) {

			AdvSettingsBean bean = new AdvSettingsBean();
			if(notPopupRadBut.Checked)
				if(m_strAdvSigTitle.Length > 0)
					bean.ScrSig = m_strAdvSigTitle;
				else
					bean.ScrSig = this.ucScrTitleSigGen.SigScreen;
			else 
				if(m_strAdvSigTitle.Length > 0)
					bean.ScrSig  = this.m_strAdvSigTitle;
				else
					bean.ScrSig = ucScrSignGen.Sig;
			bean.AAPlugin =	this.m_CondPlugin;		
			return bean;
		}

		/// <summary>
		/// A ScrSig that differs from the current crosshair value counts as an advanced edit, so it
		/// is stored and the text boxes are locked to ADVSIG. An equal value leaves the pane
		/// unchanged, while the plugin is always replaced. ScrSig must be non-null because Equals
		/// is called on it.
		/// </summary>
		public override void UpdateAdvSettings(AdvSettingsBean abean) {
		   	
			if(notPopupRadBut.Checked)
			{
				if(!abean.ScrSig.Equals(this.ucScrTitleSigGen.SigScreen))
				{
					m_strAdvSigTitle = abean.ScrSig;
					mainWndTitleTxtBox.Text = BasePaneSupport.ADVSIG;
					mainWndTitleTxtBox.Enabled = false;
				}
			}
			else 
				if(!abean.ScrSig.Equals(ucScrSignGen.Sig))
				{
					m_strAdvSigTitle = abean.ScrSig;
					wndTitleTextBox.Text = BasePaneSupport.ADVSIG;
					ctrlTextBox.Text = BasePaneSupport.ADVSIG;
					wndTitleTextBox.Enabled = false;
					ctrlTextBox.Enabled = false;
					this.linkLabel2.Hide();
				}
			this.m_CondPlugin = abean.AAPlugin;
		
		}
		#endregion
		#region Private helper functions

		/// <summary>
		/// Returns the last existing MF automation screen when an existing screen is used; otherwise
		/// creates a new logoff or automation screen and adds it to the screen list.
		/// </summary>
		/// <param name="ws">wizard state</param>
		/// <returns></returns>
		private MFAutomationScreen GetCurrentScreenByAction(WizardState ws) {
			ArrayList arr = GetScreens(ws);
			MFAutomationScreen scr = null;
			if(UseExistingScreen) {
				if(arr.Count <1) {
					// This path is a warning sign that something went wrong. Cannot save option
					// if screen does not exist in the first place
					LogUtils.Log.Write(LogUtils.Log.ll_low, "Screen not found when one was expected");
				} else {
    				// The most recently added screen is treated as the current one.
    				scr = (MFAutomationScreen) arr[arr.Count-1];
				}
			} else {
				scr = ws.IsActionLogoff() ? new MFLogoffScreen() : new MFAutomationScreen();
				// The screen is appended at once, so later counts of this list include it.
				arr.Add(scr);
			}

			return scr;
		}

		#endregion

		#region Event handlers
		/// <summary>
		/// Each radio handler enables only its own group box and disables the other one, so just
		/// one signature source is active at a time.
		/// </summary>
		private void notPopupRadBut_CheckedChanged(object sender, System.EventArgs e)
		{
            if (m_strAdvSigTitle.Length > 0)
            {
                mainWndTitleTxtBox.Text = BasePaneSupport.ADVSIG;
                mainWndTitleTxtBox.Enabled = false;
            }
			titleGroupBox.Enabled=notPopupRadBut.Checked; 
			this.groupBox1.Enabled=false;
		}
		
		private void yesPopupRadBut_CheckedChanged(object sender, System.EventArgs e)
		{
            if (m_strAdvSigTitle.Length > 0)
            {
                wndTitleTextBox.Text = BasePaneSupport.ADVSIG;
                wndTitleTextBox.Enabled = false;
                ctrlTextBox.Text = BasePaneSupport.ADVSIG;
                ctrlTextBox.Enabled = false;
            }            
			this.groupBox1.Enabled=yesPopupRadBut.Checked;
			titleGroupBox.Enabled=false;
		}
		
		private void ucScrTitleSigGen_SignatureChanged(object sender, EventArgs e)
		{
			if(e is UCWizardSigCrosshair.SigChangedEventArgs) {
				UCWizardSigCrosshair.SigChangedEventArgs ssge = (UCWizardSigCrosshair.SigChangedEventArgs)e;
				// An advanced edit made through the crosshair is kept in m_strAdvSig and hidden
				// behind the placeholder.
				if(ssge.IsAdvEdited) {

					this.m_strAdvSig = ucScrTitleSigGen.Sig;
					mainWndTitleTxtBox.Text = BasePaneSupport.ADVSIG;
                    mainWndTitleTxtBox.Enabled = false;
				}
			}
            // Without an advanced title signature, the captured window title is shown and stays
            // editable.
            if (m_strAdvSigTitle.Length <= 0)
            {
                mainWndTitleTxtBox.Text = ucScrTitleSigGen.WindowTitle;
                mainWndTitleTxtBox.Enabled = true;
            }
            else
            {
                mainWndTitleTxtBox.Text = BasePaneSupport.ADVSIG;
                mainWndTitleTxtBox.Enabled = false;
            }
            // The clear link is only usable while there is a signature to clear.
            if (ucScrTitleSigGen.Sig.Length > 0)
                linkLabel4.Enabled = true;
            else
                linkLabel4.Enabled = false;

            // Advanced settings are enabled first, then the page is told whether enough input
            // exists.
            OnEnableAdvSettings(e);
			this.ReportUserInput(e);
		}

		#endregion

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			// The designer components are disposed only on managed disposal, and the base class
			// handles the rest.
			base.Dispose( disposing );
		}

		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplMfIdentifyScreen));
            this.isPopupLabel = new System.Windows.Forms.Label();
            this.notPopupRadBut = new System.Windows.Forms.RadioButton();
            this.yesPopupRadBut = new System.Windows.Forms.RadioButton();
            this.labelBlinkDrag = new System.Windows.Forms.Label();
            this.scrTitleLbl = new System.Windows.Forms.Label();
            this.titleGroupBox = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.mainWndTitleTxtBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.linkLabel4 = new System.Windows.Forms.LinkLabel();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.ucScrTitleSigGen = new GalmeTia.UCWizardSigCrosshair();
            this.groupBox1.SuspendLayout();
            this.titleGroupBox.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucScrSignGen
            // 
            resources.ApplyResources(this.ucScrSignGen, "ucScrSignGen");
            // 
            // linkLabel2
            // 
            resources.ApplyResources(this.linkLabel2, "linkLabel2");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            // 
            // labelDragC
            // 
            resources.ApplyResources(this.labelDragC, "labelDragC");
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            // 
            // isPopupLabel
            // 
            resources.ApplyResources(this.isPopupLabel, "isPopupLabel");
            this.isPopupLabel.Name = "isPopupLabel";
            // 
            // notPopupRadBut
            // 
            resources.ApplyResources(this.notPopupRadBut, "notPopupRadBut");
            this.notPopupRadBut.Name = "notPopupRadBut";
            this.notPopupRadBut.TabStop = true;
            this.notPopupRadBut.UseVisualStyleBackColor = true;
            this.notPopupRadBut.CheckedChanged += new System.EventHandler(this.notPopupRadBut_CheckedChanged);
            // 
            // yesPopupRadBut
            // 
            resources.ApplyResources(this.yesPopupRadBut, "yesPopupRadBut");
            this.yesPopupRadBut.Name = "yesPopupRadBut";
            this.yesPopupRadBut.TabStop = true;
            this.yesPopupRadBut.UseVisualStyleBackColor = true;
            this.yesPopupRadBut.CheckedChanged += new System.EventHandler(this.yesPopupRadBut_CheckedChanged);
            // 
            // labelBlinkDrag
            // 
            this.labelBlinkDrag.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.labelBlinkDrag, "labelBlinkDrag");
            this.labelBlinkDrag.Name = "labelBlinkDrag";
            // 
            // scrTitleLbl
            // 
            resources.ApplyResources(this.scrTitleLbl, "scrTitleLbl");
            this.scrTitleLbl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.scrTitleLbl.Name = "scrTitleLbl";
            // 
            // titleGroupBox
            // 
            this.titleGroupBox.Controls.Add(this.flowLayoutPanel2);
            this.titleGroupBox.Controls.Add(this.label3);
            this.titleGroupBox.Controls.Add(this.linkLabel4);
            this.titleGroupBox.Controls.Add(this.linkLabel3);
            this.titleGroupBox.Controls.Add(this.labelBlinkDrag);
            this.titleGroupBox.Controls.Add(this.ucScrTitleSigGen);
            this.titleGroupBox.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            resources.ApplyResources(this.titleGroupBox, "titleGroupBox");
            this.titleGroupBox.Name = "titleGroupBox";
            this.titleGroupBox.TabStop = false;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.scrTitleLbl);
            this.flowLayoutPanel2.Controls.Add(this.mainWndTitleTxtBox);
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // mainWndTitleTxtBox
            // 
            resources.ApplyResources(this.mainWndTitleTxtBox, "mainWndTitleTxtBox");
            this.mainWndTitleTxtBox.Name = "mainWndTitleTxtBox";
            this.mainWndTitleTxtBox.Leave += new System.EventHandler(this.mainWndTitleTxtBox_Leave);
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // linkLabel4
            // 
            resources.ApplyResources(this.linkLabel4, "linkLabel4");
            this.linkLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel4.Name = "linkLabel4";
            this.linkLabel4.TabStop = true;
            this.linkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel4_LinkClicked);
            // 
            // linkLabel3
            // 
            resources.ApplyResources(this.linkLabel3, "linkLabel3");
            this.linkLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.TabStop = true;
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // ucScrTitleSigGen
            // 
            resources.ApplyResources(this.ucScrTitleSigGen, "ucScrTitleSigGen");
            this.ucScrTitleSigGen.ElementText = "";
            this.ucScrTitleSigGen.IncludeTitle = true;
            this.ucScrTitleSigGen.IncludeWinVisCheck = false;
            this.ucScrTitleSigGen.MinimumSize = new System.Drawing.Size(26, 26);
            this.ucScrTitleSigGen.Name = "ucScrTitleSigGen";
            this.ucScrTitleSigGen.Sig = "";
            this.ucScrTitleSigGen.SigAccPt = "";
            this.ucScrTitleSigGen.SignatureType = "Window plus";
            this.ucScrTitleSigGen.SigScreen = "";
            this.ucScrTitleSigGen.SigWithTitle = "";
            this.ucScrTitleSigGen.WindowTitle = "";
            this.ucScrTitleSigGen.SignatureChanged += new System.EventHandler(this.ucScrTitleSigGen_SignatureChanged);
            // 
            // UCTmplMfIdentifyScreen
            // 
            this.Controls.Add(this.titleGroupBox);
            this.Controls.Add(this.isPopupLabel);
            this.Controls.Add(this.notPopupRadBut);
            this.Controls.Add(this.yesPopupRadBut);
            this.Name = "UCTmplMfIdentifyScreen";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.yesPopupRadBut, 0);
            this.Controls.SetChildIndex(this.notPopupRadBut, 0);
            this.Controls.SetChildIndex(this.isPopupLabel, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.titleGroupBox, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.titleGroupBox.ResumeLayout(false);
            this.titleGroupBox.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the title crosshair's own signature editor.
            this.ucScrTitleSigGen.ShowEditorPopup();
        }

        private void linkLabel4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Clearing the signature also disables this link and the title box until a new capture
            // raises SignatureChanged.
            this.ucScrTitleSigGen.Sig = "";
            linkLabel4.Enabled = false;
            this.mainWndTitleTxtBox.Enabled = false;
        }
        private void mainWndTitleTxtBox_Leave(object sender, EventArgs e)
        {
            // The text typed into the box is handed to the crosshair's WindowTitle when focus
            // leaves it.
            mainWndTitleTxtBox.Enabled = true;
            String winTitle = mainWndTitleTxtBox.Text;
            ucScrTitleSigGen.WindowTitle = winTitle;
        }
	}
}
