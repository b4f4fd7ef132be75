/*
 * Tree node for a sections element that holds section entries. Initialisation builds a
 * MatchTextSectionNodeInfo on each direct section child, and paste accepts only
 * section/match_text_section. The add handler appends a section with a match_text_section holding
 * empty line and column elements, initialises a node for it and notifies the observer.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for SectionsNodeInfo.
	/// </summary>
	public class SectionsNodeInfo : NormalNodeInfo
	{

		public SectionsNodeInfo() {}

		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "sections";
			return RetCode.OK;
		}

		protected override int InitDescendents()
		{
			if(null == AttachedXmlNode)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Current xml node is null");
				return RetCode.Fail;
			}

			// Each node is attached to the section element itself, not to the match_text_section
			// inside it.
			XmlNodeList xnl = AttachedXmlNode.SelectNodes("./section");
			
			MatchTextSectionNodeInfo xni;
			foreach(XmlNode xn in xnl)
			{
				xni = new MatchTextSectionNodeInfo();
				xni.Init(this,xn,m_oSubject,m_oObserver);
				xni.SetObserver(m_oObserver);
			}

			return RetCode.OK;			
		}

		public override bool IsPasteAllowed(string sSig,ref XmlNode xnAppendUnder)
		{
			if(sSig == "section/match_text_section")
			{
				return true;
			}
			return false;
		}


		private void GetDefaultSectionXml(out string sXml)
		{
			// Line and column start empty here, while the default match_text_section in
			// MatchSectionsNodeInfo has neither.
			sXml = "<section><match_text_section><line/><column/></match_text_section></section>";
		}

		private void ConAddSectionHandler(object sender, EventArgs e)
		{
			MatchTextSectionNodeInfo ni = new MatchTextSectionNodeInfo();

			XmlNode xn = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
			string sXml;
			GetDefaultSectionXml(out sXml);
			((XmlDocumentFragment)xn).InnerXml = sXml;
			XmlNode xnNew = AttachedXmlNode.AppendChild(xn);
			int nRet = ni.Init(this,xnNew,m_oSubject,m_oObserver);
			if(RetCode.OK != nRet)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Section init failed with nRet = "+nRet);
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
