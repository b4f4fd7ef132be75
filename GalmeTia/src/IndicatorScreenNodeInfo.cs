/*
 * Tree node for a success_indicator_screen element that may own one match_sections child.
 * Initialisation wraps each match_sections child found in a MatchSectionsNodeInfo. Paste accepts
 * match_sections only while none exists yet. The add handler appends a default match_sections
 * block holding one empty match_text_section, initialises its node and notifies the observer.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for IndicatorScreenNodeInfo.
	/// </summary>
	public class IndicatorScreenNodeInfo : NormalNodeInfo
	{
		public IndicatorScreenNodeInfo() {}

		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "success_indicator_screen";
			return RetCode.OK;
		}
		
		public override bool IsPasteAllowed(string sSig,ref XmlNode xnAppendUnder)
		{
			// Allows at most one match_sections child. For example, pasting match_sections returns
			// true on an empty screen and false once one is present; any other signature is
			// refused.
			if(sSig.Equals("match_sections"))
			{
				XmlNode xnMatchSecns = AttachedXmlNode.SelectSingleNode("./match_sections");
				if(null == xnMatchSecns)
				{						
					return true;
				}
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

			XmlNodeList xnl = AttachedXmlNode.SelectNodes("./match_sections");
			// Having no match_sections is logged at medium level, is not an error, and OK is still
			// returned.
			if(null == xnl || 0 == xnl.Count)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_medium,"No match_text_section node found");
			}
			else
			{
				MatchSectionsNodeInfo xni;
				foreach(XmlNode xn in xnl)
				{
					xni = new MatchSectionsNodeInfo();
					xni.Init(this,xn,m_oSubject,m_oObserver);
					xni.SetObserver(m_oObserver);
				}
			}	
			return RetCode.OK;
		}

		private void GetDefaultMatchSecnsXml(out string sXml)
		{
			sXml = "<match_sections><match_text_section/></match_sections>";
		}


		private void ConAddMatchSecnsHandler(object sender, EventArgs e)
		{
			MatchSectionsNodeInfo ni = new MatchSectionsNodeInfo();

			XmlNode xn = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
			string sXml;
			GetDefaultMatchSecnsXml(out sXml);
			((XmlDocumentFragment)xn).InnerXml = sXml;
			XmlNode xnNew = AttachedXmlNode.AppendChild(xn);
			int nRet = ni.Init(this,xnNew,m_oSubject,m_oObserver);
			if(RetCode.OK != nRet)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Match sections init failed with nRet = "+nRet);
				return;
			}
			nRet = m_oObserver.Notify(AttachedXmlNode,false,m_nCookie,null);
			if(RetCode.OK != nRet)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Notify to parent failed with nRet = "+nRet);
				return;
			}
		}
	}
}
