using System.Collections.Generic;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Editable list of account data bag ids: the default capture bag and every bag the loaded
	/// profiles already name. A new bag id can be typed in.
	/// </summary>
	public class AccDataBagComboBox : BaseDropDownComboBox
	{
		/// <summary>
		/// Bag the capture actions use unless another is chosen.
		/// </summary>
		private const string mc_sDefaultCaptureBag = "default_capture_bag";

		public AccDataBagComboBox()
			: base()
		{
		}

		/// <summary>
		/// The default capture bag first, then the other bag ids of the current document in
		/// document order, each once.
		/// </summary>
		protected override List<AsDataComboBoxItem> GetItemsList()
		{
			List<AsDataComboBoxItem> lstItems = new List<AsDataComboBoxItem>();
			lstItems.Add(new AsDataComboBoxItem(mc_sDefaultCaptureBag, mc_sDefaultCaptureBag, ""));

			XmlDocument xd = AsAllDataSubject.GetInstance().CurrentXmlDoc;
			if (xd == null)
				return lstItems;

			XmlNodeList xnlBagIds = xd.SelectNodes("//acc_data_bag/@id | //acc_data_bag_id | //acc_data_bag_item/@bag_id");
			foreach (XmlNode xnBagId in xnlBagIds)
			{
				string sId = xnBagId.InnerText.Trim();
				if (sId.Length == 0 || lstItems.Exists(x => x.m_sId == sId))
					continue;
				lstItems.Add(new AsDataComboBoxItem(sId, sId, ""));
			}
			return lstItems;
		}
	}
}
