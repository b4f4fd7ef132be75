/*
 * Puts UC_web_xpath in a collapsible panel with a remove button under the localized web control
 * heading. It also supplies the default web_xpath element with an empty signature for new items.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
    /// <summary>
    /// Collapsible wrapper of a data transfer source or target that is a web control; load, save
    /// and clear go straight to the embedded UC_web_xpath.
    /// </summary>
    public class WebXpath : CollapsibleControlWithRemoveButton
    {
        private System.ComponentModel.IContainer components = null;
        private UC_web_xpath uC_web_xpath1;

        public WebXpath()
        {
            InitializeComponent();
        }

        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();
            // This is the same resource key that WebXpathAccDataSsoItem uses, so both panels show
            // the same heading.
            SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_WebControl"));
        }

        public override string DefaultXml
        {
            get
            {
                // A new item starts with an empty signature child.
                string sXml = "<web_xpath><signature>";
                sXml += "</signature></web_xpath>";
                return sXml;
            }
        }

        public override int SaveFormEditor(XmlNode xnIn)
        {
            // The node is forwarded as received, unlike WebUrlIndirectAuthInfo, which forwards the
            // parent, and the int result is returned unchanged.
            return uC_web_xpath1.SaveFormEditor(xnIn);
        }

        public override int LoadFormEditor(XmlNode xnIn)
        {
            return uC_web_xpath1.LoadFormEditor(xnIn);
        }

        public override void ClearFormEditor(XmlNode xn)
        {
            uC_web_xpath1.ClearFormEditor(xn);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebXpath));
            this.uC_web_xpath1 = new GalmeTia.UC_web_xpath();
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
            // uC_web_xpath1
            // 
            resources.ApplyResources(this.uC_web_xpath1, "uC_web_xpath1");
            this.uC_web_xpath1.Name = "uC_web_xpath1";
            this.uC_web_xpath1.Tag = "pn_web_xpath";
            // 
            // WebXpath
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.uC_web_xpath1);
            this.Name = "WebXpath";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.uC_web_xpath1, 0);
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
