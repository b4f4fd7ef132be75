/*
 * Trigger node for wnd_rbutton_down_trigger. Its default XML holds empty signature, next_state_id
 * and actions elements, and its summary is built from the window signature.
 */
using System;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for WndRButtonDownTriggerNodeInfo.
	/// </summary>
	public class WndRButtonDownTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "wnd_rbutton_down_trigger";
			return RetCode.OK;
		}

		public override string DefaultXml
		{
			get
			{
				string sXml = @"<trigger><wnd_rbutton_down_trigger><signature>";
				sXml += @"</signature><next_state_id></next_state_id>";
				sXml += @"<actions></actions></wnd_rbutton_down_trigger></trigger>";
				return sXml;
			}
		}

		public override String Summary 
		{
			get
			{
				// The signature path is relative to the attached node and is labelled with the
				// localized AS_RES_Signature string; the last argument is false.
				return GetSummaryStringOfWndSignature(AttachedXmlNode,
					"wnd_rbutton_down_trigger/signature", 							 
					ASResourceProvider.GetInstance().GetString("AS_RES_Signature"), false);
			}
		}
	}
}
