/*
 * Reads wizard data out of an XML tree: it classifies a screens node and a task node by which
 * element names appear beneath them, pulls the authentication node that matches an application
 * type, and turns task nodes into list box items. Both classifiers go through ContainsNode and
 * test names in a fixed order, so the first match decides the result.
 */
using System.Xml;
using System.Collections;

namespace GalmeTia.Wizard
{
	public static class XmlLoadUtils
	{

		public static string GetTextFromNode(XmlNode xnNode, string strXpath)
		{
			// Only the first match is read; a missing node yields an empty string rather than
			// null, but a null xnNode throws.
			XmlNode xnNode1 = xnNode.SelectSingleNode(strXpath);
			return xnNode1 == null ? "" : xnNode1.InnerText;
		}

		/// <summary>
		/// descendant-or-self lets the passed node itself be the screens element. If the tree holds
		/// both wnd_screens and web_screens, the result is at_windows because that test runs first.
		/// A null node, or no match, gives at_unknown.
		/// </summary>
		public static SsoSiteSimpleSupport.ApplicationType GetApplicationType(XmlNode xnAncOfScreens)
		{
			if (ContainsNode(xnAncOfScreens, "./descendant-or-self::wnd_screens"))
				return SsoSiteSimpleSupport.ApplicationType.at_windows;

			if (ContainsNode(xnAncOfScreens, "./descendant-or-self::web_screens"))
				return SsoSiteSimpleSupport.ApplicationType.at_web;
			if (ContainsNode(xnAncOfScreens, "./descendant-or-self::mf_screens"))
				return SsoSiteSimpleSupport.ApplicationType.at_mainframe;
			if (ContainsNode(xnAncOfScreens, "./descendant-or-self::trm_screens"))
				return SsoSiteSimpleSupport.ApplicationType.at_terminal;
			if (ContainsNode(xnAncOfScreens, "./descendant-or-self::od_wnd_screens"))
				return SsoSiteSimpleSupport.ApplicationType.at_owner_drawn;
			if (ContainsNode(xnAncOfScreens, "./descendant-or-self::od_web_screens"))
				return SsoSiteSimpleSupport.ApplicationType.at_owner_drawn_web;
			if (ContainsNode(xnAncOfScreens, "./descendant-or-self::hllapi_screens"))
				return SsoSiteSimpleSupport.ApplicationType.at_hllapi;

			if (ContainsNode(xnAncOfScreens, "./descendant-or-self::java_wnd_screens"))
				return SsoSiteSimpleSupport.ApplicationType.at_java_wnd;

			if (ContainsNode(xnAncOfScreens, "./descendant-or-self::java_web_screens"))
				return SsoSiteSimpleSupport.ApplicationType.at_java_web;

			return SsoSiteSimpleSupport.ApplicationType.at_unknown;
		}

		public static AsListBoxItem.ItemType GetTaskType(XmlNode xnTask)
		{
			// Checks run in order, so a task holding both delay and mouse_click is Delay.
			if (ContainsNode(xnTask, "./descendant::delay"))
				return AsListBoxItem.ItemType.Delay;

			if (ContainsNode(xnTask, "./descendant::mouse_click"))
				return AsListBoxItem.ItemType.ClickButtonLink;

			// The existence test searches all descendants, but the key text is read only from a
			// direct send_key child. Key "a" has length 1, so it falls through to PressKey; key
			// "abc" gives SendText; a deeper send_key reads "" and also becomes PressKey.
			if (ContainsNode(xnTask, "./descendant::send_key") &&
				GetTextFromNode(xnTask, "./send_key/key").Length > 1)
				return AsListBoxItem.ItemType.SendText;

			if (ContainsNode(xnTask, "./descendant::send_key"))
				return AsListBoxItem.ItemType.PressKey;

			if (ContainsNode(xnTask, "./descendant::run_script"))
				return AsListBoxItem.ItemType.AAPlugin;

			if (ContainsNode(xnTask, "./descendant::kill_process"))
				return AsListBoxItem.ItemType.KillProcess;

			if (ContainsNode(xnTask, "./descendant::close_screen"))
				return AsListBoxItem.ItemType.CloseScreen;

			if (ContainsNode(xnTask, "./descendant::enable_control"))
				return AsListBoxItem.ItemType.EnableControl;

			if (ContainsNode(xnTask, "./descendant::disable_control"))
				return AsListBoxItem.ItemType.DisableControl;

			if (ContainsNode(xnTask, "./descendant::disable_click_on_control"))
				return AsListBoxItem.ItemType.DisableClickOnControl;

			if (ContainsNode(xnTask, "./descendant::hide_control"))
				return AsListBoxItem.ItemType.HideControl;

			if (ContainsNode(xnTask, "./descendant::select_menu_item"))
				return AsListBoxItem.ItemType.SelectMenuItem;

			if (ContainsNode(xnTask, "./descendant::generate_custom_audit_log"))
				return AsListBoxItem.ItemType.AuditLog;

			return AsListBoxItem.ItemType.Unknown;
		}

		public static bool ContainsNode(XmlNode xnParent, string strChildXPath)
		{
			// Null arguments return false instead of throwing, which lets the classifiers accept a
			// null node.
			if (xnParent == null || strChildXPath == null)
				return false;

			return (null != xnParent.SelectSingleNode(strChildXPath));
		}

		public static AuthInfo GetAuthInfo(XmlNode xnSsoSite, SsoSiteSimpleSupport.ApplicationType appType)
		{
			XmlNode xnAuth = null;
			string strXpath = "";
			SsoSiteSimpleSupport.ApplicationType eAppType = appType;
			// Only mainframe, terminal, owner-drawn, owner-drawn web and hllapi get their own
			// query. Windows, web, java and unknown types all share the wndweb query.
			switch (eAppType)
			{
				case SsoSiteSimpleSupport.ApplicationType.at_mainframe:
					strXpath = WizardUtils.GetXpathQuery(
						WizardUtils.XPathQueryType.xqt_mf_auth_info);
					break;
				case SsoSiteSimpleSupport.ApplicationType.at_terminal:
					strXpath = WizardUtils.GetXpathQuery(
						WizardUtils.XPathQueryType.xqt_trm_auth_info);
					break;
				case SsoSiteSimpleSupport.ApplicationType.at_owner_drawn:
					strXpath = WizardUtils.GetXpathQuery(
						WizardUtils.XPathQueryType.xqt_od_auth_info);
					break;
				case SsoSiteSimpleSupport.ApplicationType.at_owner_drawn_web:
					strXpath = WizardUtils.GetXpathQuery(
						WizardUtils.XPathQueryType.xqt_od_web_auth_info);
					break;
				case SsoSiteSimpleSupport.ApplicationType.at_hllapi:
					strXpath = WizardUtils.GetXpathQuery(
						WizardUtils.XPathQueryType.xqt_hllapi_auth_info);
					break;
				default:
					strXpath = WizardUtils.GetXpathQuery(
						WizardUtils.XPathQueryType.xqt_wndweb_auth_info);
					break;
			}

			xnAuth = xnSsoSite.SelectSingleNode(strXpath);
			// A missing auth node yields a default AuthInfo, not null.
			if (xnAuth == null)
				return new AuthInfo();
			// The deep clone has no parent, so edits through AuthInfo do not change the source
			// document.
			return new AuthInfo(xnAuth.CloneNode(true));
		}

		public static ArrayList LoadTasksFromXml(XmlNode xnTasks)
		{
			ArrayList retVal = new ArrayList();
			// Only direct children with these three names match, in document order.
			XmlNodeList xnlTasks = xnTasks.SelectNodes(
				"./task | ./mf_task | ./od_task");
			if (null != xnlTasks)
			{
				AsListBoxItem lbiTask;
				foreach (XmlNode xnTask in xnlTasks)
				{
					lbiTask = AsLbiFactory.CreateTaskItem(xnTask);
					// Nodes for which the factory returns null are dropped, so the list can be
					// shorter than the match count or empty.
					if (lbiTask != null)
						retVal.Add(lbiTask);
				}
			}
			return retVal;
		}
	}
}
