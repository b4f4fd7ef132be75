/*
 * Shows one Windows list view, used as a data transfer source or target, as a collapsible section
 * titled from the localized resources. Unlike the indirect auth-info wrappers, it gives the
 * embedded control the item's own node and not its parent.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
    /// <summary>
    /// Collapsible wrapper of a data transfer source or target that is a Windows list view control;
    /// load, save and clear go straight to the embedded UC_wnd_xpath_list_view.
    /// </summary>
    public class WndXpathListView : CollapsibleControlWithRemoveButton
    {
        private System.ComponentModel.IContainer components = null;
        private UC_wnd_xpath_list_view uC_wnd_xpath_list_view1;

        public WndXpathListView()
        {
            InitializeComponent();
        }

        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();
            SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_WindowsListViewControl"));
        }

        public override string DefaultXml
        {
            get
            {
                string sXml = "<wnd_xpath_list_view><signature>";
                // A new item gets column_num 1 next to its empty signature.
                sXml += "</signature><column_num>1</column_num></wnd_xpath_list_view>";
                return sXml;
            }
        }

        public override int SaveFormEditor(XmlNode xnIn)
        {
            // The int result is the embedded control's own, passed through unchanged.
            return uC_wnd_xpath_list_view1.SaveFormEditor(xnIn);
        }

        public override int LoadFormEditor(XmlNode xnIn)
        {
            return uC_wnd_xpath_list_view1.LoadFormEditor(xnIn);
        }

        public override void ClearFormEditor(XmlNode xn)
        {
            uC_wnd_xpath_list_view1.ClearFormEditor(xn);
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
        /// Each SetChildIndex call puts a control at index 0, which leaves the embedded view editor
        /// last, behind the inherited controls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WndXpathListView));
            this.uC_wnd_xpath_list_view1 = new GalmeTia.UC_wnd_xpath_list_view();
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
            // uC_wnd_xpath_list_view1
            // 
            resources.ApplyResources(this.uC_wnd_xpath_list_view1, "uC_wnd_xpath_list_view1");
            this.uC_wnd_xpath_list_view1.Name = "uC_wnd_xpath_list_view1";
            this.uC_wnd_xpath_list_view1.Tag = "pn_wnd_xpath_list_view";
            // 
            // WndXpathListView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.uC_wnd_xpath_list_view1);
            this.Name = "WndXpathListView";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.uC_wnd_xpath_list_view1, 0);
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
