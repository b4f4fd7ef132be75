/*
 * Wraps a uC_acc_data_bag pane in a collapsible section with a remove button. Every save, load and
 * clear call for an XML node goes straight to that pane, and its result comes back unchanged. The
 * section header comes from the localized AS_RES_AccountDataBag string, and DefaultXml supplies
 * the starting node.
 */
using System.Windows.Forms;
using System.Data;
using System.Xml;


namespace GalmeTia
{
	public class AccDataBag : CollapsibleControlWithRemoveButton
	{
		private System.ComponentModel.IContainer components;

		private GalmeTia.UC_acc_data_bag uC_acc_data_bag1;

		public AccDataBag()
		{
			InitializeComponent();		
		}

		protected override void LoadLocalizedResources()
		{
			base.LoadLocalizedResources();
			SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_AccountDataBag"));
		}

		/// <summary>
		/// Produces an acc_data_bag element holding one empty acc_data_bag_id child, and builds the
		/// string again on each read.
		/// </summary>
		public override string DefaultXml
		{
			get
			{
				string s = "<acc_data_bag>";
				s += "<acc_data_bag_id>";
				s += "</acc_data_bag_id>";
				s += "</acc_data_bag>";
				return s;
			}
		}
		public override int SaveFormEditor(XmlNode xnIn)
		{
			// The int returned is the inner pane's own status, passed through as is.
			return uC_acc_data_bag1.SaveFormEditor(xnIn); ;
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			// Loading is delegated the same way, with the same node and the pane's status
			// returned.
			return uC_acc_data_bag1.LoadFormEditor(xnIn); ;
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			uC_acc_data_bag1.ClearFormEditor(xn);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccDataBag));
			this.uC_acc_data_bag1 = new GalmeTia.UC_acc_data_bag();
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
			// uC_acc_data_bag1
			// 
			resources.ApplyResources(this.uC_acc_data_bag1, "uC_acc_data_bag1");
			this.uC_acc_data_bag1.Name = "uC_acc_data_bag1";
			this.uC_acc_data_bag1.Tag = "pn_acc_data_bag";
			// 
			// AccDataBag
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.uC_acc_data_bag1);
			this.Name = "AccDataBag";
			resources.ApplyResources(this, "$this");
			this.Controls.SetChildIndex(this.uC_acc_data_bag1, 0);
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
