/*
 * Edits an action's event code and return code through two drop-down lists, placed alongside two
 * embedded panels. Loading reads the return_code and event_code elements under the action's
 * element child, and saving writes them back there. Clearing reloads both lists with nothing
 * selected. Each of these methods ends by handing the node on to the base class.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml;


namespace GalmeTia
{
    public class UC_custom_audit_log_action : BaseAction
	{
		private Label m_lblEvent;
		private Label m_lblReturnCode;
		private System.ComponentModel.IContainer components = null;

        private ResultCodeComboBox m_rccResult;
		private CustomEventCodeComboBox m_cecEvent;
		private AdvancedOptionsCustomAuditLogAction advancedOptionsCustomAuditLogAction1;
		private CustomAuditLogItems customAuditLogItems1;

		public UC_custom_audit_log_action(): base()
		{
			InitializeComponent();
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			// Each list is refreshed before its selection is reset to -1, so the reloaded list
			// ends up with no item chosen.
			m_cecEvent.RefreshView();
			m_cecEvent.SelectedIndex = -1;
            m_rccResult.RefreshView();
            m_rccResult.SelectedIndex = -1;
			base.ClearFormEditor(xn);
		}

        public override int LoadFormEditor(XmlNode xnIn)
		{
            // Paths are relative to xnIn and pass through any element child, so the action's own
            // element name does not matter.
            LoadBaseDropListWithXmlNode(m_rccResult, xnIn, "./child::*/return_code", "");
            LoadBaseDropListWithXmlNode(m_cecEvent, xnIn, "./child::*/event_code", "");
            return base.LoadFormEditor(xnIn);
		}


        public override int SaveFormEditor(XmlNode xnIn)
		{
            // Here the parent path and the element name are given separately, unlike the single
            // path used when loading.
            SaveBaseDropListWithXmlElem(m_cecEvent, xnIn, "./child::*", "event_code");
            SaveBaseDropListWithXmlElem(m_rccResult, xnIn, "./child::*", "return_code");
			return base.SaveFormEditor(xnIn);
		}



		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_custom_audit_log_action));
			this.m_lblEvent = new System.Windows.Forms.Label();
			this.m_lblReturnCode = new System.Windows.Forms.Label();
			this.m_rccResult = new GalmeTia.ResultCodeComboBox();
			this.m_cecEvent = new GalmeTia.CustomEventCodeComboBox();
			this.advancedOptionsCustomAuditLogAction1 = new GalmeTia.AdvancedOptionsCustomAuditLogAction();
			this.customAuditLogItems1 = new GalmeTia.CustomAuditLogItems();
			this.SuspendLayout();
			// 
			// m_lblEvent
			// 
			resources.ApplyResources(this.m_lblEvent, "m_lblEvent");
			this.m_lblEvent.Name = "m_lblEvent";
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
			// m_cecEvent
			// 
			this.m_cecEvent.DefaultItem = "";
			this.m_cecEvent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.m_cecEvent, "m_cecEvent");
			this.m_cecEvent.Name = "m_cecEvent";
			this.m_cecEvent.SelectedItem = "";
			this.m_cecEvent.Tag = "ct_custom_event_code";
			// 
			// advancedOptionsCustomAuditLogAction1
			// 
			this.advancedOptionsCustomAuditLogAction1.BackColor = System.Drawing.SystemColors.Control;
			this.advancedOptionsCustomAuditLogAction1.ChildItemCount = 0;
			this.advancedOptionsCustomAuditLogAction1.FlipForBidi = true;
			this.advancedOptionsCustomAuditLogAction1.HasBeenFlipped = false;
			resources.ApplyResources(this.advancedOptionsCustomAuditLogAction1, "advancedOptionsCustomAuditLogAction1");
			this.advancedOptionsCustomAuditLogAction1.Name = "advancedOptionsCustomAuditLogAction1";
			this.advancedOptionsCustomAuditLogAction1.Tag = "pn_custom_audit_log_action";
			// 
			// customAuditLogItems1
			// 
			this.customAuditLogItems1.BackColor = System.Drawing.SystemColors.Control;
			this.customAuditLogItems1.ChildItemCount = 0;
			this.customAuditLogItems1.FlipForBidi = true;
			this.customAuditLogItems1.HasBeenFlipped = false;
			resources.ApplyResources(this.customAuditLogItems1, "customAuditLogItems1");
			this.customAuditLogItems1.Name = "customAuditLogItems1";
			this.customAuditLogItems1.Tag = "pn_custom_audit_log_items";
			// 
			// UC_custom_audit_log_action
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.customAuditLogItems1);
			this.Controls.Add(this.advancedOptionsCustomAuditLogAction1);
			this.Controls.Add(this.m_cecEvent);
			this.Controls.Add(this.m_rccResult);
			this.Controls.Add(this.m_lblReturnCode);
			this.Controls.Add(this.m_lblEvent);
			this.DescriptionTopLocation = 172;
			this.Name = "UC_custom_audit_log_action";
			this.Tag = "pn_custom_audit_log_action";
			this.Controls.SetChildIndex(this.m_lblEvent, 0);
			this.Controls.SetChildIndex(this.m_lblReturnCode, 0);
			this.Controls.SetChildIndex(this.m_rccResult, 0);
			this.Controls.SetChildIndex(this.m_cecEvent, 0);
			this.Controls.SetChildIndex(this.advancedOptionsCustomAuditLogAction1, 0);
			this.Controls.SetChildIndex(this.customAuditLogItems1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
