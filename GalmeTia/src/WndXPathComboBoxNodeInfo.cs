/*
 * Tree node info that reports the fixed display text wnd_xpath_combo_box and returns 1.
 */
using System.Windows.Forms;
using System.Security.Cryptography;

namespace GalmeTia {
	public class WndXPathComboBoxNodeInfo : NormalNodeInfo {

		public override int GetNodeText(out string sDisplayText) {
			sDisplayText = "wnd_xpath_combo_box";
			return 1;
		}

	}
}
