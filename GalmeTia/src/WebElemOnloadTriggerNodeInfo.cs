namespace GalmeTia
{
	/// <summary>
	/// Trigger that fires when a web element given by its signature has loaded; whether a script
	/// is used and runs before is kept in use_javascript and @before_javascript.
	/// </summary>
	public class WebElemOnloadTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public WebElemOnloadTriggerNodeInfo()
		{
		}

		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "web_elem_onload_trigger";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<trigger><web_elem_onload_trigger>";
				sDefaultXml += "<signature></signature><next_state_id></next_state_id>";
				sDefaultXml += "<actions></actions></web_elem_onload_trigger></trigger>";
				return sDefaultXml;
			}
		}
	}
}
