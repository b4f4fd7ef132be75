/*
 * Collapsible, removable wrapper titled by the localized AS_RES_DirectValue string. It passes
 * every XML load, save and clear to its embedded UC_direct_value and returns that control's status
 * unchanged, while DefaultXml supplies the element for a new entry.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
    /// <summary>
    /// Collapsible wrapper of a data transfer source or target that is a value given directly;
    /// load, save and clear go straight to the embedded UC_direct_value.
    /// </summary>
    public class DirectValue : CollapsibleControlWithRemoveButton
    {
        private System.ComponentModel.IContainer components = null;
        private UC_direct_value uC_direct_value1;

        public DirectValue()
        {
            InitializeComponent();
        }

        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();
            SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_DirectValue"));
        }

        public override string DefaultXml
        {
            get
            {
                // The default is an empty direct_value element with no children and no text.
                string sXml = "<direct_value>";
                sXml += "</direct_value>";
                return sXml;
            }
        }

        public override int SaveFormEditor(XmlNode xnIn)
        {
            return uC_direct_value1.SaveFormEditor(xnIn);
        }

        public override int LoadFormEditor(XmlNode xnIn)
        {
            return uC_direct_value1.LoadFormEditor(xnIn);
        }

        public override void ClearFormEditor(XmlNode xn)
        {
            uC_direct_value1.ClearFormEditor(xn);
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so in practice only
            // base.Dispose runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Each SetChildIndex call to 0 puts that control in front of the ones moved before it, so
        /// m_pbExpanded ends frontmost and uC_direct_value1 rearmost.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DirectValue));
            this.uC_direct_value1 = new GalmeTia.UC_direct_value();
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
            // uC_direct_value1
            // 
            resources.ApplyResources(this.uC_direct_value1, "uC_direct_value1");
            this.uC_direct_value1.Name = "uC_direct_value1";
            this.uC_direct_value1.Tag = "pn_direct_value";
            // 
            // DirectValue
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.uC_direct_value1);
            this.Name = "DirectValue";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.uC_direct_value1, 0);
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
