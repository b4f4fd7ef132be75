/*
 * Tree-node wrapper for a perform_file_print_enf_action element, giving its display label and an
 * empty default action XML.
 */
namespace GalmeTia
{
	public class PerformFilePrintEnfActionNodeInfo : BaseActionNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "perform_file_print_enf_action";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sXml = "<action><perform_file_print_enf_action>";
				sXml += "</perform_file_print_enf_action></action>";
				return sXml;
			}
		}
	}
}
