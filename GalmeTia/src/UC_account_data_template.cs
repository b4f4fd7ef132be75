using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using GalmeTia;
using LogUtils;


namespace GalmeTia {
	public partial class UC_account_data_template : BasePaneWithSubjectAndXMLEditUI
    {
        public UC_account_data_template()
        {
			InitializeComponent();
			
			// For right-to-left languages, the item list is mirrored so its columns read in the
			// installed language's direction.
			if (ASConfig.InstalledLangIsRtl())
			{
				m_lstItems.RightToLeft = RightToLeft.Yes;
				m_lstItems.RightToLeftLayout = true;
			}
			
			m_xnCurrent = null;
		}

		public override int Update(XmlNode xn, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
		{
			// A null node leaves the form as it was and returns 0. A return of 1 means the form
			// was filled.
			if (xn == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xml node is null");
				return 0;
			}

			LoadTextBoxWithXmlNode(m_txtId, xn, "storage_template_id_value_pair/id");
			LoadTextBoxWithXmlNode(m_txtDisplayName, xn, "storage_template_id_value_pair/value/disp_name");
			LoadTextBoxWithXmlNode(m_txtDescription, xn, "storage_template_id_value_pair/value/description");
			LoadTextBoxWithXmlNode(m_txtFormatString, xn, "storage_template_id_value_pair/value/display_string");

			// The list is cleared first so that reloading never appends items to those of the
			// previous record.
			m_lstItems.Items.Clear();
			XmlNodeList xnl = xn.SelectNodes("storage_template_id_value_pair/value/account_data_item_templates/account_data_item_template");
			if (xnl != null)
			{
				foreach (XmlNode xnTemp in xnl)
				{
					String sId, sIsKey;
					sId = xnTemp.Attributes["id"].Value;
					sIsKey = xnTemp.Attributes["is_key"].Value;
					if (sId != null)
					{
						// Only an is_key of exactly "1" shows Yes. Any other value shows No. Both
						// texts come from localized resources.
						if (sIsKey == "1")
						{
							sIsKey = ASResourceProvider.GetInstance().GetString("AS_RES_Yes");
						}
						else
						{
							sIsKey = ASResourceProvider.GetInstance().GetString("AS_RES_No");
						}
						ListViewItem descnode = new ListViewItem(new string[] { sId, sIsKey });
						m_lstItems.Items.Add(descnode);
					}
				}
			}

			return 1;
		}

		/// <summary>
		/// The fields are read-only, so saving writes nothing back and reports success.
		/// </summary>
		public override int SaveFormEditor(XmlNode xnIn)
		{
			return 1;
		}

		public override int SyncWithObserver ()
		{
			return 1;
		}

		private void label1_Click(object sender, EventArgs e)
		{
		}
    }

}
