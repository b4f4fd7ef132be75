/*
 * Adds two drop lists to the base trigger options. One is a yes/no message filter, stored as the
 * text of a filter_msg element. The other is a click type, stored as the name of an element nested
 * inside click_type rather than as text. Each Clear, Load and Save handles these two boxes and
 * then calls the base version for the shared queue-actions box.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using LogUtils;

namespace GalmeTia
{
    /// <summary>
    /// Advanced option of the mouse-down trigger
    /// </summary>
    public class AdvancedOptionsButtonDownTrigger : AdvancedOptionsTriggerBase
    {
        private System.ComponentModel.IContainer components;
        private Label m_lblClickType;
        private MouseClickTypeComboBox mouseClickTypeComboBox1;
        private Label m_lblFilterMessage;
        private YesNoComboBox yesNoComboBox2;

        public AdvancedOptionsButtonDownTrigger()
            : base()
        {
            InitializeComponent();
        }

        public override void ClearFormEditor(XmlNode xn)
        {
            // For each box, the default is set, the list is refreshed, and then the default is
            // selected. "0" and "single_click" are the same fallbacks that LoadFormEditor passes.
            yesNoComboBox2.DefaultItem = "0";
            yesNoComboBox2.RefreshView();
            yesNoComboBox2.SelectedItem = "0";

            mouseClickTypeComboBox1.DefaultItem = "single_click";
            mouseClickTypeComboBox1.RefreshView();
            mouseClickTypeComboBox1.SelectedItem = "single_click";


            base.ClearFormEditor(xn);
        }

        public override int LoadFormEditor(XmlNode xnIn)
        {

            LoadBaseDropListWithXmlNode(yesNoComboBox2, xnIn, "./child::*/filter_msg", "0");
            // The trailing child::* step reads the name of the element under click_type, not its
            // text. "single_click" is passed as the same default that ClearFormEditor uses.
            LoadBaseDropListWithXmlNodeName(mouseClickTypeComboBox1, xnIn, "./child::*/click_type/child::*", "single_click");

            return base.LoadFormEditor(xnIn);
        }

        public override int SaveFormEditor(XmlNode xnIn)
        {

            SaveBaseDropListWithXmlElem(yesNoComboBox2, xnIn, "./child::*", "filter_msg");
            // This mirrors the load: the choice is written as a child element of click_type, while
            // filter_msg is written as a plain element, both under the first child of xnIn.
            SaveBaseDropListWithXmlElemChildElem(mouseClickTypeComboBox1, xnIn, "./child::*", "click_type");

            return base.SaveFormEditor(xnIn);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AdvancedOptionsButtonDownTrigger));
            this.m_lblClickType = new System.Windows.Forms.Label();
            this.mouseClickTypeComboBox1 = new GalmeTia.MouseClickTypeComboBox();
            this.m_lblFilterMessage = new System.Windows.Forms.Label();
            this.yesNoComboBox2 = new GalmeTia.YesNoComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
            this.SuspendLayout();
            // 
            // yesNoComboBox1
            // 
            resources.ApplyResources(this.yesNoComboBox1, "yesNoComboBox1");
            // 
            // m_gbLine
            // 
            resources.ApplyResources(this.m_gbLine, "m_gbLine");
            // 
            // m_lblClickType
            // 
            resources.ApplyResources(this.m_lblClickType, "m_lblClickType");
            this.m_lblClickType.Name = "m_lblClickType";
            // 
            // mouseClickTypeComboBox1
            // 
            this.mouseClickTypeComboBox1.DefaultItem = "single_click";
            resources.ApplyResources(this.mouseClickTypeComboBox1, "mouseClickTypeComboBox1");
            this.mouseClickTypeComboBox1.Name = "mouseClickTypeComboBox1";
            this.mouseClickTypeComboBox1.SelectedIndex = -1;
            this.mouseClickTypeComboBox1.SelectedItem = "";
            this.mouseClickTypeComboBox1.Tag = "ct_mouse_click_type";
            // 
            // m_lblFilterMessage
            // 
            resources.ApplyResources(this.m_lblFilterMessage, "m_lblFilterMessage");
            this.m_lblFilterMessage.Name = "m_lblFilterMessage";
            // 
            // yesNoComboBox2
            // 
            this.yesNoComboBox2.DefaultItem = "0";
            resources.ApplyResources(this.yesNoComboBox2, "yesNoComboBox2");
            this.yesNoComboBox2.Name = "yesNoComboBox2";
            this.yesNoComboBox2.SelectedIndex = -1;
            this.yesNoComboBox2.SelectedItem = "";
            this.yesNoComboBox2.Tag = "ct_filter_msg";
            // 
            // this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_lblFilterMessage);
            this.Controls.Add(this.yesNoComboBox2);
            this.Controls.Add(this.mouseClickTypeComboBox1);
            this.Controls.Add(this.m_lblClickType);
            this.Name = "AdvancedOptionsButtonDownTrigger";
            this.Controls.SetChildIndex(this.m_lblClickType, 0);
            this.Controls.SetChildIndex(this.mouseClickTypeComboBox1, 0);
            this.Controls.SetChildIndex(this.yesNoComboBox2, 0);
            this.Controls.SetChildIndex(this.m_lblFilterMessage, 0);
            this.Controls.SetChildIndex(this.m_gbLine, 0);
            this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
            this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
            this.Controls.SetChildIndex(this.m_pbExpanded, 0);
            this.Controls.SetChildIndex(this.yesNoComboBox1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
