/*
 * Edits keystroke-injection settings: two delay text boxes and three yes/no drop-lists, all stored
 * as elements directly under the node passed in. LoadFormEditor and SaveFormEditor pair the same
 * five element names and both return 1 without calling the base class. ClearFormEditor puts back
 * zero delays, "0" for click_first and "1" for the other two drop-lists.
 */
namespace GalmeTia
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Xml;

    internal class UC_Injection_Options : CollapsibleControl
    {
        private Label m_lblDelayBetweenChars;
        private Label m_lblDelayBetweenCharsDelay;
        private Label m_lblStartingDelay;
        private Label m_lblStartingDelayDef;
        private Label m_lblUseUnicode;
        private Label m_lblWaitForAllKeys;
        private TextBox textBox2;
        private TextBox textBoxCharDelay;
        private YesNoComboBox yesNoComboBox1;
        private YesNoComboBox yesNoComboBox3;
        private Label m_lblClickWindow;
        private YesNoComboBox yesNoComboBox2;

        public UC_Injection_Options()
        {
            this.InitializeComponent();
        }

        public override void ClearFormEditor(XmlNode xn)
        {
            // textBox2 carries beginning_delay and textBoxCharDelay carries char_delay, as Load
            // and Save map them. Both reset to "0", the value Save passes for each.
            this.textBox2.Text = "0";
            this.textBoxCharDelay.Text = "0";
            // "0" here matches the value LoadFormEditor passes for click_first. The other two
            // drop-lists use "1".
            this.yesNoComboBox2.DefaultItem = "0";
            this.textBoxCharDelay.Text = "0";
            this.yesNoComboBox3.DefaultItem = "1";
            this.yesNoComboBox1.DefaultItem = "1";
            this.yesNoComboBox3.RefreshView();
            this.yesNoComboBox2.RefreshView();
            this.yesNoComboBox1.RefreshView();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Injection_Options));
            this.m_lblWaitForAllKeys = new Label();
            this.yesNoComboBox3 = new YesNoComboBox();
            this.m_lblStartingDelayDef = new Label();
            this.m_lblStartingDelay = new Label();
            this.textBox2 = new TextBox();
            this.m_lblClickWindow = new System.Windows.Forms.Label();
            this.yesNoComboBox2 = new GalmeTia.YesNoComboBox();
            this.m_lblDelayBetweenCharsDelay = new Label();
            this.m_lblDelayBetweenChars = new Label();
            this.textBoxCharDelay = new TextBox();
            this.m_lblUseUnicode = new Label();
            this.yesNoComboBox1 = new YesNoComboBox();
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
            // m_lblWaitForAllKeys
            // 
            resources.ApplyResources(this.m_lblWaitForAllKeys, "m_lblWaitForAllKeys");
            this.m_lblWaitForAllKeys.Name = "m_lblWaitForAllKeys";
            // 
            // yesNoComboBox3
            // 
            this.yesNoComboBox3.DefaultItem = "1";
            this.yesNoComboBox3.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.yesNoComboBox3, "yesNoComboBox3");
            this.yesNoComboBox3.Name = "yesNoComboBox3";
            this.yesNoComboBox3.SelectedItem = "";
            this.yesNoComboBox3.Tag = "ct_synchronous";
            // 
            // m_lblStartingDelayDef
            // 
            resources.ApplyResources(this.m_lblStartingDelayDef, "m_lblStartingDelayDef");
            this.m_lblStartingDelayDef.Name = "m_lblStartingDelayDef";
            // 
            // m_lblStartingDelay
            // 
            resources.ApplyResources(this.m_lblStartingDelay, "m_lblStartingDelay");
            this.m_lblStartingDelay.Name = "m_lblStartingDelay";
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            this.textBox2.Tag = "ct_char_delay";
            // 
            // m_lblClickWindow
            // 
            resources.ApplyResources(this.m_lblClickWindow, "m_lblClickWindow");
            this.m_lblClickWindow.Name = "m_lblClickWindow";
            // 
            // yesNoComboBox2
            // 
            this.yesNoComboBox2.DefaultItem = "1";
            this.yesNoComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.yesNoComboBox2, "yesNoComboBox2");
            this.yesNoComboBox2.Name = "yesNoComboBox2";
            this.yesNoComboBox2.SelectedItem = "";
            this.yesNoComboBox2.Tag = "ct_click_first";
            // 
            // m_lblDelayBetweenCharsDelay
            // 
            resources.ApplyResources(this.m_lblDelayBetweenCharsDelay, "m_lblDelayBetweenCharsDelay");
            this.m_lblDelayBetweenCharsDelay.Name = "m_lblDelayBetweenCharsDelay";
            // 
            // m_lblDelayBetweenChars
            // 
            resources.ApplyResources(this.m_lblDelayBetweenChars, "m_lblDelayBetweenChars");
            this.m_lblDelayBetweenChars.Name = "m_lblDelayBetweenChars";
            // 
            // textBoxCharDelay
            // 
            resources.ApplyResources(this.textBoxCharDelay, "textBoxCharDelay");
            this.textBoxCharDelay.Name = "textBoxCharDelay";
            this.textBoxCharDelay.Tag = "ct_char_delay";
            // 
            // m_lblUseUnicode
            // 
            resources.ApplyResources(this.m_lblUseUnicode, "m_lblUseUnicode");
            this.m_lblUseUnicode.Name = "m_lblUseUnicode";
            // 
            // yesNoComboBox1
            // 
            this.yesNoComboBox1.DefaultItem = "1";
            this.yesNoComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.yesNoComboBox1, "yesNoComboBox1");
            this.yesNoComboBox1.Name = "yesNoComboBox1";
            this.yesNoComboBox1.SelectedItem = "";
            this.yesNoComboBox1.Tag = "ct_send_vkpacket";
            // 
            // UC_Injection_Options
            // 
            this.Controls.Add(this.m_lblUseUnicode);
            this.Controls.Add(this.yesNoComboBox1);
            this.Controls.Add(this.m_lblWaitForAllKeys);
            this.Controls.Add(this.yesNoComboBox3);
            this.Controls.Add(this.m_lblStartingDelayDef);
            this.Controls.Add(this.m_lblStartingDelay);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.m_lblClickWindow);
            this.Controls.Add(this.yesNoComboBox2);
            this.Controls.Add(this.m_lblDelayBetweenCharsDelay);
            this.Controls.Add(this.m_lblDelayBetweenChars);
            this.Controls.Add(this.textBoxCharDelay);
            this.Name = "UC_Injection_Options";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.m_gbLine, 0);
            this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
            this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
            this.Controls.SetChildIndex(this.m_pbExpanded, 0);
            this.Controls.SetChildIndex(this.textBoxCharDelay, 0);
            this.Controls.SetChildIndex(this.m_lblDelayBetweenChars, 0);
            this.Controls.SetChildIndex(this.m_lblDelayBetweenCharsDelay, 0);
            this.Controls.SetChildIndex(this.yesNoComboBox2, 0);
            this.Controls.SetChildIndex(this.m_lblClickWindow, 0);
            this.Controls.SetChildIndex(this.textBox2, 0);
            this.Controls.SetChildIndex(this.m_lblStartingDelay, 0);
            this.Controls.SetChildIndex(this.m_lblStartingDelayDef, 0);
            this.Controls.SetChildIndex(this.yesNoComboBox3, 0);
            this.Controls.SetChildIndex(this.m_lblWaitForAllKeys, 0);
            this.Controls.SetChildIndex(this.yesNoComboBox1, 0);
            this.Controls.SetChildIndex(this.m_lblUseUnicode, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public override int LoadFormEditor(XmlNode xnIn)
        {
            // Both delays go through the decimal loader, so the boxes are filled from numeric
            // element text.
            base.LoadDecimalTextBoxWithXmlNode(this.textBoxCharDelay, xnIn, "char_delay");
            base.LoadDecimalTextBoxWithXmlNode(this.textBox2, xnIn, "beginning_delay");
            base.LoadBaseDropListWithXmlNode(this.yesNoComboBox2, xnIn, "click_first", "0");
            base.LoadBaseDropListWithXmlNode(this.yesNoComboBox3, xnIn, "synchronous", "1");
            base.LoadBaseDropListWithXmlNode(this.yesNoComboBox1, xnIn, "send_vkpacket", "1");
            // Returns 1 directly. Unlike the conditions panel, this method does not call
            // base.LoadFormEditor.
            return 1;
        }

        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();
            base.SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_InjectionOptions"));
        }

        public override int SaveFormEditor(XmlNode xnIn)
        {
            // The trailing "0" for each delay is the same value ClearFormEditor puts in the boxes.
            base.SaveTextBoxWithDecimalXmlNode(this.textBoxCharDelay, xnIn, ".", "char_delay", "0");
            base.SaveTextBoxWithDecimalXmlNode(this.textBox2, xnIn, ".", "beginning_delay", "0");
            base.SaveBaseDropListWithXmlElem(this.yesNoComboBox2, xnIn, ".", "click_first");
            base.SaveBaseDropListWithXmlElem(this.yesNoComboBox3, xnIn, ".", "synchronous");
            base.SaveBaseDropListWithXmlElem(this.yesNoComboBox1, xnIn, ".", "send_vkpacket");
            // Mirrors LoadFormEditor: the same element names at path ".", and 1 is returned
            // without a base call.
            return 1;
        }
    }
}
