using System;
using ElementFinder;
using mshtml;
using UIElementFinder.WindowFinder;
using Win32;
using WindowElement;

namespace ElementConversion
{
	/// <summary>
	/// A found window as a node of the window tree.
	/// </summary>
	public class CWindowElementConverter
	{
		public static CTreeNodeElement GetFrom(CWindowElement oElem)
		{
			if (oElem == null)
				return null;
			return new CWinElement(oElem.GetHandle());
		}
	}

	/// <summary>
	/// The process that owns a found window, as the top node of the application's path.
	/// </summary>
	public class CWinElemToProcessElem
	{
		/// <summary>
		/// Returns null when the window's process cannot be told.
		/// </summary>
		public static CTreeNodeElement GetFrom(CWindowElement oElem)
		{
			if (oElem == null)
				return null;
			int nPid = 0;
			User32.GetWindowThreadProcessId(oElem.GetHandle(), out nPid);
			if (nPid == 0)
				return null;
			return new ProcessTree.CProcessElement(nPid, new CWinElement(oElem.GetHandle()));
		}
	}

	/// <summary>
	/// The page an Internet Explorer server window shows, as the top node of the web site's path.
	/// </summary>
	public class CWebElementFromIEServer
	{
		/// <summary>
		/// Returns null when the window shows no document.
		/// </summary>
		public static CTreeNodeElement GetFrom(IntPtr hIEServer)
		{
			IHTMLDocument2 oDoc = OLEACC.GetHTMLDocumentFromWindow(hIEServer);
			if (oDoc == null)
				return null;
			return new WebTree.CWebPage(oDoc.url, new CWinElement(hIEServer));
		}

		public static CTreeNodeElement GetFrom(CWindowElement oElem)
		{
			if (oElem == null)
				return null;
			return GetFrom(oElem.GetHandle());
		}
	}

	/// <summary>
	/// A found HTML element as a node of its page's element tree.
	/// </summary>
	public class CHTMLElementConverter
	{
		public static CTreeNodeElement GetFrom(UIElementFinder.HTMLElementFinder.CHTMLElement oElem)
		{
			IHTMLElement oHtml = oElem == null ? null : oElem.GetHtmlElement() as IHTMLElement;
			if (oHtml == null)
				return null;
			return new HTMLTreeElement.CHTMLElement(oHtml);
		}
	}
}
