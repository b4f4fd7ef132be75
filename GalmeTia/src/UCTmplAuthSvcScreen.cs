/*
 * A wizard pane that chooses between creating a new authentication service (radioButton1) and
 * reusing an existing authenticator picked in asDataComboBox1 (radioButton2). RefreshAuthDropDown
 * fills the combo from the shared all-data XML document and disables the reuse option when the
 * combo has no entries. ClearPane and RefreshPaneFromState set the buttons from the site's
 * LastUsedAuthInfo. ReflectPaneToState writes the choice into LastUsedAuthInfo and
 * CreateNewAuthService, and for mainframe, terminal and HLLAPI sites it attaches that info to the
 * last screen. ReportUserInput blocks progress only when reuse is chosen and nothing is selected.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;


using GalmeTia.Wizard;

namespace GalmeTia
{
	public class UCTmplAuthSvcScreen : BasePaneSupport
	{
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.RadioButton radioButton1;
		private AsDataComboBox asDataComboBox1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UCTmplAuthSvcScreen()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public override void RefreshPaneFromState(WizardState ws)
		{
			// Only direct-auth info changes the buttons; otherwise their current check state stays
			// as it is.
			if(ws.CurrentSsoSite.LastUsedAuthInfo.Is_direct_auth)
			{
				this.radioButton2.Checked = true;
				this.asDataComboBox1.SelectedItem = ws.CurrentSsoSite.LastUsedAuthInfo.Direct_auth_id;

				// if previous method of direct auth was web authenticator
				// then the id will be empty so default to create new auth screen
				if(ws.CurrentSsoSite.LastUsedAuthInfo.Direct_auth_id.Length <= 0)
				{
					ws.CurrentSsoSite.CreateNewAuthService = true;
				}

				// A set CreateNewAuthService flag overrides the reuse selection made above, so
				// radioButton1 ends up checked.
				if(ws.CurrentSsoSite.CreateNewAuthService)
				{
					this.radioButton1.Checked = true;
				}
			}

			this.Refresh();
		}
		
		public override void ReflectPaneToState(WizardState ws)
		{
			if(this.radioButton1.Checked)
			{
				ws.CurrentSsoSite.LastUsedAuthInfo.Is_direct_auth = true;
				// Both branches set Is_direct_auth to true; CreateNewAuthService is what tells the
				// new-service choice apart from the reuse choice.
				ws.CurrentSsoSite.LastUsedAuthInfo.Direct_auth_id = ws.CurrentSsoSite.getAuthServiceId(true);

				ws.CurrentSsoSite.CreateNewAuthService = true;
			}
			else if(radioButton2.Checked)
			{
				ws.CurrentSsoSite.LastUsedAuthInfo.Is_direct_auth = true;
				ws.CurrentSsoSite.LastUsedAuthInfo.Direct_auth_id = asDataComboBox1.SelectedItem;
				ws.CurrentSsoSite.CreateNewAuthService = false;
			}

			try
			{
				// Only these application types carry auth info on a screen.
				if(ws.CurrentSsoSite.IsAppTypeMf() || ws.CurrentSsoSite.IsAppTypeTty() || ws.CurrentSsoSite.IsAppTypeHllapi())
				{
						// The last screen in the list gets the cloned info. An empty list makes
						// the index -1, and the ArrayList indexer throws, which the catch below
						// logs.
						ArrayList arrScreens = GetScreens(ws);
						((GalmeTia.Wizard.Screen)arrScreens[arrScreens.Count - 1]).AuthenInfo = ws.CurrentSsoSite.LastUsedAuthInfo.DeepClone();
				}
			}
			catch (Exception ex)
			{
				// The exception is logged at low level and swallowed, so the LastUsedAuthInfo
				// changes made above still stand.
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught an exception: " + ex.ToString());
			}
		}

		override public void ClearPane(WizardState ws)
		{
			// With no stored info, the pane defaults to a new service with nothing selected.
			if(ws.CurrentSsoSite.LastUsedAuthInfo == null)
			{
				this.radioButton1.Checked = true;
				this.asDataComboBox1.SelectedIndex = -1;
			}
			else if(ws.CurrentSsoSite.LastUsedAuthInfo.Is_direct_auth && 
				!ws.CurrentSsoSite.LastUsedAuthInfo.Direct_auth_id.Equals(""))
			{
				this.radioButton2.Checked = true;
				this.asDataComboBox1.SelectedItem = ws.CurrentSsoSite.LastUsedAuthInfo.Direct_auth_id;
			}
			else
			{
				this.radioButton1.Checked = true;
			}

			// The combo is usable only when the reuse option is checked.
			this.asDataComboBox1.Enabled = this.radioButton2.Checked;

			// Falls back to the first entry when items exist but none is selected. For example,
			// after the null branch sets the index to -1 with 3 items loaded, the index becomes 0.
			if (this.asDataComboBox1.ItemCount > 0 && this.asDataComboBox1.SelectedIndex == -1)
			{
				this.asDataComboBox1.SelectedIndex = 0;
			}

			this.Refresh();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplAuthSvcScreen));
			this.label3 = new System.Windows.Forms.Label();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.asDataComboBox1 = new GalmeTia.AsDataComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// radioButton1
			// 
			resources.ApplyResources(this.radioButton1, "radioButton1");
			this.radioButton1.Checked = true;
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.TabStop = true;
			// 
			// radioButton2
			// 
			resources.ApplyResources(this.radioButton2, "radioButton2");
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
			// 
			// asDataComboBox1
			// 
			this.asDataComboBox1.DefaultItem = "";
			resources.ApplyResources(this.asDataComboBox1, "asDataComboBox1");
			this.asDataComboBox1.Name = "asDataComboBox1";
			this.asDataComboBox1.SelectedIndex = -1;
			this.asDataComboBox1.SelectedItem = "";
			this.asDataComboBox1.SelectedItemChanged += new System.EventHandler(this.asDataComboBox1_SelectedItemChanged);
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
			// UCTmplAuthSvcScreen
			// 
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.asDataComboBox1);
			this.Controls.Add(this.radioButton2);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.label3);
			this.Name = "UCTmplAuthSvcScreen";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);

		}
		#endregion

		#region BasePaneSupport Overrides

		public override void ReportUserInput(EventArgs e)
		{
			// Creating a new service needs no selection, so minimum input counts as available.
			if (!radioButton2.Checked)
			{
				OnMinUserInputAvlbl(e);
			}
			else
			{
				if (asDataComboBox1.SelectedIndex == -1)
					OnMinUserInputNotAvlbl(e);
				else
					OnMinUserInputAvlbl(e);
			}
		}

		#endregion

		/// <summary>
		/// Rebinds the combo to the current document of the AsAllDataSubject singleton and lists
		/// the nodes matched by the authenticator XPath.
		/// </summary>
		public void RefreshAuthDropDown(XmlNode xn)
		{
			// Update the datasource of asdatacombobox
			asDataComboBox1.SetAllDataDoc(AsAllDataSubject.GetInstance().CurrentXmlDoc);

			asDataComboBox1.SetSelectionXPath(
				"/all_data/authenticator");

			asDataComboBox1.RefreshView();
		
			// With no authenticators the reuse option cannot be chosen, so both the combo and its
			// radio button are disabled.
			if (asDataComboBox1.ItemCount == 0)
			{
				asDataComboBox1.Enabled = false;
				radioButton2.Enabled = false;
			}
			else
			{
				asDataComboBox1.Enabled = true;
				radioButton2.Enabled = true;
			}
		}

		/// <summary>
		/// Toggling reuse enables or disables the combo and re-checks whether enough input has been
		/// given.
		/// </summary>
		private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
			asDataComboBox1.Enabled = radioButton2.Checked;
			ReportUserInput(e);
		}

		private void asDataComboBox1_SelectedItemChanged(object sender, System.EventArgs e)
		{
			ReportUserInput(e);
		}

		/// <summary>
		/// Returns true without moving focus to any control.
		/// </summary>
		public override bool SetFocusOnPane()
		{
			return true;
		}
	}
}
