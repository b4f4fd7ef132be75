using System;
using System.Drawing;
using ElementFinder;
using mshtml;
using Win32;

namespace UIElementFinder.HTMLElementFinder
{
	/// <summary>
	/// Finds the HTML element at a screen point in the page of one Internet Explorer server
	/// window.
	/// </summary>
	public class CHTMLElementFinder : CElementFinder
	{
		private IntPtr m_hIEServer;

		public CHTMLElementFinder(IntPtr hIEServer)
		{
			m_hIEServer = hIEServer;
		}

		/// <summary>
		/// Returns null where the window shows no document or no element is at the point.
		/// </summary>
		public override global::ElementFinder.CElement FindElement(CDragData oDragData, Point pt)
		{
			IHTMLDocument2 oDoc = OLEACC.GetHTMLDocumentFromWindow(m_hIEServer);
			if (oDoc == null)
				return null;

			try
			{
				Point ptClient = pt;
				User32.ScreenToClient(m_hIEServer, ref ptClient);
				IHTMLElement oElem = oDoc.elementFromPoint(ptClient.X, ptClient.Y);
				if (oElem == null)
					return null;
				return new CHTMLElement((IHTMLElement2)oElem, m_hIEServer, FindElementPosition_IncludingFrames(oElem));
			}
			catch (Exception ex)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "No HTML element at the point: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// The element's top left corner relative to the top document's window: its offsets up to
		/// the body less the page's scroll, then the same for the frame that holds its document, up
		/// to the top document. A frame of another site cannot be read and ends the walk.
		/// </summary>
		public static Point FindElementPosition_IncludingFrames(IHTMLElement oElem)
		{
			Point pt = Point.Empty;
			IHTMLElement oCur = oElem;
			while (oCur != null)
			{
				for (IHTMLElement oOffset = oCur; oOffset != null; oOffset = oOffset.offsetParent)
				{
					pt.X += oOffset.offsetLeft;
					pt.Y += oOffset.offsetTop;
				}

				try
				{
					IHTMLDocument2 oDoc = (IHTMLDocument2)oCur.document;
					IHTMLElement2 oBody = oDoc.body as IHTMLElement2;
					if (oBody != null)
					{
						pt.X -= oBody.scrollLeft;
						pt.Y -= oBody.scrollTop;
					}
					oCur = ((IHTMLWindow4)oDoc.parentWindow).frameElement as IHTMLElement;
				}
				catch (Exception)
				{
					oCur = null;
				}
			}
			return pt;
		}
	}
}
