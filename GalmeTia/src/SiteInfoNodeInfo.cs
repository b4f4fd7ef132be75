/*
 * Tree node for site_info that allows one sso_support_info/ses_info_items block, accepted on paste
 * only while none exists. Its add handler builds that block from the default XML of
 * SESInfoItemsNodeInfo and notifies the observer.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for SiteInfoNodeInfo.
	/// </summary>
	public class SiteInfoNodeInfo : NormalNodeInfo
	{
		public SiteInfoNodeInfo() {}
		
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "site_info";
			return RetCode.OK;
		}	

		public override bool IsPasteAllowed(string sSig,ref XmlNode xnAppendUnder)
		{
			if(sSig == "sso_support_info/ses_info_items")
			{
				if(null == AttachedXmlNode.SelectSingleNode("sso_support_info/ses_info_items"))
				{					
					return true;
				}
			}
			return false;
		}

		private void ConMenuAddSESNodeHandler(object sender,EventArgs e)
		{
			SESInfoItemsNodeInfo ni = new SESInfoItemsNodeInfo();
			// The child's DefaultXml brings the sso_support_info wrapper along with
			// ses_info_items.
			CreateChildNodeInfo(AttachedXmlNode,ni,ni.DefaultXml);
			m_oObserver.Notify(AttachedXmlNode,false,m_nCookie,null);
		}		
	}
}
