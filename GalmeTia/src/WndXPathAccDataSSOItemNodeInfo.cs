/*
 * Tree node for wnd_xpath_acc_data_sso_item. Its default XML wraps the item, with empty
 * acc_data_item_id and signature elements, in an sso_item element, which matches the sso_item/
 * prefix that SSOItemsNodeInfo uses for paste checks.
 */
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for WndXPathAccDataSSOItemNodeInfo.
	/// </summary>
	public class WndXPathAccDataSSOItemNodeInfo : NormalNodeInfo
	{
		public WndXPathAccDataSSOItemNodeInfo() {}
		
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "wnd_xpath_acc_data_sso_item";
			return RetCode.OK;
		}	

		public override string DefaultXml
		{
			get
			{
				string sXml = @"<sso_item><wnd_xpath_acc_data_sso_item><acc_data_item_id>";
				sXml	+=	@"</acc_data_item_id><signature></signature>";
				sXml	+=	@"</wnd_xpath_acc_data_sso_item></sso_item>";
				return sXml;
			}
		}
	}

}
