/*
 * Tree-node wrapper for a block_file_open_action element, giving its display label and an empty
 * default action XML.
 */
using System.Windows.Forms;

namespace GalmeTia
{
	public class BlockFileOpenActionNodeInfo : BaseActionNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "block_file_open_action";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sXml = "<action><block_file_open_action>";
				sXml += "</block_file_open_action></action>";
				return sXml;
			}
		}
	}
}
