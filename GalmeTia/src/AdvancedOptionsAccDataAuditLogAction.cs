/*
 * A collapsible panel that edits one yes/no setting, loading it from the use_local_bag attribute
 * of acc_data_bag_id under a child of the given XML node into a combo box and saving it back to
 * the same place.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using System.Management;
using System.Text;

namespace GalmeTia 
{
	public class AdvancedOptionsAccDataAuditLogAction : CollapsibleControl
	{

		private IContainer components;

		#region Controls

		private System.Windows.Forms.Label m_lblUseLocalBag;
		private YesNoComboBox m_ybUseLocalBag;

		#endregion

		#region Constructor and Destructor

		public AdvancedOptionsAccDataAuditLogAction()
		{

			InitializeComponent();
		}


		#endregion

		#region UI

		protected override void LoadLocalizedResources()
		{
			base.LoadLocalizedResources();

			SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_AdvancedOptions"));

		}
		#endregion

		#region IRightControl implementation

		/// <summary>
		/// Ignores the node and resets the combo box to item "1", the same value passed to
		/// LoadBaseDropListWithXmlNode, then calls RefreshView so the display updates.
		/// </summary>
		public override void ClearFormEditor(System.Xml.XmlNode xn)
		{
			m_ybUseLocalBag.DefaultItem = "1";
			m_ybUseLocalBag.RefreshView();
		}

		public override int LoadFormEditor(System.Xml.XmlNode xnIn)
		{
			LoadBaseDropListWithXmlNode(m_ybUseLocalBag, xnIn, "./child::*/acc_data_bag_id/@use_local_bag", "1");

			// Returns 1 whatever the XPath matched.
			return 1;
		}
		public override int SaveFormEditor(System.Xml.XmlNode xnIn)
		{
			SaveBaseDropListWithXmlAttrib(m_ybUseLocalBag, xnIn, "./child::*/acc_data_bag_id", "use_local_bag");

			return 1;
		}

		#endregion

		#region Disposal

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Generated code
		/// <summary>
		/// Sets DefaultItem to "ct_use_local_bag" here; ClearFormEditor later replaces it with "1".
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedOptionsAccDataAuditLogAction));
            this.m_lblUseLocalBag = new System.Windows.Forms.Label();
            this.m_ybUseLocalBag = new GalmeTia.YesNoComboBox();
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
            // m_lblUseLocalBag
            // 
            resources.ApplyResources(this.m_lblUseLocalBag, "m_lblUseLocalBag");
            this.m_lblUseLocalBag.Name = "m_lblUseLocalBag";
            // 
            // m_ybUseLocalBag
            // 
            this.m_ybUseLocalBag.DefaultItem = "ct_use_local_bag";
            resources.ApplyResources(this.m_ybUseLocalBag, "m_ybUseLocalBag");
            this.m_ybUseLocalBag.Name = "m_ybUseLocalBag";
            this.m_ybUseLocalBag.SelectedIndex = -1;
            this.m_ybUseLocalBag.SelectedItem = "";
            this.m_ybUseLocalBag.Tag = "ct_use_local_bag";
            // 
            // AdvancedOptionsAccDataAuditLogAction
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_ybUseLocalBag);
            this.Controls.Add(this.m_lblUseLocalBag);
            resources.ApplyResources(this, "$this");
            this.Name = "AdvancedOptionsAccDataAuditLogAction";
            this.Controls.SetChildIndex(this.m_gbLine, 0);
            this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
            this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
            this.Controls.SetChildIndex(this.m_pbExpanded, 0);
            this.Controls.SetChildIndex(this.m_lblUseLocalBag, 0);
            this.Controls.SetChildIndex(this.m_ybUseLocalBag, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

	}

}
