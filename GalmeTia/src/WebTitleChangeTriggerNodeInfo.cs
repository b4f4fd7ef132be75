/*
 * Trigger node for web_title_change_trigger, whose default XML also carries an empty
 * doc_signatures list. Its trigger initialisation attaches a DocSignaturesNodeInfo to that list
 * when it is present. Paste accepts doc_signatures only while the trigger has none, and the add
 * handler creates the list from the default XML of DocSignaturesNodeInfo.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for WebTitleChangeTriggerNodeInfo.
	/// </summary>
	public class WebTitleChangeTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "web_title_change_trigger";
			return RetCode.OK;
		}

		public override string DefaultXml
		{
			get
			{
				string sXml = @"<trigger><web_title_change_trigger>";
				sXml += @"<signature></signature><next_state_id></next_state_id>";
				sXml += @"<actions></actions><doc_signatures/></web_title_change_trigger></trigger>";
				return sXml;
			}
		}

		protected override int InitDescendentsTrigger()
		{			
			if(null == AttachedXmlNode)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Current xml node is null");
				return RetCode.Fail;
			}

			// child::* steps through the trigger wrapper into the specific trigger element; a
			// missing list is only logged at medium level.
			XmlNode xn = AttachedXmlNode.SelectSingleNode("./child::*/doc_signatures");
			if(null == xn)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_medium,"No doc-signatures node found");
			}
			else
			{
				DocSignaturesNodeInfo ni = new DocSignaturesNodeInfo();
				ni.Init(this,xn,m_oSubject,m_oObserver);
				ni.SetObserver(m_oObserver);
			}
			return RetCode.OK;	
		}

		public override bool IsPasteAllowed(string sSig,ref XmlNode xnAppendUnder)
		{
			// Both conditions must hold, so a second doc_signatures is refused even though the
			// signature matches.
			if(sSig == "doc_signatures" 
				&& null == AttachedXmlNode.SelectSingleNode("./child::*/doc_signatures"))
			{
				return true;
			}
			return false;
		}


		private void ConAddDocSignatureHandler(object sender, EventArgs e)
		{
			// The block is created directly under the attached element, not under the inner
			// trigger element.
			DocSignaturesNodeInfo ni = new DocSignaturesNodeInfo();
			CreateChildNodeInfo(AttachedXmlNode,ni,ni.DefaultXml);
		}
	}
}
