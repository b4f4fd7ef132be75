using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Section of a custom audit log action for its items. The items are added and edited in the tree
	/// (custom_audit_log_items node); the section shows how many the action has.
	/// </summary>
	public class CustomAuditLogItems : CollapsibleControl
	{
		public CustomAuditLogItems()
		{
			InitializeComponent();
		}

		protected override void LoadLocalizedResources()
		{
			base.LoadLocalizedResources();
			SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_CustomAuditLogItems"));
		}

		/// <summary>
		/// The title is followed by the number of items, e.g. "Custom audit log items (2)".
		/// </summary>
		protected override string GetTopTextLineDisplayText()
		{
			return base.GetTopTextLineDisplayText() + " (" + ChildItemCount + ")";
		}

		public override int CheckAndNormalizeXml(XmlNode xnIn)
		{
			return 1;
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			ChildItemCount = 0;
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			ChildItemCount = xnIn.SelectNodes("./child::*/custom_audit_log_items/custom_audit_log_item").Count;
			return 1;
		}

		/// <summary>
		/// Nothing to write: the items are changed in the tree only.
		/// </summary>
		public override int SaveFormEditor(XmlNode xnIn)
		{
			return 1;
		}

		#region Generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomAuditLogItems));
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
			// CustomAuditLogItems
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Name = "CustomAuditLogItems";
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
