/*
 * Extends the auth-info action node to handle a list of sso_item entries, which sit in an
 * sso_items container under the action's inner element. It reuses the clipboard submenu that the
 * parent builds. GetPrependMenuItems finds that submenu by its localized caption and appends copy
 * and delete entries for the whole list. OnBeforeShowMenu enables those entries only when at least
 * one sso_item exists. Paste accepts a whole sso_items block, and Summary lists each item ahead of
 * the inherited auth info text.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Text;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for BaseActionWithAuthInfoAndSSOItemsNodeInfo.
	/// </summary>
	public class BaseActionWithAuthInfoAndSSOItemsNodeInfo : BaseActionWithAuthInfoNodeInfo
	{
		/// <summary>
		/// Localized captions, which OnBeforeShowMenu also uses to find the entries again, so
		/// InitGlobalizedStrings must set them before menus are built.
		/// </summary>
		string mc_sCopySSOItems;
		string mc_sDeleteSSOItems;

		public BaseActionWithAuthInfoAndSSOItemsNodeInfo()
		{
		}

		protected override void InitGlobalizedStrings()
		{
			base.InitGlobalizedStrings();
		
			mc_sCopySSOItems = ASResourceProvider.GetInstance().GetString("AS_RES_CopyAllFields");
			mc_sDeleteSSOItems = ASResourceProvider.GetInstance().GetString("AS_RES_DeleteAllFields");
		}
		
		public override int GetNodeText(out string sDisplayText)
		{
			throw new Exception("This function shouldn't be called.");
		}

		protected override void OnBeforeShowMenu()
		{
			base.OnBeforeShowMenu();

			MenuItem miClipboard = GetMenuWithText(mc_sClipboardOperations);
			SetMenuStateOnExistence(miClipboard, AttachedXmlNode, "./child::*/sso_items/sso_item", mc_sCopySSOItems);
			SetMenuStateOnExistence(miClipboard, AttachedXmlNode, "./child::*/sso_items/sso_item", mc_sDeleteSSOItems);
		
			base.OnBeforeShowMenu();
		}

		
		/// <summary>
		/// Copies the inherited items unchanged, then finds the clipboard submenu by comparing each
		/// item's Text with mc_sClipboardOperations. If no item matches, the extra entries are
		/// skipped and only a log line is written.
		/// </summary>
		public override void GetPrependMenuItems(out System.Collections.ArrayList alItems)
		{
			ArrayList alMenuItems;
			base.GetPrependMenuItems(out alMenuItems);

			alItems = new ArrayList();

			if (alMenuItems == null)
				return;

			MenuItem miClipboardOps = null;
			foreach(MenuItem miCur in alMenuItems)
			{
				if (miCur.Text == mc_sClipboardOperations)
				{
					miClipboardOps = miCur;
				}

				alItems.Add(miCur);
			}

			if (miClipboardOps == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Didn't find the clipboard operations menu item");
				return;
			}

			MenuItem miCopyAllItems = new MenuItem(mc_sCopySSOItems, new EventHandler(ConCopySSOItemsHandler));
			MenuItem miDeleteAllItems = new MenuItem(mc_sDeleteSSOItems, new EventHandler(ConDeleteSSOItemsHandler));

			MenuItem miCurSep = new MenuItem("-");

			miClipboardOps.MenuItems.Add(miCurSep);
			miClipboardOps.MenuItems.Add(miCopyAllItems);
			miClipboardOps.MenuItems.Add(miDeleteAllItems);
		}

		void ConCopySSOItemsHandler(Object sender, EventArgs e)
		{
			// Copies the whole sso_items element as XML text, not a single item. The false
			// argument tells the clipboard not to keep the data after the application exits.
			XmlNode xnAllItems = AttachedXmlNode.SelectSingleNode("child::*/sso_items");
			if (xnAllItems != null)
				Clipboard.SetDataObject(xnAllItems.OuterXml, false);
		}
		
		void ConDeleteSSOItemsHandler(Object sender, EventArgs e)
		{
			XmlNode xnAllItems = AttachedXmlNode.SelectSingleNode("child::*/sso_items");
			if (xnAllItems != null)
				DeleteDescendantNode(xnAllItems);
		}

		public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
		{
			// An sso_items block is always accepted. If the node already has one, the paste target
			// is redirected to it; otherwise xnAppendUnder keeps the value the caller set. Other
			// signatures fall back to the auth_info rule.
			if (sSig == "sso_items")
			{
				XmlNode xnAllItems = AttachedXmlNode.SelectSingleNode("./child::*/sso_items");
				if (xnAllItems != null)
					xnAppendUnder = xnAllItems;

				return true;
			}
			else
				return base.IsPasteAllowed(sSig, ref xnAppendUnder);
		}

		public override string Summary
		{
			get 
			{
				StringBuilder sbSummary = new StringBuilder();

				XmlNodeList xnlTargets = AttachedXmlNode.SelectNodes("child::*[1]/sso_items/sso_item");
				if (xnlTargets.Count > 0)
				{
					sbSummary.Append("\n");
					sbSummary.Append(ASResourceProvider.GetInstance().GetString("AS_RES_Fields"));
					sbSummary.Append("\n");
					sbSummary.Append("".PadLeft(ASResourceProvider.GetInstance().GetString("AS_RES_Fields").Length, '-'));
					sbSummary.Append("\n");
				}
				// XPath positions are 1-based, so item i is addressed as child::*[i+1]. With three
				// items the calls use [1], [2] and [3], and only the third passes false as its
				// last argument. Each call reads signature and acc_data_item_id from the item's
				// first child.
				for (int i = 0; i < xnlTargets.Count; i++)
				{
					if (i == xnlTargets.Count-1)
					{
						sbSummary.Append(GetSummaryStringOfWndSignatureWithSSOItem(AttachedXmlNode, "child::*[1]/sso_items/child::*[" + (i+1) + "]/child::*[1]/signature", "child::*[1]/sso_items/child::*[" + (i+1) + "]/child::*[1]/acc_data_item_id", false));
					}
					else
					{
						sbSummary.Append(GetSummaryStringOfWndSignatureWithSSOItem(AttachedXmlNode, "child::*[1]/sso_items/child::*[" + (i+1) + "]/child::*[1]/signature", "child::*[1]/sso_items/child::*[" + (i+1) + "]/child::*[1]/acc_data_item_id", true));
					}
				}
				sbSummary.Append("\n");

				string sTmp = base.Summary;
				if (sTmp.Length > 0)
					sbSummary.Append("\n" + sTmp);
			
				return sbSummary.ToString();
			}
		}

	}
}
