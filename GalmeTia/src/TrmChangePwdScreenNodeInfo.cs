/*
 * Represents the trm_change_pwd_screen node, which holds at most one success_indicator_prompts
 * element under a trm_change_pwd_screen child of the attached XML node. OnBeforeShowMenu,
 * IsPasteAllowed and InitDescendents all look up that same path. As a result, paste is refused
 * once prompts exist, and at most one SuccessIndPromptsNodeInfo child is built. The add handler
 * creates the intermediate trm_change_pwd_screen element when needed before appending the prompts.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Collections;
using GalmeTia;
namespace GalmeTia
{
	//Summary:
	//		Node class to handle the configued success indicator prompts
    public class TrmChangePwdScreenNodeInfo : GalmeTia.NormalNodeInfo
    {
		public TrmChangePwdScreenNodeInfo():base()
		{
		}
		/// <summary>
		/// The text passed must match the item created in GetPrependMenuItems. The state argument
		/// is true only while no prompts element exists at the looked-up path.
		/// </summary>
		protected override void OnBeforeShowMenu()
		{
			if(null == this.AttachedXmlNode)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"AttachedXmlNode is null");
				return;
			}
			XmlNode xnSuccIndPrompts = AttachedXmlNode.SelectSingleNode("./trm_change_pwd_screen/success_indicator_prompts");
			if(null == xnSuccIndPrompts)
			{
				this.ChangeMenuWithTextState("Add Success Indicator Prompts",true);
			}
			else
			{
				this.ChangeMenuWithTextState("Add Success Indicator Prompts",false);
			}
		}
		public override void GetPrependMenuItems( out ArrayList alItems)
		{
			MenuItem miAddSuccessIndPrompts = new MenuItem();
			miAddSuccessIndPrompts.Text = "Add Success Indicator Prompts";
			miAddSuccessIndPrompts.Click +=new EventHandler(ConAddSuccIndPromptsHandler);
			MenuItem menuItem1 = new MenuItem();
			menuItem1.Index = 0;
			menuItem1.Text = "-";
			alItems = new ArrayList();
			alItems.Add(miAddSuccessIndPrompts);
			alItems.Add(menuItem1);
		}
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "trm_change_pwd_screen";
			return 1;
		}
		/// <summary>
		/// Example: for sSig success_indicator_prompts this returns true only when
		/// trm_change_pwd_screen has no such child yet. With one present, or for any other
		/// signature, it returns false and leaves xnAppendUnder unchanged.
		/// </summary>
		public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
		{
			if(sSig == "success_indicator_prompts")
			{
				XmlNode xnChangePwdScreen = AttachedXmlNode.SelectSingleNode("./trm_change_pwd_screen/success_indicator_prompts");
				if(null == xnChangePwdScreen)
				{
					LogUtils.Log.Write(LogUtils.Log.ll_medium,"No success_indicator_screens node found");
					return true;
				}
			}
			return false;		
		}
		protected override int InitDescendents()
		{
			int nRet = 0;
			if(null == AttachedXmlNode)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Current xml node is null");
				return nRet;
			}
			XmlNode xnSuccIndPrompts = AttachedXmlNode.SelectSingleNode("./trm_change_pwd_screen/success_indicator_prompts");
			//No need to select many since the child node
			//does not support multiple nodes scenario
			if(null == xnSuccIndPrompts)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_medium,"No success_indicator_screens node found");
			}
			else
			{
				SuccessIndPromptsNodeInfo xniSuccIndPrompts = new SuccessIndPromptsNodeInfo();
				xniSuccIndPrompts.Init(this,xnSuccIndPrompts,this.m_oSubject,this.m_oObserver);
				xniSuccIndPrompts.SetObserver(this.m_oObserver);
			}
			return 1;
		}
		private void ConAddSuccIndPromptsHandler(Object sender,EventArgs e)
		{
			SuccessIndPromptsNodeInfo xniSuccIndPrompts = new SuccessIndPromptsNodeInfo();
			//append new node
			XmlDocumentFragment xdfNewSig= AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
			XmlNode xnNewSig;
			string sXml;
			GetDefaultSuccIndPromptsXml(out sXml);
			xdfNewSig.InnerXml = sXml;
			// A missing trm_change_pwd_screen wrapper is created and appended first, so the new
			// prompts land at the path that the lookups in this class use.
			XmlNode xnTrmChangePwdScreen = AttachedXmlNode.SelectSingleNode("trm_change_pwd_screen");
			if(null == xnTrmChangePwdScreen)
			{
				xnTrmChangePwdScreen = AttachedXmlNode.OwnerDocument.CreateElement("trm_change_pwd_screen");
				AttachedXmlNode.AppendChild(xnTrmChangePwdScreen);
			}
			// AppendChild on a fragment returns its first moved node, so Init receives the
			// success_indicator_prompts element itself.
			xnNewSig = xnTrmChangePwdScreen.AppendChild(xdfNewSig);
			int nRet = xniSuccIndPrompts.Init(this,xnNewSig,this.m_oSubject,this.m_oObserver);
			if(nRet != 1)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Match sections init failed with nRet = " + nRet);
				return;
			}

			// The observer is notified with a null node here, whereas the other add handlers in
			// these classes pass AttachedXmlNode.
			nRet = m_oObserver.Notify(null,false,m_nCookie,null);
			if(nRet != 1)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Notify to parent failed with nRet = " + nRet);
			}
		}
		void GetDefaultSuccIndPromptsXml(out string sXml)
		{
			sXml = "<success_indicator_prompts><success_indicator_prompt/></success_indicator_prompts>";
		}
	}
}
