using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia.Wizard
{
	/// <summary>
	/// Wizard page holding the ordered prompts and keystrokes sent to change the password of a
	/// terminal application; besides the logon items it offers the new (random) password.
	/// </summary>
	public class UCTmplTrmChPwdInjecionItems : GalmeTia.BasePaneSupport
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private UCTmplTrmChPwdInjItemSelector ucTmplTrmChPwdInjItemSelector1;
		private System.ComponentModel.IContainer components = null;

		public UCTmplTrmChPwdInjecionItems()
		{
			InitializeComponent();
			ucTmplTrmChPwdInjItemSelector1.Clear();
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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplTrmChPwdInjecionItems));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.ucTmplTrmChPwdInjItemSelector1 = new GalmeTia.Wizard.UCTmplTrmChPwdInjItemSelector();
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
			// ucTmplTrmChPwdInjItemSelector1
			// 
			resources.ApplyResources(this.ucTmplTrmChPwdInjItemSelector1, "ucTmplTrmChPwdInjItemSelector1");
			this.ucTmplTrmChPwdInjItemSelector1.Name = "ucTmplTrmChPwdInjItemSelector1";
			this.ucTmplTrmChPwdInjItemSelector1.CountChanged += new System.EventHandler(this.ucTmplTrmChPwdInjItemSelector1_CountChanged);
			// 
			// UCTmplTrmChPwdInjecionItems
			// 
			this.Controls.Add(this.ucTmplTrmChPwdInjItemSelector1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "UCTmplTrmChPwdInjecionItems";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Replaces the injection items of the current change password screen with the list, in
		/// its order.
		/// </summary>
		public override void ReflectPaneToState(WizardState ws)
		{
			TermHostBasedScreen scr = GetCurrTrmScreen(ws);
			if (scr == null)
			{
				return;
			}
			scr.InjectionItems.Clear();
			foreach (AsListBoxItem lbi in ucTmplTrmChPwdInjItemSelector1.Items)
			{
				scr.InjectionItems.Add(lbi);
			}
		}

		public override void RefreshPaneFromState(WizardState ws)
		{
			UseExistingScreen = true;
			ucTmplTrmChPwdInjItemSelector1.Items.Clear();
			TermHostBasedScreen scr = GetCurrTrmScreen(ws);
			if (scr != null)
			{
				foreach (AsListBoxItem lbi in scr.InjectionItems)
				{
					ucTmplTrmChPwdInjItemSelector1.Items.Add(lbi);
				}
			}
			ucTmplTrmChPwdInjItemSelector1.ClearTargetSelection();
			ucTmplTrmChPwdInjItemSelector1.Refresh();
			ReportUserInput(null);
		}

		/// <summary>
		/// Default items: wait for the password prompt, current password, Enter, then the new
		/// password twice, each followed by Enter.
		/// </summary>
		public override void ClearPane(WizardState ws)
		{
			UseExistingScreen = false;
			ucTmplTrmChPwdInjItemSelector1.Clear();
			AsListBoxItem.ItemType[] types = {
				AsListBoxItem.ItemType.WaitForPrompt, AsListBoxItem.ItemType.AditID, AsListBoxItem.ItemType.CtrlChar,
				AsListBoxItem.ItemType.RndAditID, AsListBoxItem.ItemType.CtrlChar,
				AsListBoxItem.ItemType.RndAditID, AsListBoxItem.ItemType.CtrlChar };
			string[] values = { ASResourceProvider.GetInstance().GetString("AS_RES_Password"), "aditi_cspwd", "Enter",
				"aditi_cspwd", "Enter", "aditi_cspwd", "Enter" };
			for (int i = 0; i < types.Length; i++)
			{
				ucTmplTrmChPwdInjItemSelector1.Items.Add(AsLbiFactory.CreateListBoxItem(types[i], values[i]));
			}
			ucTmplTrmChPwdInjItemSelector1.Refresh();
			ReportUserInput(null);
		}

		public override void ReportUserInput(EventArgs e)
		{
			if (ucTmplTrmChPwdInjItemSelector1.Items.Count > 0)
				OnMinUserInputAvlbl(e);
			else
				OnMinUserInputNotAvlbl(e);
		}

		private void ucTmplTrmChPwdInjItemSelector1_CountChanged(object sender, EventArgs e)
		{
			ReportUserInput(e);
		}

		/// <summary>
		/// The screen being captured is the last one of the task; null when there is none.
		/// </summary>
		private TermHostBasedScreen GetCurrTrmScreen(WizardState ws)
		{
			ArrayList screens = GetScreens(ws);
			if (screens == null || screens.Count < 1)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Screen not found when one was expected");
				return null;
			}
			return (TermHostBasedScreen)screens[screens.Count - 1];
		}
	}
}
