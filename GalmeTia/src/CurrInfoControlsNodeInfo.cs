/*
 * Represents the current_info_controls node of the UI map tree. InitDescendents wraps every
 * info_ctrl_sig child element in an InfoControlNodeInfo. The prepended menu item appends a new
 * info_ctrl_sig element to the attached XML node, wraps it the same way and notifies the observer.
 * Paste is limited to the info_ctrl_sig signature.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Collections;
using GalmeTia;
namespace GalmeTia
{
	//Summary :
	//			class representing the info controls section in the UI map file
	class CurrInfoControlsNodeInfo : GalmeTia.NormalNodeInfo
	{
		public CurrInfoControlsNodeInfo():base()
		{
		}
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "current_info_controls";
			return 1;
		}
		/// <summary>
		/// Returns 0 without building any children when no XML node is attached; otherwise returns
		/// 1, even if no info_ctrl_sig child is found.
		/// </summary>
		protected override int InitDescendents()
		{
			int nRet = 0;
			if(null == AttachedXmlNode)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Current xml node is null");
				return nRet;
			}
			XmlNodeList xnlInfoControls = AttachedXmlNode.SelectNodes("./info_ctrl_sig");
			foreach (XmlNode xnInfoCtrlSig in xnlInfoControls)
			{
				InfoControlNodeInfo xniInfoCtrlSig = new InfoControlNodeInfo();
				xniInfoCtrlSig.Init(this,xnInfoCtrlSig,this.m_oSubject,this.m_oObserver);
				//The edit should happen relative to the immediate parent node in the tree
				xniInfoCtrlSig.SetObserver(this.m_oObserver);
			}
			return 1;
		}
		/// <summary>
		/// Accepts only the exact signature info_ctrl_sig and leaves xnAppendUnder as the caller
		/// passed it.
		/// </summary>
		public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
		{
			if(sSig == "info_ctrl_sig")
			{
				return true;
			}
			return false;		
		}
		public override void GetPrependMenuItems( out ArrayList alItems)
		{
			MenuItem miAddInfoControl = new MenuItem();
			miAddInfoControl.Text = "Add Current Info Control";
			miAddInfoControl.Click+=new EventHandler(ConAddInfoHandler);
			
			MenuItem menuItem1 = new MenuItem();
			menuItem1.Index = 0;
			menuItem1.Text = "-";
			alItems = new ArrayList();
			alItems.Add(miAddInfoControl);
			alItems.Add(menuItem1);
		}
		void GetDefaultInfoControlXml(out string sXml)
		{
			// GetNodeText in InfoControlNodeInfo shows this adit_id placeholder for the new node
			// until it is edited, because that method falls back to adit-not-defined only for a
			// missing or empty attribute.
			sXml = "<info_ctrl_sig adit_id=\"{select-an-id}\"></info_ctrl_sig>";
		}
		void ConAddInfoHandler(Object sender,EventArgs e)
		{
			InfoControlNodeInfo xniInfoCtrlSig = new InfoControlNodeInfo();
			
			XmlDocumentFragment xdfNewInfoCtrlSig= AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
			XmlNode xnNewInfoCtrlSig;

			string sXml;
			this.GetDefaultInfoControlXml(out sXml);
			xdfNewInfoCtrlSig.InnerXml = sXml;
			// Appending a document fragment moves its content under the attached node and returns
			// the first moved node, so Init receives the new info_ctrl_sig element rather than the
			// fragment.
			xnNewInfoCtrlSig = AttachedXmlNode.AppendChild(xdfNewInfoCtrlSig);
			
			int nRet = xniInfoCtrlSig.Init(this,xnNewInfoCtrlSig,this.m_oSubject,this.m_oObserver);
			if(nRet != 1)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Info control init failed with nRet = " + nRet);
				return;
			}

			nRet = m_oObserver.Notify(AttachedXmlNode,false,m_nCookie, null);
			if(nRet != 1)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Notify to parent failed with nRet = " + nRet);
			}
		}
	}
}
