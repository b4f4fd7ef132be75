/*
 * Supplies a node's fixed display text and a default XML fragment that nests an empty
 * trm_ses_info_item inside ses_info_item.
 */
using System.Windows.Forms;
using System.Security.Cryptography;

namespace GalmeTia {
	public class TrmSESInfoItemNodeInfo : NormalNodeInfo {

		override public int GetNodeText(out string sDisplayText) {
			sDisplayText = "trm_ses_info_item";
			return 1;
		}

		override public string DefaultXml {
			get {
				string sRet;
				sRet = "<ses_info_item><trm_ses_info_item>";
				sRet += "</trm_ses_info_item></ses_info_item>";
				return sRet;
			}
		}
	}
}
