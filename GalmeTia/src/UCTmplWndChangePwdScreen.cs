/*
 * Extends the logon screen page with two more signature pickers, one for the new password and one
 * for its confirmation, by overriding the base class's hooks. GetSignGens, GetSigTextBox and
 * GetSignGenOfLink add the two pickers to the sets the base class works through, so the base's
 * shared signature-changed and edit-link handlers serve them too. FillScreen writes them into the
 * ChangePwdScreen that CreateScreen makes, and LoadFromScreen reads them back by position.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using GalmeTia.Wizard;

namespace GalmeTia
{
	/// <summary>
	/// Wizard page that identifies a change password screen: the fields of the logon page for
	/// the current account data, plus the new password and its confirmation.
	/// </summary>
	public class UCTmplWndChangePwdScreen : UCTmplWndLoginScreen
	{
		protected System.Windows.Forms.Label lblNewPwd;
		protected GalmeTia.UCWizardSigCrosshair ucNewPwdSignGen;
		protected System.Windows.Forms.TextBox txtNewPwdSig;
		protected System.Windows.Forms.LinkLabel llNewPwdEdit;
		protected System.Windows.Forms.Label lblConfirmPwd;
		protected GalmeTia.UCWizardSigCrosshair ucConfirmPwdSignGen;
		protected System.Windows.Forms.TextBox txtConfirmPwdSig;
		protected System.Windows.Forms.LinkLabel llConfirmPwdEdit;
		private System.ComponentModel.IContainer components = null;

		public UCTmplWndChangePwdScreen()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Minimum input is the screen signature and the new password control.
		/// </summary>
		public override void ReportUserInput(EventArgs e)
		{
			// The confirmation picker is optional and does not affect whether Next is available.
			if (GetScreenSig().Length > 0 && ucNewPwdSignGen.Sig.Length > 0)
			{
				OnMinUserInputAvlbl(e);
			}
			else
			{
				OnMinUserInputNotAvlbl(e);
			}
		}

		protected override string GetDefaultScreenName()
		{
			return ASResourceProvider.GetInstance().GetString("AS_RES_ChangePasswordScreen");
		}

		protected override WndWebScreen CreateScreen(WizardState ws)
		{
			// Returning a ChangePwdScreen is what makes the casts in FillScreen and LoadFromScreen
			// hold.
			return new ChangePwdScreen();
		}

		/// <summary>
		/// The new password and its confirmation are both new password controls of the password
		/// item.
		/// </summary>
		protected override void FillScreen(WizardState ws, WndWebScreen sc)
		{
			base.FillScreen(ws, sc);
			ChangePwdScreen cps = (ChangePwdScreen)sc;
			// Clearing first keeps a repeated fill from adding the same controls twice.
			cps.NewPwdControls.Clear();
			if (ucNewPwdSignGen.Sig.Length > 0)
				cps.NewPwdControls.Add(new NewPwdControl("aditi_cspwd", ucNewPwdSignGen.Sig));
			if (ucConfirmPwdSignGen.Sig.Length > 0)
				cps.NewPwdControls.Add(new NewPwdControl("aditi_cspwd", ucConfirmPwdSignGen.Sig));
			// An existing true from the base fill is kept, and a password field is also recorded
			// when either new password control was added.
			sc.HasPwdFld = sc.HasPwdFld || cps.NewPwdControls.Count > 0;
		}

		protected override void LoadFromScreen(WndWebScreen sc)
		{
			base.LoadFromScreen(sc);
			ArrayList alNew = ((ChangePwdScreen)sc).NewPwdControls;
			// Entry 0 goes to the new password picker and entry 1 to the confirmation picker. The
			// count checks guard short lists, and any further entries are ignored.
			if (alNew.Count > 0)
				ucNewPwdSignGen.Sig = ((NewPwdControl)alNew[0]).NewPwdCtrlSig;
			if (alNew.Count > 1)
				ucConfirmPwdSignGen.Sig = ((NewPwdControl)alNew[1]).NewPwdCtrlSig;
		}

		protected override UCWizardSigCrosshair[] GetSignGens()
		{
			// The base pickers come first and the two pickers of this page are appended after
			// them.
			ArrayList al = new ArrayList(base.GetSignGens());
			al.Add(ucNewPwdSignGen);
			al.Add(ucConfirmPwdSignGen);
			return (UCWizardSigCrosshair[])al.ToArray(typeof(UCWizardSigCrosshair));
		}

		protected override TextBox GetSigTextBox(UCWizardSigCrosshair uc)
		{
			if (uc == ucNewPwdSignGen) return txtNewPwdSig;
			if (uc == ucConfirmPwdSignGen) return txtConfirmPwdSig;
			return base.GetSigTextBox(uc);
		}

		protected override UCWizardSigCrosshair GetSignGenOfLink(object oLink)
		{
			if (oLink == llNewPwdEdit) return ucNewPwdSignGen;
			if (oLink == llConfirmPwdEdit) return ucConfirmPwdSignGen;
			return base.GetSignGenOfLink(oLink);
		}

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
		/// Besides creating this page's controls, this re-applies this class's resources to
		/// inherited controls such as lblPwd and the submit picker, so their placement can differ
		/// from the logon page.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplWndChangePwdScreen));
			this.lblNewPwd = new System.Windows.Forms.Label();
			this.ucNewPwdSignGen = new GalmeTia.UCWizardSigCrosshair();
			this.txtNewPwdSig = new System.Windows.Forms.TextBox();
			this.llNewPwdEdit = new System.Windows.Forms.LinkLabel();
			this.lblConfirmPwd = new System.Windows.Forms.Label();
			this.ucConfirmPwdSignGen = new GalmeTia.UCWizardSigCrosshair();
			this.txtConfirmPwdSig = new System.Windows.Forms.TextBox();
			this.llConfirmPwdEdit = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// lblPwd
			// 
			resources.ApplyResources(this.lblPwd, "lblPwd");
			// 
			// lblScreen
			// 
			resources.ApplyResources(this.lblScreen, "lblScreen");
			// 
			// lblSubmit
			// 
			resources.ApplyResources(this.lblSubmit, "lblSubmit");
			// 
			// ucSubmitSignGen
			// 
			resources.ApplyResources(this.ucSubmitSignGen, "ucSubmitSignGen");
			// 
			// txtSubmitSig
			// 
			resources.ApplyResources(this.txtSubmitSig, "txtSubmitSig");
			// 
			// llSubmitEdit
			// 
			resources.ApplyResources(this.llSubmitEdit, "llSubmitEdit");
			// 
			// lblNewPwd
			// 
			resources.ApplyResources(this.lblNewPwd, "lblNewPwd");
			this.lblNewPwd.Name = "lblNewPwd";
			// 
			// ucNewPwdSignGen
			// 
			this.ucNewPwdSignGen.IncludeTitle = false;
			this.ucNewPwdSignGen.IncludeWinVisCheck = true;
			resources.ApplyResources(this.ucNewPwdSignGen, "ucNewPwdSignGen");
			this.ucNewPwdSignGen.Name = "ucNewPwdSignGen";
			this.ucNewPwdSignGen.SignatureType = "Window plus";
			this.ucNewPwdSignGen.SignatureChanged += new System.EventHandler(this.SignGen_SignatureChanged);
			// 
			// txtNewPwdSig
			// 
			resources.ApplyResources(this.txtNewPwdSig, "txtNewPwdSig");
			this.txtNewPwdSig.Name = "txtNewPwdSig";
			this.txtNewPwdSig.ReadOnly = true;
			// 
			// llNewPwdEdit
			// 
			resources.ApplyResources(this.llNewPwdEdit, "llNewPwdEdit");
			this.llNewPwdEdit.Name = "llNewPwdEdit";
			this.llNewPwdEdit.TabStop = true;
			this.llNewPwdEdit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EditLink_LinkClicked);
			// 
			// lblConfirmPwd
			// 
			resources.ApplyResources(this.lblConfirmPwd, "lblConfirmPwd");
			this.lblConfirmPwd.Name = "lblConfirmPwd";
			// 
			// ucConfirmPwdSignGen
			// 
			this.ucConfirmPwdSignGen.IncludeTitle = false;
			this.ucConfirmPwdSignGen.IncludeWinVisCheck = true;
			resources.ApplyResources(this.ucConfirmPwdSignGen, "ucConfirmPwdSignGen");
			this.ucConfirmPwdSignGen.Name = "ucConfirmPwdSignGen";
			this.ucConfirmPwdSignGen.SignatureType = "Window plus";
			this.ucConfirmPwdSignGen.SignatureChanged += new System.EventHandler(this.SignGen_SignatureChanged);
			// 
			// txtConfirmPwdSig
			// 
			resources.ApplyResources(this.txtConfirmPwdSig, "txtConfirmPwdSig");
			this.txtConfirmPwdSig.Name = "txtConfirmPwdSig";
			this.txtConfirmPwdSig.ReadOnly = true;
			// 
			// llConfirmPwdEdit
			// 
			resources.ApplyResources(this.llConfirmPwdEdit, "llConfirmPwdEdit");
			this.llConfirmPwdEdit.Name = "llConfirmPwdEdit";
			this.llConfirmPwdEdit.TabStop = true;
			this.llConfirmPwdEdit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EditLink_LinkClicked);
			// 
			// UCTmplWndChangePwdScreen
			// 
			this.Controls.Add(this.lblNewPwd);
			this.Controls.Add(this.ucNewPwdSignGen);
			this.Controls.Add(this.txtNewPwdSig);
			this.Controls.Add(this.llNewPwdEdit);
			this.Controls.Add(this.lblConfirmPwd);
			this.Controls.Add(this.ucConfirmPwdSignGen);
			this.Controls.Add(this.txtConfirmPwdSig);
			this.Controls.Add(this.llConfirmPwdEdit);
			this.Name = "UCTmplWndChangePwdScreen";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
