using System;
using System.Windows.Forms;
using GalmeTia;
using SourceCodeEditor;

namespace TemplateSupport.Common
{
	/// <summary>
	/// Script box with its language drop-down and a line for messages, as the plug-in editor
	/// (UCTmplScriptEditor) shows them. The script box is the advanced editor unless
	/// AdvancedSourceCodeEditorEnabled is 0, as in ScriptEditor.
	/// </summary>
	public class UCTmplScriptIde : UserControl
	{
		private System.Windows.Forms.Label m_lblLanguage;
		private ScriptTypeComboBox m_cbLanguage;
		private System.Windows.Forms.RichTextBox m_rtbScript;
		private System.Windows.Forms.Label m_lblError;

		public UCTmplScriptIde()
		{
			InitializeComponent();
			m_cbLanguage.RefreshView();
		}

		public string ScriptBoxText
		{
			get { return m_rtbScript.Text; }
			set { m_rtbScript.Text = value; }
		}

		/// <summary>"VBScript" or "JScript"; what the drop-down gives when nothing is chosen otherwise.</summary>
		public string ScriptLanguage
		{
			get { return m_cbLanguage.SelectedItem; }
			set { m_cbLanguage.SelectedItem = value; }
		}

		/// <summary>
		/// Shows a message under the script box until the language is changed.
		/// </summary>
		public void ShowError(string sError)
		{
			m_lblError.Text = sError;
		}

		/// <summary>
		/// The advanced editor colours the script it was given before it was shown.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (m_rtbScript is ScriptEditorControl)
			{
				((ScriptEditorControl)m_rtbScript).setLanguage(m_cbLanguage.SelectedItem);
			}
		}

		private void m_cbLanguage_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_lblError.Text = "";
			if (m_rtbScript is ScriptEditorControl)
			{
				((ScriptEditorControl)m_rtbScript).setLanguage(m_cbLanguage.SelectedItem);
			}
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplScriptIde));
			this.m_lblLanguage = new System.Windows.Forms.Label();
			this.m_cbLanguage = new ScriptTypeComboBox();
			if (ASConfig.IsAdvancedSourceCodeEditorEnabled())
			{
				string sHelpFile;
				ASConfig.GetPluginNodeDescFile(out sHelpFile);
				this.m_rtbScript = new ScriptEditorControl(sHelpFile, ASResourceProvider.GetInstance(), ASConfig.GetScriptLibRefFile());
			}
			else
			{
				this.m_rtbScript = new System.Windows.Forms.RichTextBox();
			}
			this.m_lblError = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_lblLanguage
			// 
			resources.ApplyResources(this.m_lblLanguage, "m_lblLanguage");
			this.m_lblLanguage.Name = "m_lblLanguage";
			// 
			// m_cbLanguage
			// 
			this.m_cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.m_cbLanguage, "m_cbLanguage");
			this.m_cbLanguage.Name = "m_cbLanguage";
			this.m_cbLanguage.Tag = "ct_script_language";
			this.m_cbLanguage.SelectedIndexChanged += ScriptEditorUtils.EventHandlerWrapper(new System.EventHandler(this.m_cbLanguage_SelectedIndexChanged));
			// 
			// m_rtbScript
			// 
			this.m_rtbScript.AcceptsTab = true;
			resources.ApplyResources(this.m_rtbScript, "m_rtbScript");
			this.m_rtbScript.HideSelection = false;
			this.m_rtbScript.Name = "m_rtbScript";
			this.m_rtbScript.Tag = "ct_script";
			// 
			// m_lblError
			// 
			resources.ApplyResources(this.m_lblError, "m_lblError");
			this.m_lblError.ForeColor = System.Drawing.Color.Red;
			this.m_lblError.Name = "m_lblError";
			// 
			// UCTmplScriptIde
			// 
			this.Controls.Add(this.m_lblError);
			this.Controls.Add(this.m_rtbScript);
			this.Controls.Add(this.m_cbLanguage);
			this.Controls.Add(this.m_lblLanguage);
			this.Name = "UCTmplScriptIde";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}
		#endregion
	}
}
