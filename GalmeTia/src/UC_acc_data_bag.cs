/*
 * Edits an account data bag reference stored as an acc_data_bag_id child element of the item node.
 * The element's value is the bag id, and its use_local_bag attribute holds the yes/no choice. Load
 * and save handle these two drop-lists and then pass the same node to the base pane for its own
 * fields.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using LogUtils;

namespace GalmeTia
{
	/// <summary>
	/// An item pane that edits the account data bag reference.
	/// </summary>
	public class UC_acc_data_bag : GalmeTia.BasePaneWithSubjectAndXMLEditUI
	{
		#region WINCONTROLS
		private System.Windows.Forms.Label m_lblAdvancedOptions;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label m_lblAccDataBagId;
		private AccDataBagComboBox m_adbcBagId;
		private System.Windows.Forms.Label m_lblUseLocalBag;
		private GalmeTia.YesNoComboBox yesNoUseLocalStore;
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_acc_data_bag()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_acc_data_bag));
			this.m_lblAdvancedOptions = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.m_lblAccDataBagId = new System.Windows.Forms.Label();
			this.m_adbcBagId = new GalmeTia.AccDataBagComboBox();
			this.m_lblUseLocalBag = new System.Windows.Forms.Label();
			this.yesNoUseLocalStore = new GalmeTia.YesNoComboBox();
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
			// m_adbcBagId
			// 
			this.m_adbcBagId.DefaultItem = "";
			resources.ApplyResources(this.m_adbcBagId, "m_adbcBagId");
			this.m_adbcBagId.Name = "m_adbcBagId";
			this.m_adbcBagId.SelectedIndex = -1;
			this.m_adbcBagId.SelectedItem = "";
			this.m_adbcBagId.Tag = "ct_account_data_bag_id";
			// 
			// m_lblUseLocalBag
			// 
			resources.ApplyResources(this.m_lblUseLocalBag, "m_lblUseLocalBag");
			this.m_lblUseLocalBag.Name = "m_lblUseLocalBag";
			// 
			// yesNoUseLocalStore
			// 
			this.yesNoUseLocalStore.DefaultItem = "";
			resources.ApplyResources(this.yesNoUseLocalStore, "yesNoUseLocalStore");
			this.yesNoUseLocalStore.Name = "yesNoUseLocalStore";
			this.yesNoUseLocalStore.SelectedIndex = -1;
			this.yesNoUseLocalStore.SelectedItem = "";
			this.yesNoUseLocalStore.Tag = "ct_use_local_store";
			// 
			// UC_acc_data_bag
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.yesNoUseLocalStore);
			this.Controls.Add(this.m_lblUseLocalBag);
			this.Controls.Add(this.m_adbcBagId);
			this.Controls.Add(this.m_lblAccDataBagId);
			this.Controls.Add(this.m_lblAdvancedOptions);
			this.Controls.Add(this.groupBox2);
			this.Name = "UC_acc_data_bag";
			this.Tag = "pn_acc_data_bag_item";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Returns 0 if the base check does not return 1. Otherwise it makes sure the
		/// acc_data_bag_id element exists and returns 1 without looking at that call's result.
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

			XmlNode xnTemp;

			nRet = DataUtils.CheckAndAppendElement (xnIn,
				"acc_data_bag_id",
				out xnTemp);

			return 1;
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			// Sets the yes/no default to 1 and redraws it before the base clear, so a cleared form
			// starts at 1. That is the same fallback LoadFormEditor uses when the attribute is
			// absent.
			this.yesNoUseLocalStore.DefaultItem = "1";
			yesNoUseLocalStore.RefreshView();
			base.ClearFormEditor (xn);
		}

		/// <summary>
		///  Load the form from the xml document
		/// </summary>
		/// <param name="xnIn">XML node that should be checked</param>
		/// <returns>0 - operation error, 1 - operation success</returns>
		public override int LoadFormEditor(XmlNode xnIn)
		{
			// bag id
			this.LoadBaseDropListWithXmlNode (m_adbcBagId,
				xnIn,
				@"acc_data_bag_id",
				null);

			this.LoadBaseDropListWithXmlNode(this.yesNoUseLocalStore,
				xnIn,
				@"./acc_data_bag_id/@use_local_bag",
				"1");

			// Load the base items
			return base.LoadFormEditor (xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			// bag id
			this.SaveBaseDropListWithXmlElem (this.m_adbcBagId,
				xnIn,
				".",
				"acc_data_bag_id");

			// The attribute lives on the acc_data_bag_id child rather than on the item node,
			// mirroring the path LoadFormEditor reads it from.
			this.SaveBaseDropListWithXmlAttrib(this.yesNoUseLocalStore,
				xnIn,
				"./acc_data_bag_id",
				"use_local_bag");

			return base.SaveFormEditor (xnIn);
		}
	}
}
