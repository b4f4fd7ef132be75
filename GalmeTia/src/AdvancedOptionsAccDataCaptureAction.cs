/*
 * Edits two yes/no flags kept as attributes of the acc_data_bag element under a child of the
 * action node. ClearFormEditor sets the defaults, LoadFormEditor copies the attribute values into
 * the two combo boxes and SaveFormEditor writes them back. Every XML method returns 1, and
 * CheckAndNormalizeXml changes nothing.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Collapsible advanced-options section of a capture action: whether the local bag is used and
	/// whether the bag is emptied before the capture, both attributes of the acc_data_bag element.
	/// </summary>
	public class AdvancedOptionsAccDataCaptureAction : CollapsibleControl
	{
		/// <summary>
		/// Nothing assigns components, so it stays null and Dispose passes straight to the base.
		/// </summary>
		private IContainer components;

		private System.Windows.Forms.Label m_lblUseLocalBag;
		private YesNoComboBox m_ynUseLocalBag;
		private System.Windows.Forms.Label m_lblEmptyBagFirst;
		private YesNoComboBox m_ynEmptyBagFirst;

		public AdvancedOptionsAccDataCaptureAction()
		{
			InitializeComponent();
		}

		protected override void LoadLocalizedResources()
		{
			base.LoadLocalizedResources();
			SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_AdvancedOptions"));
		}

		public override int CheckAndNormalizeXml(XmlNode xnIn)
		{
			return 1;
		}

		/// <summary>
		/// The defaults are those of a bag without the attributes: the local bag is used ("1") and
		/// the bag is not emptied first ("0").
		/// </summary>
		public override void ClearFormEditor(XmlNode xn)
		{
			m_ynUseLocalBag.DefaultItem = "1";
			m_ynUseLocalBag.RefreshView();
			m_ynEmptyBagFirst.DefaultItem = "0";
			m_ynEmptyBagFirst.RefreshView();
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			// The XPath finds acc_data_bag under any child element of the node. The last argument,
			// "1" here and "0" for the second flag, equals the default that ClearFormEditor sets.
			LoadBaseDropListWithXmlNode(m_ynUseLocalBag, xnIn, "./child::*/acc_data_bag/@use_local_bag", "1");
			LoadBaseDropListWithXmlNode(m_ynEmptyBagFirst, xnIn, "./child::*/acc_data_bag/@empty_acc_data_bag_first", "0");
			return 1;
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			// Both flags go to attributes of the same acc_data_bag element, not to child elements.
			SaveBaseDropListWithXmlAttrib(m_ynUseLocalBag, xnIn, "./child::*/acc_data_bag", "use_local_bag");
			SaveBaseDropListWithXmlAttrib(m_ynEmptyBagFirst, xnIn, "./child::*/acc_data_bag", "empty_acc_data_bag_first");
			return 1;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedOptionsAccDataCaptureAction));
			this.m_lblUseLocalBag = new System.Windows.Forms.Label();
			this.m_ynUseLocalBag = new GalmeTia.YesNoComboBox();
			this.m_lblEmptyBagFirst = new System.Windows.Forms.Label();
			this.m_ynEmptyBagFirst = new GalmeTia.YesNoComboBox();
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
			// m_ynUseLocalBag
			// 
			this.m_ynUseLocalBag.DefaultItem = "";
			resources.ApplyResources(this.m_ynUseLocalBag, "m_ynUseLocalBag");
			this.m_ynUseLocalBag.Name = "m_ynUseLocalBag";
			this.m_ynUseLocalBag.SelectedIndex = -1;
			this.m_ynUseLocalBag.SelectedItem = "";
			this.m_ynUseLocalBag.Tag = "ct_use_local_bag";
			// 
			// m_lblEmptyBagFirst
			// 
			resources.ApplyResources(this.m_lblEmptyBagFirst, "m_lblEmptyBagFirst");
			this.m_lblEmptyBagFirst.Name = "m_lblEmptyBagFirst";
			// 
			// m_ynEmptyBagFirst
			// 
			this.m_ynEmptyBagFirst.DefaultItem = "";
			resources.ApplyResources(this.m_ynEmptyBagFirst, "m_ynEmptyBagFirst");
			this.m_ynEmptyBagFirst.Name = "m_ynEmptyBagFirst";
			this.m_ynEmptyBagFirst.SelectedIndex = -1;
			this.m_ynEmptyBagFirst.SelectedItem = "";
			this.m_ynEmptyBagFirst.Tag = "ct_empty_acc_data_bag_first";
			// 
			// AdvancedOptionsAccDataCaptureAction
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.m_ynEmptyBagFirst);
			this.Controls.Add(this.m_lblEmptyBagFirst);
			this.Controls.Add(this.m_ynUseLocalBag);
			this.Controls.Add(this.m_lblUseLocalBag);
			resources.ApplyResources(this, "$this");
			this.Name = "AdvancedOptionsAccDataCaptureAction";
			this.Controls.SetChildIndex(this.m_gbLine, 0);
			this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
			this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
			this.Controls.SetChildIndex(this.m_pbExpanded, 0);
			this.Controls.SetChildIndex(this.m_lblUseLocalBag, 0);
			this.Controls.SetChildIndex(this.m_ynUseLocalBag, 0);
			this.Controls.SetChildIndex(this.m_lblEmptyBagFirst, 0);
			this.Controls.SetChildIndex(this.m_ynEmptyBagFirst, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
