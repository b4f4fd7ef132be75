/*
 * Edits one sso_item whose child element holds a regex, a signature with image, and an
 * account-data item id, and it also hosts the injection conditions and options panels. Load and
 * Save reach the item's fields through "./child::*" paths. They hand the first child element to
 * both sub-panels, so every control reads and writes under the same element. DefaultXml supplies
 * the starting XML for a new item. ClearFormEditor resets each control and both sub-panels, then
 * calls the base class.
 */
namespace GalmeTia
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Xml;

    public class UC_wnd_xpath_ex_key_down_acc_data_sso_item : CollapsibleControlWithRemoveButton
    {
        private AsADITComboBox asADITComboBox1;
        private Container components;
        private Label label3;
        private Label m_lblAccDataItemTemplateId;
        private Label m_lblRegex;
        private Label m_lblSignature;
        private SingleSignatureControl singleSignatureControl1;
        private TextBox textBox3;
        private UC_Injection_Conditions uC_Injection_Conditions1;
        private UC_Injection_Options uC_Injection_Options1;

        public UC_wnd_xpath_ex_key_down_acc_data_sso_item()
        {
            this.InitializeComponent();
        }

        public override void ClearFormEditor(XmlNode xn)
        {
            this.asADITComboBox1.RefreshView();
            this.singleSignatureControl1.SetTypes(false, false, false, true, false, false);
            this.singleSignatureControl1.Signature = "";
            this.singleSignatureControl1.ImageSignature = "";
            this.textBox3.Clear();
            // This is the same "./child::*[1]" selection that Load and Save use, so the sub-panels
            // are cleared against the element they edit. If xn has no child element,
            // SelectSingleNode yields null.
            XmlNode xn2 = xn.SelectSingleNode("./child::*[1]");
            this.uC_Injection_Conditions1.ClearFormEditor(xn2);
            this.uC_Injection_Options1.ClearFormEditor(xn2);
            base.ClearFormEditor(xn);
        }

        /// <summary>
        /// The container is disposed only during an explicit dispose and only when it exists. The
        /// base class then releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UC_wnd_xpath_ex_key_down_acc_data_sso_item));
            this.label3 = new Label();
            this.m_lblRegex = new Label();
            this.textBox3 = new TextBox();
            this.m_lblSignature = new Label();
            this.singleSignatureControl1 = new SingleSignatureControl();
            this.asADITComboBox1 = new AsADITComboBox();
            this.m_lblAccDataItemTemplateId = new Label();
            this.uC_Injection_Conditions1 = new UC_Injection_Conditions();
            this.uC_Injection_Options1 = new UC_Injection_Options();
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
            // m_pbCollapsed
            // 
            resources.ApplyResources(this.m_pbCollapsed, "m_pbCollapsed");
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // m_lblRegex
            // 
            resources.ApplyResources(this.m_lblRegex, "m_lblRegex");
            this.m_lblRegex.Name = "m_lblRegex";
            // 
            // textBox3
            // 
            resources.ApplyResources(this.textBox3, "textBox3");
            this.textBox3.Name = "textBox3";
            this.textBox3.Tag = "ct_regex";
            // 
            // m_lblSignature
            // 
            resources.ApplyResources(this.m_lblSignature, "m_lblSignature");
            this.m_lblSignature.Name = "m_lblSignature";
            // 
            // singleSignatureControl1
            // 
            this.singleSignatureControl1.ImageSignature = null;
            resources.ApplyResources(this.singleSignatureControl1, "singleSignatureControl1");
            this.singleSignatureControl1.Name = "singleSignatureControl1";
            this.singleSignatureControl1.Signature = "";
            this.singleSignatureControl1.Tag = "ct_signature";
            // 
            // asADITComboBox1
            // 
            this.asADITComboBox1.DefaultItem = "";
            this.asADITComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.asADITComboBox1, "asADITComboBox1");
            this.asADITComboBox1.Name = "asADITComboBox1";
            this.asADITComboBox1.SelectedItem = "";
            this.asADITComboBox1.Tag = "ct_acc_data_item_template_id";
            // 
            // m_lblAccDataItemTemplateId
            // 
            resources.ApplyResources(this.m_lblAccDataItemTemplateId, "m_lblAccDataItemTemplateId");
            this.m_lblAccDataItemTemplateId.Name = "m_lblAccDataItemTemplateId";
            // 
            // uC_Injection_Conditions1
            // 
            this.uC_Injection_Conditions1.ChildItemCount = 0;
            resources.ApplyResources(this.uC_Injection_Conditions1, "uC_Injection_Conditions1");
            this.uC_Injection_Conditions1.Name = "uC_Injection_Conditions1";
            this.uC_Injection_Conditions1.Tag = "pn_Injection_Conditions";
            // 
            // uC_Injection_Options1
            // 
            this.uC_Injection_Options1.ChildItemCount = 0;
            resources.ApplyResources(this.uC_Injection_Options1, "uC_Injection_Options1");
            this.uC_Injection_Options1.Name = "uC_Injection_Options1";
            this.uC_Injection_Options1.Tag = "pn_Injection_Options";
            // 
            // UC_wnd_xpath_ex_key_down_acc_data_sso_item
            // 
            this.Controls.Add(this.uC_Injection_Conditions1);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.m_lblRegex);
            this.Controls.Add(this.uC_Injection_Options1);
            this.Controls.Add(this.m_lblSignature);
            this.Controls.Add(this.asADITComboBox1);
            this.Controls.Add(this.m_lblAccDataItemTemplateId);
            this.Controls.Add(this.singleSignatureControl1);
            this.Name = "UC_wnd_xpath_ex_key_down_acc_data_sso_item";
            resources.ApplyResources(this, "$this");
            this.Load += new EventHandler(this.UC_wnd_xpath_ex_key_down_acc_data_sso_item_Load);
            this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
            this.Controls.SetChildIndex(this.m_lblAccDataItemTemplateId, 0);
            this.Controls.SetChildIndex(this.asADITComboBox1, 0);
            this.Controls.SetChildIndex(this.m_lblSignature, 0);
            this.Controls.SetChildIndex(this.uC_Injection_Options1, 0);
            this.Controls.SetChildIndex(this.m_gbLine, 0);
            this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
            this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
            this.Controls.SetChildIndex(this.m_pbExpanded, 0);
            this.Controls.SetChildIndex(this.m_lblRegex, 0);
            this.Controls.SetChildIndex(this.textBox3, 0);
            this.Controls.SetChildIndex(this.uC_Injection_Conditions1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public override int LoadFormEditor(XmlNode xnIn)
        {
            base.LoadTextBoxWithXmlNode(this.textBox3, xnIn, "./child::*/regex");
            base.LoadImageAndSignature(this.singleSignatureControl1, xnIn, "./child::*", "signature", "image");
            base.LoadBaseDropListWithXmlNode(this.asADITComboBox1, xnIn, "./child::*/acc_data_item_id", "");
            // Both sub-panels receive the first child element, whose children hold their settings.
            // Their return values are ignored, and this method always returns 1.
            XmlNode xnIn2 = xnIn.SelectSingleNode("./child::*[1]");
            this.uC_Injection_Options1.LoadFormEditor(xnIn2);
            this.uC_Injection_Conditions1.LoadFormEditor(xnIn2);
            return 1;
        }

        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();
            base.SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_WindowsControlKB"));
        }

        public override int SaveFormEditor(XmlNode xnIn)
        {
            base.SaveTextBoxWithXmlNode(this.textBox3, xnIn, "./child::*", "regex", "");
            base.SaveImageAndSignature(this.singleSignatureControl1, xnIn, "./child::*", "signature", "image", null);
            base.SaveBaseDropListWithXmlElem(this.asADITComboBox1, xnIn, "./child::*", "acc_data_item_id");
            XmlNode xnIn2 = xnIn.SelectSingleNode("./child::*[1]");
            // Conditions are saved before options here, while Load reads options first. Each panel
            // writes its own element names.
            this.uC_Injection_Conditions1.SaveFormEditor(xnIn2);
            this.uC_Injection_Options1.SaveFormEditor(xnIn2);
            return 1;
        }

        private void UC_wnd_xpath_ex_key_down_acc_data_sso_item_Load(object sender, EventArgs e)
        {
        }

        public override string DefaultXml
        {
            get
            {
                // The three pieces concatenate to
                // "<sso_item><wnd_xpath_ex_key_down_acc_data_sso_item><acc_data_item_id></acc_data_item_id><signature></signature></wnd_xpath_ex_key_down_acc_data_sso_item></sso_item>".
                // The element matched by "./child::*[1]" is therefore
                // wnd_xpath_ex_key_down_acc_data_sso_item.
                string str = "<sso_item><wnd_xpath_ex_key_down_acc_data_sso_item><acc_data_item_id>";
                str = str + "</acc_data_item_id><signature></signature>";
                return (str + "</wnd_xpath_ex_key_down_acc_data_sso_item></sso_item>");
            }
        }
    }
}
