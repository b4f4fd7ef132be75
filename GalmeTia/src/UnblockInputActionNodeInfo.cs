/*
 * Tree-node wrapper for a wnd_unblock_input_action element, giving its display label and empty
 * default action XML.
 */
namespace GalmeTia
{
	public class UnblockInputActionNodeInfo : BaseActionNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "wnd_unblock_input_action";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sXml = "<action><wnd_unblock_input_action>";
				sXml += "</wnd_unblock_input_action></action>";
				return sXml;
			}
		}
	}
}
