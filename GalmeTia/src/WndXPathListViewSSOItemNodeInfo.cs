/*
 * Describes a list-view SSO item whose default XML has the same sso_item shape, with
 * acc_data_item_id and signature under the inner element.
 */
using System;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for WndXPathListViewSSOItemNodeInfo.
	/// </summary>
	public class WndXPathListViewSSOItemNodeInfo : NormalNodeInfo
	{
		public override int GetNodeText(out String sDisplayText)
		{
			sDisplayText = "wnd_xpath_list_view_sso_item";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<sso_item><wnd_xpath_list_view_sso_item><acc_data_item_id>";
				sDefaultXml += "</acc_data_item_id><signature></signature>";
				sDefaultXml += "</wnd_xpath_list_view_sso_item></sso_item>";
				return sDefaultXml;
			}
		}
	}
}
