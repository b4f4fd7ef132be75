using System.Xml;
using System.Windows.Forms;
using GalmeTia;
namespace GalmeTia
{
	//Summary :
	//			class to represent a single info control signature 
	public class InfoControlNodeInfo : GalmeTia.NormalNodeInfo
	{
		public InfoControlNodeInfo():base()
		{
		}
		/// <summary>
		/// Returns 0 with empty text when no XML node is attached, otherwise 1.
		/// </summary>
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText ="";
			if(null == this.AttachedXmlNode)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"current xml node is null");
				return 0;
			}
			XmlNode xnAdIt = this.AttachedXmlNode.SelectSingleNode("@adit_id");
			//this signature has not been defined 
			if(null == xnAdIt || "" == xnAdIt.Value)
			{
				sDisplayText = "adit-not-defined";
				return 1;
			}
			sDisplayText = xnAdIt.Value;
			return 1;
		}
	}
}
