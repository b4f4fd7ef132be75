/*
 * A wizard pane that collects the window signature and the name of a terminal logon or
 * change-password screen, and moves them between its controls and the site's terminal screen
 * settings. RefreshPaneFromState loads an existing screen into the controls, ClearPane resets them
 * for a new screen, and ReflectPaneToState writes them back. GetCurrentScreenByAction returns the
 * last screen in the list when UseExistingScreen is set, and otherwise creates and appends a new
 * screen. The two advanced-signature fields are shared state: while either is non-empty, the title
 * box shows the ADVSIG marker and is disabled, and the stored values are used in place of the
 * signature control's own. Minimum input counts as available only when the control's Sig is
 * non-empty.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

namespace GalmeTia.Wizard
{
	public class UCTmplTrmTxtOutScreen : BasePaneSupport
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
		/// An empty string means no advanced value. A non-empty m_strAdvSig replaces the control's
		/// Sig as the keyboard input signature, and a non-empty m_strAdvSigTitle replaces SigScreen
		/// as the top-level window signature.
		/// </summary>
		private String m_strAdvSig = "";
		private String m_strAdvSigTitle = "";
		#endregion

		public UCTmplTrmTxtOutScreen()
		{
			InitializeComponent();
			// This runs after InitializeComponent, so it replaces the "Window" type set there.
			ucSignGen.SignatureType = "Window plus";
		}

		#region Pane Support
		/// <summary>
		/// Update the state based on the data in the pane
		/// </summary>
		/// <param name="ws"></param>
		public override void ReflectPaneToState(WizardState ws)
		{
			TrmScreens tscrs = ws.CurrentSsoSite.TerminalScreens;
			// The signature counts as advanced when either stored value is set, even if only one
			// of them was edited.
			if ((m_strAdvSigTitle.Length > 0) || (m_strAdvSig.Length > 0)) 
			{
				tscrs.IsAdvSig = true;
			} 
			else 
			{
				tscrs.IsAdvSig = false;
			}
			if (m_strAdvSigTitle.Length > 0)	// This means the window title was EDITED
			{
				tscrs.TopLevelWndSig = m_strAdvSigTitle;
			}
			else
			{
				tscrs.TopLevelWndSig = ucSignGen.SigScreen;
			}
			if (m_strAdvSig.Length > 0)
			{
				tscrs.KbInputWndSig = m_strAdvSig;
			}
			else
			{
				tscrs.KbInputWndSig = ucSignGen.Sig;
			}
			// Passes the access point signature from the control to the inherited helper,
			// alongside the two window signatures.
			this.AppendAccPtSignature(ws, ucSignGen.SigAccPt);

			// When UseExistingScreen is false, this appends a new screen to the list returned by
			// GetScreens before the name and plugin are written to it.
			TermHostBasedScreen thbs = GetCurrentScreenByAction(ws);
			if (thbs != null)
			{
				thbs.ScreenName = this.nameTextBox.Text;
				thbs.ConditionPlugin = this.m_CondPlugin;
			}
		}

		/// <summary>
		/// Update the pane controls based on the state
		/// </summary>
		/// <param name="ws"></param>
		public override void RefreshPaneFromState(WizardState ws)
		{
			// Control that this screeen exists
			UseExistingScreen = true;

			// Set up the signature controls
			TrmScreens terms = ws.CurrentSsoSite.TerminalScreens;
			ucSignGen.Sig = terms.KbInputWndSig;
			ucSignGen.SigScreen = terms.TopLevelWndSig;
			ucSignGen.SigWithTitle = terms.TopLevelWndSig;
			if (ws.CurrentSsoSite.SiteSignatures.Count > 0)
			{
				// Only the last entry of SiteSignatures is loaded. For example, with three
				// entries, index 2 is used.
				ucSignGen.SigAccPt = (String)(ws.CurrentSsoSite.SiteSignatures[ws.CurrentSsoSite.SiteSignatures.Count-1]);
			}
			// The title is read back from the control after its signatures are set.
			wndTitleTxtBox.Text = ucSignGen.WindowTitle;
			if (ucSignGen.Sig.Length > 0)
			{
				linkLabel2.Enabled = true;
			}
			else
			{
				linkLabel2.Enabled = false;
			}

			// Set up the screen name
			TermHostBasedScreen thbs = GetCurrentScreenByAction(ws);
			nameTextBox.Text = thbs.ScreenName;
			m_CondPlugin = thbs.ConditionPlugin;

			// Reloads the advanced values from the stored signatures, so later calls to
			// ReflectPaneToState keep them rather than the control's values.
			if (terms.IsAdvSig) 
			{
				m_strAdvSigTitle = terms.TopLevelWndSig;
				m_strAdvSig = terms.KbInputWndSig;
				wndTitleTxtBox.Text = BasePaneSupport.ADVSIG;
				wndTitleTxtBox.Enabled = false;
			}

			this.Refresh();
		}

		/// <summary>
		/// Establish the defaults in a clear pane
		/// </summary>
		/// <param name="ws"></param>
		public override void ClearPane(WizardState ws)
		{
			// Uncontrol the screen
			UseExistingScreen = false;

			// Clear signature, then default to the last signature
			ucSignGen.ClearSigs();
			// A new pane starts with a fresh condition plugin instead of keeping the previous
			// screen's plugin.
			m_CondPlugin = new WizardAAPlugin();
			wndTitleTxtBox.Text = "";
			m_strAdvSig = "";
			m_strAdvSigTitle = "";
			linkLabel2.Enabled = false;

			// Count number of screens and default the name of the next screen
			ArrayList aList = GetScreens(ws);

			// Default to last window name
			wndTitleTxtBox.Enabled = false;
			// Only for TTY applications are the previous screen's signatures carried over as
			// defaults.
			if (ws.CurrentSsoSite.IsAppTypeTty())
			{
				TrmScreens terms = ws.CurrentSsoSite.TerminalScreens;
				if (terms.KbInputWndSig.Length > 0)
				{
					ucSignGen.Sig = terms.KbInputWndSig;
					ucSignGen.SigScreen = terms.TopLevelWndSig;
					ucSignGen.SigWithTitle = terms.TopLevelWndSig;
					ws.EnableNextStep = true;	// This tells the Wizard host to enable the Next button, if not already enabled
				}
				wndTitleTxtBox.Text = ucSignGen.WindowTitle;
				if (ucSignGen.Sig.Length > 0)
				{
					linkLabel2.Enabled = true;
				}
				else
				{
					linkLabel2.Enabled = false;
				}
				if (terms.IsAdvSig) 
				{
					m_strAdvSigTitle = terms.TopLevelWndSig;
					m_strAdvSig = terms.KbInputWndSig;
					wndTitleTxtBox.Text = BasePaneSupport.ADVSIG;
					wndTitleTxtBox.Enabled = false;
				}
			}

			// default the screen name
			String pre  = (ws.IsActionLogon()) ? ASResourceProvider.GetInstance().GetString("AS_RES_LogonScreen") + " " : ASResourceProvider.GetInstance().GetString("AS_RES_ChangePasswordScreen") + " ";
			// The count is taken before ReflectPaneToState appends the new screen. For example,
			// with two logon screens already present, the default becomes the logon prefix plus
			// "3".
			nameTextBox.Text = pre+(String)(aList.Count+1).ToString();
			
			this.Refresh();

			// Check to see if minimum user input is available
			this.ReportUserInput(null);
		}
		#endregion Pane Support
		#region Dispose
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
		#endregion Dispose

		public override void ReportUserInput(System.EventArgs e)
		{
			// A null or empty signature leaves the Next step unavailable.
			if (ucSignGen.Sig == null || ucSignGen.Sig.Equals(""))
			{
				this.OnMinUserInputNotAvlbl(e);
			}
			else
			{
				this.OnMinUserInputAvlbl(e);
			}
		}

		public override bool SetFocusOnPane()
		{
			return true;
		}

		public override AdvSettingsBean GetAdvSettingsBean(WizardState ws) 
		{
			AdvSettingsBean adbean = new AdvSettingsBean();
			adbean.ScrSig = GetScrSigFrCtrls();
			adbean.AAPlugin = this.m_CondPlugin;
			return adbean;
		}

		/// <summary>
		/// Uses the same rule as ReflectPaneToState: the advanced title signature is used when set,
		/// and SigScreen otherwise.
		/// </summary>
		private String GetScrSigFrCtrls()
		{
			if (m_strAdvSigTitle.Length > 0)	// This means the window title was EDITED
			{
				return m_strAdvSigTitle;
			}
			return ucSignGen.SigScreen;
		}

		public override void UpdateAdvSettings(AdvSettingsBean adbean) 
		{
			// A screen signature that differs from the control's is treated as an advanced edit.
			// It is stored in m_strAdvSigTitle, which from then on takes priority over SigScreen.
			if (!ucSignGen.SigScreen.Equals(adbean.ScrSig)) 
			{
				wndTitleTxtBox.Text = BasePaneSupport.ADVSIG;
				wndTitleTxtBox.Enabled = false;
				m_strAdvSigTitle = adbean.ScrSig;
			}
			m_CondPlugin = adbean.AAPlugin;
		}

		private void ucSignGen_SignatureChanged(object sender, System.EventArgs e)
		{
			// Only change events that report an advanced edit store the control's Sig as the
			// advanced keyboard signature.
			if (e is UCWizardSigCrosshair.SigChangedEventArgs)
			{
				UCWizardSigCrosshair.SigChangedEventArgs sce = (UCWizardSigCrosshair.SigChangedEventArgs)e;
				if (sce.IsAdvEdited)
				{
					m_strAdvSig = ucSignGen.Sig;
					wndTitleTxtBox.Text = BasePaneSupport.ADVSIG;
					wndTitleTxtBox.Enabled = false;
				}
			}
			// The title box becomes editable again only when neither advanced value is set.
			if ((m_strAdvSigTitle.Length  <= 0) && (m_strAdvSig.Length  <= 0))
			{
				wndTitleTxtBox.Text = ucSignGen.WindowTitle;
				wndTitleTxtBox.Enabled = true;
			} 
			else 
			{
				wndTitleTxtBox.Text = BasePaneSupport.ADVSIG;
				wndTitleTxtBox.Enabled = false;
			}
			if (ucSignGen.Sig.Length > 0)
			{
				linkLabel2.Enabled = true;
			}
			else
			{
				linkLabel2.Enabled = false;
			}
			this.Refresh();
			this.ReportUserInput(e);
		}

		/// <summary>
		/// Returns the screen this pane edits. If an existing screen is expected but the list is
		/// empty, it logs the problem and returns null.
		/// </summary>
		private TermHostBasedScreen GetCurrentScreenByAction(WizardState ws)
		{
			ArrayList aList = GetScreens(ws);
			TermHostBasedScreen thbs = null;
			if (UseExistingScreen)
			{
				if(aList.Count  < 1)
				{
					LogUtils.Log.Write(LogUtils.Log.ll_low, "Screen not found when one was expected");
				}
				else
				{
					thbs = (TermHostBasedScreen)aList[aList.Count-1];
				}
			}
			else 
			{
				// The wizard action decides the screen type: a logon screen for logon, and a
				// change-password screen otherwise.
				thbs = (ws.IsActionLogon()) ? (TermHostBasedScreen)(new TrmLoginScreen()) : (TermHostBasedScreen)(new TrmChangePwdScreen());
				aList.Add(thbs);
			}
			return thbs;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplTrmTxtOutScreen));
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
			// UCTmplTrmTxtOutScreen
			// 
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.scrTitGrpBox);
			this.Name = "UCTmplTrmTxtOutScreen";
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
		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Opens the signature control's editor popup.
			ucSignGen.ShowEditorPopup();
		}

		private void linkLabel2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Clears only the keyboard signature, and disables both the clear link and the title
			// box.
			ucSignGen.Sig = "";
			linkLabel2.Enabled = false;
			wndTitleTxtBox.Enabled = false;
		}

		private void wndTitleTxtBox_Leave(object sender, System.EventArgs e)
		{
			// Re-enables the box and passes the typed title to the control's WindowTitle.
			wndTitleTxtBox.Enabled = true;
			String strWndTitle = wndTitleTxtBox.Text;
			ucSignGen.WindowTitle = strWndTitle;
		}

	}
}
