/*
 * Tree node for a doc_signatures element that holds doc_signature children. On initialisation it
 * wraps each existing doc_signature child in a DocSignatureNodeInfo, and it accepts only
 * doc_signature items on paste. Its add handler appends a default doc_signature fragment to the
 * attached XML, initialises a node for it and then notifies the observer.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for DocSignaturesNodeInfo.
	/// </summary>
	public class DocSignaturesNodeInfo : NormalNodeInfo
	{
		public DocSignaturesNodeInfo() {}

		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "doc_signatures";
			return RetCode.OK;
		}


		protected override int InitDescendents()
		{
			if(null == AttachedXmlNode)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Current xml node is null");
				return RetCode.Fail;
			}

			// Only direct children match; an empty list creates no nodes and still returns OK.
			XmlNodeList xnl = AttachedXmlNode.SelectNodes("./doc_signature");

			DocSignatureNodeInfo xni;
			foreach(XmlNode xn in xnl)
			{
				xni = new DocSignatureNodeInfo();
				// Init receives this node as parent together with the shared subject and observer.
				xni.Init(this,xn,m_oSubject,m_oObserver);
				xni.SetObserver(m_oObserver);
			}

			return RetCode.OK;			
		}

		public override bool IsPasteAllowed(string sSig,ref XmlNode xnAppendUnder)
		{
			if(sSig == "doc_signature")
			{
				return true;
			}
			return false;
		}


		private void GetDefaultInfoControlXml(out string sXml)
		{
			// A new signature starts with one empty element child.
			sXml = "<doc_signature><element/></doc_signature>";
		}

		public override string DefaultXml
		{
			get
			{
				string sXml = @"<doc_signatures/>";				
				return sXml;
			}
		}

		private void ConAddInfoHandler(object sender, EventArgs e)
		{
			DocSignatureNodeInfo ni = new DocSignatureNodeInfo();

			XmlNode xn = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
			string sXml;
			GetDefaultInfoControlXml(out sXml);
			((XmlDocumentFragment)xn).InnerXml = sXml;
			XmlNode xnNew = AttachedXmlNode.AppendChild(xn);
			int nRet = ni.Init(this,xnNew,m_oSubject,m_oObserver);
			if(RetCode.OK != nRet)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Doc signature init failed with nRet = "+nRet);
				return;
			}
			// The observer is told about the doc_signatures element, not the new child, and only
			// after the child's Init returned OK.
			nRet = m_oObserver.Notify(AttachedXmlNode,false,m_nCookie,null);
			if(RetCode.OK != nRet)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Notify to parent failed with nRet = "+nRet);
				return;
			}
		}
		
	}
}
