using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Drop-down list of the data records (templates, authenticators, groups...) that a selection
	/// XPath finds in the all-data document. The id of each entry is the record's
	/// storage_template_id_value_pair/id; its text is the record's name, or the id when the record
	/// has no name.
	/// </summary>
	public class AsDataComboBox : BaseDropListComboBox
	{
		private XmlDocument m_xdAllData = null;
		private string m_sSelectionXPath = "";

		/// <summary>
		/// Raised when the user or the code chooses another entry.
		/// </summary>
		public event EventHandler SelectedItemChanged;

		/// <summary>
		/// Raised once, when the box is first created, as a user control's Load is.
		/// </summary>
		public event EventHandler Load;

		public AsDataComboBox()
			: base()
		{
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			if (Load != null)
				Load(this, EventArgs.Empty);
		}

		/// <summary>
		/// The document the records are read from; takes effect at the next RefreshView.
		/// </summary>
		public void SetAllDataDoc(XmlDocument xdAllData)
		{
			m_xdAllData = xdAllData;
		}

		/// <summary>
		/// XPath (from the document root) of the records to list, e.g. "/all_data/authenticator".
		/// </summary>
		public void SetSelectionXPath(string sXPath)
		{
			m_sSelectionXPath = sXPath;
		}

		/// <summary>
		/// Entries of the current list by id.
		/// </summary>
		public Hashtable ItemsMap
		{
			get { return m_hsItems; }
		}

		/// <summary>
		/// Number of entries in the list.
		/// </summary>
		public int ItemCount
		{
			get { return Items.Count; }
		}

		protected override List<AsDataComboBoxItem> GetItemsList()
		{
			List<AsDataComboBoxItem> lstItems = new List<AsDataComboBoxItem>();
			if (m_xdAllData == null || m_sSelectionXPath == null || m_sSelectionXPath.Length == 0)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_medium, "No data document or selection xpath for the data combo box");
				return lstItems;
			}

			XmlNodeList xnlRecords;
			try
			{
				xnlRecords = m_xdAllData.SelectNodes(m_sSelectionXPath);
			}
			catch (System.Xml.XPath.XPathException ex)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Bad selection xpath = " + m_sSelectionXPath + " : " + ex.Message);
				return lstItems;
			}

			foreach (XmlNode xnRecord in xnlRecords)
			{
				XmlNode xnId = xnRecord.SelectSingleNode("storage_template_id_value_pair/id");
				// Records without an id cannot be referred to, so they are not offered.
				if (xnId == null || xnId.InnerText.Trim().Length == 0)
					continue;
				string sId = xnId.InnerText.Trim();
				if (lstItems.Exists(x => x.m_sId == sId))
					continue;

				string sText = sId;
				XmlNode xnName = xnRecord.SelectSingleNode("storage_template_id_value_pair/value/name");
				if (xnName == null)
					xnName = xnRecord.SelectSingleNode("storage_template_id_value_pair/value/disp_name");
				if (xnName != null && xnName.InnerText.Trim().Length > 0)
					sText = xnName.InnerText.Trim();

				lstItems.Add(new AsDataComboBoxItem(sId, sText, ""));
			}
			return lstItems;
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (SelectedItemChanged != null)
				SelectedItemChanged(this, e);
		}
	}
}
