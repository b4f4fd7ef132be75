/*
 * Edits one yes/no setting of a trigger held in XML, use_for_sign_in, kept as an element under the
 * first child of the node passed in. Load, Save and Clear each handle the combo box and then defer
 * to the base class. CheckAndNormalizeXml adds nothing to the base check.
 */
namespace GalmeTia
{
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Xml;

    public class AdvancedOptionsWndActivateTrigger : AdvancedOptionsTriggerBase
    {
        private Label m_lblUseForSignIn;
        private YesNoComboBox yesNoComboBox2;
        private IContainer components = null;

        public AdvancedOptionsWndActivateTrigger()
        {
            InitializeComponent();
        }

        public override int CheckAndNormalizeXml(XmlNode xnIn)
        {
            return base.CheckAndNormalizeXml(xnIn);
        }

        public override int SaveFormEditor(XmlNode xnIn)
        {
            SaveBaseDropListWithXmlElem(yesNoComboBox2, xnIn, "./child::*", "use_for_sign_in");
            return base.SaveFormEditor(xnIn);
        }

        public override int LoadFormEditor(XmlNode xnIn)
        {
            XmlNode xn;
            // When the element exists, its text is put into the box directly. The box is then
            // loaded again through the shared helper, with "1" passed for it.
            xn = xnIn.SelectSingleNode("./child::*/use_for_sign_in");

            if (xn != null)
            {
                yesNoComboBox2.SelectedItem = xn.InnerText;
            }

            LoadBaseDropListWithXmlNode(yesNoComboBox2, xnIn, "./child::*/use_for_sign_in", "1");
            return base.LoadFormEditor(xnIn);
        }

        public override void ClearFormEditor(XmlNode xnIn)
        {
            // Only the default changes here; SelectedItem is left as it was.
            yesNoComboBox2.DefaultItem = "1";
            yesNoComboBox2.RefreshView();
            base.ClearFormEditor(xnIn);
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedOptionsWndActivateTrigger));
            m_lblUseForSignIn = new System.Windows.Forms.Label();
            yesNoComboBox2 = new YesNoComboBox();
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
            // m_lblUseForSignIn
            // 
            resources.ApplyResources(m_lblUseForSignIn, "m_lblUseForSignIn");
            m_lblUseForSignIn.Name = "m_lblUseForSignIn";
            // 
            // yesNoComboBox2
            // 
            yesNoComboBox2.DefaultItem = "";
            resources.ApplyResources(yesNoComboBox2, "yesNoComboBox2");
            yesNoComboBox2.Name = "yesNoComboBox2";
            yesNoComboBox2.SelectedIndex = -1;
            yesNoComboBox2.SelectedItem = "";
            yesNoComboBox2.Tag = "ct_use_for_sign_in";
            // 
            // AdvancedOptionsWndActivateTrigger
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(m_lblUseForSignIn);
            this.Controls.Add(yesNoComboBox2);
            this.Name = "AdvancedOptionsWndActivateTrigger";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(yesNoComboBox1, 0);
            this.Controls.SetChildIndex(m_gbLine, 0);
            this.Controls.SetChildIndex(m_llTopTextLine, 0);
            this.Controls.SetChildIndex(m_pbCollapsed, 0);
            this.Controls.SetChildIndex(m_pbExpanded, 0);
            this.Controls.SetChildIndex(yesNoComboBox2, 0);
            this.Controls.SetChildIndex(m_lblUseForSignIn, 0);            
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
