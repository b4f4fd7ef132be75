/*
 * Edits one yes/no setting of a trigger held in XML: whether JavaScript is used. The value is
 * stored as a use_javascript element under the first child of the node given. Clear, Load and Save
 * each deal with this combo box first and then hand the node to the base class for the shared
 * fields.
 */
namespace GalmeTia
{
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Xml;

    public class AdvancedOptionsWebKeyPressTrigger : AdvancedOptionsTriggerBase
    {
        private Label m_lblUseJavaScript;
        private YesNoComboBox yesNoUseJs;
        private IContainer components = null;

        public AdvancedOptionsWebKeyPressTrigger()
        {
            InitializeComponent();
        }

        public override void ClearFormEditor(XmlNode xn)
        {
            // Default and initial selection are both "1", the same value LoadFormEditor passes for
            // this field.
            yesNoUseJs.DefaultItem = "1";
            yesNoUseJs.RefreshView();
            yesNoUseJs.SelectedItem = "1";

            base.ClearFormEditor(xn);
        }

        public override int LoadFormEditor(XmlNode xnIn)
        {
            LoadBaseDropListWithXmlNode(yesNoUseJs, xnIn, "./child::*/use_javascript", "1");
            return base.LoadFormEditor(xnIn);
        }

        public override int SaveFormEditor(XmlNode xnIn)
        {
            SaveBaseDropListWithXmlElem(yesNoUseJs, xnIn, "./child::*", "use_javascript");
            return base.SaveFormEditor(xnIn);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedOptionsWebKeyPressTrigger));
            m_lblUseJavaScript = new System.Windows.Forms.Label();
            yesNoUseJs = new YesNoComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
            this.SuspendLayout();
            // 
            // yesNoComboBox1
            // 
            resources.ApplyResources(yesNoComboBox1, "yesNoComboBox1");
            // 
            // m_gbLine
            // 
            resources.ApplyResources(m_gbLine, "m_gbLine");
            // 
            // m_lblUseJavaScript
            // 
            resources.ApplyResources(m_lblUseJavaScript, "m_lblUseJavaScript");
            m_lblUseJavaScript.Name = "m_lblUseJavaScript";
            // 
            // yesNoUseJs
            // 
            yesNoUseJs.DefaultItem = "";
            resources.ApplyResources(yesNoUseJs, "yesNoUseJs");
            yesNoUseJs.Name = "yesNoUseJs";
            yesNoUseJs.SelectedIndex = -1;
            yesNoUseJs.SelectedItem = "";
            yesNoUseJs.Tag = "ct_use_javascript";
            // 
            // AdvancedOptionsWebKeyPressTrigger
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(yesNoUseJs);
            this.Controls.Add(m_lblUseJavaScript);
            resources.ApplyResources(this, "$this");
            this.Name = "AdvancedOptionsWebKeyPressTrigger";
            this.Controls.SetChildIndex(yesNoComboBox1, 0);
            this.Controls.SetChildIndex(m_gbLine, 0);
            this.Controls.SetChildIndex(m_llTopTextLine, 0);
            this.Controls.SetChildIndex(m_pbCollapsed, 0);
            this.Controls.SetChildIndex(m_pbExpanded, 0);
            this.Controls.SetChildIndex(m_lblUseJavaScript, 0);
            this.Controls.SetChildIndex(yesNoUseJs, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
