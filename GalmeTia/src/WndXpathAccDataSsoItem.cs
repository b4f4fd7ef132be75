/*
 * Presents one Windows control field in a list of SSO fields as a collapsible item headed by the
 * AS_RES_WindowsControl string. All editing state lives in the embedded user control created by
 * InitializeComponent, so this class keeps no XML state of its own. DefaultXml seeds new items.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
    /// <summary>
    /// Child control of SSOItems: a Windows control field of a list of fields. It is collapsible
    /// and has a remove button; load, save and clear go straight to the embedded
    /// UC_wnd_xpath_acc_data_sso_item.
    /// </summary>
    public class WndXpathAccDataSsoItem : CollapsibleControlWithRemoveButton
    {
        private System.ComponentModel.IContainer components = null;
        private UC_wnd_xpath_acc_data_sso_item uC_wnd_xpath_acc_data_sso_item1;

        public WndXpathAccDataSsoItem()
        {
            InitializeComponent();
        }

        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();
            SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_WindowsControl"));
        }

        /// <summary>
        /// Joins two literals into an sso_item root holding wnd_xpath_acc_data_sso_item, which
        /// contains an empty acc_data_item_id followed by an empty signature.
        /// </summary>
        public override string DefaultXml
        {
            get
            {
                string sXml = "<sso_item><wnd_xpath_acc_data_sso_item><acc_data_item_id>";
                sXml += "</acc_data_item_id><signature></signature></wnd_xpath_acc_data_sso_item></sso_item>";
                return sXml;
            }
        }

        public override int SaveFormEditor(XmlNode xnIn)
        {
            return uC_wnd_xpath_acc_data_sso_item1.SaveFormEditor(xnIn);
        }

        public override int LoadFormEditor(XmlNode xnIn)
        {
            return uC_wnd_xpath_acc_data_sso_item1.LoadFormEditor(xnIn);
        }

        public override void ClearFormEditor(XmlNode xn)
        {
            uC_wnd_xpath_acc_data_sso_item1.ClearFormEditor(xn);
        }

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
        /// Setting each child index to 0 in sequence leaves m_pbExpanded frontmost and the embedded
        /// control at the back, beneath the inherited header line and buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WndXpathAccDataSsoItem));
            this.uC_wnd_xpath_acc_data_sso_item1 = new GalmeTia.UC_wnd_xpath_acc_data_sso_item();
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
            // uC_wnd_xpath_acc_data_sso_item1
            // 
            resources.ApplyResources(this.uC_wnd_xpath_acc_data_sso_item1, "uC_wnd_xpath_acc_data_sso_item1");
            this.uC_wnd_xpath_acc_data_sso_item1.Name = "uC_wnd_xpath_acc_data_sso_item1";
            this.uC_wnd_xpath_acc_data_sso_item1.Tag = "pn_wnd_xpath_acc_data_sso_item";
            // 
            // WndXpathAccDataSsoItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.uC_wnd_xpath_acc_data_sso_item1);
            this.Name = "WndXpathAccDataSsoItem";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.uC_wnd_xpath_acc_data_sso_item1, 0);
            this.Controls.SetChildIndex(this.m_gbLine, 0);
            this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
            this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
            this.Controls.SetChildIndex(this.m_pbExpanded, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
