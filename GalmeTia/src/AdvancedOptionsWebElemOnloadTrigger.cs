/*
 * Edits two yes/no settings of a trigger held in XML: firing before JavaScript and using
 * JavaScript. Clear, Load and Save each handle these two combo boxes first and then pass the same
 * node to the base class. Both values sit on the first child element of that node.
 * before_javascript is an attribute there and use_javascript is a child element, so Load and Save
 * pair the attribute helper with the element helper.
 */
namespace GalmeTia
{
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Xml;

    public class AdvancedOptionsWebElemOnloadTrigger : AdvancedOptionsTriggerBase
    {
        private Label m_lblUseJavaScript;
        private YesNoComboBox yesNoUseJs;
        private Label m_lblFireBeforeJS;
        private YesNoComboBox yesNoBeforeJS;
        private IContainer components = null;

        public AdvancedOptionsWebElemOnloadTrigger()
        {
            InitializeComponent();
        }

        public override void ClearFormEditor(XmlNode xn)
        {
            // The before-JavaScript box gets "1" as its default but starts selected at "0". The
            // use-JavaScript box starts at its default "1".
            yesNoBeforeJS.DefaultItem = "1";
            yesNoBeforeJS.RefreshView();
            yesNoBeforeJS.SelectedItem = "0";

            yesNoUseJs.DefaultItem = "1";
            yesNoUseJs.RefreshView();
            yesNoUseJs.SelectedItem = "1";

            base.ClearFormEditor(xn);
        }

        public override int LoadFormEditor(XmlNode xnIn)
        {
            LoadBaseDropListWithXmlNode(yesNoBeforeJS, xnIn, "./child::*/@before_javascript", "1");
            LoadBaseDropListWithXmlNode(yesNoUseJs, xnIn, "./child::*/use_javascript", "1");
            return base.LoadFormEditor(xnIn);
        }

        public override int SaveFormEditor(XmlNode xnIn)
        {
            SaveBaseDropListWithXmlAttrib(yesNoBeforeJS, xnIn, "./child::*", "before_javascript");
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedOptionsWebElemOnloadTrigger));
            m_lblUseJavaScript = new System.Windows.Forms.Label();
            yesNoUseJs = new YesNoComboBox();
            m_lblFireBeforeJS = new System.Windows.Forms.Label();
            yesNoBeforeJS = new YesNoComboBox();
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
            // m_lblFireBeforeJS
            // 
            resources.ApplyResources(m_lblFireBeforeJS, "m_lblFireBeforeJS");
            m_lblFireBeforeJS.Name = "m_lblFireBeforeJS";
            // 
            // yesNoBeforeJS
            // 
            yesNoBeforeJS.DefaultItem = "";
            resources.ApplyResources(yesNoBeforeJS, "yesNoBeforeJS");
            yesNoBeforeJS.Name = "yesNoBeforeJS";
            yesNoBeforeJS.SelectedIndex = -1;
            yesNoBeforeJS.SelectedItem = "";
            yesNoBeforeJS.Tag = "ct_before_javascript";
            // 
            // AdvancedOptionsWebElemOnloadTrigger
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(yesNoBeforeJS);
            this.Controls.Add(m_lblFireBeforeJS);
            this.Controls.Add(yesNoUseJs);
            this.Controls.Add(m_lblUseJavaScript);
            resources.ApplyResources(this, "$this");
            this.Name = "AdvancedOptionsWebElemOnloadTrigger";
            this.Controls.SetChildIndex(yesNoComboBox1, 0);
            this.Controls.SetChildIndex(m_gbLine, 0);
            this.Controls.SetChildIndex(m_llTopTextLine, 0);
            this.Controls.SetChildIndex(m_pbCollapsed, 0);
            this.Controls.SetChildIndex(m_pbExpanded, 0);
            this.Controls.SetChildIndex(m_lblUseJavaScript, 0);
            this.Controls.SetChildIndex(yesNoUseJs, 0);
            this.Controls.SetChildIndex(m_lblFireBeforeJS, 0);
            this.Controls.SetChildIndex(yesNoBeforeJS, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
