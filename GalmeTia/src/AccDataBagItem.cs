/*
 * Collapsible editor section for an account data bag item. It supplies an empty acc_data_bag_item
 * element as starting XML and hands every load, save and clear to the embedded
 * UC_acc_data_bag_item, returning that control's status unchanged.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
    /// <summary>
    /// Collapsible wrapper of a data transfer source or target that is a account data bag item;
    /// load, save and clear go straight to the embedded UC_acc_data_bag_item.
    /// </summary>
    public class AccDataBagItem : CollapsibleControlWithRemoveButton
    {
        private System.ComponentModel.IContainer components = null;
        private UC_acc_data_bag_item uC_acc_data_bag_item1;

        public AccDataBagItem()
        {
            InitializeComponent();
        }

        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();
            SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_AccountDataBagItem"));
        }

        public override string DefaultXml
        {
            get
            {
                // Both id and bag_id start empty and the element has no children, so a fresh item
                // carries no values until the embedded editor saves into it.
                string sXml = "<acc_data_bag_item id=\"\" bag_id=\"\">";
                sXml += "</acc_data_bag_item>";
                return sXml;
            }
        }

        public override int SaveFormEditor(XmlNode xnIn)
        {
            return uC_acc_data_bag_item1.SaveFormEditor(xnIn);
        }

        public override int LoadFormEditor(XmlNode xnIn)
        {
            return uC_acc_data_bag_item1.LoadFormEditor(xnIn);
        }

        public override void ClearFormEditor(XmlNode xn)
        {
            uC_acc_data_bag_item1.ClearFormEditor(xn);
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
        /// Each SetChildIndex(..., 0) moves a control to the front, so the later calls win: the
        /// expand and collapse pictures end on top and the embedded editor at the back.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccDataBagItem));
            this.uC_acc_data_bag_item1 = new GalmeTia.UC_acc_data_bag_item();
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
            // uC_acc_data_bag_item1
            // 
            resources.ApplyResources(this.uC_acc_data_bag_item1, "uC_acc_data_bag_item1");
            this.uC_acc_data_bag_item1.Name = "uC_acc_data_bag_item1";
            this.uC_acc_data_bag_item1.Tag = "pn_acc_data_bag_item";
            // 
            // AccDataBagItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.uC_acc_data_bag_item1);
            this.Name = "AccDataBagItem";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.uC_acc_data_bag_item1, 0);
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
