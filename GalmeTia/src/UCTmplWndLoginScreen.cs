/*
 * Runs the wizard page that captures a logon screen: five crosshairs take the screen, user,
 * password, second key and submit signatures. Each signature is echoed in a read-only text box and
 * can be changed through its Edit link. Every crosshair change goes through
 * SignGen_SignatureChanged, which fills the screen signature from a captured field while it is
 * empty, keeps the access point and re-checks minimum input. ClearPane starts a new screen and
 * RefreshPaneFromState loads an existing one; both set UseExistingScreen, which ReflectPaneToState
 * reads to choose between updating that screen and appending a new one. A screen signature from
 * the advanced settings, held in m_strAdvSig, always wins over the crosshair's.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using GalmeTia.Wizard;

namespace GalmeTia
{
	/// <summary>
	/// Wizard page that identifies a logon screen and its fields: the screen itself, the user
	/// name, password and optional second key controls, and the button that submits them. Each
	/// signature is taken with its crosshair or typed through Edit. Windows, web and both Java
	/// application types use it.
	/// </summary>
	public class UCTmplWndLoginScreen : BasePaneSupport
	{
		protected System.Windows.Forms.Label nameLabel;
		protected System.Windows.Forms.TextBox nameTextBox;
		protected System.Windows.Forms.Label labelDrag;
		protected System.Windows.Forms.Label lblScreen;
		/// <summary>
		/// Each signature row is a crosshair, a read-only text box and an Edit link. GetSigTextBox
		/// and GetSignGenOfLink pair them, so a new row has to be added there and to GetSignGens.
		/// </summary>
		protected GalmeTia.UCWizardSigCrosshair ucScreenSignGen;
		protected System.Windows.Forms.TextBox txtScreenSig;
		protected System.Windows.Forms.LinkLabel llScreenEdit;
		protected System.Windows.Forms.Label lblUser;
		protected GalmeTia.UCWizardSigCrosshair ucUserSignGen;
		protected System.Windows.Forms.TextBox txtUserSig;
		protected System.Windows.Forms.LinkLabel llUserEdit;
		protected System.Windows.Forms.Label lblPwd;
		protected GalmeTia.UCWizardSigCrosshair ucPwdSignGen;
		protected System.Windows.Forms.TextBox txtPwdSig;
		protected System.Windows.Forms.LinkLabel llPwdEdit;
		protected System.Windows.Forms.Label lblSecKey;
		protected GalmeTia.UCWizardSigCrosshair ucSecKeySignGen;
		protected System.Windows.Forms.TextBox txtSecKeySig;
		protected System.Windows.Forms.LinkLabel llSecKeyEdit;
		protected System.Windows.Forms.Label lblSubmit;
		protected GalmeTia.UCWizardSigCrosshair ucSubmitSignGen;
		protected System.Windows.Forms.TextBox txtSubmitSig;
		protected System.Windows.Forms.LinkLabel llSubmitEdit;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Screen signature set in the advanced settings; it takes precedence over the crosshair.
		/// </summary>
		protected string m_strAdvSig = "";
		/// <summary>
		/// Access point signature of the last capture, added to the site signatures.
		/// </summary>
		protected string m_strAccPtSig = "";
		/// <summary>
		/// The delay and button-click trigger values only pass between the advanced settings and
		/// the screen; -1 and an empty string are what a cleared page starts with.
		/// </summary>
		protected int m_nDelayInjection = -1;
		protected string m_strBtnClickSupported = "";

		public UCTmplWndLoginScreen()
		{
			InitializeComponent();
		}

		#region Pane Support
		/// <summary>
		/// Starts a new screen, named after its position among the screens of the task.
		/// </summary>
		public override void ClearPane(WizardState ws)
		{
			UseExistingScreen = false;
			ClearSignatures();
			m_strAdvSig = "";
			m_strAccPtSig = "";
			m_nDelayInjection = -1;
			m_strBtnClickSupported = "";
			m_CondPlugin = new WizardAAPlugin();
			// Example: with two screens already in the task, the name becomes the default screen
			// name followed by " 3".
			nameTextBox.Text = GetDefaultScreenName() + " " + (GetScreens(ws).Count + 1);
			OnDisableAdvSettings(null);
			ReportUserInput(null);
			// A Java logon screen was started, named and identified on the page before.
			if (ws.CurrentSsoSite.IsAppTypeJavaWnd() || ws.CurrentSsoSite.IsAppTypeJavaWeb())
			{
				RefreshPaneFromState(ws);
			}
		}

		/// <summary>
		/// Shows the screen being edited (the one clicked in an edit wizard, else the last one)
		/// so that Next writes back into it.
		/// </summary>
		public override void RefreshPaneFromState(WizardState ws)
		{
			UseExistingScreen = true;
			WndWebScreen sc = GetExistingScreen(ws);
			if (sc == null)
			{
				// UseExistingScreen is already true here, so with no screen ReflectPaneToState
				// also finds none and writes nothing.
				return;
			}
			LoadFromScreen(sc);
			OnEnableAdvSettings(null);
			ReportUserInput(null);
		}

		/// <summary>
		/// Writes the page into the screen being edited, or into a new screen added at the end of
		/// the task's screens, and adds the access point signature to the site.
		/// </summary>
		public override void ReflectPaneToState(WizardState ws)
		{
			ArrayList alScrs = GetScreens(ws);
			if (alScrs == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "No screen list for the current task");
				return;
			}
			WndWebScreen sc = UseExistingScreen ? GetExistingScreen(ws) : CreateScreen(ws);
			if (sc == null)
			{
				return;
			}
			// The screen is filled before it is added, so a new screen never enters the list half
			// set. An existing screen is changed in place and is not added again.
			FillScreen(ws, sc);
			if (!UseExistingScreen)
			{
				alScrs.Add(sc);
			}
			// Called even when no capture gave an access point, in which case m_strAccPtSig is
			// empty.
			AppendAccPtSignature(ws, m_strAccPtSig);
		}

		/// <summary>
		/// Minimum input is the screen signature and the user name or password control.
		/// </summary>
		public override void ReportUserInput(EventArgs e)
		{
			// Example: a screen signature with only a password signature counts as enough; a user
			// signature without a screen signature does not.
			if (GetScreenSig().Length > 0 && (ucUserSignGen.Sig.Length > 0 || ucPwdSignGen.Sig.Length > 0))
			{
				OnMinUserInputAvlbl(e);
			}
			else
			{
				OnMinUserInputNotAvlbl(e);
			}
		}

		public override bool SetFocusOnPane()
		{
			return nameTextBox.Focus();
		}

		public override AdvSettingsBean GetAdvSettingsBean(WizardState ws)
		{
			AdvSettingsBean abean = new AdvSettingsBean();
			abean.ScrSig = GetScreenSig();
			abean.AAPlugin = m_CondPlugin;
			abean.DelayInjection = m_nDelayInjection;
			abean.SupportBtnClickTrigger = m_strBtnClickSupported;
			return abean;
		}

		/// <summary>
		/// A screen signature edited in the advanced settings replaces the captured one.
		/// </summary>
		public override void UpdateAdvSettings(AdvSettingsBean abean)
		{
			// A null ScrSig, or one equal to the current signature, leaves m_strAdvSig untouched,
			// so a captured signature is not turned into an advanced one just by passing through
			// the dialog.
			if (abean.ScrSig != null && !abean.ScrSig.Equals(GetScreenSig()))
			{
				m_strAdvSig = abean.ScrSig;
				txtScreenSig.Text = m_strAdvSig;
			}
			m_CondPlugin = abean.AAPlugin;
			m_nDelayInjection = abean.DelayInjection;
			m_strBtnClickSupported = abean.SupportBtnClickTrigger;
			ReportUserInput(null);
		}
		#endregion Pane Support

		/// <summary>
		/// Sets the kind of signature every crosshair takes for the application type.
		/// </summary>
		public void setCommonSigType(SsoSiteSimpleSupport.ApplicationType at)
		{
			string strType;
			// Web gets the web element type and both Java types get the Java window type. Windows
			// and any other type get the window element type.
			switch (at)
			{
				case SsoSiteSimpleSupport.ApplicationType.at_web:
					strType = UCWizardSigCrosshair.SIGNATURE_TYPE_NAME_WEB_ELEMENT_PLUS;
					break;
				case SsoSiteSimpleSupport.ApplicationType.at_java_wnd:
				case SsoSiteSimpleSupport.ApplicationType.at_java_web:
					strType = UCBaseSignature.SIGNATURE_TYPES_JAVA_WINDOW;
					break;
				default:
					strType = UCWizardSigCrosshair.SIGNATURE_TYPE_NAME_WND_ELEMENT_PLUS;
					break;
			}
			foreach (UCWizardSigCrosshair uc in GetSignGens())
			{
				uc.SignatureType = strType;
			}
		}

		#region Screen handling
		protected virtual string GetDefaultScreenName()
		{
			return ASResourceProvider.GetInstance().GetString("AS_RES_LogonScreen");
		}

		/// <summary>
		/// A logon screen, of the Java kind for Java applications.
		/// </summary>
		protected virtual WndWebScreen CreateScreen(WizardState ws)
		{
			if (ws.CurrentSsoSite.IsAppTypeJavaWnd() || ws.CurrentSsoSite.IsAppTypeJavaWeb())
			{
				return new JavaLoginScreen();
			}
			return new LoginScreen();
		}

		/// <summary>
		/// The screen clicked in an edit wizard, else the last screen of the task; null when
		/// there is none.
		/// </summary>
		protected WndWebScreen GetExistingScreen(WizardState ws)
		{
			ArrayList alScrs = GetScreens(ws);
			if (alScrs == null || alScrs.Count < 1)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Screen not found when one was expected");
				return null;
			}
			// Example: with three screens the last one, index 2, is used unless an edit wizard
			// clicked a screen with index 0 to 2. An index of 5 or -1 falls back to index 2.
			int nIndex = alScrs.Count - 1;
			if (ws.IsEditWizard() && ws.EditClickArgs != null &&
				ws.EditClickArgs.ScrIndex > -1 && ws.EditClickArgs.ScrIndex < alScrs.Count)
			{
				nIndex = ws.EditClickArgs.ScrIndex;
			}
			return (WndWebScreen)alScrs[nIndex];
		}

		protected virtual void FillScreen(WizardState ws, WndWebScreen sc)
		{
			sc.ScreenName = nameTextBox.Text;
			sc.Signature = GetScreenSig();
			sc.IsAdvScrSig = m_strAdvSig.Length > 0;
			sc.IsWebScreen = ws.CurrentSsoSite.IsAppTypeWeb() || ws.CurrentSsoSite.IsAppTypeJavaWeb();

			// The list is cleared first so that writing into an existing screen again keeps no old
			// or duplicate field entries. Empty signatures add no entry, and the Has flags follow
			// the same signatures.
			sc.InfoControls.Clear();
			AddInfoControl(sc, "aditi_ciuser", ucUserSignGen.Sig);
			AddInfoControl(sc, "aditi_cspwd", ucPwdSignGen.Sig);
			AddInfoControl(sc, "aditi_cisecondkey", ucSecKeySignGen.Sig);
			sc.HasUnameFld = ucUserSignGen.Sig.Length > 0;
			sc.HasPwdFld = ucPwdSignGen.Sig.Length > 0;
			sc.HasSecKeyFld = ucSecKeySignGen.Sig.Length > 0;
			sc.Confirm_ctrl_sig = ucSubmitSignGen.Sig;

			sc.ConditionPlugin = m_CondPlugin;
			sc.DelayInjection = m_nDelayInjection;
			// An empty value leaves the screen's own trigger setting as it was.
			if (m_strBtnClickSupported.Length > 0)
			{
				sc.bnClickTriggerSupported = m_strBtnClickSupported;
			}
		}

		protected virtual void LoadFromScreen(WndWebScreen sc)
		{
			ClearSignatures();
			nameTextBox.Text = sc.ScreenName;
			// IsAdvScrSig, set by FillScreen, decides whether the stored signature goes back into
			// m_strAdvSig or into the screen crosshair.
			if (sc.IsAdvScrSig)
			{
				m_strAdvSig = sc.Signature;
				txtScreenSig.Text = m_strAdvSig;
			}
			else
			{
				m_strAdvSig = "";
				ucScreenSignGen.Sig = sc.Signature;
			}
			// Fields are matched by the end of their id, which fits the ids FillScreen writes:
			// aditi_ciuser ends in user, aditi_cspwd in pwd and aditi_cisecondkey in secondkey.
			// Any other id is ignored.
			foreach (InfoControl ic in sc.InfoControls)
			{
				if (ic.Adit_id.EndsWith("user"))
					ucUserSignGen.Sig = ic.InfoConSignature;
				else if (ic.Adit_id.EndsWith("pwd"))
					ucPwdSignGen.Sig = ic.InfoConSignature;
				else if (ic.Adit_id.EndsWith("secondkey"))
					ucSecKeySignGen.Sig = ic.InfoConSignature;
			}
			ucSubmitSignGen.Sig = sc.Confirm_ctrl_sig;
			m_CondPlugin = sc.ConditionPlugin;
			m_nDelayInjection = sc.DelayInjection;
			m_strBtnClickSupported = sc.bnClickTriggerSupported;
		}

		protected static void AddInfoControl(WndWebScreen sc, string strAditId, string strSig)
		{
			// A field without a signature gets no entry, so LoadFromScreen leaves its crosshair
			// cleared.
			if (strSig.Length > 0)
			{
				sc.InfoControls.Add(new InfoControl(strAditId, strSig));
			}
		}

		protected string GetScreenSig()
		{
			// Example: with m_strAdvSig empty, the crosshair's signature is returned. Once the
			// advanced settings set one, that one is returned whatever the crosshair holds.
			return m_strAdvSig.Length > 0 ? m_strAdvSig : ucScreenSignGen.Sig;
		}
		#endregion Screen handling

		#region Signature controls
		protected virtual UCWizardSigCrosshair[] GetSignGens()
		{
			return new UCWizardSigCrosshair[] { ucScreenSignGen, ucUserSignGen, ucPwdSignGen, ucSecKeySignGen, ucSubmitSignGen };
		}

		/// <summary>
		/// The text box shown beside a crosshair.
		/// </summary>
		protected virtual TextBox GetSigTextBox(UCWizardSigCrosshair uc)
		{
			if (uc == ucScreenSignGen) return txtScreenSig;
			if (uc == ucUserSignGen) return txtUserSig;
			if (uc == ucPwdSignGen) return txtPwdSig;
			if (uc == ucSecKeySignGen) return txtSecKeySig;
			// Any other crosshair, the submit one included, maps to the submit text box;
			// GetSignGenOfLink falls back to the submit crosshair in the same way.
			return txtSubmitSig;
		}

		/// <summary>
		/// The crosshair an Edit link belongs to.
		/// </summary>
		protected virtual UCWizardSigCrosshair GetSignGenOfLink(object oLink)
		{
			if (oLink == llScreenEdit) return ucScreenSignGen;
			if (oLink == llUserEdit) return ucUserSignGen;
			if (oLink == llPwdEdit) return ucPwdSignGen;
			if (oLink == llSecKeyEdit) return ucSecKeySignGen;
			return ucSubmitSignGen;
		}

		protected void ClearSignatures()
		{
			foreach (UCWizardSigCrosshair uc in GetSignGens())
			{
				uc.ClearSigs();
			}
		}

		/// <summary>
		/// A field taken with the crosshair also gives the screen it is on and the access point,
		/// so the screen signature is filled from it while still empty.
		/// </summary>
		protected void SignGen_SignatureChanged(object sender, EventArgs e)
		{
			UCWizardSigCrosshair uc = (UCWizardSigCrosshair)sender;
			if (uc == ucScreenSignGen && e is UCWizardSigCrosshair.SigChangedEventArgs)
			{
				// A screen signature typed by hand replaces one from the advanced settings.
				m_strAdvSig = "";
			}
			// The screen text box shows GetScreenSig, so it keeps showing an advanced signature
			// until that one is replaced.
			GetSigTextBox(uc).Text = (uc == ucScreenSignGen) ? GetScreenSig() : uc.Sig;
			// Example: capturing the password field of a screen while the screen signature is
			// empty copies that screen's signature into the screen crosshair. Once a screen
			// signature exists, later captures do not change it.
			if (uc != ucScreenSignGen && uc.SigScreen.Length > 0 && GetScreenSig().Length == 0)
			{
				ucScreenSignGen.Sig = uc.SigScreen;
			}
			// A capture without an access point keeps the one taken before.
			if (uc.SigAccPt.Length > 0)
			{
				m_strAccPtSig = uc.SigAccPt;
			}
			// The advanced settings, which edit the screen signature, are offered only while one
			// exists.
			if (GetScreenSig().Length > 0)
				OnEnableAdvSettings(e);
			else
				OnDisableAdvSettings(e);
			ReportUserInput(e);
		}

		protected void EditLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Opens the editor of the crosshair paired with the clicked link.
			GetSignGenOfLink(sender).ShowEditorPopup();
		}
		#endregion Signature controls

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// All five crosshairs share SignGen_SignatureChanged and all five links share
		/// EditLink_LinkClicked, which tell them apart by sender. The text boxes are read-only, so
		/// the user changes signatures only through a crosshair or its editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplWndLoginScreen));
			this.nameLabel = new System.Windows.Forms.Label();
			this.nameTextBox = new System.Windows.Forms.TextBox();
			this.labelDrag = new System.Windows.Forms.Label();
			this.lblScreen = new System.Windows.Forms.Label();
			this.ucScreenSignGen = new GalmeTia.UCWizardSigCrosshair();
			this.txtScreenSig = new System.Windows.Forms.TextBox();
			this.llScreenEdit = new System.Windows.Forms.LinkLabel();
			this.lblUser = new System.Windows.Forms.Label();
			this.ucUserSignGen = new GalmeTia.UCWizardSigCrosshair();
			this.txtUserSig = new System.Windows.Forms.TextBox();
			this.llUserEdit = new System.Windows.Forms.LinkLabel();
			this.lblPwd = new System.Windows.Forms.Label();
			this.ucPwdSignGen = new GalmeTia.UCWizardSigCrosshair();
			this.txtPwdSig = new System.Windows.Forms.TextBox();
			this.llPwdEdit = new System.Windows.Forms.LinkLabel();
			this.lblSecKey = new System.Windows.Forms.Label();
			this.ucSecKeySignGen = new GalmeTia.UCWizardSigCrosshair();
			this.txtSecKeySig = new System.Windows.Forms.TextBox();
			this.llSecKeyEdit = new System.Windows.Forms.LinkLabel();
			this.lblSubmit = new System.Windows.Forms.Label();
			this.ucSubmitSignGen = new GalmeTia.UCWizardSigCrosshair();
			this.txtSubmitSig = new System.Windows.Forms.TextBox();
			this.llSubmitEdit = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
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
			// labelDrag
			// 
			resources.ApplyResources(this.labelDrag, "labelDrag");
			this.labelDrag.Name = "labelDrag";
			// 
			// lblScreen
			// 
			resources.ApplyResources(this.lblScreen, "lblScreen");
			this.lblScreen.Name = "lblScreen";
			// 
			// ucScreenSignGen
			// 
			this.ucScreenSignGen.IncludeTitle = false;
			this.ucScreenSignGen.IncludeWinVisCheck = true;
			resources.ApplyResources(this.ucScreenSignGen, "ucScreenSignGen");
			this.ucScreenSignGen.Name = "ucScreenSignGen";
			this.ucScreenSignGen.SignatureType = "Window plus";
			this.ucScreenSignGen.SignatureChanged += new System.EventHandler(this.SignGen_SignatureChanged);
			// 
			// txtScreenSig
			// 
			resources.ApplyResources(this.txtScreenSig, "txtScreenSig");
			this.txtScreenSig.Name = "txtScreenSig";
			this.txtScreenSig.ReadOnly = true;
			// 
			// llScreenEdit
			// 
			resources.ApplyResources(this.llScreenEdit, "llScreenEdit");
			this.llScreenEdit.Name = "llScreenEdit";
			this.llScreenEdit.TabStop = true;
			this.llScreenEdit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EditLink_LinkClicked);
			// 
			// lblUser
			// 
			resources.ApplyResources(this.lblUser, "lblUser");
			this.lblUser.Name = "lblUser";
			// 
			// ucUserSignGen
			// 
			this.ucUserSignGen.IncludeTitle = false;
			this.ucUserSignGen.IncludeWinVisCheck = true;
			resources.ApplyResources(this.ucUserSignGen, "ucUserSignGen");
			this.ucUserSignGen.Name = "ucUserSignGen";
			this.ucUserSignGen.SignatureType = "Window plus";
			this.ucUserSignGen.SignatureChanged += new System.EventHandler(this.SignGen_SignatureChanged);
			// 
			// txtUserSig
			// 
			resources.ApplyResources(this.txtUserSig, "txtUserSig");
			this.txtUserSig.Name = "txtUserSig";
			this.txtUserSig.ReadOnly = true;
			// 
			// llUserEdit
			// 
			resources.ApplyResources(this.llUserEdit, "llUserEdit");
			this.llUserEdit.Name = "llUserEdit";
			this.llUserEdit.TabStop = true;
			this.llUserEdit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EditLink_LinkClicked);
			// 
			// lblPwd
			// 
			resources.ApplyResources(this.lblPwd, "lblPwd");
			this.lblPwd.Name = "lblPwd";
			// 
			// ucPwdSignGen
			// 
			this.ucPwdSignGen.IncludeTitle = false;
			this.ucPwdSignGen.IncludeWinVisCheck = true;
			resources.ApplyResources(this.ucPwdSignGen, "ucPwdSignGen");
			this.ucPwdSignGen.Name = "ucPwdSignGen";
			this.ucPwdSignGen.SignatureType = "Window plus";
			this.ucPwdSignGen.SignatureChanged += new System.EventHandler(this.SignGen_SignatureChanged);
			// 
			// txtPwdSig
			// 
			resources.ApplyResources(this.txtPwdSig, "txtPwdSig");
			this.txtPwdSig.Name = "txtPwdSig";
			this.txtPwdSig.ReadOnly = true;
			// 
			// llPwdEdit
			// 
			resources.ApplyResources(this.llPwdEdit, "llPwdEdit");
			this.llPwdEdit.Name = "llPwdEdit";
			this.llPwdEdit.TabStop = true;
			this.llPwdEdit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EditLink_LinkClicked);
			// 
			// lblSecKey
			// 
			resources.ApplyResources(this.lblSecKey, "lblSecKey");
			this.lblSecKey.Name = "lblSecKey";
			// 
			// ucSecKeySignGen
			// 
			this.ucSecKeySignGen.IncludeTitle = false;
			this.ucSecKeySignGen.IncludeWinVisCheck = true;
			resources.ApplyResources(this.ucSecKeySignGen, "ucSecKeySignGen");
			this.ucSecKeySignGen.Name = "ucSecKeySignGen";
			this.ucSecKeySignGen.SignatureType = "Window plus";
			this.ucSecKeySignGen.SignatureChanged += new System.EventHandler(this.SignGen_SignatureChanged);
			// 
			// txtSecKeySig
			// 
			resources.ApplyResources(this.txtSecKeySig, "txtSecKeySig");
			this.txtSecKeySig.Name = "txtSecKeySig";
			this.txtSecKeySig.ReadOnly = true;
			// 
			// llSecKeyEdit
			// 
			resources.ApplyResources(this.llSecKeyEdit, "llSecKeyEdit");
			this.llSecKeyEdit.Name = "llSecKeyEdit";
			this.llSecKeyEdit.TabStop = true;
			this.llSecKeyEdit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EditLink_LinkClicked);
			// 
			// lblSubmit
			// 
			resources.ApplyResources(this.lblSubmit, "lblSubmit");
			this.lblSubmit.Name = "lblSubmit";
			// 
			// ucSubmitSignGen
			// 
			this.ucSubmitSignGen.IncludeTitle = false;
			this.ucSubmitSignGen.IncludeWinVisCheck = true;
			resources.ApplyResources(this.ucSubmitSignGen, "ucSubmitSignGen");
			this.ucSubmitSignGen.Name = "ucSubmitSignGen";
			this.ucSubmitSignGen.SignatureType = "Window plus";
			this.ucSubmitSignGen.SignatureChanged += new System.EventHandler(this.SignGen_SignatureChanged);
			// 
			// txtSubmitSig
			// 
			resources.ApplyResources(this.txtSubmitSig, "txtSubmitSig");
			this.txtSubmitSig.Name = "txtSubmitSig";
			this.txtSubmitSig.ReadOnly = true;
			// 
			// llSubmitEdit
			// 
			resources.ApplyResources(this.llSubmitEdit, "llSubmitEdit");
			this.llSubmitEdit.Name = "llSubmitEdit";
			this.llSubmitEdit.TabStop = true;
			this.llSubmitEdit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EditLink_LinkClicked);
			// 
			// UCTmplWndLoginScreen
			// 
			this.Controls.Add(this.nameLabel);
			this.Controls.Add(this.nameTextBox);
			this.Controls.Add(this.labelDrag);
			this.Controls.Add(this.lblScreen);
			this.Controls.Add(this.ucScreenSignGen);
			this.Controls.Add(this.txtScreenSig);
			this.Controls.Add(this.llScreenEdit);
			this.Controls.Add(this.lblUser);
			this.Controls.Add(this.ucUserSignGen);
			this.Controls.Add(this.txtUserSig);
			this.Controls.Add(this.llUserEdit);
			this.Controls.Add(this.lblPwd);
			this.Controls.Add(this.ucPwdSignGen);
			this.Controls.Add(this.txtPwdSig);
			this.Controls.Add(this.llPwdEdit);
			this.Controls.Add(this.lblSecKey);
			this.Controls.Add(this.ucSecKeySignGen);
			this.Controls.Add(this.txtSecKeySig);
			this.Controls.Add(this.llSecKeyEdit);
			this.Controls.Add(this.lblSubmit);
			this.Controls.Add(this.ucSubmitSignGen);
			this.Controls.Add(this.txtSubmitSig);
			this.Controls.Add(this.llSubmitEdit);
			this.Name = "UCTmplWndLoginScreen";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
