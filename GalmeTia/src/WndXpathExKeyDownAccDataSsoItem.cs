/*
 * Wraps the item editor in its own collapsible, removable panel. Load, save and clear calls are
 * forwarded to it with the same XML node, so the node layout is decided entirely by the inner
 * editor. Both panels use the same localized title key.
 */
namespace GalmeTia
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Xml;

    public class WndXpathExKeyDownAccDataSsoItem : CollapsibleControlWithRemoveButton
    {
        private IContainer components;
        private UC_wnd_xpath_ex_key_down_acc_data_sso_item uC_wnd_xpath_ex_key_down_acc_data_sso_item1;

        public WndXpathExKeyDownAccDataSsoItem()
        {
            this.InitializeComponent();
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WndXpathExKeyDownAccDataSsoItem));
            this.uC_wnd_xpath_ex_key_down_acc_data_sso_item1 = new UC_wnd_xpath_ex_key_down_acc_data_sso_item();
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
            // uC_wnd_xpath_ex_key_down_acc_data_sso_item1
            // 
            this.uC_wnd_xpath_ex_key_down_acc_data_sso_item1.ChildItemCount = 0;
            resources.ApplyResources(this.uC_wnd_xpath_ex_key_down_acc_data_sso_item1, "uC_wnd_xpath_ex_key_down_acc_data_sso_item1");
            this.uC_wnd_xpath_ex_key_down_acc_data_sso_item1.Name = "uC_wnd_xpath_ex_key_down_acc_data_sso_item1";
            this.uC_wnd_xpath_ex_key_down_acc_data_sso_item1.Tag = "pn_wnd_xpath_ex_key_down_acc_data_sso_item";
            // 
            // WndXpathExKeyDownAccDataSsoItem
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.uC_wnd_xpath_ex_key_down_acc_data_sso_item1);
            this.Name = "WndXpathExKeyDownAccDataSsoItem";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.uC_wnd_xpath_ex_key_down_acc_data_sso_item1, 0);
            this.Controls.SetChildIndex(this.m_gbLine, 0);
            this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
            this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
            this.Controls.SetChildIndex(this.m_pbExpanded, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public override int LoadFormEditor(XmlNode xnIn)
        {
            // The inner editor's result is returned, and its shown LoadFormEditor returns 1.
            return this.uC_wnd_xpath_ex_key_down_acc_data_sso_item1.LoadFormEditor(xnIn);
        }

        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();
            base.SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_WindowsControlKB"));
        }

        public override int SaveFormEditor(XmlNode xnIn)
        {
            // The same node is passed through, so "./child::*" paths resolve against this node's
            // children.
            return this.uC_wnd_xpath_ex_key_down_acc_data_sso_item1.SaveFormEditor(xnIn);
        }

        /// <summary>
        /// Only the inner editor is cleared, and this class's base ClearFormEditor is not called.
        /// The inner editor still calls its own base.
        /// </summary>
        public override void ClearFormEditor(XmlNode xn)
        {
            this.uC_wnd_xpath_ex_key_down_acc_data_sso_item1.ClearFormEditor(xn);
        }
    }
}
