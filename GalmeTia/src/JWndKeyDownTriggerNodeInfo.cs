/*
 * Trigger node for jwnd_key_down_trigger. Its default XML is a trigger wrapper holding empty
 * signature, next_state_id and actions elements, and the rest comes from BaseTriggerNodeInfo.
 */
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for JWndKeyDownTriggerNodeInfo.
	/// </summary>
	public class JWndKeyDownTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "jwnd_key_down_trigger";
			return RetCode.OK;
		}

		public override string DefaultXml
		{
			get
			{
				string sXml = @"<trigger><jwnd_key_down_trigger>";
				sXml += @"<signature></signature><next_state_id></next_state_id>";
				sXml += @"<actions></actions></jwnd_key_down_trigger></trigger>";
				return sXml;
			}
		}
	}
}
