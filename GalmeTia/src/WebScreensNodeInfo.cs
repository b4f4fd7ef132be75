/*
 * Supplies the fixed display text web_screens for a screens node; all other behaviour comes from
 * CommonScreensNodeInfo.
 */
using System.Windows.Forms;


using LogUtils;


namespace GalmeTia
{
	/// <summary>
	/// Summary description for WebScreensNodeInfo.
	/// </summary>
	public class WebScreensNodeInfo : CommonScreensNodeInfo
	{
		public WebScreensNodeInfo()
		{
		}

		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "web_screens";
			return 1;
		}
	}
}
