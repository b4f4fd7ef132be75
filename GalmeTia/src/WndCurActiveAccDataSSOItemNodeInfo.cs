/*
 * Tree node for wnd_cur_active_acc_data_sso_item. Its default XML wraps the item in sso_item and
 * holds only an empty acc_data_item_id with no signature element.
 */
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for WndCurActiveAccDataSSOItemNodeInfo.
	/// </summary>
	public class WndCurActiveAccDataSSOItemNodeInfo : NormalNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "wnd_cur_active_acc_data_sso_item";
			return RetCode.OK;
		}	

		public override string DefaultXml
		{
			get
			{
				string sXml = @"<sso_item><wnd_cur_active_acc_data_sso_item><acc_data_item_id>";
				sXml	+=	@"</acc_data_item_id>";
				sXml	+=	@"</wnd_cur_active_acc_data_sso_item></sso_item>";
				return sXml;
			}
		}	
	}
}
