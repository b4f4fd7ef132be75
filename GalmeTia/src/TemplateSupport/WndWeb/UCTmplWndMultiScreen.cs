/*
 * Shows the identified screens in order, with Add and Edit buttons that only raise events for the
 * host to act on. RefreshPaneFromState and ClearPane fill the list box from the state's screen
 * list. ReflectPaneToState rebuilds that list in the displayed order and renumbers it. For logon,
 * a reinjection policy combo box is shown, and its choice is stored on the first screen only.
 */
using System;

using GalmeTia;
using GalmeTia.Wizard;
using static GalmeTia.Wizard.SsoSiteSimpleSupport;

namespace GalmeTia.TemplateSupport.WndWeb
{
	public class UCTmplWndMultiScreen : BasePaneSupport
	{
		// Button event handle
		public event System.EventHandler OnEditButtonClick = null;
		//
		// Button event handle
		//
		public event System.EventHandler OnAddBtnClick = null;

		private System.Windows.Forms.Button editButton;
		private System.Windows.Forms.GroupBox screenListGrpBox;
		private System.Windows.Forms.Label reinjectionPromptLbl;
		private InjectionPolicyComboBox reinjectPolicyComboBox;
		private System.Windows.Forms.Button addBtn;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private UCOrderedListBoxLong ucOrderedListBoxLong1;

		public UCTmplWndMultiScreen()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}


		public override void RefreshPaneFromState(GalmeTia.WizardState ws)
		{
			ucOrderedListBoxLong1.Clear();

			System.Collections.ArrayList alScrs = GetScreens(ws);
			// With no screens the method returns early and leaves the Edit button as it was.
			if (alScrs.Count < 1) return;

			AsLbiScreenObj ao = null;
			foreach (WndWebScreen wwScr in alScrs)
			{
				// Null entries in the state list are skipped and never shown.
				if (wwScr != null)
				{
					ao = new AsLbiScreenObj(wwScr.ScreenName);
					ao.Screen = wwScr;
					ucOrderedListBoxLong1.Items.Add(ao);
				}
				
			}

			editButton.Show();
			editButton.Enabled = false;
		}

		public override void ReflectPaneToState(GalmeTia.WizardState ws)
		{
			System.Collections.ArrayList alScrs = GetScreens(ws);
			// The state list is cleared and rebuilt from the list box, so any reordering there
			// becomes the saved order.
			alScrs.Clear();
			int index = 1;
			AsLbiScreenObj ao;
			WndWebScreen wwScn;
			foreach (AsLbiScreenObj item in ucOrderedListBoxLong1.Items)
			{
				ao = (AsLbiScreenObj)item;
				wwScn = (WndWebScreen)ao.Screen;
				wwScn.SequenceIndex = index;	
				
			    // With three screens, SequenceIndex runs 1, 2, 3, and only the third is marked
			    // last. For logon, screen 1 gets the combo selection and screens 2 and 3 get an
			    // empty policy.
			    if (ws.IsActionLogon())
				{
				    ((LoginScreen)wwScn).ReinjectPolicy = index == 1 ? reinjectPolicyComboBox.SelectedItem : "";
				}

				if (index == ucOrderedListBoxLong1.Items.Count)
				{
					wwScn.IsLastScreen = true;
				}else{
					wwScn.IsLastScreen = false;
				}
				alScrs.Add(wwScn);
				index += 1;
			}
			
			for (int i = 0; i < alScrs.Count; i++)
			{
				// Every screen is stamped with the current site's authentication ID on the way
				// out.
				WndWebScreen screen = (WndWebScreen)alScrs[i];
				// When exit the generic wizard, always make the authentication 
				// site ID correct.
				screen.ScreenAdtId = ws.CurrentSsoSite.AuthSvcAdtId;
			}
		}
		
		public override void ClearPane(GalmeTia.WizardState ws)
		{
			string strPrompt = "";
			string strType = "Do you want to identify another screen for ";

			System.Collections.ArrayList alScrs = GetScreens(ws);

			if (ws.IsActionChangePw())
			{
				strPrompt = "change password";
				strType = strType + strPrompt + " fields?";

				reinjectionPromptLbl.Hide();
				reinjectPolicyComboBox.Hide();
			}
			else if (ws.IsActionLogon())
			{
				strPrompt = "logon";
			    strType = strType + strPrompt + "?";

				// The policy combo is refreshed and reset to its first item each time a logon pane
				// is cleared.
				reinjectPolicyComboBox.Show();
                reinjectPolicyComboBox.RefreshView();
				reinjectPolicyComboBox.SelectedIndex = 0;

				reinjectionPromptLbl.Show();
			}
			else
			{
				strPrompt = "other tasks";
				strType = strType + strPrompt + "?";
				reinjectionPromptLbl.Hide();
				reinjectPolicyComboBox.Hide();
				editButton.Enabled = true;
				editButton.Visible = true;
			}

			ucOrderedListBoxLong1.Clear();

			// Populate display
			AsLbiScreenObj ao = null;
			foreach (WndWebScreen wwScr in alScrs)
			{
				ao = new AsLbiScreenObj(wwScr.ScreenName);
				ao.Screen = wwScr;
				ucOrderedListBoxLong1.Items.Add(ao);
			}

			// Outside the edit wizard the Edit button is hidden, overriding the "other tasks"
			// branch above.
			if (!ws.IsEditWizard())
			{
				this.editButton.Hide();
				this.editButton.Enabled = false;
			}
		}

		public override void ReportUserInput(System.EventArgs e)
		{
			// At least one listed screen counts as minimum input.
			if (ucOrderedListBoxLong1.Items.Count < 1)
			{
				OnMinUserInputNotAvlbl(e);
			}
			else
			{
				OnMinUserInputAvlbl(e);
			}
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

		private void editButton_Click(object sender, System.EventArgs e)
		{
			// Without a selection no event is raised. Otherwise the selected list position goes
			// out with the edit event.
			int index = this.ucOrderedListBoxLong1.SelectedIndex;
			if (index < 0) return;
			if (OnEditButtonClick != null)
				OnEditButtonClick(this, new MultScreenEventArgs(index, ActionType.edit));			
		}

		private void addBtn_Click(object sender, System.EventArgs e)
		{
			// screen added to the list
			if (OnAddBtnClick != null)
				OnAddBtnClick(this, new MultScreenEventArgs(ActionType.add));	
		}

		private void ListBoxIndexChanged(object sender, System.EventArgs e)
		{
			// Edit is enabled only while a listed screen is selected, and input is re-reported on
			// each selection change.
			if (this.ucOrderedListBoxLong1.Items.Count > 0 &&
				this.ucOrderedListBoxLong1.SelectedIndex != -1)
			{
				editButton.Enabled = true;
			}
			else
				editButton.Enabled = false;
			
			ReportUserInput(e);
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ucOrderedListBoxLong1 = new UCOrderedListBoxLong();
			this.editButton = new System.Windows.Forms.Button();
			this.screenListGrpBox = new System.Windows.Forms.GroupBox();
			this.addBtn = new System.Windows.Forms.Button();
			this.reinjectionPromptLbl = new System.Windows.Forms.Label();
			this.reinjectPolicyComboBox = new InjectionPolicyComboBox();
			this.screenListGrpBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// ucOrderedListBoxLong1
			// 
			this.ucOrderedListBoxLong1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ucOrderedListBoxLong1.DisplayMember = "DisplayString";
			this.ucOrderedListBoxLong1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ucOrderedListBoxLong1.Location = new System.Drawing.Point(9, 14);
			this.ucOrderedListBoxLong1.Name = "ucOrderedListBoxLong1";
			this.ucOrderedListBoxLong1.SelectedIndex = -1;
			this.ucOrderedListBoxLong1.Size = new System.Drawing.Size(279, 87);
			this.ucOrderedListBoxLong1.TabIndex = 0;
			this.ucOrderedListBoxLong1.OnListboxIndexChanged += new System.EventHandler(this.ListBoxIndexChanged);
			// 
			// editButton
			// 
			this.editButton.Enabled = false;
			this.editButton.ForeColor = System.Drawing.SystemColors.ControlText;
			this.editButton.Location = new System.Drawing.Point(197, 76);
			this.editButton.Name = "editButton";
			this.editButton.Size = new System.Drawing.Size(85, 24);
			this.editButton.TabIndex = 2;
			this.editButton.Text = "Edit";
			this.editButton.UseVisualStyleBackColor = true;
			this.editButton.Click += new System.EventHandler(this.editButton_Click);
			// 
			// screenListGrpBox
			// 
			this.screenListGrpBox.Controls.Add(this.addBtn);
			this.screenListGrpBox.Controls.Add(this.editButton);
			this.screenListGrpBox.Controls.Add(this.ucOrderedListBoxLong1);
			this.screenListGrpBox.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.screenListGrpBox.Location = new System.Drawing.Point(49, 1);
			this.screenListGrpBox.Name = "screenListGrpBox";
			this.screenListGrpBox.Size = new System.Drawing.Size(299, 107);
			this.screenListGrpBox.TabIndex = 6;
			this.screenListGrpBox.TabStop = false;
			this.screenListGrpBox.Text = "Screens identified";
			// 
			// addBtn
			// 
			this.addBtn.ForeColor = System.Drawing.SystemColors.ControlText;
			this.addBtn.Location = new System.Drawing.Point(15, 76);
			this.addBtn.Name = "addBtn";
			this.addBtn.Size = new System.Drawing.Size(85, 24);
			this.addBtn.TabIndex = 3;
			this.addBtn.Text = "Add";
			this.addBtn.UseVisualStyleBackColor = true;
			this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
			// 
			// reinjectionPromptLbl
			// 
			this.reinjectionPromptLbl.Location = new System.Drawing.Point(46, 134);
			this.reinjectionPromptLbl.Name = "reinjectionPromptLbl";
			this.reinjectionPromptLbl.Size = new System.Drawing.Size(344, 28);
			this.reinjectionPromptLbl.TabIndex = 7;
			this.reinjectionPromptLbl.Text = "The same logon screen may appear again after logoff. Select an auto-fill option f" +
				"or the same logon screen for subsequent logons.";
			// 
			// reinjectPolicyComboBox
			// 
			this.reinjectPolicyComboBox.DefaultItem = "";
			this.reinjectPolicyComboBox.Location = new System.Drawing.Point(49, 162);
			this.reinjectPolicyComboBox.Name = "reinjectPolicyComboBox";
			this.reinjectPolicyComboBox.SelectedIndex = -1;
			this.reinjectPolicyComboBox.SelectedItem = "";
			this.reinjectPolicyComboBox.Size = new System.Drawing.Size(129, 21);
			this.reinjectPolicyComboBox.TabIndex = 8;
			// 
			// UCTmplWndMultiScreen
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.reinjectPolicyComboBox);
			this.Controls.Add(this.reinjectionPromptLbl);
			this.Controls.Add(this.screenListGrpBox);
			this.Name = "UCTmplWndMultiScreen";
			this.Size = new System.Drawing.Size(436, 240);
			this.screenListGrpBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
