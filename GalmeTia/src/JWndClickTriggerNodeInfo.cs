/*
 * Trigger node for jwnd_click_trigger. Its default XML is a trigger wrapper holding empty
 * signature, next_state_id and actions elements, and other behaviour comes from
 * BaseTriggerNodeInfo.
 */
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for JWndClickTriggerNodeInfo.
	/// </summary>
	public class JWndClickTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "jwnd_click_trigger";
			return RetCode.OK;
		}

		public override string DefaultXml
		{
			get
			{
				string sXml = @"<trigger><jwnd_click_trigger><signature>";
				sXml += @"</signature><next_state_id></next_state_id>";
				sXml += @"<actions></actions></jwnd_click_trigger></trigger>";
				return sXml;
			}
		}
	}
}
