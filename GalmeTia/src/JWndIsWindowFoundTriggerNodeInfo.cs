/*
 * Internal trigger node for jwnd_is_window_found_trigger. Its default XML is a trigger wrapper
 * holding empty signature, next_state_id and actions elements, and other behaviour comes from
 * BaseTriggerNodeInfo.
 */
namespace GalmeTia
{
	/// <summary>
	/// Summary description for JWndIsWindowFoundTriggerNodeInfo.
	/// </summary>
	internal class JWndIsWindowFoundTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "jwnd_is_window_found_trigger";
			return RetCode.OK;
		}

		public override string DefaultXml
		{
			get
			{
				string sXml = @"<trigger><jwnd_is_window_found_trigger><signature>";
				sXml += @"</signature><next_state_id></next_state_id>";
				sXml += @"<actions></actions></jwnd_is_window_found_trigger></trigger>";
				return sXml;
			}
		}
	}
}
