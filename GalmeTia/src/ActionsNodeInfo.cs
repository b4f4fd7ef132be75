/*
 * Builds tree-node descriptors for the actions section of an XML configuration document and for
 * each kind of action that can sit under it. ActionsNodeInfo builds the menus used to add actions:
 * two fixed lists of action node infos, plus one submenu per observer extension whose actions are
 * wrapped in ObsExtensionActionNodeInfo. Most action classes supply fixed display text, the
 * default XML inserted when the action is added, and a summary read from the attached XML node by
 * XPath. Classes with sub-sections override InitDescendents to create child node infos, each wired
 * by calling Init with this node as parent and the shared subject and observer, then SetObserver.
 * Menu enabling, clipboard handlers, paste checks and child creation all look at the same XPath
 * locations, so they agree on where each section lives.
 */
using System;
using System.Management;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Xml;
using GalmeTia.ObserverExtensions;
using Microsoft.Win32;
using LogUtils;

namespace GalmeTia 
{
	/// <summary>
	/// This is the actions node info.
	/// </summary>
	public class ActionsNodeInfo : BaseCollectionWithAutoGenNodeInfo
	{
		public ActionsNodeInfo()
		{
		}

		/// <summary>
		/// Extends the menu from the base class by adding one submenu per observer extension under
		/// the first base menu entry; when GetAllExtensions returns null the base entries are
		/// returned unchanged.
		/// </summary>
		public override void GetPrependMenuItems(out ArrayList allItems)
		{
			base.GetPrependMenuItems (out allItems);

			List<ObsExtension>  exts = ObsExtension.GetAllExtensions();

			if (exts == null)
				return;
			
			// Extension submenus hang under the first entry the base returns, so the base list
			// must hold at least one entry and that entry must be a MenuItem.
			MenuItem itemActn = allItems [0] as MenuItem;

			foreach (ObsExtension ext in exts)
			{
				ArrayList ndInfs = null;
				// The returned list is empty, never null, for an extension without actions, and
				// the Count check then skips that extension so no empty submenu is added.
				GetNodeInfosForExtension (ext, out ndInfs);
				if (ndInfs != null && ndInfs.Count > 0)
				{
					MenuItem subMenu = new MenuItem ();
					subMenu.Text = ext.Label;
					itemActn.MenuItems.Add (subMenu);

					foreach (ObsExtensionActionNodeInfo ni in ndInfs)
					{
						// The item text comes from the node info's GetNodeText, but a non-empty
						// SimpleName replaces it for display.
						string sMenuText = "";
						ni.GetNodeText(out sMenuText);
						MenuItemWithNodeInfo item = new MenuItemWithNodeInfo();
						item.Text = sMenuText;
						string simpleNameForMenu = ni.SimpleName;
						if (simpleNameForMenu.Length > 0)
							item.Text = simpleNameForMenu;

						// A "-" text makes the item a menu separator, so it gets neither a click
						// handler nor an attached node info; the test uses the GetNodeText result,
						// not the SimpleName that may have replaced it.
						if (sMenuText != "-")
						{
							// The click goes to ConMenuAddItemHandler, which reads the attached
							// node info through AddItem to build the new action.
							item.Click += new System.EventHandler(this.ConMenuAddItemHandler);
							item.AttachedNodeInfo = ni;
						}

						subMenu.MenuItems.Add(item);
					}
				}
			}
		}

		/// <summary>
		/// Wraps each action of the extension in an ObsExtensionActionNodeInfo keyed by the
		/// extension's Name, keeping the order of extension.Actions.
		/// </summary>
		public void GetNodeInfosForExtension (ObsExtension extension, out ArrayList alActionsExtension)
		{
			alActionsExtension = new ArrayList ();
			foreach (ObsExtensionAction action in extension.Actions)
			{
				ObsExtensionActionNodeInfo nodeInfo = new ObsExtensionActionNodeInfo (extension.Name, action);
				alActionsExtension.Add (nodeInfo);
			}
		}

		/// <summary>
		/// Returns both fixed lists at once; each is a fresh ArrayList built on every call.
		/// </summary>
		public void GetNodeInfosForMenu(out ArrayList alActionsFirstLevel, out ArrayList alActionsSecondLevel)
		{
			GetFirstLevelItemNodeInfos(out alActionsFirstLevel);
			GetSecondLevelItemNodeInfos(out alActionsSecondLevel);
		}

		/// <summary>
		/// First-level entries in menu order; the DummyItemForMenuBreakNodeInfo entry sits between
		/// the account-data actions and the click actions.
		/// </summary>
		public override void GetFirstLevelItemNodeInfos(out ArrayList alItemNodeInfos)
		{
			alItemNodeInfos = new ArrayList();

			alItemNodeInfos.Add( new AccDataInjectActionNodeInfo() );
			alItemNodeInfos.Add( new AccDataCaptureActionNodeInfo() );
			alItemNodeInfos.Add( new AccDataSaveActionNodeInfo() );
			alItemNodeInfos.Add( new DummyItemForMenuBreakNodeInfo() );
			alItemNodeInfos.Add( new WndClickActionNodeInfo() );
			alItemNodeInfos.Add( new WebClickActionNodeInfo() );
		}

		/// <summary>
		/// AddItem returns the id of the node it added; an empty id means nothing was added, so it
		/// is only logged and the state engine is not told.
		/// </summary>
		public override void ConMenuAddItemHandler(object sender, System.EventArgs e)
		{
			string sRet = AddItem ( sender, e );

			if (sRet.Length == 0)
			{
				Log.Write (Log.ll_low, "Got an empty Id back");
				return;
			}

			// Tells the state engine that the new action, identified by its id, is now selected.
			InformStateEngineOfSelection (NodeRepType.nrt_action, sRet);
		}

		/// <summary>
		/// Behaves the same as ConMenuAddItemHandler: adds an item and, if a non-empty id comes
		/// back, reports it as the selected action.
		/// </summary>
		public void ConMenuAddActionHandler(object sender, System.EventArgs e)
		{
			string sRet = AddItem ( sender, e );
			
			if (sRet.Length == 0)
			{
				Log.Write (Log.ll_low, "Got an empty Id back");
				return;
			}

			InformStateEngineOfSelection (NodeRepType.nrt_action, sRet);
		}

		/// <summary>
		/// Label of the add-action menu entry, read from the resource provider.
		/// </summary>
		protected override string GetAddItemText()
		{	return ASResourceProvider.GetInstance().GetString("AS_RES_AddAction"); }

		/// <summary>
		/// Search string handed to the base paste check for this collection.
		/// </summary>
		protected override string GetSearchStrForPasteCheck()
		{	return "action/"; }
		
		/// <summary>
		/// Second-level entries in menu order, grouped by kind with a DummyItemForMenuBreakNodeInfo
		/// between groups; reordering this list reorders the menu.
		/// </summary>
		public override void GetSecondLevelItemNodeInfos(out ArrayList alItemNodeInfos)
		{
			alItemNodeInfos = new ArrayList();

			alItemNodeInfos.Add( new DataTransferActionNodeInfo() );
			alItemNodeInfos.Add( new KeyBoardInputActionNodeInfo() );
			alItemNodeInfos.Add( new MenuClickActionNodeInfo() );
			alItemNodeInfos.Add( new DummyItemForMenuBreakNodeInfo() );
			alItemNodeInfos.Add( new NotifySignedOutActionNodeInfo() );
			alItemNodeInfos.Add( new ChangePolicyActionNodeInfo() );
			alItemNodeInfos.Add( new AccDataAuditLogActionNodeInfo() );
			alItemNodeInfos.Add( new CustomAuditLogActionNodeInfo() );
			alItemNodeInfos.Add( new DummyItemForMenuBreakNodeInfo() );
			alItemNodeInfos.Add( new ObserverDlgCaptureActionNodeInfo() );
			alItemNodeInfos.Add( new ObserverDlgChangePasswordActionNodeInfo() );
			alItemNodeInfos.Add( new DummyItemForMenuBreakNodeInfo() );
			alItemNodeInfos.Add( new StartCollectingKeyboardInputActionNodeInfo() );
			alItemNodeInfos.Add( new StopCollectingKeyboardInputActionNodeInfo() );
			alItemNodeInfos.Add( new DummyItemForMenuBreakNodeInfo() );
			alItemNodeInfos.Add( new WebScrLoginActionNodeInfo() );
			alItemNodeInfos.Add( new WebScrRegistrationActionNodeInfo() );
			alItemNodeInfos.Add( new DummyItemForMenuBreakNodeInfo() );
			alItemNodeInfos.Add( new WebSetEnabledActionNodeInfo() );
			alItemNodeInfos.Add( new WebSetVisibilityActionNodeInfo() );
			alItemNodeInfos.Add( new DummyItemForMenuBreakNodeInfo() );
			alItemNodeInfos.Add( new WndSetCheckBoxStateActionNodeInfo() );
			alItemNodeInfos.Add( new WndShortCutActionNodeInfo() );
			alItemNodeInfos.Add( new WndCloseWindowActionNodeInfo() );
			alItemNodeInfos.Add( new DummyItemForMenuBreakNodeInfo() );
			alItemNodeInfos.Add( new WndSetVisibilityActionNodeInfo() );
			alItemNodeInfos.Add( new WndSetEnabledActionNodeInfo() );
			alItemNodeInfos.Add( new MenuSetEnabledActionNodeInfo() );
			alItemNodeInfos.Add( new DummyItemForMenuBreakNodeInfo() );
			alItemNodeInfos.Add( new BlockInputActionNodeInfo() );
			alItemNodeInfos.Add( new UnblockInputActionNodeInfo() );
			alItemNodeInfos.Add( new DummyItemForMenuBreakNodeInfo() );
			alItemNodeInfos.Add( new JWndClickActionNodeInfo() );
			alItemNodeInfos.Add( new DummyItemForMenuBreakNodeInfo() );
			alItemNodeInfos.Add( new WndStartInstallingBHOActionNodeInfo() );
			alItemNodeInfos.Add( new WndStopInstallingBHOActionNodeInfo() );
			alItemNodeInfos.Add( new DummyItemForMenuBreakNodeInfo() );
			alItemNodeInfos.Add( new GenDelayActionNodeInfo() );
			alItemNodeInfos.Add( new KillProcessActionNodeInfo() );
			alItemNodeInfos.Add( new DummyItemForMenuBreakNodeInfo() );
			alItemNodeInfos.Add( new RunScriptActionNodeInfo() );
		}

		/// <summary>
		/// Sets a fixed text and returns 1, as every GetNodeText in this file does.
		/// </summary>
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "actions";
			return 1;
		}

		/// <summary>
		/// Each new action node gets an id from DataUtils.GetUniqueId.
		/// </summary>
		protected override string GetNewNodeId()
		{	return DataUtils.GetUniqueId(); }
	}


	/// <summary>
	/// Node info for an account-data capture action, which carries an account-data bag and an
	/// sso_items section.
	/// </summary>
	public class AccDataCaptureActionNodeInfo : BaseActionWithAuthInfoAndSSOItemsNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "acc_data_capture_action";
			return 1;
		}

		/// <summary>
		/// New capture actions start with the bag id default_capture_bag, the same id the save and
		/// audit-log defaults use, and an empty sso_items element.
		/// </summary>
		public override string DefaultXml 
		{ 
			get
			{
				string defaultXml = "<action><acc_data_capture_action><acc_data_bag id=\"default_capture_bag\">";
				defaultXml += "</acc_data_bag><sso_items></sso_items>";
				defaultXml += "</acc_data_capture_action></action>";
				return defaultXml;
			}
		}

		/// <summary>
		/// All paths start at child::*[1], the first child of the action element, which is the
		/// element named after the action type.
		/// </summary>
		public override string Summary
		{
			get
			{
				string sSummary = GetSummaryStringOfString(AttachedXmlNode, "child::*[1]/acc_data_bag/@id", ASResourceProvider.GetInstance().GetString("AS_RES_AccDataBagId"), true);
				// For use_local_bag the value "1" is paired with Yes first; for
				// empty_acc_data_bag_first below the value "0" is paired with No first, so the two
				// flags are read with opposite pairings.
				sSummary += GetSummaryStringOfBoolean(AttachedXmlNode, 
					"child::*[1]/acc_data_bag/@use_local_bag", ASResourceProvider.GetInstance().GetString("AS_RES_UseLocalBag"), "1", "Yes", "No", true);
				sSummary += GetSummaryStringOfBoolean(AttachedXmlNode, 
					"child::*[1]/acc_data_bag/@empty_acc_data_bag_first", ASResourceProvider.GetInstance().GetString("AS_RES_EmptyAccDataBagFirt"), 
					"0", "No", "Yes", true);
				
				// The base summary follows on a new line only when it is non-empty, so no trailing
				// blank line appears.
				string sActionsSumm = base.Summary;
				if (sActionsSumm.Length > 0)
					sSummary = sSummary + "\n" + sActionsSumm;
				
				return sSummary;
			}
		}

		/// <summary>
		/// Returns 0 with no attached node; otherwise runs base setup, adds an SSOItemsNodeInfo
		/// child when sso_items exists, then requires InitDescendentsAction to return 1.
		/// </summary>
		protected override int InitDescendents()
		{
			if (AttachedXmlNode == null)
			{
				Log.Write(Log.ll_low, "Current xml node is null");
				return 0;
			}

			base.InitDescendents();
			
			XmlNode  xndSSOItems = AttachedXmlNode.SelectSingleNode("./child::*/sso_items");

			// A missing sso_items section is only logged at medium level and is not a failure.
			if (xndSSOItems == null)
			{
				Log.Write(Log.ll_medium, "No sso_items node found");
			}
			else
			{
				SSOItemsNodeInfo nodeInfo = new SSOItemsNodeInfo();
				nodeInfo.Init(this, xndSSOItems, m_oSubject, m_oObserver);
				nodeInfo.SetObserver(m_oObserver);
			}

			// Any result other than 1 from InitDescendentsAction makes the whole call return 0,
			// even though the sso_items child has already been created.
			int nRet = InitDescendentsAction();
			if (nRet != 1)
			{
				Log.Write( Log.ll_low, "InitDescendentsTrigger failed with nRet=" + nRet );
				return 0;
			}

			return 1;
		}
	}

	/// <summary>
	/// Node info for an account-data inject action; besides sso_items it may hold
	/// pre_processed_sso_items and random_sso_items sections, with clipboard menu entries to copy
	/// or delete them.
	/// </summary>
	public class AccDataInjectActionNodeInfo : BaseActionWithAuthInfoAndSSOItemsNodeInfo
	{
		// globalized strings
		private	string	mc_sCopyPreprocessedSSOItems;
		/// <summary>
		/// These texts are set in InitGlobalizedStrings and serve both as menu labels and as the
		/// keys OnBeforeShowMenu uses to find the items, so both uses must read the same field.
		/// </summary>
		private	string	mc_sDeletePreprocessedSSOItems;
		private	string	mc_sCopyRandomSSOItems;
		private	string	mc_sDeleteRandomSSOItems;

		public AccDataInjectActionNodeInfo()
		{
		}

		/// <summary>
		/// Base strings are loaded first, which includes the clipboard menu text used below.
		/// </summary>
		protected override void InitGlobalizedStrings()
		{
			base.InitGlobalizedStrings();
			mc_sCopyPreprocessedSSOItems = ASResourceProvider.GetInstance().GetString("AS_RES_CopyCredSearchFilters");
			mc_sDeletePreprocessedSSOItems = ASResourceProvider.GetInstance().GetString("AS_RES_DeleteCredSearchFilters");
			mc_sCopyRandomSSOItems = ASResourceProvider.GetInstance().GetString("AS_RES_CopyRandomPwdFileds");
			mc_sDeleteRandomSSOItems = ASResourceProvider.GetInstance().GetString("AS_RES_DeleteRandomPwdFields");
		}

		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "acc_data_inject_action";
			return 1;
		}

		public override string DefaultXml 
		{ 
			get
			{
				string defaultXml = "<action><acc_data_inject_action><acc_data_bag id=\"default_injection_bag\">";
				defaultXml += "</acc_data_bag><sso_items></sso_items>";
				defaultXml += "</acc_data_inject_action></action>";
				return defaultXml;
			}
		}

		/// <summary>
		/// Finds the clipboard submenu by its text, then enables each copy or delete entry only
		/// when the matching section holds at least one sso_item; the copy and delete entries of a
		/// section share one XPath.
		/// </summary>
		protected override void OnBeforeShowMenu()
		{
			base.OnBeforeShowMenu();
			MenuItem mi = this.GetMenuWithText(mc_sClipboardOperations);
			this.SetMenuStateOnExistence(mi, AttachedXmlNode, "./child::*/pre_processed_sso_items/sso_item", mc_sCopyPreprocessedSSOItems);
			this.SetMenuStateOnExistence(mi, AttachedXmlNode, "./child::*/random_sso_items/sso_item", mc_sCopyRandomSSOItems);
			this.SetMenuStateOnExistence(mi, AttachedXmlNode, "./child::*/pre_processed_sso_items/sso_item", mc_sDeletePreprocessedSSOItems);
			this.SetMenuStateOnExistence(mi, AttachedXmlNode, "./child::*/random_sso_items/sso_item", mc_sDeleteRandomSSOItems);
			base.OnBeforeShowMenu();
		}

		/// <summary>
		/// Copies the base menu entries unchanged and adds the four section entries to the
		/// clipboard submenu found among them by text.
		/// </summary>
		public override void GetPrependMenuItems(out ArrayList alItems)
		{
			ArrayList set;
			base.GetPrependMenuItems(out set);
	
			alItems = new ArrayList();
			// With no base entries the result is an empty list rather than null.
			if (set == null)
				return;
	
			MenuItem itemClipBoard = null;

			foreach (MenuItem mi in set)
			{
				if (mi.Text == mc_sClipboardOperations)
					itemClipBoard = mi;

				alItems.Add(mi);
			}

			// Without a clipboard submenu the base entries are returned without the section
			// entries.
			if (itemClipBoard == null)
			{
				Log.Write(Log.ll_low, "Didn't find the clipboard operations menu item");
				return;
			}

			MenuItem miCopyPreprocessedSSOItems = new MenuItem (mc_sCopyPreprocessedSSOItems, new System.EventHandler (this.ConCopyPreprocessedSSOItemsHandler));
			MenuItem miDeletePreprocessedSSOItems = new MenuItem (mc_sDeletePreprocessedSSOItems, new System.EventHandler (this.ConDeletePreprocessedSSOItemsHandler));
			MenuItem miCopyRandomSSOItems = new MenuItem (mc_sCopyRandomSSOItems, new System.EventHandler (this.ConCopyRandomSSOItemsHandler));
			MenuItem miDeleteRandomSSOItems = new MenuItem (mc_sDeleteRandomSSOItems, new System.EventHandler (this.ConDeleteRandomSSOItemsHandler));
			
			MenuItem itemSaveAccDataSeparator = new MenuItem ("-");
			MenuItem itemSaveAccDataSsoSeparator = new MenuItem ("-");

			// Resulting order in the clipboard submenu: separator, copy and delete for
			// pre-processed items, separator, copy and delete for random items.
			itemClipBoard.MenuItems.Add(itemSaveAccDataSeparator);
			itemClipBoard.MenuItems.Add(miCopyPreprocessedSSOItems);
			itemClipBoard.MenuItems.Add(miDeletePreprocessedSSOItems);
			itemClipBoard.MenuItems.Add(itemSaveAccDataSsoSeparator);
			itemClipBoard.MenuItems.Add(miCopyRandomSSOItems);
			itemClipBoard.MenuItems.Add(miDeleteRandomSSOItems);
		}

		/// <summary>
		/// Places the whole pre_processed_sso_items element, tags included, on the clipboard as
		/// text; false tells the clipboard not to keep it after the application exits; nothing
		/// happens when the section is absent.
		/// </summary>
		private void ConCopyPreprocessedSSOItemsHandler(object sender, System.EventArgs e)
		{
			XmlNode xndpre_processed_sso_items = AttachedXmlNode.SelectSingleNode("child::*/pre_processed_sso_items");
			if (xndpre_processed_sso_items != null) 
			{
				Clipboard.SetDataObject ( xndpre_processed_sso_items.OuterXml, false );
			}
		}
		/// <summary>
		/// Same as the pre-processed copy handler, but for random_sso_items.
		/// </summary>
		private void ConCopyRandomSSOItemsHandler(object sender, System.EventArgs e)
		{
			XmlNode xndrandom_sso_items = AttachedXmlNode.SelectSingleNode("child::*/random_sso_items");
			if (xndrandom_sso_items != null) 
			{
				Clipboard.SetDataObject ( xndrandom_sso_items.OuterXml, false );
			}
		}
		/// <summary>
		/// Removes the whole pre_processed_sso_items section through DeleteDescendantNode; nothing
		/// happens when it is absent.
		/// </summary>
		private void ConDeletePreprocessedSSOItemsHandler(object sender, System.EventArgs e)
		{
			XmlNode xndpre_processed_sso_items = AttachedXmlNode.SelectSingleNode("child::*/pre_processed_sso_items");
			if (xndpre_processed_sso_items != null) 
			{
				DeleteDescendantNode(xndpre_processed_sso_items);
			}
		}

		/// <summary>
		/// Removes the whole random_sso_items section the same way.
		/// </summary>
		private void ConDeleteRandomSSOItemsHandler(object sender, System.EventArgs e)
		{
			XmlNode xndrandom_sso_items = AttachedXmlNode.SelectSingleNode("child::*/random_sso_items");
			if (xndrandom_sso_items != null) 
			{
				DeleteDescendantNode(xndrandom_sso_items);
			}
		}

		/// <summary>
		/// Like the capture action, but checks three optional sections independently, so a missing
		/// one only logs and does not stop the others being created.
		/// </summary>
		protected override int InitDescendents()
		{
			if (AttachedXmlNode == null)
			{
				Log.Write(Log.ll_low, "Current xml node is null");
				return 0;
			}

			base.InitDescendents();
			
			XmlNode  xndSSOItems = AttachedXmlNode.SelectSingleNode("./child::*/sso_items");

			if (xndSSOItems == null)
			{
				Log.Write(Log.ll_medium, "No sso_items node found");
			}
			else
			{
				SSOItemsNodeInfo nodeInfo = new SSOItemsNodeInfo();
				nodeInfo.Init(this, xndSSOItems, m_oSubject, m_oObserver);
				nodeInfo.SetObserver(m_oObserver);
			}

			XmlNode  xndPreProcSSOItems = AttachedXmlNode.SelectSingleNode("./child::*/pre_processed_sso_items");

			if (xndPreProcSSOItems == null)
			{
				Log.Write(Log.ll_medium, "No pre_processed_sso_items node found");
			}
			else
			{
				PreProcessedSSOItemsNodeInfo nodeInfo = new PreProcessedSSOItemsNodeInfo();
				nodeInfo.Init(this, xndPreProcSSOItems, m_oSubject, m_oObserver);
				nodeInfo.SetObserver(m_oObserver);
			}

			XmlNode  xndRandomSSOItems = AttachedXmlNode.SelectSingleNode("./child::*/random_sso_items");

			if (xndRandomSSOItems == null)
			{
				Log.Write(Log.ll_medium, "No random_sso_items node found");
			}
			else
			{
				RandomSSOItemsNodeInfo nodeInfo = new RandomSSOItemsNodeInfo();
				nodeInfo.Init(this, xndRandomSSOItems, m_oSubject, m_oObserver);
				nodeInfo.SetObserver(m_oObserver);
			}

			// Any result other than 1 from InitDescendentsAction makes the call return 0 after the
			// section children already exist.
			int nRet = InitDescendentsAction();
			if (nRet != 1)
			{
				Log.Write( Log.ll_low, "InitDescendentsTrigger failed with nRet=" + nRet );
				return 0;
			}

			return 1;
		}

		/// <summary>
		/// Both section signatures are always accepted; when that section exists the paste target
		/// is moved under it, otherwise xnAppendUnder keeps the value the caller passed.
		/// </summary>
		public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
		{
			if (sSig == "pre_processed_sso_items")
			{
				XmlNode child = AttachedXmlNode.SelectSingleNode("./child::*/pre_processed_sso_items");
				if (child != null)
					xnAppendUnder = child;
				return true;
			}

			if (sSig == "random_sso_items")
			{
				XmlNode child = AttachedXmlNode.SelectSingleNode("./child::*/random_sso_items");
				if (child != null)
					xnAppendUnder = child;
				return true;
			}
			
			// Every other signature is decided by the base class.
			return base.IsPasteAllowed(sSig, ref xnAppendUnder);
		}

		/// <summary>
		/// Five entries in order: bag id, use_local_bag, show_injection_dlg,
		/// empty_acc_data_bag_first and check_for_relogin, all labelled from resources; the last
		/// two read "0" with No first, the first two flags read "1" with Yes first.
		/// </summary>
		public override string Summary
		{
			get
			{
				string sSummary = GetSummaryStringOfString(AttachedXmlNode, "child::*[1]/acc_data_bag/@id", ASResourceProvider.GetInstance().GetString("AS_RES_AccDataBagId"), true);
				sSummary += GetSummaryStringOfBoolean(AttachedXmlNode, 
					"child::*[1]/acc_data_bag/@use_local_bag", ASResourceProvider.GetInstance().GetString("AS_RES_UseLocalBag"), "1", 
					ASResourceProvider.GetInstance().GetString("AS_RES_Yes"), ASResourceProvider.GetInstance().GetString("AS_RES_No"), true);
				sSummary += GetSummaryStringOfBoolean(AttachedXmlNode, 
					"child::*[1]/show_injection_dlg", ASResourceProvider.GetInstance().GetString("AS_RES_FetchFromWallet"), "1", 
					ASResourceProvider.GetInstance().GetString("AS_RES_Yes"), ASResourceProvider.GetInstance().GetString("AS_RES_No"), true);
				sSummary += GetSummaryStringOfBoolean(AttachedXmlNode, 
					"child::*[1]/acc_data_bag/@empty_acc_data_bag_first", ASResourceProvider.GetInstance().GetString("AS_RES_EmptyAccDataBagFirt"), 
					"0", ASResourceProvider.GetInstance().GetString("AS_RES_No"), ASResourceProvider.GetInstance().GetString("AS_RES_Yes"), true);
				// check_for_relogin is the only entry here that passes false as the final
				// argument.
				sSummary += GetSummaryStringOfBoolean(AttachedXmlNode,
					"child::*[1]/check_for_relogin", ASResourceProvider.GetInstance().GetString("AS_RES_CheckForRelogin"), "0", 
					ASResourceProvider.GetInstance().GetString("AS_RES_No"), ASResourceProvider.GetInstance().GetString("AS_RES_Yes"), false);

				string sActionsSumm = base.Summary;
				if (sActionsSumm.Length > 0)
					sSummary = sSummary + "\n" + sActionsSumm;
				
				return sSummary;
			}
		}
	}

	/// <summary>
	/// Node info for the save action, whose bag id is stored as element text rather than as an
	/// attribute.
	/// </summary>
	public class AccDataSaveActionNodeInfo : BaseActionNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "acc_data_save_action";
			return 1;
		}

		public override string Summary
		{
			get
			{
				// With no attached node the summary is empty.
				if (AttachedXmlNode == null)
					return "";

				// With the default XML this yields the bag-id label followed by " =
				// default_capture_bag"; with no acc_data_bag_id element the summary is empty.
				XmlNode xndAccDataBagId = AttachedXmlNode.SelectSingleNode("child::*[1]/acc_data_bag_id");

				if (xndAccDataBagId != null && xndAccDataBagId.InnerText != null)
				{
					string sSummary = ASResourceProvider.GetInstance().GetString("AS_RES_AccDataBagId") + " = " + xndAccDataBagId.InnerText;
					return sSummary;
				}
				return "";
			}
		}
		
		public override string DefaultXml 
		{ 
			get
			{
				string defaultXml = "<action><acc_data_save_action>";
				defaultXml += "<acc_data_bag_id>default_capture_bag</acc_data_bag_id>";
				defaultXml += "</acc_data_save_action></action>";
				return defaultXml;
			}
		}
	}

	/// <summary>
	/// Abstract base that adds nothing to BaseActionWithAuthInfoNodeInfo beyond a public
	/// constructor.
	/// </summary>
	public abstract class BaseActionWithInitDescNodeInfo: BaseActionWithAuthInfoNodeInfo 
	{
		public BaseActionWithInitDescNodeInfo() {}
	}

	/// <summary>
	/// Node info for a change-policy action, created with an empty policy_value element.
	/// </summary>
	internal class ChangePolicyActionNodeInfo : BaseActionWithAuthInfoNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "change_policy_action";
			return 1;
		}

		public override string DefaultXml 
		{ 
			get
			{
				string defaultXml = "<action><change_policy_action>";
				defaultXml += "<policy_value/>";
				defaultXml += "</change_policy_action></action>";
				return defaultXml;
			}
		}
	}

	/// <summary>
	/// Node info for an audit-log action that names a bag plus an event code and a return code.
	/// </summary>
	public class AccDataAuditLogActionNodeInfo : BaseActionNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "acc_data_audit_log_action";
			return 1;
		}
		
		public override string DefaultXml 
		{ 
			get
			{
				string defaultXml = "<action><acc_data_audit_log_action>";
				defaultXml += "<acc_data_bag_id>default_capture_bag</acc_data_bag_id>";
				defaultXml += "<event_code/><return_code/>";
				defaultXml += "</acc_data_audit_log_action></action>";
				return defaultXml;
			}
		}

		/// <summary>
		/// Here the bag id is element text and use_local_bag is an attribute on that element,
		/// unlike the capture and inject actions, where the id is an attribute of acc_data_bag.
		/// </summary>
		public override string Summary
		{
			get
			{
				string sSummary = GetSummaryStringOfString(AttachedXmlNode, "child::*[1]/acc_data_bag_id", ASResourceProvider.GetInstance().GetString("AS_RES_AccDataBagId"), true);
				sSummary += GetSummaryStringOfBoolean(AttachedXmlNode, 
					"child::*[1]/acc_data_bag_id/@use_local_bag", ASResourceProvider.GetInstance().GetString("AS_RES_UseLocalBag"), "1", "Yes", "No", false);
				return sSummary;
			}
		}
	}

	/// <summary>
	/// Node info for a jwnd click action, created with an empty signature element.
	/// </summary>
	public class JWndClickActionNodeInfo : BaseActionNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "jwnd_click_action";
			return 1;
		}

		public override string DefaultXml 
		{ 
			get
			{
				string defaultXml = "<action><jwnd_click_action><signature/>";
				defaultXml += "</jwnd_click_action></action>";
				return defaultXml;
			}
		}
	}

	/// <summary>
	/// Node info for a data transfer action, whose items live in a data_transfer_items child.
	/// </summary>
	public class DataTransferActionNodeInfo : BaseActionNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "data_transfer_action";
			return 1;
		}
		
		/// <summary>
		/// A new action starts with one empty data_transfer_item inside data_transfer_items.
		/// </summary>
		public override string DefaultXml 
		{ 
			get
			{
				string defaultXml = "<action><data_transfer_action><data_transfer_items>";
				defaultXml += "<data_transfer_item></data_transfer_item></data_transfer_items></data_transfer_action></action>";
				return defaultXml;
			}
		}

		/// <summary>
		/// Pastes target the first child element, the data_transfer_action element itself; returns
		/// 0 when it has none.
		/// </summary>
		protected override int GetParentNodeForPaste(string sSig, out XmlNode xnParent)
		{
			xnParent = AttachedXmlNode.SelectSingleNode("child::*");
			
			if (xnParent == null)
				return 0;
			return 1;
		}

		/// <summary>
		/// The constant false operand makes the condition fail for every signature, so this node
		/// refuses all pastes.
		/// </summary>
		public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
		{
			if ((sSig == "data_transfer_items") && (AttachedXmlNode.SelectSingleNode("./child::*/data_transfer_items") != null) && false)
				return true;

			return false;
		}

		/// <summary>
		/// Does not call the base InitDescendents; it only adds a DataTransferItemsNodeInfo child
		/// when data_transfer_items exists, and returns 1 even when that section is missing.
		/// </summary>
		protected override int InitDescendents()
		{
			if (AttachedXmlNode == null)
			{
				Log.Write(Log.ll_low, "Current xml node is null");
				return 0;
			}

			XmlNode  xndDataTransferItems = AttachedXmlNode.SelectSingleNode("./child::*/data_transfer_items");

			if (xndDataTransferItems == null)
			{
				Log.Write(Log.ll_medium, "No actions node found");
			}
			else
			{
				DataTransferItemsNodeInfo nodeInfo = new DataTransferItemsNodeInfo();
				nodeInfo.Init(this, xndDataTransferItems, m_oSubject, m_oObserver);
				nodeInfo.SetObserver(m_oObserver);
			}
			
			return 1;
		}
	}
	
	/// <summary>
	/// Node info for one data transfer item, with optional from and to children.
	/// </summary>
	public class DataTransferItemNodeInfo : BaseActionNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "data_transfer_item";
			return 1;
		}
		
		/// <summary>
		/// Default to and from elements are empty.
		/// </summary>
		public string GetDefaultToXml()
		{
			string sRet = "<to></to>";
			return sRet; 
		}

		public string GetDefaultFromXml()
		{
			string sRet = "<from></from>";
			return sRet; 
		}

		/// <summary>
		/// A to or from may be pasted only while the item has none, so pasting cannot add a second
		/// one of either.
		/// </summary>
		public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
		{
			if ((sSig == "to") && (AttachedXmlNode.SelectSingleNode("to") == null))
				return true;

			if ((sSig == "from") && (AttachedXmlNode.SelectSingleNode("from") == null))
				return true;

			return false;
		}

		/// <summary>
		/// Creates the from child before the to child; either may be missing, which is only logged.
		/// </summary>
		protected override int InitDescendents()
		{	
			if (AttachedXmlNode == null)
			{
				Log.Write(Log.ll_low, "Current xml node is null");
				return 0;
			}
			
			XmlNode  xndActionNode = AttachedXmlNode.SelectSingleNode("from");

			if (xndActionNode == null)
			{
				Log.Write(Log.ll_medium, "No 'to' node found");
			}
			else
			{
				FromNodeInfo nodeInfo = new FromNodeInfo();
				nodeInfo.Init(this, xndActionNode, m_oSubject, m_oObserver);
				nodeInfo.SetObserver(m_oObserver);
			}

			XmlNode  xndToNode = AttachedXmlNode.SelectSingleNode("to");

			if (xndToNode == null)
			{
				Log.Write(Log.ll_medium, "No 'to' node found");
			}
			else
			{
				ToNodeInfo nodeInfo = new ToNodeInfo();
				nodeInfo.Init(this, xndToNode, m_oSubject, m_oObserver);
				nodeInfo.SetObserver(m_oObserver);
			}
			return 1;
		}
	}
	
	
	/// <summary>
	/// Node info for the data_transfer_items section, which lets the user add items and accepts
	/// pasted items.
	/// </summary>
	public class DataTransferItemsNodeInfo : NormalNodeInfo
	{
		public DataTransferItemsNodeInfo() {}
		
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "data_transfer_items";
			return 1;
		}
		
		/// <summary>
		/// A new item comes with empty from and to elements, unlike the item in
		/// DataTransferActionNodeInfo's default XML, which has no children.
		/// </summary>
		public void GetDefaultNodeXml(out string sRet)
		{	
			sRet = "<data_transfer_item><from></from><to></to></data_transfer_item>";
		}
		
		/// <summary>
		/// Puts the add-item entry and a separator in front of the base entries; if the base
		/// returns null, only those two are returned.
		/// </summary>
		public override void GetPrependMenuItems(out ArrayList alItems)
		{	
			MenuItem itemAddDT = new MenuItem ();
			MenuItem itemSeparator = new MenuItem ();
			
			itemAddDT.Text = ASResourceProvider.GetInstance().GetString("AS_RES_AddDataTransferItem");
			itemAddDT.Click += new System.EventHandler (this.ConAddDataTransferItemHandler);
			itemSeparator.Text = "-";
			
			ArrayList set;
			base.GetPrependMenuItems(out set);
			
			alItems = new ArrayList();
			alItems.Add(itemAddDT);
			alItems.Add(itemSeparator);
			
			if (set == null)
				return;
			
			foreach (MenuItem mi in set)
			{
				alItems.Add(mi);
			}
		}

		/// <summary>
		/// Only data_transfer_item may be pasted here.
		/// </summary>
		public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
		{
			if (sSig == "data_transfer_item")
				return true;
			
			return false;
		}

		/// <summary>
		/// Parses the default item XML into a fragment of the owning document, so it can be
		/// appended to this node, appends it, and initialises a DataTransferItemNodeInfo for the
		/// result with this node as parent.
		/// </summary>
		private void ConAddDataTransferItemHandler(object sender, System.EventArgs e)
		{	
			DataTransferItemNodeInfo defaultNodeInfo = new DataTransferItemNodeInfo();

			XmlDocumentFragment xdfDefault = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
			string sXml;
			GetDefaultNodeXml(out sXml);
			xdfDefault.InnerXml = sXml;

			// The path "." selects the attached node itself, so the new item is appended directly
			// under data_transfer_items.
			XmlNode xndParent = AttachedXmlNode.SelectSingleNode(".");
			if (xndParent == null)
			{
				Log.Write(Log.ll_low, "Did not find child node of trigger");
				return;
			}

			XmlNode xnew = xndParent.AppendChild(xdfDefault);
			defaultNodeInfo.Init(this, xnew, m_oSubject, m_oObserver);
		}
	}

}
