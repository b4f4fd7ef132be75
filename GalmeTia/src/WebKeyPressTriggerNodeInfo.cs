/*
 * Trigger node for web_key_press_trigger. Its default XML is a trigger wrapper holding empty
 * signature, next_state_id and actions elements, and the rest comes from BaseTriggerNodeInfo.
 */
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for WebKeyPressTriggerNodeInfo.
	/// </summary>
	public class WebKeyPressTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "web_key_press_trigger";
			return RetCode.OK;
		}

		public override string DefaultXml
		{
			get
			{
				string sXml = @"<trigger><web_key_press_trigger>";
				sXml += @"<signature></signature><next_state_id></next_state_id>";
				sXml += @"<actions></actions></web_key_press_trigger></trigger>";
				return sXml;
			}
		}
	}
}
