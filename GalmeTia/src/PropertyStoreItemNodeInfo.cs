using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for PropertyStoreItemNodeInfo.
	/// </summary>
	public class PropertyStoreItemNodeInfo : NormalNodeInfo
	{
		/// <summary>
		/// Leaf node; only the display name is set.
		/// </summary>
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "property_store_item";
			return RetCode.OK;
		}
	}
}
