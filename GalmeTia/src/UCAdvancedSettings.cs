/*
 * Single shared dialog for a page's advanced settings. GetInstance returns the live window or
 * makes a new one once it is disposed, and the caller must call ClearPane with a bean and callback
 * before showing it, calling HideScreenSigUI or HideAdvCaptureUI afterwards because ClearPane
 * makes both groups visible again. The condition script is edited on a clone, so Cancel leaves the
 * bean alone, while OK writes every field into the same bean and passes it to the callback. Script
 * edits come back through the ScriptEditor callback, which replaces the working plugin.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Advanced settings of the current wizard page: the screen signature (with the window title
	/// and control text it was built from), how a logon is captured, and the condition script
	/// that must hold for the screen to be used. The page hands in its settings with ClearPane
	/// and gets them back through its callback when OK is clicked.
	/// </summary>
	public class UCAdvancedSettings : BidiForm
	{
		public delegate void UpdateCallBack(AdvSettingsBean abean);

		private static UCAdvancedSettings ms_frmInstance;

		private System.Windows.Forms.GroupBox screenSigGroupBox;
		private System.Windows.Forms.Label scrTitleLabel;
		private System.Windows.Forms.TextBox scrTitleTextBox;
		private System.Windows.Forms.Label ctrlTextLabel;
		private System.Windows.Forms.TextBox ctrlTextTextBox;
		private System.Windows.Forms.Label scrSigLabel;
		private System.Windows.Forms.TextBox scrSigTextBox;
		private System.Windows.Forms.GroupBox captureGroupBox;
		private System.Windows.Forms.CheckBox btnClickCheckBox;
		private System.Windows.Forms.Label delayLabel;
		private System.Windows.Forms.NumericUpDown delayNumericUpDown;
		private System.Windows.Forms.GroupBox conditionGroupBox;
		private System.Windows.Forms.CheckBox conditionCheckBox;
		private System.Windows.Forms.LinkLabel editScriptLinkLabel;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.ComponentModel.IContainer components = null;

		private AdvSettingsBean m_oBean;
		private UpdateCallBack m_oCallBack;
		/// <summary>
		/// Working copy of the condition script, replaced on every ClearPane and by each script
		/// edit.
		/// </summary>
		private WizardAAPlugin m_oPlugin = new WizardAAPlugin();
		private ScriptEditor m_frmScriptEditor;

		private UCAdvancedSettings()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The window is kept until it is closed; a closed one is replaced by a new one.
		/// </summary>
		public static UCAdvancedSettings GetInstance()
		{
			if (ms_frmInstance == null || ms_frmInstance.IsDisposed)
			{
				ms_frmInstance = new UCAdvancedSettings();
			}
			return ms_frmInstance;
		}

		/// <summary>
		/// Shows the settings of abean; OK hands the edited bean to oCallBack.
		/// </summary>
		public void ClearPane(AdvSettingsBean abean, UpdateCallBack oCallBack)
		{
			m_oBean = abean;
			m_oCallBack = oCallBack;

			// Both groups are re-shown on every call, so any Hide call must follow it.
			screenSigGroupBox.Visible = true;
			captureGroupBox.Visible = true;
			scrTitleTextBox.Text = abean.ScrTitle;
			ctrlTextTextBox.Text = abean.CtrlText;
			scrSigTextBox.Text = abean.ScrSig;

			// "1" means checked and "0" unchecked; any other value shows indeterminate, which OK
			// leaves unchanged in the bean.
			btnClickCheckBox.CheckState = abean.SupportBtnClickTrigger.Equals("1") ? CheckState.Checked :
				(abean.SupportBtnClickTrigger.Equals("0") ? CheckState.Unchecked : CheckState.Indeterminate);
			// Clamped because NumericUpDown throws for an out-of-range Value; with the Maximum of
			// 600, a delay of -1 shows as 0 and 900 as 600.
			delayNumericUpDown.Value = Math.Max(0, Math.Min(abean.DelayInjection, (int)delayNumericUpDown.Maximum));

			// A deep clone, so script edits reach the bean only through OK.
			m_oPlugin = (abean.AAPlugin == null) ? new WizardAAPlugin() : abean.AAPlugin.DeepClone();
			conditionGroupBox.Visible = abean.SupportCondition;
			// The box is checked exactly when the loaded script is valid.
			conditionCheckBox.Checked = m_oPlugin.IsValid();
			editScriptLinkLabel.Enabled = conditionCheckBox.Checked;
		}

		/// <summary>
		/// For pages whose screen is identified elsewhere.
		/// </summary>
		public void HideScreenSigUI()
		{
			screenSigGroupBox.Visible = false;
		}

		/// <summary>
		/// For pages where the capture settings do not apply.
		/// </summary>
		public void HideAdvCaptureUI()
		{
			captureGroupBox.Visible = false;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			if (m_oBean != null)
			{
				m_oBean.ScrTitle = scrTitleTextBox.Text;
				m_oBean.CtrlText = ctrlTextTextBox.Text;
				m_oBean.ScrSig = scrSigTextBox.Text;
				if (btnClickCheckBox.CheckState != CheckState.Indeterminate)
				{
					m_oBean.SupportBtnClickTrigger = btnClickCheckBox.Checked ? "1" : "0";
				}
				// Zero is saved as -1, which the clamp in ClearPane shows as 0 again.
				m_oBean.DelayInjection = delayNumericUpDown.Value > 0 ? (int)delayNumericUpDown.Value : -1;
				// Checked with an invalid script is saved as no condition, with an empty plugin in
				// place of the edited one.
				m_oBean.HasCondition = conditionCheckBox.Checked && m_oPlugin.IsValid();
				// The bean takes the working plugin itself; the next ClearPane clones again, so
				// later edits do not reach it.
				m_oBean.AAPlugin = m_oBean.HasCondition ? m_oPlugin : new WizardAAPlugin();
				if (m_oCallBack != null)
				{
					m_oCallBack(m_oBean);
				}
			}
			Close();
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// The wizard is disabled while this window is open; closing it gives the wizard back.
		/// </summary>
		private void UCAdvancedSettings_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Owner is null when the dialog was shown without one, and then nothing is re-enabled.
			if (Owner != null)
			{
				Owner.Enabled = true;
				Owner.Activate();
			}
		}

		private void conditionCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			editScriptLinkLabel.Enabled = conditionCheckBox.Checked;
		}

		private void editScriptLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The editor is reused until disposed, and its callback is bound once, when it is
			// created.
			if (m_frmScriptEditor == null || m_frmScriptEditor.IsDisposed)
			{
				m_frmScriptEditor = new ScriptEditor();
				m_frmScriptEditor.pCallBack = new ScriptEditor.PluginCallBack(this.OnScriptEdited);
			}
			m_frmScriptEditor.Script = m_oPlugin.Script;
			// VBScript is assumed when the plugin has no language.
			m_frmScriptEditor.ScriptType = m_oPlugin.ScriptLanguage.Length > 0 ? m_oPlugin.ScriptLanguage : "VBScript";
			m_frmScriptEditor.SetUsedByWizardFlag(true);
			m_frmScriptEditor.Text = ASResourceProvider.GetInstance().GetString("AS_RES_PlugInEditor");
			m_frmScriptEditor.ShowDialog(this);
		}

		private void OnScriptEdited(string scriptText, string language)
		{
			// A null text leaves the working plugin as it was.
			if (scriptText != null)
			{
				m_oPlugin = new WizardAAPlugin(scriptText, language);
			}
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Enter maps to OK and Esc to Cancel, and Cancel also carries DialogResult.Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCAdvancedSettings));
			this.screenSigGroupBox = new System.Windows.Forms.GroupBox();
			this.scrTitleLabel = new System.Windows.Forms.Label();
			this.scrTitleTextBox = new System.Windows.Forms.TextBox();
			this.ctrlTextLabel = new System.Windows.Forms.Label();
			this.ctrlTextTextBox = new System.Windows.Forms.TextBox();
			this.scrSigLabel = new System.Windows.Forms.Label();
			this.scrSigTextBox = new System.Windows.Forms.TextBox();
			this.captureGroupBox = new System.Windows.Forms.GroupBox();
			this.btnClickCheckBox = new System.Windows.Forms.CheckBox();
			this.delayLabel = new System.Windows.Forms.Label();
			this.delayNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.conditionGroupBox = new System.Windows.Forms.GroupBox();
			this.conditionCheckBox = new System.Windows.Forms.CheckBox();
			this.editScriptLinkLabel = new System.Windows.Forms.LinkLabel();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.screenSigGroupBox.SuspendLayout();
			this.captureGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.delayNumericUpDown)).BeginInit();
			this.conditionGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// screenSigGroupBox
			// 
			this.screenSigGroupBox.Controls.Add(this.scrTitleLabel);
			this.screenSigGroupBox.Controls.Add(this.scrTitleTextBox);
			this.screenSigGroupBox.Controls.Add(this.ctrlTextLabel);
			this.screenSigGroupBox.Controls.Add(this.ctrlTextTextBox);
			this.screenSigGroupBox.Controls.Add(this.scrSigLabel);
			this.screenSigGroupBox.Controls.Add(this.scrSigTextBox);
			resources.ApplyResources(this.screenSigGroupBox, "screenSigGroupBox");
			this.screenSigGroupBox.Name = "screenSigGroupBox";
			this.screenSigGroupBox.TabStop = false;
			// 
			// scrTitleLabel
			// 
			resources.ApplyResources(this.scrTitleLabel, "scrTitleLabel");
			this.scrTitleLabel.Name = "scrTitleLabel";
			// 
			// scrTitleTextBox
			// 
			resources.ApplyResources(this.scrTitleTextBox, "scrTitleTextBox");
			this.scrTitleTextBox.Name = "scrTitleTextBox";
			// 
			// ctrlTextLabel
			// 
			resources.ApplyResources(this.ctrlTextLabel, "ctrlTextLabel");
			this.ctrlTextLabel.Name = "ctrlTextLabel";
			// 
			// ctrlTextTextBox
			// 
			resources.ApplyResources(this.ctrlTextTextBox, "ctrlTextTextBox");
			this.ctrlTextTextBox.Name = "ctrlTextTextBox";
			// 
			// scrSigLabel
			// 
			resources.ApplyResources(this.scrSigLabel, "scrSigLabel");
			this.scrSigLabel.Name = "scrSigLabel";
			// 
			// scrSigTextBox
			// 
			resources.ApplyResources(this.scrSigTextBox, "scrSigTextBox");
			this.scrSigTextBox.Name = "scrSigTextBox";
			// 
			// captureGroupBox
			// 
			this.captureGroupBox.Controls.Add(this.btnClickCheckBox);
			this.captureGroupBox.Controls.Add(this.delayLabel);
			this.captureGroupBox.Controls.Add(this.delayNumericUpDown);
			resources.ApplyResources(this.captureGroupBox, "captureGroupBox");
			this.captureGroupBox.Name = "captureGroupBox";
			this.captureGroupBox.TabStop = false;
			// 
			// btnClickCheckBox
			// 
			resources.ApplyResources(this.btnClickCheckBox, "btnClickCheckBox");
			this.btnClickCheckBox.Name = "btnClickCheckBox";
			// 
			// delayLabel
			// 
			resources.ApplyResources(this.delayLabel, "delayLabel");
			this.delayLabel.Name = "delayLabel";
			// 
			// delayNumericUpDown
			// 
			resources.ApplyResources(this.delayNumericUpDown, "delayNumericUpDown");
			this.delayNumericUpDown.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
			this.delayNumericUpDown.Name = "delayNumericUpDown";
			// 
			// conditionGroupBox
			// 
			this.conditionGroupBox.Controls.Add(this.conditionCheckBox);
			this.conditionGroupBox.Controls.Add(this.editScriptLinkLabel);
			resources.ApplyResources(this.conditionGroupBox, "conditionGroupBox");
			this.conditionGroupBox.Name = "conditionGroupBox";
			this.conditionGroupBox.TabStop = false;
			// 
			// conditionCheckBox
			// 
			resources.ApplyResources(this.conditionCheckBox, "conditionCheckBox");
			this.conditionCheckBox.Name = "conditionCheckBox";
			this.conditionCheckBox.CheckedChanged += new System.EventHandler(this.conditionCheckBox_CheckedChanged);
			// 
			// editScriptLinkLabel
			// 
			resources.ApplyResources(this.editScriptLinkLabel, "editScriptLinkLabel");
			this.editScriptLinkLabel.Name = "editScriptLinkLabel";
			this.editScriptLinkLabel.TabStop = true;
			this.editScriptLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.editScriptLinkLabel_LinkClicked);
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// UCAdvancedSettings
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.screenSigGroupBox);
			this.Controls.Add(this.captureGroupBox);
			this.Controls.Add(this.conditionGroupBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UCAdvancedSettings";
			this.ShowInTaskbar = false;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UCAdvancedSettings_FormClosed);
			this.screenSigGroupBox.ResumeLayout(false);
			this.screenSigGroupBox.PerformLayout();
			this.captureGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.delayNumericUpDown)).EndInit();
			this.conditionGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
