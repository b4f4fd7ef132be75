/*
 * Represents the od_wnd_screens node. InitDescendents wraps each od_wnd_screen child that contains
 * an od_login_screen in an OdLoginScreenNodeInfo. The Add Screen > Login Screen submenu appends a
 * default login screen to the attached XML, wraps it the same way and notifies the observer with
 * the attached node. Paste is accepted only for the od_wnd_screen/od_login_screen signature.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Collections;
using GalmeTia;
namespace GalmeTia
{
	//Summary:
	//		Node class to handle the configured Object driven screens
    public class ODScreensNodeInfo : GalmeTia.NormalNodeInfo
    {
		public ODScreensNodeInfo():base()
		{
		}
		/// <summary>
		/// Builds one Add Screen item whose only submenu entry is Login Screen, followed by an item
		/// whose text is a single hyphen, which WinForms draws as a separator.
		/// </summary>
		public override void GetPrependMenuItems( out ArrayList alItems)
		{
			MenuItem miAddScreen = new MenuItem();
			miAddScreen.Text = "Add Screen";
			
			MenuItem miScreenTypes = new MenuItem();
			miScreenTypes.Text = "Login Screen";
			miScreenTypes.Click +=new EventHandler(ConAddLoginScreenHandler);
			

			MenuItem menuItem1 = new MenuItem();
			menuItem1.Index = 0;
			menuItem1.Text = "-";

			miAddScreen.MenuItems.Add(miScreenTypes);
			//add new menu to list
			alItems = new ArrayList();
			alItems.Add(miAddScreen);
			alItems.Add(menuItem1);
		}
		private void ConAddLoginScreenHandler(Object sender,EventArgs e)
		{
			OdLoginScreenNodeInfo xniLoginScreen = new OdLoginScreenNodeInfo();
			XmlDocumentFragment xdfNewScreen= AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
			XmlNode xnNewScreen;
			string sXml;
			this.GetDefaultLoginXml(out sXml);

			xdfNewScreen.InnerXml = sXml;
			// Appending a document fragment moves its content under the attached node and returns
			// the first moved node, so xnNewScreen is the new od_wnd_screen element, not the
			// fragment.
			xnNewScreen = AttachedXmlNode.AppendChild(xdfNewScreen);
			
			int nRet = xniLoginScreen.Init(this,xnNewScreen,this.m_oSubject,this.m_oObserver);
			if(nRet != 1)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Login screen init failed with nRet = " + nRet);
				return;
			}
			nRet = m_oObserver.Notify(AttachedXmlNode,false,m_nCookie, null);
			if(nRet != 1)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Notify to parent failed with nRet = " + nRet);
			}
		}
		public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
		{
			if(sSig == "od_wnd_screen/od_login_screen")
			{
				return true;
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
			// The predicate keeps only od_wnd_screen elements that have an od_login_screen child,
			// so other screen kinds are skipped. An empty result is logged but the method still
			// returns 1.
			XmlNodeList xnlLoginScreen = AttachedXmlNode.SelectNodes("./od_wnd_screen[./od_login_screen]");
			if(null == xnlLoginScreen || xnlLoginScreen.Count < 1)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_medium,"No login-screen node found");
			}
			else
			{
				foreach (XmlNode xnLoginScreen in xnlLoginScreen)
				{
					OdLoginScreenNodeInfo xniLoginScreen = new OdLoginScreenNodeInfo();
					xniLoginScreen.Init(this,xnLoginScreen,this.m_oSubject,this.m_oObserver);
					xniLoginScreen.SetObserver(this.m_oObserver);
				}
			}
			return 1;
		}
		void GetDefaultLoginXml(out string sXml)
		{
			// Default login screen with an empty signature and an empty auth_id. Its injection
			// sequence is an account data item, a tab, a second account data item and enter.
			sXml = "<od_wnd_screen><od_login_screen><signature/><auth_info><direct_auth><auth_id/></direct_auth></auth_info><od_injection_items><od_injection_item><acc_data_item><id>aditi_ciuser</id></acc_data_item></od_injection_item><od_injection_item><od_control_char><tab/></od_control_char></od_injection_item><od_injection_item><acc_data_item><id>aditi_cspwd</id></acc_data_item></od_injection_item><od_injection_item><od_control_char><enter/></od_control_char></od_injection_item></od_injection_items></od_login_screen></od_wnd_screen>";
		}
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "od_wnd_screens";
			return 1;
		}
    }
}
