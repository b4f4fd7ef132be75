/*
 * Edits an audit log action in XML: the bag, event code and return code drop-downs load from and
 * save to elements of the action node's child element. ClearFormEditor, LoadFormEditor and
 * SaveFormEditor each hand on to the base class after their own fields.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Pane of the action that writes an audit log entry about the account data of a bag: the bag
	/// (acc_data_bag_id, the default capture bag unless another is chosen), the event code and the
	/// return code; the advanced options hold the bag's use_local_bag choice.
	/// </summary>
	public class UC_acc_data_audit_log_action : BaseAction
	{
		private System.Windows.Forms.Label m_lblAccDataBagId;
		private AccDataBagComboBox m_adbcBagId;
		private System.Windows.Forms.Label m_lblEvent;
		private EventCodeComboBox m_eccEvent;
		private System.Windows.Forms.Label m_lblReturnCode;
		private ResultCodeComboBox m_rccResult;
		private AdvancedOptionsAccDataAuditLogAction advancedOptionsAccDataAuditLogAction1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_acc_data_audit_log_action()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_acc_data_audit_log_action));
			this.m_lblAccDataBagId = new System.Windows.Forms.Label();
			this.m_adbcBagId = new GalmeTia.AccDataBagComboBox();
			this.m_lblEvent = new System.Windows.Forms.Label();
			this.m_eccEvent = new GalmeTia.EventCodeComboBox();
			this.m_lblReturnCode = new System.Windows.Forms.Label();
			this.m_rccResult = new GalmeTia.ResultCodeComboBox();
			this.advancedOptionsAccDataAuditLogAction1 = new GalmeTia.AdvancedOptionsAccDataAuditLogAction();
			this.SuspendLayout();
			// 
			// m_lblAccDataBagId
			// 
			resources.ApplyResources(this.m_lblAccDataBagId, "m_lblAccDataBagId");
			this.m_lblAccDataBagId.Name = "m_lblAccDataBagId";
			// 
			// m_adbcBagId
			// 
			this.m_adbcBagId.DefaultItem = "";
			resources.ApplyResources(this.m_adbcBagId, "m_adbcBagId");
			this.m_adbcBagId.Name = "m_adbcBagId";
			this.m_adbcBagId.SelectedIndex = -1;
			this.m_adbcBagId.SelectedItem = "";
			this.m_adbcBagId.Tag = "ct_acc_data_bag_id";
			// 
			// m_lblEvent
			// 
			resources.ApplyResources(this.m_lblEvent, "m_lblEvent");
			this.m_lblEvent.Name = "m_lblEvent";
			// 
			// m_eccEvent
			// 
			this.m_eccEvent.DefaultItem = "";
			this.m_eccEvent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.m_eccEvent, "m_eccEvent");
			this.m_eccEvent.Name = "m_eccEvent";
			this.m_eccEvent.SelectedItem = "";
			this.m_eccEvent.Tag = "ct_event_code";
			// 
			// m_lblReturnCode
			// 
			resources.ApplyResources(this.m_lblReturnCode, "m_lblReturnCode");
			this.m_lblReturnCode.Name = "m_lblReturnCode";
			// 
			// m_rccResult
			// 
			this.m_rccResult.DefaultItem = "";
			this.m_rccResult.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.m_rccResult, "m_rccResult");
			this.m_rccResult.Name = "m_rccResult";
			this.m_rccResult.SelectedItem = "";
			this.m_rccResult.Tag = "ct_return_code";
			// 
			// advancedOptionsAccDataAuditLogAction1
			// 
			this.advancedOptionsAccDataAuditLogAction1.ChildItemCount = 0;
			resources.ApplyResources(this.advancedOptionsAccDataAuditLogAction1, "advancedOptionsAccDataAuditLogAction1");
			this.advancedOptionsAccDataAuditLogAction1.Name = "advancedOptionsAccDataAuditLogAction1";
			this.advancedOptionsAccDataAuditLogAction1.Tag = "pn_acc_data_audit_log_action";
			// 
			// UC_acc_data_audit_log_action
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.advancedOptionsAccDataAuditLogAction1);
			this.Controls.Add(this.m_rccResult);
			this.Controls.Add(this.m_lblReturnCode);
			this.Controls.Add(this.m_eccEvent);
			this.Controls.Add(this.m_lblEvent);
			this.Controls.Add(this.m_adbcBagId);
			this.Controls.Add(this.m_lblAccDataBagId);
			this.DescriptionTopLocation = 146;
			this.Name = "UC_acc_data_audit_log_action";
			this.Tag = "pn_acc_data_audit_log_action";
			this.Controls.SetChildIndex(this.m_lblAccDataBagId, 0);
			this.Controls.SetChildIndex(this.m_adbcBagId, 0);
			this.Controls.SetChildIndex(this.m_lblEvent, 0);
			this.Controls.SetChildIndex(this.m_eccEvent, 0);
			this.Controls.SetChildIndex(this.m_lblReturnCode, 0);
			this.Controls.SetChildIndex(this.m_rccResult, 0);
			this.Controls.SetChildIndex(this.advancedOptionsAccDataAuditLogAction1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Each list is refreshed before a value is chosen. Only the bag gets a preset,
		/// default_capture_bag, while the event and return codes keep whatever the refresh leaves.
		/// </summary>
		public override void ClearFormEditor(XmlNode xn)
		{
			m_adbcBagId.RefreshView();
			m_adbcBagId.SelectedItem = "default_capture_bag";
			m_eccEvent.RefreshView();
			m_rccResult.RefreshView();

			base.ClearFormEditor(xn);
		}

		/// <summary>
		/// A missing bag id loads as default_capture_bag, matching a cleared pane; missing event or
		/// return codes load as empty.
		/// </summary>
		public override int LoadFormEditor(XmlNode xnIn)
		{
			LoadBaseDropListWithXmlNode(m_adbcBagId, xnIn, "./child::*/acc_data_bag_id", "default_capture_bag");
			LoadBaseDropListWithXmlNode(m_eccEvent, xnIn, "./child::*/event_code", "");
			LoadBaseDropListWithXmlNode(m_rccResult, xnIn, "./child::*/return_code", "");

			// The pane returns the base loader's result and adds none of its own.
			return base.LoadFormEditor(xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			// The bag id is saved first: the advanced options write its use_local_bag attribute.
			SaveBaseDropListWithXmlElem(m_adbcBagId, xnIn, "./child::*", "acc_data_bag_id");
			SaveBaseDropListWithXmlElem(m_eccEvent, xnIn, "./child::*", "event_code");
			SaveBaseDropListWithXmlElem(m_rccResult, xnIn, "./child::*", "return_code");

			// The pane returns the base save's result and adds none of its own.
			return base.SaveFormEditor(xnIn);
		}
	}
}
