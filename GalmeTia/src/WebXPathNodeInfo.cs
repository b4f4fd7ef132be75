/*
 * Tree node info whose display text is the fixed string web_xpath.
 */
using System.Windows.Forms;
using System.Security.Cryptography;

namespace GalmeTia {
	public class WebXPathNodeInfo : NormalNodeInfo {
		public override int GetNodeText(out string sDisplayText) {
			sDisplayText = "web_xpath";
			return 1;
		}

	}
}
