/*
 * Labels a tree node with its attached XML node's adit_id attribute, shows "adit-not-defined" when
 * that attribute is missing or empty, and returns 0 only when no node is attached.
 */
using LogUtils;

namespace GalmeTia
{
	public class NewPwdControlNodeInfo : NormalNodeInfo
	{
		public NewPwdControlNodeInfo()
		{}
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "";
			if(null == AttachedXmlNode)
			{
				Log.Write(Log.ll_low,"current xml node is null");
				return 0;
			}
			System.Xml.XmlNode xnAditId = AttachedXmlNode.SelectSingleNode("@adit_id");
			if(null == xnAditId || "" == xnAditId.Value)
			{
				sDisplayText = "adit-not-defined";
				return 1;
			}
			sDisplayText = xnAditId.Value;
			return 1;
		}
	}
}
