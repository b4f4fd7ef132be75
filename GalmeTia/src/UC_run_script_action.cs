using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Pane of the action that runs a script: the script text (the CDATA of the script element),
	/// its language (the script's language attribute) and whether it runs in a thread of its own
	/// (run_script_in_separate_thread). The script editor opens from the button, as for a script
	/// condition.
	/// </summary>
	public class UC_run_script_action : BaseAction
	{
		private System.Windows.Forms.Label m_lblLanguage;
		private ScriptTypeComboBox scriptTypeComboBox1;
		private System.Windows.Forms.Label m_lblScript;
		private System.Windows.Forms.Button m_btnOpenScriptEditor;
		private System.Windows.Forms.RichTextBox scriptTextBox;
		private System.Windows.Forms.Label m_lblRunInSeparateThread;
		private YesNoComboBox m_ynRunInSeparateThread;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_run_script_action()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_run_script_action));
			this.m_lblLanguage = new System.Windows.Forms.Label();
			this.scriptTypeComboBox1 = new GalmeTia.ScriptTypeComboBox();
			this.m_lblScript = new System.Windows.Forms.Label();
			this.m_btnOpenScriptEditor = new System.Windows.Forms.Button();
			this.scriptTextBox = new System.Windows.Forms.RichTextBox();
			this.m_lblRunInSeparateThread = new System.Windows.Forms.Label();
			this.m_ynRunInSeparateThread = new GalmeTia.YesNoComboBox();
			this.SuspendLayout();
			// 
			// m_lblLanguage
			// 
			resources.ApplyResources(this.m_lblLanguage, "m_lblLanguage");
			this.m_lblLanguage.Name = "m_lblLanguage";
			// 
			// scriptTypeComboBox1
			// 
			this.scriptTypeComboBox1.DefaultItem = "";
			this.scriptTypeComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.scriptTypeComboBox1, "scriptTypeComboBox1");
			this.scriptTypeComboBox1.Name = "scriptTypeComboBox1";
			this.scriptTypeComboBox1.SelectedItem = "";
			this.scriptTypeComboBox1.Tag = "ct_script_language";
			// 
			// m_lblScript
			// 
			resources.ApplyResources(this.m_lblScript, "m_lblScript");
			this.m_lblScript.Name = "m_lblScript";
			// 
			// m_btnOpenScriptEditor
			// 
			resources.ApplyResources(this.m_btnOpenScriptEditor, "m_btnOpenScriptEditor");
			this.m_btnOpenScriptEditor.Name = "m_btnOpenScriptEditor";
			this.m_btnOpenScriptEditor.UseVisualStyleBackColor = true;
			this.m_btnOpenScriptEditor.Click += new System.EventHandler(this.m_btnOpenScriptEditor_Click);
			// 
			// scriptTextBox
			// 
			this.scriptTextBox.AcceptsTab = true;
			resources.ApplyResources(this.scriptTextBox, "scriptTextBox");
			this.scriptTextBox.Name = "scriptTextBox";
			this.scriptTextBox.Tag = "ct_script";
			// 
			// m_lblRunInSeparateThread
			// 
			resources.ApplyResources(this.m_lblRunInSeparateThread, "m_lblRunInSeparateThread");
			this.m_lblRunInSeparateThread.Name = "m_lblRunInSeparateThread";
			// 
			// m_ynRunInSeparateThread
			// 
			this.m_ynRunInSeparateThread.DefaultItem = "";
			this.m_ynRunInSeparateThread.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.m_ynRunInSeparateThread, "m_ynRunInSeparateThread");
			this.m_ynRunInSeparateThread.Name = "m_ynRunInSeparateThread";
			this.m_ynRunInSeparateThread.SelectedItem = "";
			this.m_ynRunInSeparateThread.Tag = "ct_run_script_in_separate_thread";
			// 
			// UC_run_script_action
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_ynRunInSeparateThread);
			this.Controls.Add(this.m_lblRunInSeparateThread);
			this.Controls.Add(this.scriptTextBox);
			this.Controls.Add(this.m_btnOpenScriptEditor);
			this.Controls.Add(this.m_lblScript);
			this.Controls.Add(this.scriptTypeComboBox1);
			this.Controls.Add(this.m_lblLanguage);
			this.DescriptionTopLocation = 245;
			this.Name = "UC_run_script_action";
			this.Tag = "pn_run_script_action";
			this.Controls.SetChildIndex(this.m_lblLanguage, 0);
			this.Controls.SetChildIndex(this.scriptTypeComboBox1, 0);
			this.Controls.SetChildIndex(this.m_lblScript, 0);
			this.Controls.SetChildIndex(this.m_btnOpenScriptEditor, 0);
			this.Controls.SetChildIndex(this.scriptTextBox, 0);
			this.Controls.SetChildIndex(this.m_lblRunInSeparateThread, 0);
			this.Controls.SetChildIndex(this.m_ynRunInSeparateThread, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Makes sure the action's child has its script element, which carries the language.
		/// </summary>
		public override int CheckAndNormalizeXml(XmlNode xnIn)
		{
			int nRet = base.CheckAndNormalizeXml(xnIn);
			if (nRet != 1)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Base call failed");
				return 0;
			}
			XmlNode xnChild = xnIn.SelectSingleNode("child::*");
			if (xnChild == null)
			{
				return 0;
			}
			XmlNode xnScript;
			DataUtils.CheckAndAppendElement(xnChild, "script", out xnScript);
			return 1;
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			scriptTextBox.Text = "";
			scriptTypeComboBox1.RefreshView();
			// "0" is written out, as the action's default XML has it.
			m_ynRunInSeparateThread.RefreshView();
			m_ynRunInSeparateThread.SelectedItem = "0";
			base.ClearFormEditor(xn);
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			LoadRichTextBoxWithXmlCDATA(scriptTextBox, xnIn, "./child::*/script");
			LoadBaseDropListWithXmlNode(scriptTypeComboBox1, xnIn, "./child::*/script/@language", "");
			LoadBaseDropListWithXmlNode(m_ynRunInSeparateThread, xnIn, "./child::*/run_script_in_separate_thread", "");
			return base.LoadFormEditor(xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			SaveRichTextBoxWithXmlCDATA(scriptTextBox, xnIn, "./child::*", "script", "");
			SaveBaseDropListWithXmlAttrib(scriptTypeComboBox1, xnIn, "./child::*/script", "language");
			SaveBaseDropListWithXmlElem(m_ynRunInSeparateThread, xnIn, "./child::*", "run_script_in_separate_thread");
			return base.SaveFormEditor(xnIn);
		}

		private void m_btnOpenScriptEditor_Click(object sender, System.EventArgs e)
		{
			ScriptEditor dlg = new ScriptEditor();
			dlg.Script = this.scriptTextBox.Text;
			dlg.ScriptType = this.scriptTypeComboBox1.SelectedItem;
			// As for a script condition, the script and language are copied back however the
			// dialog was closed.
			dlg.ShowDialog((IWin32Window)this);
			this.scriptTextBox.Text = dlg.Script;
			this.scriptTypeComboBox1.SelectedItem = dlg.ScriptType;
		}
	}
}
