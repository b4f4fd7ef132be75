/*
 * Edits a bag item whose three values all sit as attributes on the item node itself: id, bag_id
 * and use_local_bag. LoadFormEditor reads each attribute into its drop-list, and SaveFormEditor
 * writes each back onto the node through the path ".". Both then defer to the base pane for its
 * shared fields. CheckAndNormalizeXml adds the id and bag_id attributes once the base check
 * passes.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using LogUtils;

namespace GalmeTia
{
	/// <summary>
	/// An item pane that edits acc_data_bag_item
	/// </summary>
	public class UC_acc_data_bag_item : GalmeTia.BasePaneWithSubjectAndXMLEditUI
	{
		#region WINCONTROLS
		private System.Windows.Forms.Label m_lblAdvancedOptions;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label m_lblAccDataBagId;
		private GalmeTia.AccDataBagComboBox m_adbcId;
		private System.Windows.Forms.Label m_lblLocalBag;
		private GalmeTia.YesNoComboBox m_ynUseLocalBag;
		private System.Windows.Forms.Label m_lblAccDataItemTemplateId;
		private GalmeTia.AsADITComboBox m_aditId;
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_acc_data_bag_item()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_acc_data_bag_item));
			this.m_lblAdvancedOptions = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.m_lblAccDataBagId = new System.Windows.Forms.Label();
			this.m_adbcId = new GalmeTia.AccDataBagComboBox();
			this.m_lblLocalBag = new System.Windows.Forms.Label();
			this.m_ynUseLocalBag = new GalmeTia.YesNoComboBox();
			this.m_lblAccDataItemTemplateId = new System.Windows.Forms.Label();
			this.m_aditId = new GalmeTia.AsADITComboBox();
			this.SuspendLayout();
			// 
			// m_lblAdvancedOptions
			// 
			resources.ApplyResources(this.m_lblAdvancedOptions, "m_lblAdvancedOptions");
			this.m_lblAdvancedOptions.Name = "m_lblAdvancedOptions";
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// m_lblAccDataBagId
			// 
			resources.ApplyResources(this.m_lblAccDataBagId, "m_lblAccDataBagId");
			this.m_lblAccDataBagId.Name = "m_lblAccDataBagId";
			// 
			// m_adbcId
			// 
			this.m_adbcId.DefaultItem = "";
			resources.ApplyResources(this.m_adbcId, "m_adbcId");
			this.m_adbcId.Name = "m_adbcId";
			this.m_adbcId.SelectedIndex = -1;
			this.m_adbcId.SelectedItem = "";
			this.m_adbcId.Tag = "ct_account_data_bag_id";
			// 
			// m_lblLocalBag
			// 
			resources.ApplyResources(this.m_lblLocalBag, "m_lblLocalBag");
			this.m_lblLocalBag.Name = "m_lblLocalBag";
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
			// m_lblAccDataItemTemplateId
			// 
			resources.ApplyResources(this.m_lblAccDataItemTemplateId, "m_lblAccDataItemTemplateId");
			this.m_lblAccDataItemTemplateId.Name = "m_lblAccDataItemTemplateId";
			// 
			// m_aditId
			// 
			this.m_aditId.DefaultItem = "";
			resources.ApplyResources(this.m_aditId, "m_aditId");
			this.m_aditId.Name = "m_aditId";
			this.m_aditId.SelectedIndex = -1;
			this.m_aditId.SelectedItem = "";
			this.m_aditId.Tag = "ct_item_id";
			// 
			// UC_acc_data_bag_item
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_aditId);
			this.Controls.Add(this.m_lblAccDataItemTemplateId);
			this.Controls.Add(this.m_ynUseLocalBag);
			this.Controls.Add(this.m_lblLocalBag);
			this.Controls.Add(this.m_adbcId);
			this.Controls.Add(this.m_lblAccDataBagId);
			this.Controls.Add(this.m_lblAdvancedOptions);
			this.Controls.Add(this.groupBox2);
			this.Name = "UC_acc_data_bag_item";
			this.Tag = "pn_acc_data_bag_item";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Returns 0 when the base check fails; otherwise it ensures the id and bag_id attributes
		/// exist and returns 1. use_local_bag is not added here, so it can be missing, and
		/// LoadFormEditor then falls back to 1.
		/// </summary>
		public override int CheckAndNormalizeXml(XmlNode xnIn)
		{
			// Check the base implementation
			int nRet = base.CheckAndNormalizeXml (xnIn);
					
			if(nRet != 1)
			{
				Log.Write(Log.ll_low, "Base's call failed");
				return 0;
			}

			XmlAttribute xaTmp;

			nRet = DataUtils.CheckAndAppendAttribute (xnIn,
				"id",
				out xaTmp);

			nRet = DataUtils.CheckAndAppendAttribute (xnIn,
				"bag_id",
				out xaTmp);

			return 1;
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			// The item drop-list is redrawn along with the yes/no one before the base pane clears
			// its own fields. The yes/no default of 1 matches the load fallback.
			this.m_ynUseLocalBag.DefaultItem = "1";
			this.m_aditId.RefreshView();
			this.m_ynUseLocalBag.RefreshView();
			base.ClearFormEditor (xn);
		}

		/// <summary>
		///  Load the form from the xml document
		/// </summary>
		/// <param name="xnIn">XML node that should be checked</param>
		/// <returns>0 - operation error, 1 - operation success</returns>
		public override int LoadFormEditor(XmlNode xnIn)
		{
			this.LoadBaseDropListWithXmlNode(m_aditId,
				xnIn,
				@"@id",
				null);

			this.LoadBaseDropListWithXmlNode (this.m_adbcId,
				xnIn,
				@"@bag_id",
				null);

			this.LoadBaseDropListWithXmlNode(this.m_ynUseLocalBag,
				xnIn,
				@"@use_local_bag",
				"1");

			// Load the base items
			return base.LoadFormEditor (xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			// item id
			this.SaveBaseDropListWithXmlAttrib (this.m_aditId,
				xnIn,
				".",
				"id");

			// bag id
			this.SaveBaseDropListWithXmlAttrib (this.m_adbcId,
				xnIn,
				".",
				"bag_id");

			// All three attributes are written to the node itself, the same places LoadFormEditor
			// reads them from with @id, @bag_id and @use_local_bag.
			this.SaveBaseDropListWithXmlAttrib(this.m_ynUseLocalBag,
				xnIn,
				".",
				"use_local_bag");

			return base.SaveFormEditor (xnIn);
		}
	}
}
