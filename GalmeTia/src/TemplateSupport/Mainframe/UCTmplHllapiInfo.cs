/*
 * Wizard page that mirrors the HLLScreens object of the current SSO site. ShowHllInfo copies its
 * values into the controls on both clear and refresh, ReflectPaneToState writes the trimmed text
 * back, and ReportUserInput tells the wizard whether the minimum input is present. Text changes in
 * the DLL and short name boxes re-run that check.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalmeTia.Wizard;

namespace GalmeTia.TemplateSupport.Mainframe
{
	/// <summary>
	/// Wizard page with the HLLAPI information of a mainframe application: the HLLAPI DLL, the
	/// kind of emulator, and the short and long names of the emulator session. The HLLAPI logon
	/// flow starts here.
	/// </summary>
	public class UCTmplHllapiInfo : BasePaneSupport
	{
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.Label dllLabel;
		private System.Windows.Forms.TextBox dllTextBox;
		private System.Windows.Forms.Label appTypeLabel;
		private HllAppTypeComboBox appTypeComboBox;
		private System.Windows.Forms.Label shortNameLabel;
		private System.Windows.Forms.TextBox shortNameTextBox;
		private System.Windows.Forms.Label longNameLabel;
		private System.Windows.Forms.TextBox longNameTextBox;
		private System.ComponentModel.IContainer components = null;

		public UCTmplHllapiInfo()
		{
			InitializeComponent();
		}

		#region Pane Support
		public override void ClearPane(WizardState ws)
		{
			// ClearPane does not blank the fields; like a refresh, it shows what the state already
			// holds.
			ShowHllInfo(ws.CurrentSsoSite.HllApiScreens);
			// Null is passed because no UI event caused this check.
			ReportUserInput(null);
		}

		public override void RefreshPaneFromState(WizardState ws)
		{
			ShowHllInfo(ws.CurrentSsoSite.HllApiScreens);
			ReportUserInput(null);
		}

		public override void ReflectPaneToState(WizardState ws)
		{
			HLLScreens hscrs = ws.CurrentSsoSite.HllApiScreens;
			hscrs.DLLName = dllTextBox.Text.Trim();
			// The combo's text is converted back into the app type by HLLScreens.
			hscrs.AppType = hscrs.GetAppTypeFromString(appTypeComboBox.SelectedItem);
			hscrs.ShortName = shortNameTextBox.Text.Trim();
			hscrs.LongName = longNameTextBox.Text.Trim();
		}

		/// <summary>
		/// Minimum input is the DLL and the session's short name.
		/// </summary>
		public override void ReportUserInput(EventArgs e)
		{
			// Long name and app type are optional, and whitespace counts as empty: "x.dll" with a
			// short name of " " reports input as not available.
			if (dllTextBox.Text.Trim().Length > 0 && shortNameTextBox.Text.Trim().Length > 0)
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
			return dllTextBox.Focus();
		}
		#endregion Pane Support

		private void ShowHllInfo(HLLScreens hscrs)
		{
			dllTextBox.Text = hscrs.DLLName;
			// The item list is refreshed before the selection is set, so the stored type can be
			// found among the items.
			appTypeComboBox.RefreshView();
			appTypeComboBox.SelectedItem = hscrs.AppTypeVal.ToString();
			shortNameTextBox.Text = hscrs.ShortName;
			longNameTextBox.Text = hscrs.LongName;
		}

		/// <summary>
		/// Wired only to the DLL and short name boxes, the two fields the minimum-input check
		/// reads.
		/// </summary>
		private void textBox_TextChanged(object sender, EventArgs e)
		{
			ReportUserInput(e);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplHllapiInfo));
			this.labelInfo = new System.Windows.Forms.Label();
			this.dllLabel = new System.Windows.Forms.Label();
			this.dllTextBox = new System.Windows.Forms.TextBox();
			this.appTypeLabel = new System.Windows.Forms.Label();
			this.appTypeComboBox = new GalmeTia.HllAppTypeComboBox();
			this.shortNameLabel = new System.Windows.Forms.Label();
			this.shortNameTextBox = new System.Windows.Forms.TextBox();
			this.longNameLabel = new System.Windows.Forms.Label();
			this.longNameTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// labelInfo
			// 
			resources.ApplyResources(this.labelInfo, "labelInfo");
			this.labelInfo.Name = "labelInfo";
			// 
			// dllLabel
			// 
			resources.ApplyResources(this.dllLabel, "dllLabel");
			this.dllLabel.Name = "dllLabel";
			// 
			// dllTextBox
			// 
			resources.ApplyResources(this.dllTextBox, "dllTextBox");
			this.dllTextBox.Name = "dllTextBox";
			this.dllTextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// appTypeLabel
			// 
			resources.ApplyResources(this.appTypeLabel, "appTypeLabel");
			this.appTypeLabel.Name = "appTypeLabel";
			// 
			// appTypeComboBox
			// 
			this.appTypeComboBox.DefaultItem = "";
			resources.ApplyResources(this.appTypeComboBox, "appTypeComboBox");
			this.appTypeComboBox.Name = "appTypeComboBox";
			// 
			// shortNameLabel
			// 
			resources.ApplyResources(this.shortNameLabel, "shortNameLabel");
			this.shortNameLabel.Name = "shortNameLabel";
			// 
			// shortNameTextBox
			// 
			resources.ApplyResources(this.shortNameTextBox, "shortNameTextBox");
			this.shortNameTextBox.Name = "shortNameTextBox";
			this.shortNameTextBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// longNameLabel
			// 
			resources.ApplyResources(this.longNameLabel, "longNameLabel");
			this.longNameLabel.Name = "longNameLabel";
			// 
			// longNameTextBox
			// 
			resources.ApplyResources(this.longNameTextBox, "longNameTextBox");
			this.longNameTextBox.Name = "longNameTextBox";
			// 
			// UCTmplHllapiInfo
			// 
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.dllLabel);
			this.Controls.Add(this.dllTextBox);
			this.Controls.Add(this.appTypeLabel);
			this.Controls.Add(this.appTypeComboBox);
			this.Controls.Add(this.shortNameLabel);
			this.Controls.Add(this.shortNameTextBox);
			this.Controls.Add(this.longNameLabel);
			this.Controls.Add(this.longNameTextBox);
			this.Name = "UCTmplHllapiInfo";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
