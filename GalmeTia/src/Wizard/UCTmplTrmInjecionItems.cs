using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia.Wizard
{
	/// <summary>
	/// Wizard page holding the ordered keystrokes and prompts sent at terminal login; the wizard
	/// can move on only while the list has at least one item.
	/// </summary>
	public class UCTmplTrmInjecionItems : GalmeTia.BasePaneSupport
	{
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private UCTmplTrmInjItemSelector ucTmplTrmInjItemSelector1;

        private System.ComponentModel.IContainer components;
        public UCTmplTrmInjecionItems()
		{
			InitializeComponent();

            // Start empty; the default login sequence is added only by ClearPane.
            ucTmplTrmInjItemSelector1.Clear();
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplTrmInjecionItems));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ucTmplTrmInjItemSelector1 = new GalmeTia.Wizard.UCTmplTrmInjItemSelector();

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
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ucTmplTrmInjItemSelector1
            // 
            resources.ApplyResources(this.ucTmplTrmInjItemSelector1, "ucTmplTrmInjItemSelector1");
            this.ucTmplTrmInjItemSelector1.Name = "ucTmplTrmInjItemSelector1";
            this.ucTmplTrmInjItemSelector1.CountChanged += new System.EventHandler(this.ucTmplTrmInjItemSelector1_CountChanged);
            // 
            // UCTmplTrmInjecionItems
            // 
            this.Controls.Add(this.ucTmplTrmInjItemSelector1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "UCTmplTrmInjecionItems";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
				
		/// <summary>
		/// Transfer pane data onto passed WizardState object.
		/// </summary>
		public override void ReflectPaneToState (WizardState ws)
		{
			// Get the screen currently being assembled by the Wizard
			TrmLoginScreen scr = (TrmLoginScreen) GetCurrTrmScreen (ws);

			if (scr == null)
				return;

			// Clear screen's list of allinjectables
			scr.InjectionItems.Clear();

			// Copy contents of user selection listview onto internal 
			// structure of current screen
			foreach (AsListBoxItem lbi in ucTmplTrmInjItemSelector1.Items)
			{
				// Items are added in list order, so the screen keeps the sequence shown to the
				// user.
				scr.InjectionItems.Add (lbi);
			}
		}




		/// <summary>
		/// Initialize user credential selection screen from wizard state
		/// </summary>
		public override void RefreshPaneFromState(WizardState ws)
		{
			// Filling from an existing screen; ClearPane sets this back to false.
			UseExistingScreen = true;


			// Get the screen currently being assembled by the Wizard
			TrmLoginScreen scr = (TrmLoginScreen) GetCurrTrmScreen (ws);

			if (scr == null)
				return;

			// Empty first so revisiting the page does not append the stored items a second time.
			ucTmplTrmInjItemSelector1.Items.Clear();

			foreach (AsListBoxItem lbi in scr.InjectionItems) 
			{
				ucTmplTrmInjItemSelector1.Items.Add(lbi);
			}

			ucTmplTrmInjItemSelector1.ClearTargetSelection();
			ucTmplTrmInjItemSelector1.Refresh();
		}


		/// <summary>
		/// Empty the contents of our dynamic list box, and add in our 
		/// "constant" items, those that "ought" to be injected.
		/// </summary>
		public override void ClearPane(WizardState ws)
		{

			// We are deleting the existing screen, so we need to set our 
			// internal state variable accordingly.
			UseExistingScreen = false;

			// Empty first so the six defaults are not added after earlier items.
			ucTmplTrmInjItemSelector1.Clear();

			// Default injectable items are login, <user>, CR, password, 
			// <credential>, CR. Enter these now.
			// They can add and edit those later on

			ucTmplTrmInjItemSelector1.Items.Add (
				AsLbiFactory.CreateListBoxItem(
							AsListBoxItem.ItemType.WaitForPrompt, 
							ASResourceProvider.GetInstance().GetString("AS_RES_Login")
				)
			);

			// The user-name item sits between the login prompt and Enter; the password item
			// follows the same pattern.
			ucTmplTrmInjItemSelector1.Items.Add (
				AsLbiFactory.CreateListBoxItem(
					AsListBoxItem.ItemType.AditID,
					"aditi_ciuser"
					)
				);

			ucTmplTrmInjItemSelector1.Items.Add (
				AsLbiFactory.CreateListBoxItem(
					AsListBoxItem.ItemType.CtrlChar,
					"Enter"
				)
				);



			ucTmplTrmInjItemSelector1.Items.Add (
				AsLbiFactory.CreateListBoxItem(
					AsListBoxItem.ItemType.WaitForPrompt,
					ASResourceProvider.GetInstance().GetString("AS_RES_Password")
				)
				);

			ucTmplTrmInjItemSelector1.Items.Add (
				AsLbiFactory.CreateListBoxItem(
					AsListBoxItem.ItemType.AditID,
					"aditi_cspwd"
				)
				);

			ucTmplTrmInjItemSelector1.Items.Add (
				AsLbiFactory.CreateListBoxItem(
					AsListBoxItem.ItemType.CtrlChar,
					"Enter"
				)
				);

			ucTmplTrmInjItemSelector1.Refresh();
		}


		public override void ReportUserInput (System.EventArgs e)
		{
			// An empty list blocks the next step, since there would be nothing to send.
			if (ucTmplTrmInjItemSelector1.Items.Count > 0)
				OnMinUserInputAvlbl(e);
			else
				OnMinUserInputNotAvlbl(e);
		}


		/// <summary>
		/// Re-evaluated on every add or remove so the next-step state follows the list.
		/// </summary>
		private void ucTmplTrmInjItemSelector1_CountChanged(object sender, System.EventArgs e)
		{
			ReportUserInput(e);
		}

		


		/// <summary>
		/// Returns the most recently added screen, which is the one being built; with no screens it
		/// logs and returns null.
		/// </summary>
		private TermHostBasedScreen GetCurrTrmScreen (WizardState ws) 
		{
			// Get the screens currently being assembled by the Wizard
			ArrayList screens = GetScreens(ws);

			TermHostBasedScreen scr = null;

			if (screens.Count < 1) 
			{
				LogUtils.Log.Write (LogUtils.Log.ll_low,
					"Screen not found when one was expected");
			}
			else
			{
				scr = (TermHostBasedScreen) screens[screens.Count-1];
			}

			return scr;
		}

		private void label2_Click(object sender, System.EventArgs e)
		{
		
		}

    }
}
