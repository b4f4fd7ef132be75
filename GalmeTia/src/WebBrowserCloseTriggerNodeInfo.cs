/*
 * Describes a trigger for a web browser closing. Its default XML wraps the inner element in
 * trigger and creates empty next_state_id and actions elements.
 */
using System;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for WebBrowserCloseTriggerNodeInfo.
	/// </summary>
	public class WebBrowserCloseTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public WebBrowserCloseTriggerNodeInfo()
		{
		}
		
		public override int GetNodeText(out String sDisplayText)
		{
			sDisplayText = "web_browser_close_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<trigger><web_browser_close_trigger>";
				sDefaultXml += "<next_state_id></next_state_id>";
				sDefaultXml += "<actions></actions></web_browser_close_trigger></trigger>";
				return sDefaultXml;
			}
		}
	}
}
