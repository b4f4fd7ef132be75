/*
 * Tree node for one keyboard_input element; it only adds its display text to what
 * BaseMoveSupportNodeInfo provides.
 */
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for KeyboardInputNodeInfo.
	/// </summary>
	public class KeyboardInputNodeInfo : BaseMoveSupportNodeInfo
	{
		public KeyboardInputNodeInfo() {}

		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "keyboard_input";
			return RetCode.OK;
		}
	}
}
