/*
 * Tree node for a match_sections element whose children are match_text_section entries.
 * Initialisation wraps each match_text_section child in a MatchTextSectionNodeInfo and then looks
 * for two mf_login_screen sub-elements. Paste accepts only match_text_section. The add handler
 * appends an empty match_text_section, initialises its node and notifies the observer.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for MatchSectionsNodeInfo.
	/// </summary>
	public class MatchSectionsNodeInfo : NormalNodeInfo
	{
		public MatchSectionsNodeInfo() {}

		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "match_sections";
			return RetCode.OK;
		}
		
		public override bool IsPasteAllowed(string sSig,ref XmlNode xnAppendUnder)
		{
			if(sSig == "match_text_section")
			{
				return true;
			}
			return false;
		}

		protected override int InitDescendents()
		{
			if(null == AttachedXmlNode)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Current xml node is null");
				return RetCode.Fail;
			}

			XmlNodeList xnl = AttachedXmlNode.SelectNodes("./match_text_section");
			// An empty match_sections is only logged at medium level, and initialisation goes on.
			if(null == xnl || 0 == xnl.Count)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_medium,"No match_text_section node found");
			}
			else
			{
				foreach(XmlNode xn in xnl)
				{
					MatchTextSectionNodeInfo matchTextSectionNodeInfo = new MatchTextSectionNodeInfo();
					matchTextSectionNodeInfo.Init(this,xn,m_oSubject,m_oObserver);
					matchTextSectionNodeInfo.SetObserver(m_oObserver);
				}
			}

			
			// Each of these two lookups under mf_login_screen writes a medium-level log line when
			// its element is missing; neither result changes the returned code.
			XmlNode xnInjectionItems = AttachedXmlNode.SelectSingleNode("./mf_login_screen/mf_injection_items");
			if(null == xnInjectionItems)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_medium,"No mf_injection_items node found");
			}

			
			XmlNode xnSuccessIndicatorScreen = AttachedXmlNode.SelectSingleNode("./mf_login_screen/success_indicator_screens");
			if(null == xnSuccessIndicatorScreen)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_medium,"No success_indicator_screens node found");
			}

			return RetCode.OK;
		}

		private void ConAddMatchTextSecnHandler(object sender, EventArgs e)
		{
			MatchTextSectionNodeInfo matchTextSectionNodeInfo = new MatchTextSectionNodeInfo();

			XmlNode xn = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
			string sXml;
			GetDefaultMatchTextSecnXml(out sXml);
			((XmlDocumentFragment)xn).InnerXml = sXml;
			XmlNode xnNew = AttachedXmlNode.AppendChild(xn);
			int nRet = matchTextSectionNodeInfo.Init(this,xnNew,m_oSubject,m_oObserver);
			if(RetCode.OK != nRet)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Match text section init failed with nRet = "+nRet);
				return;
			}
			// The observer is notified only after the new child's Init has returned OK.
			nRet = m_oObserver.Notify(AttachedXmlNode,false,m_nCookie,null);
			if(RetCode.OK != nRet)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Notify to parent failed with nRet = "+nRet);
				return;
			}
		}

		/// <summary>
		/// The default child is an empty match_text_section with no line or column children, unlike
		/// the one that SectionsNodeInfo builds.
		/// </summary>
		private void GetDefaultMatchTextSecnXml(out string sXml)
		{
			sXml = "<match_text_section></match_text_section>";
		}
	}
}
