/*
 * Base for action nodes whose inner element may hold one auth_info child. It builds a clipboard
 * submenu with copy and delete entries for that auth_info and places it, followed by a separator,
 * before the inherited menu items. OnBeforeShowMenu enables these entries only when an auth_info
 * exists. InitDescendents creates a node info for auth_info through the prototype factory, then
 * runs the InitDescendentsAction hook for subclasses. Paste targets the first child element, and
 * methods return 1 for success and 0 for failure.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Text;

namespace GalmeTia
{
	// Summary description for BaseActionWithAuthInfoNodeInfo.
	public abstract class BaseActionWithAuthInfoNodeInfo : BaseActionNodeInfo
	{
		/// <summary>
		/// Protected because derived classes find the clipboard submenu by this caption.
		/// </summary>
		protected string mc_sClipboardOperations;
		
		string mc_sCopyAuthInfo;
		string mc_sDeleteAuthInfo;

		public BaseActionWithAuthInfoNodeInfo()
		{
		}
		
		protected override void InitGlobalizedStrings()
		{
			base.InitGlobalizedStrings();
			mc_sClipboardOperations = ASResourceProvider.GetInstance().GetString("AS_RES_ManageInnerItems");

			mc_sCopyAuthInfo = ASResourceProvider.GetInstance().GetString("AS_RES_CopyAuthServiceInfo");
			mc_sDeleteAuthInfo = ASResourceProvider.GetInstance().GetString("AS_RES_DeleteAuthServiceInfo");
		}
		
		void GetSecondLevelAuthInfoNodeMenuItems(out ArrayList arlAuthInfoMenuItems)
		{
			arlAuthInfoMenuItems = new ArrayList();
			arlAuthInfoMenuItems.Add(new KeyboardInputIndirectAuthInfoNodeInfo());
			arlAuthInfoMenuItems.Add(new WndXPathComboBoxIndirectAuthInfoNodeInfo());
			arlAuthInfoMenuItems.Add(new WndXPathListBoxIndirectAuthInfoNodeInfo());
			arlAuthInfoMenuItems.Add(new DirectAuthGroupInfoNodeInfo());
			arlAuthInfoMenuItems.Add(new MfScreenOutputIndirectAuthInfoNodeInfo());
			arlAuthInfoMenuItems.Add(new JWndXPathIndirectAuthInfoNodeInfo());
		}

		void GetFirstLevelAuthInfoNodeMenuItems(out ArrayList arlAuthInfoMenuItems)
		{
			arlAuthInfoMenuItems = new ArrayList();
			arlAuthInfoMenuItems.Add(new DirectAuthInfoNodeInfo());
			arlAuthInfoMenuItems.Add(new WndXPathIndirectAuthInfoNodeInfo());
			arlAuthInfoMenuItems.Add(new WebUrlIndirectAuthInfoNodeInfo());
		}
		
		/// <summary>
		/// The submenu goes in first and a separator after it, so base items always follow.
		/// Subclasses rely on finding this submenu in the returned list.
		/// </summary>
		public override void GetPrependMenuItems(out ArrayList alItems)
		{
			alItems = new ArrayList();
			
			MenuItem miCopyAuthInfo = new MenuItem(mc_sCopyAuthInfo, new EventHandler(ConCopyAuthInfoHandler));
			MenuItem miDeleteAuthInfo = new MenuItem(mc_sDeleteAuthInfo, new EventHandler(ConDeleteAuthInfoHandler));
			MenuItem miClipboardOperations = new MenuItem(mc_sClipboardOperations);
			miClipboardOperations.MenuItems.Add(miCopyAuthInfo);
			miClipboardOperations.MenuItems.Add(miDeleteAuthInfo);
			alItems.Add(miClipboardOperations);
			
			alItems.Add(new MenuItem("-"));
			
			ArrayList arlMenuItems;
			base.GetPrependMenuItems(out arlMenuItems);
			if (arlMenuItems == null)
				return;

			foreach (MenuItem miCur in arlMenuItems)
			{
				alItems.Add(miCur);
			}
		}

		/// <summary>
		/// The sender must be a MenuItemWithNodeInfo, or the cast throws. The attached prototype is
		/// initialized with its default XML under the first child element of this node. The
		/// observer is notified about this node only if that initialization returns 1.
		/// </summary>
		public void ConMenuAddItemHandler(Object sender, EventArgs e)
		{
			
			MenuItemWithNodeInfo miCur = (MenuItemWithNodeInfo)sender;

			XmlNode xnParent = AttachedXmlNode.SelectSingleNode("child::*");
			
			if (miCur.AttachedNodeInfo == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Attached node info is null");
				return;
			}

			int nRet = miCur.AttachedNodeInfo.InitWithDefaultXml(this, xnParent, m_oSubject, m_oObserver, "");
			if (nRet != 1)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Init failed with nRet = " + nRet);
				return;
			}
			
			nRet = m_oObserver.Notify(AttachedXmlNode, false, m_nCookie, null);
			if (nRet != 1)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Notify to parent failed with nRet = " + nRet);
				return;
			}
		}

		/// <summary>
		/// Hook run by InitDescendents after auth_info is handled; any return other than 1 makes
		/// InitDescendents return 0.
		/// </summary>
		protected virtual int InitDescendentsAction()
		{
			return 1;
		}

		protected override int InitDescendents()
		{
			if (AttachedXmlNode == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Current xml node is null");
				return 0;
			}
			
			// Handle the auth info
			XmlNode xnAuthInfo = AttachedXmlNode.SelectSingleNode("./child::*/auth_info");
			if (xnAuthInfo != null)
			{
				String sSig = DataUtils.GetSignature(xnAuthInfo);
				
				// The factory chooses the node info type from the element's signature. If it
				// returns null, the auth_info gets no node info and initialization still
				// continues.
				NormalNodeInfo ninAuthInfo = (NormalNodeInfo)NodeInfoPrototypeFactory.CreateNodeInfoPrototype(sSig);
				if (ninAuthInfo != null)
				{
					ninAuthInfo.Init(this, xnAuthInfo, m_oSubject, m_oObserver);
					ninAuthInfo.SetObserver(m_oObserver);
				}
			}

			int nRet = InitDescendentsAction();
			if (nRet != 1)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "InitDescendentsTrigger failed with nRet=" + nRet);
				return 0;
			}

			return 1;
		}

		/// <summary>
		/// Disables the entry first, so it stays disabled when xnIn is null or the XPath matches
		/// nothing. It is enabled only when at least one node matches.
		/// </summary>
		protected void SetMenuStateOnExistence(MenuItem miParent, XmlNode xnIn, string sXPath, string sMenuItemName)
		{
			ChangeMenuWithTextStateEx(miParent, sMenuItemName, false);
			
			if (xnIn == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed XMLNode is null");
				return;
			}

			XmlNodeList xnlTarget = xnIn.SelectNodes(sXPath);
			if (xnlTarget.Count == 0)
				return;

			ChangeMenuWithTextStateEx(miParent, sMenuItemName, true);
		}
		
		protected override void OnBeforeShowMenu()
		{
			base.OnBeforeShowMenu();
			
			MenuItem miClipboard = GetMenuWithText(mc_sClipboardOperations);
			SetMenuStateOnExistence(miClipboard, AttachedXmlNode, "./child::*/auth_info", mc_sCopyAuthInfo);
			SetMenuStateOnExistence(miClipboard, AttachedXmlNode, "./child::*/auth_info", mc_sDeleteAuthInfo);
		
			base.OnBeforeShowMenu();
		}
		
		void ConCopyAuthInfoHandler(Object sender, EventArgs e)
		{
			XmlNode xnAuthInfo = AttachedXmlNode.SelectSingleNode("child::*/auth_info");
			if (xnAuthInfo != null)
				Clipboard.SetDataObject(xnAuthInfo.OuterXml, false);
		}

		void ConDeleteAuthInfoHandler(Object sender, EventArgs e)
		{
			XmlNode xnAuthInfo = AttachedXmlNode.SelectSingleNode("child::*/auth_info");
			if (xnAuthInfo != null)
				DeleteDescendantNode(xnAuthInfo);
		}
		
		protected override int GetParentNodeForPaste(string sSig, out XmlNode xnParent)
		{
			// Pasted content goes under the first child element, the same element that holds
			// auth_info.
			xnParent = AttachedXmlNode.SelectSingleNode("./child::*");
			if (xnParent == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Failed to get the child node of the 'trigger'");
				return 0;
			}
			
			return 1;
		}
		
		public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
		{
			// Not allowed to paste when there's already an auth info under the node
			string sSearchStr = GetSearchStrForPasteCheck();
			// The signature must start with auth_info and be longer than it: auth_info_direct
			// passes, while a bare auth_info fails. A matching signature is still refused when an
			// auth_info already exists.
			if (sSig.Length <= sSearchStr.Length || !sSig.Substring(0, sSearchStr.Length).Equals(sSearchStr))
				return false;

			if (AttachedXmlNode.SelectSingleNode("child::*/auth_info") != null)
				return false;

			// The signature matched
			return true;
		}

		String GetSearchStrForPasteCheck()
		{
			return "auth_info";
		}


		public override string Summary
		{
			get 
			{
				string sSummary = "";

				// Only the first child element is read for the summary.
				sSummary += GetAuthInfoString(AttachedXmlNode, "child::*[1]/auth_info", false);
				return sSummary;
			}
		}
		
	}


}
