/*
 * Node info for a success_indicator_prompts element. It has fixed display text, no prepended menu
 * items, and paste rules that admit at most one success_indicator_prompt child.
 */
using System.Xml;
using System.Collections;
using System.Windows.Forms;

using GalmeTia;

namespace GalmeTia
{
	public class SuccessIndPromptsNodeInfo : NormalNodeInfo
	{
		public SuccessIndPromptsNodeInfo()
		{
		}

		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "success_indicator_prompts";
			return 1;
		}

		public override bool IsPasteAllowed(string sSig, ref System.Xml.XmlNode xnAppendUnder)
		{
			// Refuses any paste once the attached node already has a success_indicator_prompt
			// child, whatever the signature.
			if (this.AttachedXmlNode.SelectSingleNode("success_indicator_prompt") != null)
				return false;
					
			if (sSig != "success_indicator_prompt")
				return false;
				
			return true;

		}

		protected override int InitDescendents()
		{
			return 1;
		}

		public override void GetPrependMenuItems(out ArrayList alItems)
		{
			alItems = new ArrayList();			
		}			
	}
}
