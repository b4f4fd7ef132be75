/*
 * Trigger node for jwnd_activate_trigger. Its default XML is a trigger wrapper holding empty
 * signature, next_state_id and actions elements, and the rest of its behaviour comes from
 * BaseTriggerNodeInfo.
 */
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for JWndActivateTriggerNodeInfo.
	/// </summary>
	public class JWndActivateTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "jwnd_activate_trigger";
			return RetCode.OK;
		}

		public override string DefaultXml
		{
			get
			{
				string sXml = @"<trigger><jwnd_activate_trigger><signature>";
				sXml += @"</signature><next_state_id></next_state_id>";
				sXml += @"<actions></actions></jwnd_activate_trigger></trigger>";
				return sXml;
			}
		}
	}
}
