/*
 * Leaf tree node for a match_text_section. It refuses every paste and creates no child nodes, so
 * its branch of the tree ends here.
 */
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for MatchTextSectionNodeInfo.
	/// </summary>
	public class MatchTextSectionNodeInfo : NormalNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "match_text_section";
			return RetCode.OK;
		}
		
		public override bool IsPasteAllowed(string sSig,ref XmlNode xnAppendUnder)
		{
			return false;
		}

		protected override int InitDescendents()
		{
			return RetCode.OK;
		}
	}
}
