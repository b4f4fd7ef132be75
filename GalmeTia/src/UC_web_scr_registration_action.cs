using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Pane of the web registration action (web_scr_registration_action), which works with the
	/// account data of a bag: the bag is named by the text of the acc_data_bag_id element, the
	/// default capture bag unless another is chosen.
	/// </summary>
	public class UC_web_scr_registration_action : BaseAction
	{
		private System.Windows.Forms.Label m_lblAccDataBagId;
		private AccDataBagComboBox m_adbcBagId;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_web_scr_registration_action()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_web_scr_registration_action));
			this.m_lblAccDataBagId = new System.Windows.Forms.Label();
			this.m_adbcBagId = new GalmeTia.AccDataBagComboBox();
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
			// UC_web_scr_registration_action
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_adbcBagId);
			this.Controls.Add(this.m_lblAccDataBagId);
			this.DescriptionTopLocation = 59;
			this.Name = "UC_web_scr_registration_action";
			this.Tag = "pn_web_scr_registration_action";
			this.Controls.SetChildIndex(this.m_lblAccDataBagId, 0);
			this.Controls.SetChildIndex(this.m_adbcBagId, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public override void ClearFormEditor(XmlNode xn)
		{
			// The list is refreshed before selecting, so the default bag entry is present when it
			// is chosen.
			m_adbcBagId.RefreshView();
			m_adbcBagId.SelectedItem = "default_capture_bag";

			base.ClearFormEditor(xn);
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			LoadBaseDropListWithXmlNode(m_adbcBagId, xnIn, "./child::*/acc_data_bag_id", "default_capture_bag");

			return base.LoadFormEditor(xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			SaveBaseDropListWithXmlElem(m_adbcBagId, xnIn, "./child::*", "acc_data_bag_id");

			return base.SaveFormEditor(xnIn);
		}
	}
}
