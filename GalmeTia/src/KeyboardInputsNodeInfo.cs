/*
 * Tree node for a keyboard_inputs element that lists keyboard_input children. Initialisation wraps
 * each direct keyboard_input child in a KeyboardInputNodeInfo, and paste accepts only
 * keyboard_input. The prepended context menu offers an add item whose handler appends an empty
 * keyboard_input element, initialises its node and notifies the observer.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for KeyboardInputsNodeInfo.
	/// </summary>
	public class KeyboardInputsNodeInfo : NormalNodeInfo
	{
		public KeyboardInputsNodeInfo() {}

		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "keyboard_inputs";
			return RetCode.OK;
		}

		protected override int InitDescendents()
		{
			if(null == AttachedXmlNode)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Current xml node is null");
				return RetCode.Fail;
			}

			XmlNodeList xnl = AttachedXmlNode.SelectNodes("./keyboard_input");	

			KeyboardInputNodeInfo xni;
			foreach(XmlNode xn in xnl)
			{
				xni = new KeyboardInputNodeInfo();
				xni.Init(this,xn,m_oSubject,m_oObserver);
				xni.SetObserver(m_oObserver);
			}

			return RetCode.OK;			
		}

		public override bool IsPasteAllowed(string sSig,ref XmlNode xnAppendUnder)
		{
			if(sSig == "keyboard_input")
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Each call builds a new list that holds the localized add item first and a separator
		/// after it.
		/// </summary>
		public override void GetPrependMenuItems(out ArrayList alItems)
		{
			MenuItem miAddKeyboardInput = new MenuItem();
			// The caption comes from the AS_RES_AddKey resource, and clicking the item runs
			// ConAddKeyboardInputHandler.
			miAddKeyboardInput.Text = ASResourceProvider.GetInstance().GetString("AS_RES_AddKey");
			miAddKeyboardInput.Click+=new System.EventHandler(ConAddKeyboardInputHandler);

			MenuItem miSeperator = new MenuItem();
			// Windows Forms draws a MenuItem whose text is "-" as a separator line.
			miSeperator.Index = 0;
			miSeperator.Text = "-";
			alItems = new ArrayList();
			alItems.Add(miAddKeyboardInput);
			alItems.Add(miSeperator);
		}
		
		private void GetDefaultKeyboardInputXml(out string sXml)
		{
			sXml = "<keyboard_input></keyboard_input>";
		}

		private void ConAddKeyboardInputHandler(object sender,EventArgs e)
		{
			KeyboardInputNodeInfo ni = new KeyboardInputNodeInfo();

			XmlNode xn = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
			string sXml;
			GetDefaultKeyboardInputXml(out sXml);
			((XmlDocumentFragment)xn).InnerXml = sXml;
			XmlNode xnNew = AttachedXmlNode.AppendChild(xn);
			int nRet = ni.Init(this,xnNew,m_oSubject,m_oObserver);
			if(RetCode.OK != nRet)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Keyboard input init failed with nRet = "+nRet);
				return;
			}
			// Notify reports the keyboard_inputs element itself with false and this node's cookie;
			// it is skipped when the child's Init fails.
			nRet = m_oObserver.Notify(AttachedXmlNode,false,m_nCookie,null);
			if(RetCode.OK != nRet)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Notify to parent failed with nRet = "+nRet);
				return;
			}

		}
	}
}
