/*
 * Tree-node wrapper for a block_print_screen_action element, giving its display label and an empty
 * default action XML.
 */
namespace GalmeTia
{
	public class BlockPrintScreenActionNodeInfo : BaseActionNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "block_print_screen_action";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sXml = "<action><block_print_screen_action>";
				sXml += "</block_print_screen_action></action>";
				return sXml;
			}
		}
	}
}
