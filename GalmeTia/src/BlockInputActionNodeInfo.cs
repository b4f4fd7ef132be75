/*
 * Tree-node wrapper for a wnd_block_input_action element; its default XML carries an empty
 * duration child that the summary reports.
 */
namespace GalmeTia
{
	public class BlockInputActionNodeInfo : BaseActionNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "wnd_block_input_action";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sXml = "<action><wnd_block_input_action><duration/>";
				sXml += "</wnd_block_input_action></action>";
				return sXml;
			}
		}

		public override string Summary
		{
			get
			{
				// child::*[1] picks the action's first child element, the wnd_block_input_action
				// node, whose duration is shown under the timeout label.
				string sSummary = GetSummaryStringOfString(AttachedXmlNode,
					"child::*[1]/duration",
					ASResourceProvider.GetInstance().GetString("AS_RES_Timeout"),
					false);
				return sSummary;
			}
		}
	}
}
