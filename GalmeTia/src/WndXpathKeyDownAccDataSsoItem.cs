/*
 * Collapsible, removable item panel that hosts one inner UC_wnd_xpath_key_down_acc_data_sso_item
 * control. It forwards Load, Save and Clear to that control unchanged and returns its results. It
 * supplies its title from the resource AS_RES_WindowsControlKBDeprecated and a DefaultXml template
 * for a new item. The template's inner element name matches the inner control's panel tag.
 */
using System.ComponentModel;
using System.Data; 
using System.Text;
using System.Windows.Forms;
using System.Xml;
using LogUtils;
using System.Xml.XPath;

namespace GalmeTia
{
    /// <summary>
    /// Child control of FormEditorSSOItem. It is collapsible and has a remove button.
    /// </summary>
    public class WndXpathKeyDownAccDataSsoItem : CollapsibleControlWithRemoveButton
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The single inner editor that performs all the XML reading and writing for this panel.
        /// </summary>
        private UC_wnd_xpath_key_down_acc_data_sso_item uC_wnd_xpath_key_down_acc_data_sso_item1;

        public WndXpathKeyDownAccDataSsoItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load localized resources. Overriding for setting text label only.
        /// </summary>
        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();
            SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_WindowsControlKBDeprecated"));
        }

        public override string DefaultXml
        {
            get
            {
                // The string concatenates to an sso_item element wrapping
                // wnd_xpath_key_down_acc_data_sso_item, which contains an empty acc_data_item_id
                // and an empty signature. A new string is built on every get.
                string xmlstr = "<sso_item><wnd_xpath_key_down_acc_data_sso_item><acc_data_item_id>" + "</acc_data_item_id><signature></signature>";
                xmlstr += "</wnd_xpath_key_down_acc_data_sso_item></sso_item>";
                return xmlstr;
            }
        }


        public override int SaveFormEditor(XmlNode xnIn)
        {
            // The same node is passed on as it is; the inner control resolves its own paths from
            // it.
            return uC_wnd_xpath_key_down_acc_data_sso_item1.SaveFormEditor(xnIn);
        }

        /// <summary>
        /// Load the xml data into the associated text boxes and combo boxes
        /// </summary>
        /// <param name="xnIn"></param>
        public override int LoadFormEditor(XmlNode xnIn)
        {
            // Returns the inner control's result, so success and failure codes come only from that
            // control.
            return uC_wnd_xpath_key_down_acc_data_sso_item1.LoadFormEditor(xnIn);
        }

        public override void ClearFormEditor(XmlNode xn)
        {
            // Clearing is delegated entirely; this panel keeps no field values of its own.
            uC_wnd_xpath_key_down_acc_data_sso_item1.ClearFormEditor(xn);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WndXpathKeyDownAccDataSsoItem));
            this.uC_wnd_xpath_key_down_acc_data_sso_item1 = new GalmeTia.UC_wnd_xpath_key_down_acc_data_sso_item();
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
            // uC_wnd_xpath_key_down_acc_data_sso_item1
            //
            this.uC_wnd_xpath_key_down_acc_data_sso_item1.AdvancedOptionsTopLine = 373;
            resources.ApplyResources(this.uC_wnd_xpath_key_down_acc_data_sso_item1, "uC_wnd_xpath_key_down_acc_data_sso_item1");
            this.uC_wnd_xpath_key_down_acc_data_sso_item1.Name = "uC_wnd_xpath_key_down_acc_data_sso_item1";
            this.uC_wnd_xpath_key_down_acc_data_sso_item1.Tag = "pn_wnd_xpath_key_down_acc_data_sso_item";
            // 
            // WndXpathKeyDownAccDataSsoItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.uC_wnd_xpath_key_down_acc_data_sso_item1);
            this.Name = "WndXpathKeyDownAccDataSsoItem";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.uC_wnd_xpath_key_down_acc_data_sso_item1, 0);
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
