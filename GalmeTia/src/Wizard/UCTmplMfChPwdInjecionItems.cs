namespace GalmeTia.Wizard
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Wizard page that edits the ordered injection list of the change password screen being
	/// captured for a mainframe application; besides the logon items it offers the new (random)
	/// password.
	/// </summary>
	public class UCTmplMfChPwdInjecionItems : BasePaneSupport
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private UCTmplMfChPwdInjItemSelector ucMfChPwdInjItemSelector1;
		private System.ComponentModel.IContainer components = null;

		public UCTmplMfChPwdInjecionItems()
		{
			InitializeComponent();
			ucMfChPwdInjItemSelector1.Clear();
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
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplMfChPwdInjecionItems));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.ucMfChPwdInjItemSelector1 = new GalmeTia.Wizard.UCTmplMfChPwdInjItemSelector();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// ucMfChPwdInjItemSelector1
			// 
			resources.ApplyResources(this.ucMfChPwdInjItemSelector1, "ucMfChPwdInjItemSelector1");
			this.ucMfChPwdInjItemSelector1.Name = "ucMfChPwdInjItemSelector1";
			this.ucMfChPwdInjItemSelector1.CountChanged += new System.EventHandler(this.ucMfChPwdInjItemSelector1_CountChanged);
			// 
			// UCTmplMfChPwdInjecionItems
			// 
			this.Controls.Add(this.ucMfChPwdInjItemSelector1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "UCTmplMfChPwdInjecionItems";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Replaces the injection items of the current change password screen with the list, in
		/// its order.
		/// </summary>
		public override void ReflectPaneToState(WizardState ws)
		{
			MFHostBasedScreen screen = GetCurrScreen(ws);
			if (screen == null)
			{
				return;
			}
			screen.InjectionItems.Clear();
			foreach (AsListBoxItem item in ucMfChPwdInjItemSelector1.Items)
			{
				screen.InjectionItems.Add(item);
			}
		}

		public override void RefreshPaneFromState(WizardState ws)
		{
			UseExistingScreen = true;
			ucMfChPwdInjItemSelector1.Items.Clear();
			MFHostBasedScreen screen = GetCurrScreen(ws);
			if (screen != null)
			{
				foreach (AsListBoxItem item in screen.InjectionItems)
				{
					ucMfChPwdInjItemSelector1.Items.Add(item);
				}
			}
			ucMfChPwdInjItemSelector1.ClearTargetSelection();
			ucMfChPwdInjItemSelector1.Refresh();
			ReportUserInput(null);
		}

		/// <summary>
		/// Default sequence: user ID, Tab, current password, Tab, new password, Tab, new password
		/// again, Enter.
		/// </summary>
		public override void ClearPane(WizardState ws)
		{
			UseExistingScreen = false;
			ucMfChPwdInjItemSelector1.Clear();
			AsListBoxItem.ItemType[] types = {
				AsListBoxItem.ItemType.AditID, AsListBoxItem.ItemType.CtrlChar,
				AsListBoxItem.ItemType.AditID, AsListBoxItem.ItemType.CtrlChar,
				AsListBoxItem.ItemType.RndAditID, AsListBoxItem.ItemType.CtrlChar,
				AsListBoxItem.ItemType.RndAditID, AsListBoxItem.ItemType.CtrlChar };
			string[] values = { "aditi_ciuser", "Tab", "aditi_cspwd", "Tab", "aditi_cspwd", "Tab", "aditi_cspwd", "Enter" };
			for (int i = 0; i < types.Length; i++)
			{
				ucMfChPwdInjItemSelector1.Items.Add(AsLbiFactory.CreateListBoxItem(types[i], values[i]));
			}
			ucMfChPwdInjItemSelector1.Refresh();
			ReportUserInput(null);
		}

		public override void ReportUserInput(EventArgs e)
		{
			if (ucMfChPwdInjItemSelector1.Items.Count > 0)
			{
				OnMinUserInputAvlbl(e);
			}
			else
			{
				OnMinUserInputNotAvlbl(e);
			}
		}

		private void ucMfChPwdInjItemSelector1_CountChanged(object sender, EventArgs e)
		{
			ReportUserInput(e);
		}

		/// <summary>
		/// The screen being captured is the last one of the task; null when there is none.
		/// </summary>
		private MFHostBasedScreen GetCurrScreen(WizardState ws)
		{
			ArrayList screens = GetScreens(ws);
			if (screens == null || screens.Count < 1)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Screen not found when one was expected");
				return null;
			}
			return (MFHostBasedScreen)screens[screens.Count - 1];
		}
	}
}
