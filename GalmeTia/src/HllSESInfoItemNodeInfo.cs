/*
 * Tree node for an hll_ses_info_item; its default XML wraps an empty hll_ses_info_item in a
 * ses_info_item, so the wrapper is created with it.
 */
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for HllSESInfoItemNodeInfo.
	/// </summary>
	public class HllSESInfoItemNodeInfo : NormalNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "hll_ses_info_item";
			return RetCode.OK;
		}

		public override string DefaultXml
		{
			get
			{
				string sXml = @"<ses_info_item><hll_ses_info_item>";
				sXml += @"</hll_ses_info_item></ses_info_item>";
				return sXml;
			}
		}
	}
}
