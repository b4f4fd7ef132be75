/*
 * Captures the emulator window signatures in ucSignGen and lets two advanced overrides,
 * m_strAdvSig and m_strAdvSigTitle, take precedence whenever they are non-empty.
 * ReflectPaneToState writes the chosen signatures into the HLLAPI screens or the mainframe screens
 * of the site. It then appends the access point signature and sets the name and condition on the
 * current screen. UseExistingScreen decides which screen that is: ClearPane sets it false, so the
 * next reflect adds a new screen, and RefreshPaneFromState sets it true, so the last screen is
 * edited. ReportUserInput enables Next and the advanced settings only when a text output signature
 * exists.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalmeTia.Wizard
{
	/// <summary>
	/// Wizard page that identifies the emulator window of a mainframe or HLLAPI application for
	/// the logon or change password screen: its text output window signature and the screen's
	/// name. The mainframe logon and change password flows and the HLLAPI logon flow start here.
	/// </summary>
	public class UCTmplMfTxtOutScreen : BasePaneSupport
	{
		#region Member Data
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Label dragLbl;
		private UCWizardSigCrosshair ucSignGen;
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.TextBox nameTextBox;
		private System.Windows.Forms.GroupBox scrTitGrpBox;
		private System.Windows.Forms.LinkLabel linkLabel2;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox wndTitleTxtBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
		/// <summary>
		/// Text output window signature typed in the signature editor.
		/// </summary>
		private String m_strAdvSig = "";
		/// <summary>
		/// Top-level window signature set in the advanced settings.
		/// </summary>
		private String m_strAdvSigTitle = "";
		#endregion

		public UCTmplMfTxtOutScreen()
		{
			InitializeComponent();
			// Replaces the "Window" type set in InitializeComponent.
			ucSignGen.SignatureType = UCWizardSigCrosshair.SIGNATURE_TYPE_NAME_WND_ELEMENT_PLUS;
		}

		#region Pane Support
		/// <summary>
		/// Writes the window signatures into the mainframe or HLLAPI screens of the site, and the
		/// name and condition into the screen being captured.
		/// </summary>
		public override void ReflectPaneToState(WizardState ws)
		{
			// Either override sets bAdv; e.g. m_strAdvSigTitle "X" with m_strAdvSig empty gives
			// bAdv true, a top-level signature of X and a text output signature taken from
			// ucSignGen.Sig.
			bool bAdv = (m_strAdvSigTitle.Length > 0) || (m_strAdvSig.Length > 0);
			string strTopLevel = (m_strAdvSigTitle.Length > 0) ? m_strAdvSigTitle : ucSignGen.SigScreen;
			string strTxtOut = (m_strAdvSig.Length > 0) ? m_strAdvSig : ucSignGen.Sig;
			// HLLAPI stores the text output signature as KbInputWndSig and mainframe stores it as
			// TxtOutWndSig; GetTxtOutSig reads it back with the same split.
			if (ws.CurrentSsoSite.IsAppTypeHllapi())
			{
				HLLScreens hscrs = ws.CurrentSsoSite.HllApiScreens;
				hscrs.IsAdvSig = bAdv;
				hscrs.TopLevelWndSig = strTopLevel;
				hscrs.KbInputWndSig = strTxtOut;
			}
			else
			{
				MFScreens mscrs = ws.CurrentSsoSite.MainFrameScreens;
				mscrs.IsAdvSig = bAdv;
				mscrs.TopLevelWndSig = strTopLevel;
				mscrs.TxtOutWndSig = strTxtOut;
			}
			// The access point signature is passed on whatever the application type.
			this.AppendAccPtSignature(ws, ucSignGen.SigAccPt);

			// When UseExistingScreen is false, this call adds a new screen to the list each time
			// it runs.
			HostBasedScreen hbs = GetCurrentScreenByAction(ws);
			if (hbs != null)
			{
				hbs.ScreenName = this.nameTextBox.Text;
				hbs.ConditionPlugin = this.m_CondPlugin;
				// IsAdvSig is copied only when the screen is an MFHostBasedScreen.
				if (hbs is MFHostBasedScreen)
				{
					((MFHostBasedScreen)hbs).IsAdvSig = bAdv;
				}
			}
		}

		public override void RefreshPaneFromState(WizardState ws)
		{
			// Set to true so that GetCurrentScreenByAction returns the last screen instead of
			// adding one.
			UseExistingScreen = true;
			ShowSiteSignatures(ws);

			HostBasedScreen hbs = GetCurrentScreenByAction(ws);
			if (hbs != null)
			{
				nameTextBox.Text = hbs.ScreenName;
				m_CondPlugin = hbs.ConditionPlugin;
			}
			this.Refresh();
			this.ReportUserInput(null);
		}

		/// <summary>
		/// A new screen; the emulator window captured before for this application is offered
		/// again, so Next is possible without capturing it anew.
		/// </summary>
		public override void ClearPane(WizardState ws)
		{
			// Set to false so that the next ReflectPaneToState creates a new screen.
			UseExistingScreen = false;
			ucSignGen.ClearSigs();
			m_CondPlugin = new WizardAAPlugin();
			wndTitleTxtBox.Text = "";
			wndTitleTxtBox.Enabled = false;
			m_strAdvSig = "";
			m_strAdvSigTitle = "";
			linkLabel2.Enabled = false;

			// This runs after the overrides are reset, so a stored advanced flag fills them again
			// in ShowSiteSignatures.
			if (GetTxtOutSig(ws).Length > 0)
			{
				ShowSiteSignatures(ws);
				ws.EnableNextStep = true;
			}

			String pre = (ws.IsActionChangePw()) ? ASResourceProvider.GetInstance().GetString("AS_RES_ChangePasswordScreen") + " " : ASResourceProvider.GetInstance().GetString("AS_RES_LogonScreen") + " ";
			// With two screens already listed, the name is the logon or change password prefix
			// followed by 3.
			nameTextBox.Text = pre + (GetScreens(ws).Count + 1).ToString();

			this.Refresh();
			this.ReportUserInput(null);
		}

		public override void ReportUserInput(System.EventArgs e)
		{
			// Either a captured or an advanced text output signature counts, e.g. an empty Sig
			// with m_strAdvSig set still enables Next.
			if ((ucSignGen.Sig == null || ucSignGen.Sig.Equals("")) && m_strAdvSig.Length == 0)
			{
				this.OnMinUserInputNotAvlbl(e);
				this.OnDisableAdvSettings(e);
			}
			else
			{
				this.OnMinUserInputAvlbl(e);
				this.OnEnableAdvSettings(e);
			}
		}

		public override bool SetFocusOnPane()
		{
			return true;
		}

		public override AdvSettingsBean GetAdvSettingsBean(WizardState ws)
		{
			AdvSettingsBean adbean = new AdvSettingsBean();
			// The advanced title takes precedence over the captured screen signature, as it does
			// in ReflectPaneToState.
			adbean.ScrSig = (m_strAdvSigTitle.Length > 0) ? m_strAdvSigTitle : ucSignGen.SigScreen;
			adbean.AAPlugin = this.m_CondPlugin;
			return adbean;
		}

		/// <summary>
		/// A top-level window signature from the advanced settings that differs from the captured
		/// one is kept, and the title box is locked.
		/// </summary>
		public override void UpdateAdvSettings(AdvSettingsBean adbean)
		{
			// Only a value that differs from ucSignGen.SigScreen becomes the override; m_strAdvSig
			// is left untouched here.
			if (adbean.ScrSig != null && !ucSignGen.SigScreen.Equals(adbean.ScrSig))
			{
				wndTitleTxtBox.Text = BasePaneSupport.ADVSIG;
				wndTitleTxtBox.Enabled = false;
				m_strAdvSigTitle = adbean.ScrSig;
			}
			m_CondPlugin = adbean.AAPlugin;
		}
		#endregion Pane Support

		#region Helpers
		private string GetTxtOutSig(WizardState ws)
		{
			return ws.CurrentSsoSite.IsAppTypeHllapi() ? ws.CurrentSsoSite.HllApiScreens.KbInputWndSig : ws.CurrentSsoSite.MainFrameScreens.TxtOutWndSig;
		}

		/// <summary>
		/// Shows the window signatures kept for the application.
		/// </summary>
		private void ShowSiteSignatures(WizardState ws)
		{
			string strTopLevel;
			bool bAdv;
			if (ws.CurrentSsoSite.IsAppTypeHllapi())
			{
				strTopLevel = ws.CurrentSsoSite.HllApiScreens.TopLevelWndSig;
				bAdv = ws.CurrentSsoSite.HllApiScreens.IsAdvSig;
			}
			else
			{
				strTopLevel = ws.CurrentSsoSite.MainFrameScreens.TopLevelWndSig;
				bAdv = ws.CurrentSsoSite.MainFrameScreens.IsAdvSig;
			}
			// SigScreen and SigWithTitle both receive the stored top-level signature.
			ucSignGen.Sig = GetTxtOutSig(ws);
			ucSignGen.SigScreen = strTopLevel;
			ucSignGen.SigWithTitle = strTopLevel;
			// The last site signature is taken as the access point one; with none, SigAccPt keeps
			// its current value.
			if (ws.CurrentSsoSite.SiteSignatures.Count > 0)
			{
				ucSignGen.SigAccPt = (String)ws.CurrentSsoSite.SiteSignatures[ws.CurrentSsoSite.SiteSignatures.Count - 1];
			}
			wndTitleTxtBox.Text = ucSignGen.WindowTitle;
			// The clear link works only while a text output signature is present.
			linkLabel2.Enabled = ucSignGen.Sig.Length > 0;
			// A stored advanced flag reloads both overrides from the stored values, so a later
			// reflect writes them back unchanged.
			if (bAdv)
			{
				m_strAdvSigTitle = strTopLevel;
				m_strAdvSig = ucSignGen.Sig;
				wndTitleTxtBox.Text = BasePaneSupport.ADVSIG;
				wndTitleTxtBox.Enabled = false;
			}
		}

		/// <summary>
		/// With UseExistingScreen the last screen of the task, else a new logon (mainframe or
		/// HLLAPI) or change password screen added to the task.
		/// </summary>
		private HostBasedScreen GetCurrentScreenByAction(WizardState ws)
		{
			ArrayList aList = GetScreens(ws);
			// A null list gives null, and callers then skip the screen updates.
			if (aList == null)
			{
				return null;
			}
			if (UseExistingScreen)
			{
				if (aList.Count < 1)
				{
					LogUtils.Log.Write(LogUtils.Log.ll_low, "Screen not found when one was expected");
					return null;
				}
				return (HostBasedScreen)aList[aList.Count - 1];
			}
			HostBasedScreen hbs;
			// HLLAPI always gets HllLoginScreen whatever the action; mainframe gets
			// MFChangePwdScreen for a password change and MFLoginScreen otherwise.
			if (ws.CurrentSsoSite.IsAppTypeHllapi())
				hbs = new HllLoginScreen();
			else if (ws.IsActionChangePw())
				hbs = new MFChangePwdScreen();
			else
				hbs = new MFLoginScreen();
			aList.Add(hbs);
			return hbs;
		}

		private void ucSignGen_SignatureChanged(object sender, System.EventArgs e)
		{
			if (e is UCWizardSigCrosshair.SigChangedEventArgs)
			{
				UCWizardSigCrosshair.SigChangedEventArgs sce = (UCWizardSigCrosshair.SigChangedEventArgs)e;
				// Only edits made in the signature editor become the text output override;
				// crosshair captures leave m_strAdvSig as it was.
				if (sce.IsAdvEdited)
				{
					m_strAdvSig = ucSignGen.Sig;
				}
			}
			// The title box is editable only while neither override is set.
			if ((m_strAdvSigTitle.Length <= 0) && (m_strAdvSig.Length <= 0))
			{
				wndTitleTxtBox.Text = ucSignGen.WindowTitle;
				wndTitleTxtBox.Enabled = true;
			}
			else
			{
				wndTitleTxtBox.Text = BasePaneSupport.ADVSIG;
				wndTitleTxtBox.Enabled = false;
			}
			linkLabel2.Enabled = ucSignGen.Sig.Length > 0;
			this.Refresh();
			this.ReportUserInput(e);
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ucSignGen.ShowEditorPopup();
		}

		private void linkLabel2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Only the text output override and the captured signature are cleared;
			// m_strAdvSigTitle stays in effect.
			m_strAdvSig = "";
			ucSignGen.Sig = "";
			linkLabel2.Enabled = false;
			wndTitleTxtBox.Enabled = false;
		}

		private void wndTitleTxtBox_Leave(object sender, System.EventArgs e)
		{
			wndTitleTxtBox.Enabled = true;
			// Leaving the box pushes the typed title into ucSignGen.
			ucSignGen.WindowTitle = wndTitleTxtBox.Text;
		}
		#endregion Helpers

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplMfTxtOutScreen));
			this.label4 = new System.Windows.Forms.Label();
			this.dragLbl = new System.Windows.Forms.Label();
			this.ucSignGen = new GalmeTia.UCWizardSigCrosshair();
			this.nameLabel = new System.Windows.Forms.Label();
			this.nameTextBox = new System.Windows.Forms.TextBox();
			this.scrTitGrpBox = new System.Windows.Forms.GroupBox();
			this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
			this.wndTitleTxtBox = new System.Windows.Forms.TextBox();
			this.linkLabel2 = new System.Windows.Forms.LinkLabel();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.label3 = new System.Windows.Forms.Label();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.scrTitGrpBox.SuspendLayout();
			this.flowLayoutPanel2.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label4.Name = "label4";
			// 
			// dragLbl
			// 
			resources.ApplyResources(this.dragLbl, "dragLbl");
			this.dragLbl.ForeColor = System.Drawing.SystemColors.ControlText;
			this.dragLbl.Name = "dragLbl";
			// 
			// ucSignGen
			// 
			this.ucSignGen.ElementText = "";
			this.ucSignGen.IncludeTitle = true;
			this.ucSignGen.IncludeWinVisCheck = false;
			resources.ApplyResources(this.ucSignGen, "ucSignGen");
			this.ucSignGen.MinimumSize = new System.Drawing.Size(26, 26);
			this.ucSignGen.Name = "ucSignGen";
			this.ucSignGen.Sig = "";
			this.ucSignGen.SigAccPt = "";
			this.ucSignGen.SignatureType = "Window";
			this.ucSignGen.SigScreen = "";
			this.ucSignGen.SigWithTitle = "";
			this.ucSignGen.WindowTitle = "";
			this.ucSignGen.SignatureChanged += new System.EventHandler(this.ucSignGen_SignatureChanged);
			// 
			// nameLabel
			// 
			resources.ApplyResources(this.nameLabel, "nameLabel");
			this.nameLabel.Name = "nameLabel";
			// 
			// nameTextBox
			// 
			resources.ApplyResources(this.nameTextBox, "nameTextBox");
			this.nameTextBox.Name = "nameTextBox";
			// 
			// scrTitGrpBox
			// 
			this.scrTitGrpBox.Controls.Add(this.flowLayoutPanel2);
			this.scrTitGrpBox.Controls.Add(this.linkLabel2);
			this.scrTitGrpBox.Controls.Add(this.linkLabel1);
			this.scrTitGrpBox.Controls.Add(this.dragLbl);
			this.scrTitGrpBox.Controls.Add(this.ucSignGen);
			this.scrTitGrpBox.Controls.Add(this.label3);
			this.scrTitGrpBox.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			resources.ApplyResources(this.scrTitGrpBox, "scrTitGrpBox");
			this.scrTitGrpBox.Name = "scrTitGrpBox";
			this.scrTitGrpBox.TabStop = false;
			// 
			// flowLayoutPanel2
			// 
			this.flowLayoutPanel2.Controls.Add(this.label4);
			this.flowLayoutPanel2.Controls.Add(this.wndTitleTxtBox);
			resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
			this.flowLayoutPanel2.Name = "flowLayoutPanel2";
			// 
			// wndTitleTxtBox
			// 
			resources.ApplyResources(this.wndTitleTxtBox, "wndTitleTxtBox");
			this.wndTitleTxtBox.Name = "wndTitleTxtBox";
			this.wndTitleTxtBox.Leave += new System.EventHandler(this.wndTitleTxtBox_Leave);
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
			// label3
			// 
			this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.nameLabel);
			this.flowLayoutPanel1.Controls.Add(this.nameTextBox);
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			// 
			// UCTmplMfTxtOutScreen
			// 
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.scrTitGrpBox);
			this.Name = "UCTmplMfTxtOutScreen";
			resources.ApplyResources(this, "$this");
			this.scrTitGrpBox.ResumeLayout(false);
			this.scrTitGrpBox.PerformLayout();
			this.flowLayoutPanel2.ResumeLayout(false);
			this.flowLayoutPanel2.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
