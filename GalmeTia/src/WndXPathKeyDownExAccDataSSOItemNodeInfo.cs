/*
 * Describes an SSO item whose default XML wraps the inner element in sso_item, with empty
 * acc_data_item_id and signature children. These are the two elements the SSO item summary reads
 * from each item's first child.
 */
using System;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for WndXPathKeyDownExAccDataSSOItemNodeInfo.
	/// </summary>
	public class WndXPathKeyDownExAccDataSSOItemNodeInfo : NormalNodeInfo
	{
		public override int GetNodeText(out String sDisplayText)
		{
			sDisplayText = "wnd_xpath_ex_key_down_acc_data_sso_item";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<sso_item><wnd_xpath_ex_key_down_acc_data_sso_item><acc_data_item_id>";
				sDefaultXml += "</acc_data_item_id><signature></signature>";
				sDefaultXml += "</wnd_xpath_ex_key_down_acc_data_sso_item></sso_item>";
				return sDefaultXml;
			}
		}
	}
}
