using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using LogUtils;

namespace GalmeTia
{
	/// <summary>
	/// An item pane that edits property_store_item: the property (id attribute) and whether the
	/// local store is used (use_local_store attribute, yes unless set to "0").
	/// </summary>
	public class UC_property_store_item : GalmeTia.BasePaneWithSubjectAndXMLEditUI
	{
		#region WINCONTROLS
		private System.Windows.Forms.Label m_lblPropertyId;
		private GalmeTia.PropertiesComboBox m_pcbId;
		private System.Windows.Forms.Label m_lblUseLocalStore;
		private GalmeTia.YesNoComboBox m_ynUseLocalStore;
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_property_store_item()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_property_store_item));
			this.m_lblPropertyId = new System.Windows.Forms.Label();
			this.m_pcbId = new GalmeTia.PropertiesComboBox();
			this.m_lblUseLocalStore = new System.Windows.Forms.Label();
			this.m_ynUseLocalStore = new GalmeTia.YesNoComboBox();
			this.SuspendLayout();
			// 
			// m_lblPropertyId
			// 
			resources.ApplyResources(this.m_lblPropertyId, "m_lblPropertyId");
			this.m_lblPropertyId.Name = "m_lblPropertyId";
			// 
			// m_pcbId
			// 
			this.m_pcbId.DefaultItem = "";
			resources.ApplyResources(this.m_pcbId, "m_pcbId");
			this.m_pcbId.Name = "m_pcbId";
			this.m_pcbId.SelectedIndex = -1;
			this.m_pcbId.SelectedItem = "";
			this.m_pcbId.Tag = "ct_property_id";
			// 
			// m_lblUseLocalStore
			// 
			resources.ApplyResources(this.m_lblUseLocalStore, "m_lblUseLocalStore");
			this.m_lblUseLocalStore.Name = "m_lblUseLocalStore";
			// 
			// m_ynUseLocalStore
			// 
			this.m_ynUseLocalStore.DefaultItem = "";
			resources.ApplyResources(this.m_ynUseLocalStore, "m_ynUseLocalStore");
			this.m_ynUseLocalStore.Name = "m_ynUseLocalStore";
			this.m_ynUseLocalStore.SelectedIndex = -1;
			this.m_ynUseLocalStore.SelectedItem = "";
			this.m_ynUseLocalStore.Tag = "ct_use_local_store";
			// 
			// UC_property_store_item
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_ynUseLocalStore);
			this.Controls.Add(this.m_lblUseLocalStore);
			this.Controls.Add(this.m_pcbId);
			this.Controls.Add(this.m_lblPropertyId);
			this.Name = "UC_property_store_item";
			this.Tag = "pn_property_store_item";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Ensures that the item node has its id attribute once the base check has passed.
		/// </summary>
		public override int CheckAndNormalizeXml(XmlNode xnIn)
		{
			int nRet = base.CheckAndNormalizeXml (xnIn);
			if(nRet != 1)
			{
				Log.Write(Log.ll_low, "Base's call failed");
				return 0;
			}

			XmlAttribute xaTmp;
			DataUtils.CheckAndAppendAttribute (xnIn, "id", out xaTmp);
			return 1;
		}

		/// <summary>
		/// Sets the local store default to "1" and refreshes both combo boxes before the base
		/// clears the form, so the cleared view shows the new default.
		/// </summary>
		public override void ClearFormEditor(XmlNode xn)
		{
			this.m_ynUseLocalStore.DefaultItem = "1";
			this.m_pcbId.RefreshView();
			this.m_ynUseLocalStore.RefreshView();
			base.ClearFormEditor (xn);
		}

		/// <summary>
		/// The property and the local store flag are attributes of the item node itself.
		/// </summary>
		public override int LoadFormEditor(XmlNode xnIn)
		{
			this.LoadBaseDropListWithXmlNode(m_pcbId, xnIn, @"@id", null);
			this.LoadBaseDropListWithXmlNode(m_ynUseLocalStore, xnIn, @"@use_local_store", "1");

			return base.LoadFormEditor (xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			this.SaveBaseDropListWithXmlAttrib (this.m_pcbId, xnIn, ".", "id");
			this.SaveBaseDropListWithXmlAttrib(this.m_ynUseLocalStore, xnIn, ".", "use_local_store");

			return base.SaveFormEditor (xnIn);
		}
	}
}
