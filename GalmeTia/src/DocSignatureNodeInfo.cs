/*
 * Tree node for a single doc_signature element; it supplies only its display text and inherits
 * everything else.
 */
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for DocSignatureNodeInfo.
	/// </summary>
	public class DocSignatureNodeInfo : NormalNodeInfo
	{
		public DocSignatureNodeInfo() {}

		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "doc_signature";
			return RetCode.OK;
		}
	}
}
