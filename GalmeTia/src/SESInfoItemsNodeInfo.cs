/*
 * Tree node for ses_info_items, whose session items sit one level down inside ses_info_item
 * wrappers as trm, hll or java items. Initialisation looks two levels down and builds each node
 * through the prototype factory from its signature. Paste accepts each of the three item kinds
 * only while none of that kind exists. Three add handlers create the chosen item under the first
 * child element and then notify the observer.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for SESInfoItemsNodeInfo.
	/// </summary>
	public class SESInfoItemsNodeInfo : NormalNodeInfo
	{
		public SESInfoItemsNodeInfo() {}

		public override string DefaultXml
		{
			get
			{
				// The default wraps ses_info_items in sso_support_info, so adding it creates both
				// elements.
				string sXml = @"<sso_support_info><ses_info_items/></sso_support_info>";
				return sXml;
			}
		}

		public override bool IsPasteAllowed(string sSig,ref XmlNode xnAppendUnder)
		{
			// Each kind is allowed at most once. Pasting a trm item returns true only if no
			// ses_info_item/trm_ses_info_item is found below this node, and the hll and java
			// checks follow the same rule.
			if(sSig == "./child::*/ses_info_item/trm_ses_info_item")
			{
				if(null == AttachedXmlNode.SelectSingleNode("ses_info_item/trm_ses_info_item"))
				{
					return true;
				}
			}
			
			if(sSig == "./child::*/ses_info_item/hll_ses_info_item")
			{
				if(null == AttachedXmlNode.SelectSingleNode("ses_info_item/hll_ses_info_item"))
				{
					return true;
				}
			}

			if(sSig == "./child::*/ses_info_item/java_ses_info_item")
			{
				if(null == AttachedXmlNode.SelectSingleNode("ses_info_item/java_ses_info_item"))
				{
					return true;
				}
			}
			return false;
		}

		private void ConMenuAddTrmSesHandler(object sender,EventArgs e)
		{
			TrmSESInfoItemNodeInfo ni = new TrmSESInfoItemNodeInfo();
			string sCurXml = ni.DefaultXml;
			// The item is created under this node's first child element; if the node has no child
			// element, nothing is added or notified.
			XmlNode xnSesInfo = AttachedXmlNode.SelectSingleNode("child::*");
			if(null == xnSesInfo)
			{
				return;
			}
			CreateChildNodeInfo(xnSesInfo,ni,sCurXml);
			m_oObserver.Notify(AttachedXmlNode,false,m_nCookie,null);
		}
	
		private void ConMenuAddJavaSesHandler(object sender,EventArgs e)
		{			
			JavaSESInfoItemNodeInfo ni = new JavaSESInfoItemNodeInfo();
			string sCurXml = ni.DefaultXml;
			XmlNode xnSesInfo = AttachedXmlNode.SelectSingleNode("child::*");
			if(null == xnSesInfo)
			{
				return;
			}
			CreateChildNodeInfo(xnSesInfo,ni,sCurXml);
			m_oObserver.Notify(AttachedXmlNode,false,m_nCookie,null);
		}

		private void ConMenuAddHllapiSesHandler(object sender,EventArgs e)
		{		
			HllSESInfoItemNodeInfo ni = new HllSESInfoItemNodeInfo();
			string sCurXml = ni.DefaultXml;
			XmlNode xnSesInfo = AttachedXmlNode.SelectSingleNode("child::*");
			if(null == xnSesInfo)
			{
				return;
			}
			CreateChildNodeInfo(xnSesInfo,ni,sCurXml);
			m_oObserver.Notify(AttachedXmlNode,false,m_nCookie,null);
		}
		
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "ses_info_items";
			return RetCode.OK;
		}

		protected override int InitDescendents()
		{	
			if(null == AttachedXmlNode)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Current xml node is null");
				return RetCode.Fail;
			}

			// Selects grandchildren of the attached element, and each one is matched by its
			// signature rather than by a fixed type.
			XmlNodeList xnl = AttachedXmlNode.SelectNodes("./child::*/child::*");
			string sSig;
			NormalNodeInfo oCurNodeInfoPrototype;
			foreach(XmlNode xn in xnl)
			{
				sSig = DataUtils.GetSignature(xn);
				// A grandchild with an empty signature, or with one the factory does not know, is
				// logged and skipped without failing the whole initialisation.
				if(sSig == "")
				{
					LogUtils.Log.Write(LogUtils.Log.ll_low,"Got empty signature");
					continue;					
				}
				else
				{
					oCurNodeInfoPrototype = NodeInfoPrototypeFactory.CreateNodeInfoPrototype(sSig);
					if(null == oCurNodeInfoPrototype)
					{
						LogUtils.Log.Write(LogUtils.Log.ll_low,"Did not find any node for signature ="+sSig);
						continue;
					}	
					else
					{
						oCurNodeInfoPrototype.Init(this,xn,m_oSubject,m_oObserver);						
					}
				}
			}
			
			return RetCode.OK;			
		}

	}

}
