/*
 * A wizard pane that edits the ordered injection items (identifier items and control characters)
 * of the most recent screen of the current site, plus three maximum-length choices for the user,
 * password and third-field identifiers. RefreshPaneFromState copies the screen's items into the
 * selector and sets each combo box from the matching item's MaxLength. ReflectPaneToState rebuilds
 * the screen's list from the selector and writes each combo box choice back into the matching
 * item. ClearPane loads a default user, Tab, password, Enter sequence. Each change in item count
 * runs ReportUserInput, which tells the wizard whether the pane has enough input.
 */
namespace GalmeTia.Wizard
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class UCTmplMfInjecionItems : BasePaneSupport
	{
		private System.Windows.Forms.Label label1;
		private UCTmplMfInjItemSelector ucMfInjItemSelector1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Each length combo box serves one kind of identifier item, and its "Unlimited" entry
		/// stands for an empty MaxLength.
		/// </summary>
		protected UCLengthComboBox unameLengthComboBox;
		protected UCLengthComboBox thirdFieldLengthComboBox;
		protected UCLengthComboBox pwdLengthComboBox;
		protected System.Windows.Forms.Label maxLgthLbl;
		protected System.Windows.Forms.Label unameLengthLbl;
		protected System.Windows.Forms.Label pwdLengthLbl;
		protected System.Windows.Forms.Label thirdFldLengthLbl;
		protected System.Windows.Forms.GroupBox advStngsGrpBx;
		private System.ComponentModel.IContainer components = null;

		public UCTmplMfInjecionItems()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
 
			// The selector starts empty until ClearPane or RefreshPaneFromState fills it.
			ucMfInjItemSelector1.Clear();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplMfInjecionItems));
			this.label1 = new System.Windows.Forms.Label();
			this.ucMfInjItemSelector1 = new GalmeTia.Wizard.UCTmplMfInjItemSelector();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.unameLengthComboBox = new GalmeTia.Wizard.UCLengthComboBox();
			this.thirdFieldLengthComboBox = new GalmeTia.Wizard.UCLengthComboBox();
			this.pwdLengthComboBox = new GalmeTia.Wizard.UCLengthComboBox();
			this.maxLgthLbl = new System.Windows.Forms.Label();
			this.unameLengthLbl = new System.Windows.Forms.Label();
			this.pwdLengthLbl = new System.Windows.Forms.Label();
			this.thirdFldLengthLbl = new System.Windows.Forms.Label();
			this.advStngsGrpBx = new System.Windows.Forms.GroupBox();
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
			// unameLengthComboBox
			// 
			this.unameLengthComboBox.DefaultItem = "";
			this.unameLengthComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.unameLengthComboBox, "unameLengthComboBox");
			this.unameLengthComboBox.Name = "unameLengthComboBox";
			this.unameLengthComboBox.SelectedItem = "";
			// 
			// thirdFieldLengthComboBox
			// 
			this.thirdFieldLengthComboBox.DefaultItem = "";
			this.thirdFieldLengthComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.thirdFieldLengthComboBox, "thirdFieldLengthComboBox");
			this.thirdFieldLengthComboBox.Name = "thirdFieldLengthComboBox";
			this.thirdFieldLengthComboBox.SelectedItem = "";
			// 
			// pwdLengthComboBox
			// 
			this.pwdLengthComboBox.DefaultItem = "";
			this.pwdLengthComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.pwdLengthComboBox, "pwdLengthComboBox");
			this.pwdLengthComboBox.Name = "pwdLengthComboBox";
			this.pwdLengthComboBox.SelectedItem = "";
			// 
			// maxLgthLbl
			// 
			resources.ApplyResources(this.maxLgthLbl, "maxLgthLbl");
			this.maxLgthLbl.ForeColor = System.Drawing.SystemColors.ControlText;
			this.maxLgthLbl.Name = "maxLgthLbl";
			// 
			// unameLengthLbl
			// 
			resources.ApplyResources(this.unameLengthLbl, "unameLengthLbl");
			this.unameLengthLbl.ForeColor = System.Drawing.SystemColors.ControlText;
			this.unameLengthLbl.Name = "unameLengthLbl";
			// 
			// pwdLengthLbl
			// 
			resources.ApplyResources(this.pwdLengthLbl, "pwdLengthLbl");
			this.pwdLengthLbl.ForeColor = System.Drawing.SystemColors.ControlText;
			this.pwdLengthLbl.Name = "pwdLengthLbl";
			// 
			// thirdFldLengthLbl
			// 
			resources.ApplyResources(this.thirdFldLengthLbl, "thirdFldLengthLbl");
			this.thirdFldLengthLbl.ForeColor = System.Drawing.SystemColors.ControlText;
			this.thirdFldLengthLbl.Name = "thirdFldLengthLbl";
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
			// UCTmplMfInjecionItems
			// 
			this.Controls.Add(this.ucMfInjItemSelector1);
			this.Controls.Add(this.advStngsGrpBx);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "UCTmplMfInjecionItems";
			resources.ApplyResources(this, "$this");
			this.advStngsGrpBx.ResumeLayout(false);
			this.advStngsGrpBx.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		public override void ReflectPaneToState(WizardState ws)
		{
			MFHostBasedScreen screen = null;
			// The screen is found by application type; for any other type it stays null and the
			// pane writes nothing.
			if(ws.CurrentSsoSite.IsAppTypeMf())
			{
				screen = GetCurrMFScreen(ws);
			}
			else if(ws.CurrentSsoSite.IsAppTypeHllapi())
			{
				screen = GetCurrHLLScreen(ws);
			}

			if(screen != null)
			{
				// The list is cleared first so that the screen ends up with exactly the selector's
				// items in the selector's order; without this, the items would be appended after
				// the old ones.
				screen.InjectionItems.Clear();

				foreach(AsListBoxItem item in ucMfInjItemSelector1.Items)
				{
					if(item.Type.Equals(AsListBoxItem.ItemType.AditID))
					{
						AsLbiAditID aditItem = (AsLbiAditID)item;
						if(aditItem.IsCiUsr())
						{
							// A chosen length such as "8" is stored as "8", while "Unlimited" is
							// stored as an empty string. Identifier items of any other kind keep
							// their MaxLength unchanged.
							if(!unameLengthComboBox.SelectedItem.Equals(ASResourceProvider.GetInstance().GetString("AS_RES_Unlimited")))
							{
								aditItem.MaxLength = unameLengthComboBox.SelectedItem;
							}
							else
							{
								aditItem.MaxLength = "";
							}
						}
						else if(aditItem.IsCsPwd())
						{
							if(!pwdLengthComboBox.SelectedItem.Equals(ASResourceProvider.GetInstance().GetString("AS_RES_Unlimited")))
							{
								aditItem.MaxLength = pwdLengthComboBox.SelectedItem;
							}
							else
							{
								aditItem.MaxLength = "";
							}
						}
						else if(aditItem.IsCiSecKey())
						{
							if(!thirdFieldLengthComboBox.SelectedItem.Equals(ASResourceProvider.GetInstance().GetString("AS_RES_Unlimited")))
							{
								aditItem.MaxLength = thirdFieldLengthComboBox.SelectedItem;
							}
							else
							{
								aditItem.MaxLength = "";
							}
						}
						// Identifier items are added only after their MaxLength has been set, so
						// the order of the list is kept.
						screen.InjectionItems.Add(aditItem);
					}
					else 
					{
						screen.InjectionItems.Add(item);
					}
				}
			}
		}

		public override void RefreshPaneFromState(WizardState ws)
		{
			// Screen lookup works the same way as in ReflectPaneToState; the selector is emptied
			// even when no screen is found.
			MFHostBasedScreen screen = null;
			if(ws.CurrentSsoSite.IsAppTypeMf())
			{
				screen = GetCurrMFScreen(ws);
			}
			else if(ws.CurrentSsoSite.IsAppTypeHllapi())
			{
				screen = GetCurrHLLScreen(ws);
			}

			//reset the wizard data driven values for it's items
			ucMfInjItemSelector1.Items.Clear();

			if(screen != null)
			{
				foreach(AsListBoxItem item in screen.InjectionItems)
				{
					ucMfInjItemSelector1.Items.Add(item);

					if(item.Type.Equals(AsListBoxItem.ItemType.AditID))
					{
						AsLbiAditID aditItem = (AsLbiAditID)item;
						String maxLength = aditItem.MaxLength;
						// A null or empty MaxLength maps back to the "Unlimited" entry, which
						// reverses what ReflectPaneToState does. If several items are of the same
						// kind, the last one sets the combo box.
						if(string.IsNullOrEmpty(aditItem.MaxLength))
						{
							maxLength = ASResourceProvider.GetInstance().GetString("AS_RES_Unlimited");
						}

						if(aditItem.IsCiUsr())
						{
							unameLengthComboBox.SelectedItem = maxLength;
						}
						else if(aditItem.IsCsPwd())
						{
							pwdLengthComboBox.SelectedItem = maxLength;
						}
						else if(aditItem.IsCiSecKey())
						{
							thirdFieldLengthComboBox.SelectedItem = maxLength;
						}
					}
				}

				LogUtils.Log.Write(LogUtils.Log.ll_low, "Injection item count: " + screen.InjectionItems.Count);
			}

			// This runs even when no screen was found, so the selector then shows an empty list.
			ucMfInjItemSelector1.Refresh();
		}
 
		public override void ClearPane(WizardState ws)
		{
            ucMfInjItemSelector1.Clear();

			// The default sequence has four items: user identifier, Tab, password identifier,
			// Enter.
			AsListBoxItem lbi = AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.AditID, "aditi_ciuser");
			ucMfInjItemSelector1.Items.Add(lbi);

			lbi = AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.CtrlChar, "Tab");
			ucMfInjItemSelector1.Items.Add(lbi);

			lbi = AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.AditID, "aditi_cspwd");
			ucMfInjItemSelector1.Items.Add(lbi);

			lbi = AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.CtrlChar, "Enter");
			ucMfInjItemSelector1.Items.Add(lbi);

            ucMfInjItemSelector1.Refresh();

			// The views are refreshed before the combo boxes are set, so index 0 points to the
			// first entry of the newly loaded list.
			unameLengthComboBox.RefreshView();
			pwdLengthComboBox.RefreshView();
			thirdFieldLengthComboBox.RefreshView();

			// Set combobox default to the first entry
			unameLengthComboBox.SelectedIndex = 0;
			pwdLengthComboBox.SelectedIndex = 0;
			thirdFieldLengthComboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// This handler is wired in InitializeComponent, so every change in the selector's item
		/// count checks again whether the pane has enough input.
		/// </summary>
		private void ucMfInjItemSelector1_CountChanged(object sender, System.EventArgs e)
		{
			ReportUserInput(e);
		}

		public override void ReportUserInput(System.EventArgs e)
		{
			// One item or more counts as enough input, and an empty list reports that input is not
			// available.
			if(ucMfInjItemSelector1.Items.Count > 0)
			{
				OnMinUserInputAvlbl(e);
			}
			else
			{
				OnMinUserInputNotAvlbl(e);
			}
		}

		#region STATE MANIP
		/// <summary>
		/// Retrieves the most recently saved MF Host Screen from the Wizard State object
		/// If no State items are saved we return null
		/// </summary>
		/// <param name="ws">Wizard State Object</param>
		/// <returns>Last saved HostBasedScreen</returns>
		private MFHostBasedScreen GetCurrMFScreen(WizardState ws)
		{
			// want to return last saved screen item
			ArrayList screens = GetScreens(ws);
			// If the list is empty, this logs the problem and returns null, and the callers then
			// skip their screen work.
			MFHostBasedScreen retVal = null;
			if(screens.Count < 1)
			{
				// this should always have an MF screen assigned, instead should be gray and this page should be disabled
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Screen not found when one was expected");
			}
			else
			{
				// The last entry is treated as the current screen. The cast throws if that entry
				// is not an MFHostBasedScreen.
				retVal = (MFHostBasedScreen) screens[screens.Count - 1];
			}
			return retVal;
		}

		/// <summary>
		/// This mirrors GetCurrMFScreen for HLLAPI sites: it returns the last saved screen, or null
		/// with a log entry when none exist.
		/// </summary>
		private HllapiHostBasedScreen GetCurrHLLScreen(WizardState ws)
		{
			// want to return last saved screen item
			ArrayList screens = GetScreens(ws);
			HllapiHostBasedScreen retVal = null;
			if(screens.Count < 1)
			{
				// this should always have a screen assigned, instead should be gray and this page should be disabled
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Screen not found when one was expected");
			}
			else
			{
				retVal = (HllapiHostBasedScreen) screens[screens.Count - 1];
			}
			return retVal;
		}

		#endregion STATE MANIP
	}
}
