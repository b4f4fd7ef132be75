/*
 * A wizard pane for building the ordered list of items typed into a login screen, plus optional
 * maximum lengths for the user name, password and third field. RefreshPaneFromState loads the
 * stored items of the screen into the selector. ReflectPaneToState writes the selector's items
 * back and sets the screen's Adt_id through DecideAdtId, based on which profile fields are
 * present. ClearPane seeds a default sequence and shows the length boxes only for sites whose app
 * type is not OD. Each change in the selector's item count runs ReportUserInput, which tells the
 * wizard whether enough input exists.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalmeTia.Wizard
{
	public class UCTmplODInjecionItems : GalmeTia.BasePaneSupport
	{
		private System.Windows.Forms.Label label1;
		private UCTmplODInjItemSelector ucMfInjItemSelector1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		protected System.Windows.Forms.GroupBox advStngsGrpBx;
		/// <summary>
		/// These three boxes feed MaxLength in ReflectPaneToState; they hold values only after
		/// ClearPane has run its non-OD branch.
		/// </summary>
		protected UCLengthComboBox pwdLengthComboBox;
		protected UCLengthComboBox thirdFieldLengthComboBox;
		protected UCLengthComboBox unameLengthComboBox;
		protected System.Windows.Forms.Label maxLgthLbl;
		protected System.Windows.Forms.Label thirdFldLengthLbl;
		protected System.Windows.Forms.Label pwdLengthLbl;
		protected System.Windows.Forms.Label unameLengthLbl;
	
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public UCTmplODInjecionItems()
		{
			InitializeComponent();
			// The pane starts with an empty selector; the default sequence comes later, from
			// ClearPane.
			this.ucMfInjItemSelector1.Clear();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplODInjecionItems));
			this.label1 = new System.Windows.Forms.Label();
			this.ucMfInjItemSelector1 = new UCTmplODInjItemSelector();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.advStngsGrpBx = new System.Windows.Forms.GroupBox();
			this.pwdLengthComboBox = new UCLengthComboBox();
			this.thirdFieldLengthComboBox = new UCLengthComboBox();
			this.unameLengthComboBox = new UCLengthComboBox();
			this.maxLgthLbl = new System.Windows.Forms.Label();
			this.thirdFldLengthLbl = new System.Windows.Forms.Label();
			this.pwdLengthLbl = new System.Windows.Forms.Label();
			this.unameLengthLbl = new System.Windows.Forms.Label();
			this.advStngsGrpBx.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// ucMfInjItemSelector1
			// 
			resources.ApplyResources(this.ucMfInjItemSelector1, "ucMfInjItemSelector1");
			this.ucMfInjItemSelector1.Name = "ucMfInjItemSelector1";
			this.ucMfInjItemSelector1.CountChanged += new System.EventHandler(this.ucMfInjItemSelector1_CountChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// advStngsGrpBx
			// 
			this.advStngsGrpBx.Controls.Add(this.pwdLengthComboBox);
			this.advStngsGrpBx.Controls.Add(this.thirdFieldLengthComboBox);
			this.advStngsGrpBx.Controls.Add(this.unameLengthComboBox);
			this.advStngsGrpBx.Controls.Add(this.maxLgthLbl);
			this.advStngsGrpBx.Controls.Add(this.thirdFldLengthLbl);
			this.advStngsGrpBx.Controls.Add(this.pwdLengthLbl);
			this.advStngsGrpBx.Controls.Add(this.unameLengthLbl);
			this.advStngsGrpBx.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			resources.ApplyResources(this.advStngsGrpBx, "advStngsGrpBx");
			this.advStngsGrpBx.Name = "advStngsGrpBx";
			this.advStngsGrpBx.TabStop = false;
			// 
			// pwdLengthComboBox
			// 
			this.pwdLengthComboBox.DefaultItem = "";
			resources.ApplyResources(this.pwdLengthComboBox, "pwdLengthComboBox");
			this.pwdLengthComboBox.Name = "pwdLengthComboBox";
			this.pwdLengthComboBox.SelectedIndex = -1;
			this.pwdLengthComboBox.SelectedItem = "";
			// 
			// thirdFieldLengthComboBox
			// 
			this.thirdFieldLengthComboBox.DefaultItem = "";
			resources.ApplyResources(this.thirdFieldLengthComboBox, "thirdFieldLengthComboBox");
			this.thirdFieldLengthComboBox.Name = "thirdFieldLengthComboBox";
			this.thirdFieldLengthComboBox.SelectedIndex = -1;
			this.thirdFieldLengthComboBox.SelectedItem = "";
			// 
			// unameLengthComboBox
			// 
			this.unameLengthComboBox.DefaultItem = "";
			resources.ApplyResources(this.unameLengthComboBox, "unameLengthComboBox");
			this.unameLengthComboBox.Name = "unameLengthComboBox";
			this.unameLengthComboBox.SelectedIndex = -1;
			this.unameLengthComboBox.SelectedItem = "";
			// 
			// maxLgthLbl
			// 
			this.maxLgthLbl.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.maxLgthLbl, "maxLgthLbl");
			this.maxLgthLbl.Name = "maxLgthLbl";
			// 
			// thirdFldLengthLbl
			// 
			resources.ApplyResources(this.thirdFldLengthLbl, "thirdFldLengthLbl");
			this.thirdFldLengthLbl.ForeColor = System.Drawing.SystemColors.ControlText;
			this.thirdFldLengthLbl.Name = "thirdFldLengthLbl";
			// 
			// pwdLengthLbl
			// 
			resources.ApplyResources(this.pwdLengthLbl, "pwdLengthLbl");
			this.pwdLengthLbl.ForeColor = System.Drawing.SystemColors.ControlText;
			this.pwdLengthLbl.Name = "pwdLengthLbl";
			// 
			// unameLengthLbl
			// 
			this.unameLengthLbl.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.unameLengthLbl, "unameLengthLbl");
			this.unameLengthLbl.Name = "unameLengthLbl";
			// 
			// UCTmplODInjecionItems
			// 
			this.Controls.Add(this.ucMfInjItemSelector1);
			this.Controls.Add(this.advStngsGrpBx);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "UCTmplODInjecionItems";
			resources.ApplyResources(this, "$this");
			this.advStngsGrpBx.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public override void ReflectPaneToState(WizardState ws)
		{
			// Only the last login screen in the list is read and written.
			ArrayList al= ws.CurrentSsoSite.OwnerDrawnScreens.ODLoginScreens;
			OdLoginScreen oll=null;
			// With no login screens, oll stays null, so the method returns before changing
			// anything.
			if(al.Count>=1)
			{
				oll =(OdLoginScreen)( al[al.Count-1]);
			}

			// The stored items are rebuilt from the selector on every call, so the saved sequence
			// always matches the selector's order.
			if(oll==null)
				return;
			oll.InjectionItems.Clear();

			// A flag is set when its field appears; a length other than the Unlimited entry is kept
			// as the field's maximum length.
			bool isSecondKeyDefaultProfileFieldFound = false;
			bool isUserNameProfileFieldFound = false;
			bool isPasswordProfileFieldFound = false;

			foreach(AsListBoxItem mlbi in ucMfInjItemSelector1.Items)
			{
				oll.InjectionItems.Add(mlbi);

				if(mlbi.Type.Equals(AsListBoxItem.ItemType.AditID))
				{

					// The user name and password items are matched by their exact value string.
					// The third field is matched by suffix, so any value ending in "secondkey"
					// counts.
					if(mlbi.ValueString.Equals("aditi_ciuser"))
					{
						// When the box shows the Unlimited entry, MaxLength is left as it already
						// was on the item, not cleared.
						if(!unameLengthComboBox.SelectedItem.Equals(ASResourceProvider.GetInstance().GetString("AS_RES_Unlimited")))
						{
							((AsLbiAditID)mlbi).MaxLength=unameLengthComboBox.SelectedItem;
						}
						isUserNameProfileFieldFound=true;
					}
					else if(mlbi.ValueString.Equals("aditi_cspwd"))
					{
						if(!pwdLengthComboBox.SelectedItem.Equals(ASResourceProvider.GetInstance().GetString("AS_RES_Unlimited")))
						{
							((AsLbiAditID)mlbi).MaxLength=pwdLengthComboBox.SelectedItem;
						}
						isPasswordProfileFieldFound=true;
					}
					else if(mlbi.ValueString.EndsWith("secondkey"))
					{
						if(!thirdFieldLengthComboBox.SelectedItem.Equals(ASResourceProvider.GetInstance().GetString("AS_RES_Unlimited")))
						{
							((AsLbiAditID)mlbi).MaxLength=thirdFieldLengthComboBox.SelectedItem;
						}
						isSecondKeyDefaultProfileFieldFound=true;
					}
				}

			}
			// For example, an empty selector leaves all three flags false and gives "adt_cspwd".
			// User name and password without a third field give "adt_ciuser_cspwd".
			oll.Adt_id= DecideAdtId(isUserNameProfileFieldFound,isPasswordProfileFieldFound,isSecondKeyDefaultProfileFieldFound);
		}

		/// <summary>
		/// The checks run in a fixed order, so a missing user name field yields "adt_cspwd"
		/// whatever the other flags are. The third flag counts only when the first two are true.
		/// For example, (true, false, true) gives "adt_ciuser" and (true, true, false) gives
		/// "adt_ciuser_cspwd".
		/// </summary>
		public static string DecideAdtId(bool ciuser, bool cspwd, bool cisecondkey)
		{
			if(!ciuser)
				return "adt_cspwd";
			if(!cspwd)
				return "adt_ciuser";

			if(!cisecondkey)
				return "adt_ciuser_cspwd";

			return "adt_ciuser_cisecondkey_cspwd";
		}

		public override void RefreshPaneFromState(WizardState ws)
		{
			ArrayList al= ws.CurrentSsoSite.OwnerDrawnScreens.ODLoginScreens;
			OdLoginScreen oll =null;
			if(al.Count>=1)
			{
				oll =(OdLoginScreen)( al[al.Count-1]);
			}
			
			// The selector is emptied even when no screen exists, so it then shows no items.
			this.ucMfInjItemSelector1.Items.Clear();
			if(oll!=null)
			foreach(AsListBoxItem aslbi in oll.InjectionItems)
			{
				this.ucMfInjItemSelector1.Items.Add(aslbi);
			}
			// The selection is cleared after reloading, so nothing stays selected from an earlier
			// state.
			this.ucMfInjItemSelector1.ClearTargetSelection();
			this.ucMfInjItemSelector1.Refresh();
		}

		public override void ClearPane(WizardState ws)
		{
			ucMfInjItemSelector1.Clear();
			// Default sequence: user name, tab, password, enter.
			ucMfInjItemSelector1.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.AditID,"aditi_ciuser"));
			ucMfInjItemSelector1.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.OdCtrlChar,"tab,1"));
			ucMfInjItemSelector1.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.AditID,"aditi_cspwd"));
			ucMfInjItemSelector1.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.OdCtrlChar,"enter,1"));
			ucMfInjItemSelector1.Refresh();

			// On the OD branch the group box is only hidden; the combo boxes keep whatever
			// selection they had.
			if(ws.CurrentSsoSite.IsAppTypeOD() ) 
			{
				
				this.advStngsGrpBx.Hide();
			}
			else
			{
				this.advStngsGrpBx.Show();

				// The lists are refreshed before index 0 is selected so that entry exists.
				unameLengthComboBox.RefreshView();
				pwdLengthComboBox.RefreshView();
				thirdFieldLengthComboBox.RefreshView();

				unameLengthComboBox.SelectedIndex=0;
				pwdLengthComboBox.SelectedIndex=0;
				thirdFieldLengthComboBox.SelectedIndex=0;


			}
		}

		/// <summary>
		/// This handler is wired in InitializeComponent, so loading, clearing and editing items all
		/// re-check the minimum input.
		/// </summary>
		private void ucMfInjItemSelector1_CountChanged(object sender, System.EventArgs e)
		{
			ReportUserInput(e);
		}

		public override void  ReportUserInput(EventArgs e)
		{
			// A single item is enough to count as minimum input.
			if(ucMfInjItemSelector1.Items.Count>0)
			{				
				this.OnMinUserInputAvlbl(e);			
			}
			else
			{
				this.OnMinUserInputNotAvlbl(e);
			}
		}
	}
}
