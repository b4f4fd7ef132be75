/*
 * Trigger node for wnd_menu_click_trigger. Its default XML adds an empty menu_path between
 * signature and next_state_id, and its summary is built from the window signature.
 */
using System;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for WndMenuClickTriggerNodeInfo.
	/// </summary>
	public class WndMenuClickTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "wnd_menu_click_trigger";
			return RetCode.OK;
		}

		public override string DefaultXml
		{
			get
			{
				string sXml = @"<trigger><wnd_menu_click_trigger><signature>";
				sXml += @"</signature><menu_path></menu_path>";
				sXml += @"<next_state_id></next_state_id>";
				sXml += @"<actions></actions></wnd_menu_click_trigger></trigger>";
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
					"wnd_menu_click_trigger/signature", 							 
					ASResourceProvider.GetInstance().GetString("AS_RES_Signature"), false);
			}
		}
	}
}
