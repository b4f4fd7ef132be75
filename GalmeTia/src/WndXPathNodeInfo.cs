/*
 * Tree node info whose display text is the fixed string wnd_xpath.
 */
using System.Windows.Forms;
using System.Security.Cryptography;

namespace GalmeTia {
	public class WndXPathNodeInfo : NormalNodeInfo {

		public override int GetNodeText(out string sDisplayText) {
			sDisplayText = "wnd_xpath";
			return 1;
		}

	}
}
