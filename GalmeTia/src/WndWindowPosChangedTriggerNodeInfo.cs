/*
 * Trigger node for wnd_window_pos_changed_trigger, with fixed display text, a default XML template
 * and a summary built from its signature.
 */
using System.Windows.Forms;
using System.Text;
using System.Security.Cryptography;

namespace GalmeTia {
	public class WndWindowPosChangedTriggerNodeInfo : BaseTriggerNodeInfo {
		public WndWindowPosChangedTriggerNodeInfo() {
		}

		public override int GetNodeText(out string sDisplayText) {
			sDisplayText = "wnd_window_pos_changed_trigger";
			return 1;
		}

		public override string DefaultXml {
			get {
				string sRet;
				// The template holds empty signature, next_state_id and actions elements under a
				// trigger root.
				sRet = "<trigger><wnd_window_pos_changed_trigger><signature>";
				sRet += "</signature><next_state_id></next_state_id>";
				sRet += "<actions></actions></wnd_window_pos_changed_trigger></trigger>";
				return sRet;
			}
		}

		/// <summary>
		/// The relative path assumes the attached node is the trigger root from that template.
		/// </summary>
		override public string Summary {
			get {
				return GetSummaryStringOfWndSignature(AttachedXmlNode, "wnd_window_pos_changed_trigger/signature", 
					ASResourceProvider.GetInstance().GetString("AS_RES_Signature"), false);
			}
		}
	}
}
