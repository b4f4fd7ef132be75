/*
 * SSO item collection node that only changes the display text to pre_processed_sso_items; it
 * inherits everything else from SSOItemsNodeInfo.
 */
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for PreProcessedSSOItemsNodeInfo.
	/// </summary>
	public class PreProcessedSSOItemsNodeInfo : SSOItemsNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "pre_processed_sso_items";
			return RetCode.OK;
		}	
	}

}
