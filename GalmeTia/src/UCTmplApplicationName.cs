/*
 * Wizard page that collects an application name and one of nine application types, and tells the
 * wizard whether Next can be used. A hashtable filled in the constructor maps each radio button to
 * its type, and both reading and setting the selection go through it. ClearPane and
 * RefreshPaneFromState fill the controls from the state's current site, and ReflectPaneToState
 * writes them back. Every text edit or check change re-runs ReportUserInput, which raises the
 * input-available or input-not-available event.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using GalmeTia.Wizard;

namespace GalmeTia
{
	/// <summary>
	/// Wizard page where the application is named and its type chosen. The type decides which
	/// pages follow; the name gives the ids of the new application and access profile.
	/// </summary>
	public class UCTmplApplicationName : BasePaneSupport
	{
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.TextBox nameTextBox;
		private System.Windows.Forms.GroupBox typeGroupBox;
		private System.Windows.Forms.RadioButton rbWindows;
		private System.Windows.Forms.RadioButton rbWeb;
		private System.Windows.Forms.RadioButton rbJavaWnd;
		private System.Windows.Forms.RadioButton rbJavaWeb;
		private System.Windows.Forms.RadioButton rbTerminal;
		private System.Windows.Forms.RadioButton rbMainframe;
		private System.Windows.Forms.RadioButton rbHllapi;
		private System.Windows.Forms.RadioButton rbOwnerDrawn;
		private System.Windows.Forms.RadioButton rbOwnerDrawnWeb;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Application type of each radio button.
		/// </summary>
		private Hashtable m_htTypeOfButton = new Hashtable();

		public UCTmplApplicationName()
		{
			// Must run before the map below is filled, because its keys are the button objects
			// created here.
			InitializeComponent();
			m_htTypeOfButton[rbWindows] = SsoSiteSimpleSupport.ApplicationType.at_windows;
			m_htTypeOfButton[rbWeb] = SsoSiteSimpleSupport.ApplicationType.at_web;
			m_htTypeOfButton[rbJavaWnd] = SsoSiteSimpleSupport.ApplicationType.at_java_wnd;
			m_htTypeOfButton[rbJavaWeb] = SsoSiteSimpleSupport.ApplicationType.at_java_web;
			m_htTypeOfButton[rbTerminal] = SsoSiteSimpleSupport.ApplicationType.at_terminal;
			m_htTypeOfButton[rbMainframe] = SsoSiteSimpleSupport.ApplicationType.at_mainframe;
			m_htTypeOfButton[rbHllapi] = SsoSiteSimpleSupport.ApplicationType.at_hllapi;
			m_htTypeOfButton[rbOwnerDrawn] = SsoSiteSimpleSupport.ApplicationType.at_owner_drawn;
			m_htTypeOfButton[rbOwnerDrawnWeb] = SsoSiteSimpleSupport.ApplicationType.at_owner_drawn_web;
		}

		#region Pane Support
		/// <summary>
		/// Starts with the name already in the state (a profile being added to), else with a new
		/// application name not yet used by the loaded data; Windows is the default type.
		/// </summary>
		public override void ClearPane(WizardState ws)
		{
			string strName = ws.CurrentSsoSite.ApplicationName;
			// An empty name means a new application, so a fresh name is generated.
			if (strName.Length == 0)
			{
				try
				{
					// If generation throws, the error is logged at medium level and the page
					// starts with an empty name, so Next stays unavailable until a name is typed.
					strName = BaseTemplateForm.GenerateNewAppName();
				}
				catch (Exception ex)
				{
					LogUtils.Log.Write(LogUtils.Log.ll_medium, "No application name suggested: " + ex.Message);
					strName = "";
				}
			}
			// Setting Text fires TextChanged only when the text differs, so the explicit
			// ReportUserInput call below is still needed.
			nameTextBox.Text = strName;
			SelectType(ws.CurrentSsoSite.AppType);
			ReportUserInput(null);
		}

		public override void RefreshPaneFromState(WizardState ws)
		{
			// Unlike ClearPane, this never generates a name, so an empty name in the state leaves
			// Next unavailable.
			nameTextBox.Text = ws.CurrentSsoSite.ApplicationName;
			SelectType(ws.CurrentSsoSite.AppType);
			ReportUserInput(null);
		}

		/// <summary>
		/// Sets the type and then the name, whose setter derives the application and profile ids.
		/// </summary>
		public override void ReflectPaneToState(WizardState ws)
		{
			ws.CurrentSsoSite.AppType = GetSelectedType();
			// The trim matches the one in ReportUserInput, so a name of only spaces counts as
			// empty and "  App " is stored as "App".
			ws.CurrentSsoSite.ApplicationName = nameTextBox.Text.Trim();
		}

		/// <summary>
		/// Minimum input is a name and a type.
		/// </summary>
		public override void ReportUserInput(EventArgs e)
		{
			// at_unknown comes back only when no button is checked, which SelectType prevents
			// after either fill method.
			if (nameTextBox.Text.Trim().Length > 0 && GetSelectedType() != SsoSiteSimpleSupport.ApplicationType.at_unknown)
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
		#endregion Pane Support

		#region Helpers
		private SsoSiteSimpleSupport.ApplicationType GetSelectedType()
		{
			// Hashtable order is unspecified, but the buttons share one group box, so at most one
			// is checked and the order does not matter.
			foreach (DictionaryEntry de in m_htTypeOfButton)
			{
				if (((RadioButton)de.Key).Checked)
				{
					return (SsoSiteSimpleSupport.ApplicationType)de.Value;
				}
			}
			return SsoSiteSimpleSupport.ApplicationType.at_unknown;
		}

		/// <summary>
		/// Checks the button of the type; an unknown type checks Windows.
		/// </summary>
		private void SelectType(SsoSiteSimpleSupport.ApplicationType at)
		{
			// Windows stays chosen when no entry matches, for example for at_unknown.
			RadioButton rbToCheck = rbWindows;
			foreach (DictionaryEntry de in m_htTypeOfButton)
			{
				if ((SsoSiteSimpleSupport.ApplicationType)de.Value == at)
				{
					rbToCheck = (RadioButton)de.Key;
				}
			}
			// Checking a button unchecks the others in the group box and fires CheckedChanged,
			// which re-runs ReportUserInput.
			rbToCheck.Checked = true;
		}

		private void nameTextBox_TextChanged(object sender, EventArgs e)
		{
			ReportUserInput(e);
		}

		private void typeRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			ReportUserInput(e);
		}
		#endregion Helpers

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
		/// All nine type buttons share typeRadioButton_CheckedChanged, so a type added later needs
		/// its button, its handler hookup here and its map entry in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplApplicationName));
			this.nameLabel = new System.Windows.Forms.Label();
			this.nameTextBox = new System.Windows.Forms.TextBox();
			this.typeGroupBox = new System.Windows.Forms.GroupBox();
			this.rbWindows = new System.Windows.Forms.RadioButton();
			this.rbWeb = new System.Windows.Forms.RadioButton();
			this.rbJavaWnd = new System.Windows.Forms.RadioButton();
			this.rbJavaWeb = new System.Windows.Forms.RadioButton();
			this.rbTerminal = new System.Windows.Forms.RadioButton();
			this.rbMainframe = new System.Windows.Forms.RadioButton();
			this.rbHllapi = new System.Windows.Forms.RadioButton();
			this.rbOwnerDrawn = new System.Windows.Forms.RadioButton();
			this.rbOwnerDrawnWeb = new System.Windows.Forms.RadioButton();
			this.typeGroupBox.SuspendLayout();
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
			this.nameTextBox.TextChanged += new System.EventHandler(this.nameTextBox_TextChanged);
			// 
			// typeGroupBox
			// 
			this.typeGroupBox.Controls.Add(this.rbWindows);
			this.typeGroupBox.Controls.Add(this.rbWeb);
			this.typeGroupBox.Controls.Add(this.rbJavaWnd);
			this.typeGroupBox.Controls.Add(this.rbJavaWeb);
			this.typeGroupBox.Controls.Add(this.rbTerminal);
			this.typeGroupBox.Controls.Add(this.rbMainframe);
			this.typeGroupBox.Controls.Add(this.rbHllapi);
			this.typeGroupBox.Controls.Add(this.rbOwnerDrawn);
			this.typeGroupBox.Controls.Add(this.rbOwnerDrawnWeb);
			resources.ApplyResources(this.typeGroupBox, "typeGroupBox");
			this.typeGroupBox.Name = "typeGroupBox";
			this.typeGroupBox.TabStop = false;
			// 
			// rbWindows
			// 
			resources.ApplyResources(this.rbWindows, "rbWindows");
			this.rbWindows.Name = "rbWindows";
			this.rbWindows.CheckedChanged += new System.EventHandler(this.typeRadioButton_CheckedChanged);
			// 
			// rbWeb
			// 
			resources.ApplyResources(this.rbWeb, "rbWeb");
			this.rbWeb.Name = "rbWeb";
			this.rbWeb.CheckedChanged += new System.EventHandler(this.typeRadioButton_CheckedChanged);
			// 
			// rbJavaWnd
			// 
			resources.ApplyResources(this.rbJavaWnd, "rbJavaWnd");
			this.rbJavaWnd.Name = "rbJavaWnd";
			this.rbJavaWnd.CheckedChanged += new System.EventHandler(this.typeRadioButton_CheckedChanged);
			// 
			// rbJavaWeb
			// 
			resources.ApplyResources(this.rbJavaWeb, "rbJavaWeb");
			this.rbJavaWeb.Name = "rbJavaWeb";
			this.rbJavaWeb.CheckedChanged += new System.EventHandler(this.typeRadioButton_CheckedChanged);
			// 
			// rbTerminal
			// 
			resources.ApplyResources(this.rbTerminal, "rbTerminal");
			this.rbTerminal.Name = "rbTerminal";
			this.rbTerminal.CheckedChanged += new System.EventHandler(this.typeRadioButton_CheckedChanged);
			// 
			// rbMainframe
			// 
			resources.ApplyResources(this.rbMainframe, "rbMainframe");
			this.rbMainframe.Name = "rbMainframe";
			this.rbMainframe.CheckedChanged += new System.EventHandler(this.typeRadioButton_CheckedChanged);
			// 
			// rbHllapi
			// 
			resources.ApplyResources(this.rbHllapi, "rbHllapi");
			this.rbHllapi.Name = "rbHllapi";
			this.rbHllapi.CheckedChanged += new System.EventHandler(this.typeRadioButton_CheckedChanged);
			// 
			// rbOwnerDrawn
			// 
			resources.ApplyResources(this.rbOwnerDrawn, "rbOwnerDrawn");
			this.rbOwnerDrawn.Name = "rbOwnerDrawn";
			this.rbOwnerDrawn.CheckedChanged += new System.EventHandler(this.typeRadioButton_CheckedChanged);
			// 
			// rbOwnerDrawnWeb
			// 
			resources.ApplyResources(this.rbOwnerDrawnWeb, "rbOwnerDrawnWeb");
			this.rbOwnerDrawnWeb.Name = "rbOwnerDrawnWeb";
			this.rbOwnerDrawnWeb.CheckedChanged += new System.EventHandler(this.typeRadioButton_CheckedChanged);
			// 
			// UCTmplApplicationName
			// 
			this.Controls.Add(this.nameLabel);
			this.Controls.Add(this.nameTextBox);
			this.Controls.Add(this.typeGroupBox);
			this.Name = "UCTmplApplicationName";
			resources.ApplyResources(this, "$this");
			this.typeGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
