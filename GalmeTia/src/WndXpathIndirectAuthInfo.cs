/*
 * Presents indirect authentication info taken from a Windows control as a collapsible item titled
 * from AS_RES_IndirectWindowControl. The embedded editor is created by InitializeComponent during
 * construction. Every editor call is handed the parent of the received node, the same pattern as
 * the combo box indirect variant.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
    /// <summary>
    /// Authentication info determined indirectly from a Windows control. The embedded
    /// UC_wnd_xpath_indirect_auth_info builds its paths from the first child of auth_info, so it is
    /// handed the item's parent.
    /// </summary>
    public class WndXpathIndirectAuthInfo : CollapsibleControlWithRemoveButton
    {
        private System.ComponentModel.IContainer components = null;
        private UC_wnd_xpath_indirect_auth_info uC_wnd_xpath_indirect_auth_info1;

        public WndXpathIndirectAuthInfo()
        {
            InitializeComponent();
        }

        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();
            SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_IndirectWindowControl"));
        }

        public override string DefaultXml
        {
            get
            {
                string sXml = "<wnd_xpath_indirect_auth_info><signature>";
                sXml += "</signature></wnd_xpath_indirect_auth_info>";
                return sXml;
            }
        }

        /// <summary>
        /// Requires xnIn to have a parent; a detached node yields a null ParentNode, which is
        /// passed on unchanged. The result comes straight from the embedded control.
        /// </summary>
        public override int SaveFormEditor(XmlNode xnIn)
        {
            return uC_wnd_xpath_indirect_auth_info1.SaveFormEditor(xnIn.ParentNode);
        }

        public override int LoadFormEditor(XmlNode xnIn)
        {
            return uC_wnd_xpath_indirect_auth_info1.LoadFormEditor(xnIn.ParentNode);
        }

        /// <summary>
        /// Uses the same parent node as load and save, so clearing acts on the same level of the
        /// tree that those calls read and write.
        /// </summary>
        public override void ClearFormEditor(XmlNode xn)
        {
            uC_wnd_xpath_indirect_auth_info1.ClearFormEditor(xn.ParentNode);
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
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WndXpathIndirectAuthInfo));
            this.uC_wnd_xpath_indirect_auth_info1 = new GalmeTia.UC_wnd_xpath_indirect_auth_info();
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
            // uC_wnd_xpath_indirect_auth_info1
            // 
            resources.ApplyResources(this.uC_wnd_xpath_indirect_auth_info1, "uC_wnd_xpath_indirect_auth_info1");
            this.uC_wnd_xpath_indirect_auth_info1.Name = "uC_wnd_xpath_indirect_auth_info1";
            this.uC_wnd_xpath_indirect_auth_info1.Tag = "pn_wnd_xpath_indirect_auth_info";
            // 
            // WndXpathIndirectAuthInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.uC_wnd_xpath_indirect_auth_info1);
            this.Name = "WndXpathIndirectAuthInfo";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.uC_wnd_xpath_indirect_auth_info1, 0);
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
