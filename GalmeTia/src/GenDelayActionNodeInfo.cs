/*
 * Describes a delay action whose default XML has an empty gen_delay_action element. Summary shows
 * the delay element under the first child element with a localized label.
 */
using System;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for GenDelayActionNodeInfo.
	/// </summary>
	public class GenDelayActionNodeInfo : BaseActionNodeInfo
	{
		public override int GetNodeText(out String sDisplayText)
		{
			sDisplayText = "gen_delay_action";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<action><gen_delay_action>";
				sDefaultXml += "</gen_delay_action></action>";
				return sDefaultXml;
			}
		}

		public override string Summary
		{
			get 
			{
				string sSummary = GetSummaryStringOfString(AttachedXmlNode, "child::*[1]/delay", ASResourceProvider.GetInstance().GetString("AS_RES_Delay"), false);

				return sSummary;
			}
		}
	}
}
