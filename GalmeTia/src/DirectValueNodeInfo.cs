using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for DirectValueNodeInfo.
	/// </summary>
	public class DirectValueNodeInfo : NormalNodeInfo
	{
		/// <summary>
		/// Leaf node; only the display name is overridden.
		/// </summary>
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "direct_value";
			return RetCode.OK;
		}
	}
}
