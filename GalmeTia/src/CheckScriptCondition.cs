/*
 * Edits a condition that holds a script and its language, stored in XML as a test_with_script
 * element with a script child. CheckAndNormalizeXml ensures that element chain, LoadFormEditor
 * reads the script text as CDATA and the language attribute from the path given by
 * GetPathToScriptNode, and SaveFormEditor writes both back. The button opens a modal ScriptEditor
 * seeded with the current text and language. When the button's width changes, it is shifted so its
 * right edge stays put.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	public class CheckScriptCondition : CollapsibleControlWithRemoveButton
	{
        /// <summary>
        /// Button width as last seen, so the size handler can tell how much the width changed.
        /// </summary>
        int oldButtonWidth;

        #region InitalizeComponent
        /// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckScriptCondition));
			this.scriptTypeComboBox1 = new ScriptTypeComboBox();
			this.m_lblScript = new System.Windows.Forms.Label();
			this.m_lblLanguage = new System.Windows.Forms.Label();
			this.m_lblOpenScriptEditor = new System.Windows.Forms.Button();
			this.scriptTextBox = new System.Windows.Forms.RichTextBox();
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
			this.SuspendLayout();
			// 
			// m_gbLine
			// 
			resources.ApplyResources(this.m_gbLine, "m_gbLine");
			// 
			// m_llTopTextLine
			// 
			resources.ApplyResources(this.m_llTopTextLine, "m_llTopTextLine");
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
			// m_lblLanguage
			// 
			resources.ApplyResources(this.m_lblLanguage, "m_lblLanguage");
			this.m_lblLanguage.Name = "m_lblLanguage";
			// 
			// m_lblOpenScriptEditor
			// 
			resources.ApplyResources(this.m_lblOpenScriptEditor, "m_lblOpenScriptEditor");
			this.m_lblOpenScriptEditor.Name = "m_lblOpenScriptEditor";
			this.m_lblOpenScriptEditor.UseVisualStyleBackColor = true;
			this.m_lblOpenScriptEditor.Click += new System.EventHandler(this.button1_Click);
			// 
			// scriptTextBox
			// 
			this.scriptTextBox.AcceptsTab = true;
			resources.ApplyResources(this.scriptTextBox, "scriptTextBox");
			this.scriptTextBox.Name = "scriptTextBox";
			this.scriptTextBox.Tag = "ct_script";
			// 
			// CheckScriptCondition
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.scriptTextBox);
			this.Controls.Add(this.m_lblOpenScriptEditor);
			this.Controls.Add(this.m_lblLanguage);
			this.Controls.Add(this.scriptTypeComboBox1);
			this.Controls.Add(this.m_lblScript);
			this.Name = "CheckScriptCondition";
			resources.ApplyResources(this, "$this");
			this.Tag = "pn_test_with_script";
			this.Controls.SetChildIndex(this.m_gbLine, 0);
			this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
			this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
			this.Controls.SetChildIndex(this.m_pbExpanded, 0);
			this.Controls.SetChildIndex(this.m_lblScript, 0);
			this.Controls.SetChildIndex(this.scriptTypeComboBox1, 0);
			this.Controls.SetChildIndex(this.m_lblLanguage, 0);
			this.Controls.SetChildIndex(this.m_lblOpenScriptEditor, 0);
			this.Controls.SetChildIndex(this.scriptTextBox, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		#endregion

		protected ScriptTypeComboBox scriptTypeComboBox1;
		protected System.Windows.Forms.Label m_lblScript;
		protected System.Windows.Forms.Label m_lblLanguage;
		private System.Windows.Forms.Button m_lblOpenScriptEditor;
		private System.Windows.Forms.RichTextBox scriptTextBox;

		public CheckScriptCondition()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Taken after InitializeComponent has applied resources, so the first resize compares
            // against the real starting width.
            oldButtonWidth = m_lblOpenScriptEditor.Width;
            m_lblOpenScriptEditor.SizeChanged += new EventHandler(m_lblOpenScriptEditor_SizeChanged);
        }

        void m_lblOpenScriptEditor_SizeChanged(object sender, EventArgs e)
        {
            // For example, a width going from 80 to 100 gives a delta of -20, moving Left 20
            // pixels left so the right edge does not move.
            int delta = oldButtonWidth - m_lblOpenScriptEditor.Width;
            m_lblOpenScriptEditor.Left = m_lblOpenScriptEditor.Left + delta;
            oldButtonWidth = m_lblOpenScriptEditor.Width;
        }

        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();
            SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_CheckScriptReturnValue"));
        }

        public override int CheckAndNormalizeXml(System.Xml.XmlNode xnIn)
        {
            XmlNode xnScript;
            // xnScript first holds the test_with_script child of xnIn and is then reused for the
            // script child beneath it.
            DataUtils.CheckAndAppendElement(xnIn, @"test_with_script", out xnScript);
            DataUtils.CheckAndAppendElement(xnScript, @"script", out xnScript);
            return (1);
        }

        /// <summary>
        /// LoadFormEditor uses this path for both the script text and its language attribute.
        /// </summary>
        protected virtual string GetPathToScriptNode()
        {
            return @"test_with_script/script";
        }

        protected virtual string GetPathToParentOfScript()
        {
            return @".";
        }
        #region CollapsibleControlWithRemoveButton abstract class implementation

        // this is the default xml of the control.
        public override string DefaultXml
        {
            // A new condition starts with an empty VBScript script.
            get { return @"<condition><test_with_script><script language=""VBScript""></script></test_with_script></condition>"; }
        }

        // this method saves the control to the xml file
        public override int SaveFormEditor(XmlNode xnIn)
        {
            SaveRichTextBoxWithXmlCDATA(scriptTextBox, xnIn, @".", @"test_with_script/script", "");
            // The language is kept as an attribute on the script element, not as a child node.
            SaveBaseDropListWithXmlAttrib(scriptTypeComboBox1, xnIn, @"test_with_script/script", "language");

            return (1);
        }

        // this method loads the control from the xml file
        public override int LoadFormEditor(XmlNode xnIn)
        {
            LoadRichTextBoxWithXmlCDATA(scriptTextBox, xnIn, GetPathToScriptNode());
            // Appending /@language turns the element path into an attribute path.
            LoadBaseDropListWithXmlNode(scriptTypeComboBox1, xnIn, GetPathToScriptNode() + @"/@language", "");
            return (1);

        }

        // this method clear the controls
        public override void ClearFormEditor(System.Xml.XmlNode xn)
        {
            // Only the language list is refreshed; the script text is left as it is.
            scriptTypeComboBox1.RefreshView();
        }
        #endregion

        #region Private Event Handlers
        private void button1_Click(object sender, System.EventArgs e)
        {
            ScriptEditor dlg = new ScriptEditor();
            dlg.Script = this.scriptTextBox.Text;
            dlg.ScriptType = this.scriptTypeComboBox1.SelectedItem;
            // The dialog is modal, and its script and language are copied back however it was
            // closed.
            dlg.ShowDialog((IWin32Window)this);
            this.scriptTextBox.Text = dlg.Script;
            this.scriptTypeComboBox1.SelectedItem = dlg.ScriptType;
        }
        #endregion
    }
}
