/*
 * SSO item collection node that only changes the display text to random_sso_items; it inherits
 * everything else from SSOItemsNodeInfo.
 */
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for RandomSSOItemsNodeInfo.
	/// </summary>
	public class RandomSSOItemsNodeInfo : SSOItemsNodeInfo
	{
		public RandomSSOItemsNodeInfo() {}
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "random_sso_items";
			return RetCode.OK;
		}	
	}

}
