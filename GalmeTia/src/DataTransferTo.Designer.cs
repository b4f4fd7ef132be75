using System.Windows.Forms;

namespace GalmeTia
{
    public partial class DataTransferTo : CollectionCollapsibleControl
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataTransferTo));
            this.m_lblAppend = new System.Windows.Forms.Label();
            this.m_ynAppend = new GalmeTia.YesNoComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
            this.SuspendLayout();
            // 
            // m_cbSelection
            // 
            resources.ApplyResources(this.m_cbSelection, "m_cbSelection");
            this.m_cbSelection.Tag = "ct_add_data_transfer_item";
            // 
            // m_btnAdd
            // 
            resources.ApplyResources(this.m_btnAdd, "m_btnAdd");
            // 
            // m_gbLine
            // 
            resources.ApplyResources(this.m_gbLine, "m_gbLine");
            // 
            // m_llTopTextLine
            // 
            resources.ApplyResources(this.m_llTopTextLine, "m_llTopTextLine");
            // 
            // m_lblAppend
            // 
            resources.ApplyResources(this.m_lblAppend, "m_lblAppend");
            this.m_lblAppend.Name = "m_lblAppend";
            // 
            // m_ynAppend
            // 
            this.m_ynAppend.DefaultItem = "";
            this.m_ynAppend.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.m_ynAppend, "m_ynAppend");
            this.m_ynAppend.Name = "m_ynAppend";
            this.m_ynAppend.SelectedItem = "";
            this.m_ynAppend.Tag = "ct_append";
            // 
            // DataTransferTo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_ynAppend);
            this.Controls.Add(this.m_lblAppend);
            this.Name = "DataTransferTo";
            this.Tag = "pn_data_transfer_items";
            this.Controls.SetChildIndex(this.m_btnAdd, 0);
            this.Controls.SetChildIndex(this.m_cbSelection, 0);
            this.Controls.SetChildIndex(this.m_gbLine, 0);
            this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
            this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
            this.Controls.SetChildIndex(this.m_pbExpanded, 0);
            this.Controls.SetChildIndex(this.m_lblAppend, 0);
            this.Controls.SetChildIndex(this.m_ynAppend, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_lblAppend;
        private YesNoComboBox m_ynAppend;
    }
}
