using System;
using System.Drawing;
using mshtml;
using UIElementFinder.ElementFinder;

namespace UIElementFinder.HTMLElementFinder
{
	/// <summary>
	/// An element of a web page shown in an Internet Explorer server window. Its position is
	/// relative to that window's top left corner, frames included.
	/// </summary>
	public class CHTMLElement : CElement
	{
		private IHTMLElement2 m_oElem;
		private IntPtr m_hIEServer;
		private Point m_ptPos;
		private Size m_szElem;

		public CHTMLElement(IHTMLElement2 oElem, IntPtr hIEServer, Point ptPos)
		{
			m_oElem = oElem;
			m_hIEServer = hIEServer;
			m_ptPos = ptPos;
			m_szElem = ReadSize(oElem);
		}

		public IHTMLElement2 GetHtmlElement()
		{
			return m_oElem;
		}

		/// <summary>
		/// The same element in the same window, through another reference to it, such as one
		/// unmarshalled on another thread.
		/// </summary>
		public CHTMLElement CloneVariant(IHTMLElement2 oElem)
		{
			return new CHTMLElement(oElem, m_hIEServer, m_ptPos);
		}

		/// <summary>
		/// The Internet Explorer server window that shows the element.
		/// </summary>
		public override IntPtr GetHandle()
		{
			return m_hIEServer;
		}

		public override Rectangle GetBoundingRect()
		{
			return new Rectangle(m_ptPos, m_szElem);
		}

		public override void Refresh()
		{
			IHTMLElement oElem = m_oElem as IHTMLElement;
			if (oElem == null)
				return;
			m_ptPos = CHTMLElementFinder.FindElementPosition_IncludingFrames(oElem);
			m_szElem = ReadSize(m_oElem);
		}

		public override void AcceptVisitor(object oVisitor)
		{
			IHTMLElementVisitor oHtmlVisitor = oVisitor as IHTMLElementVisitor;
			if (oHtmlVisitor != null)
			{
				oHtmlVisitor.KnowHost(this);
			}
		}

		public override bool Equals(object obj)
		{
			CHTMLElement oOther = obj as CHTMLElement;
			return oOther != null && object.ReferenceEquals(oOther.m_oElem, m_oElem);
		}

		public override int GetHashCode()
		{
			return m_oElem == null ? 0 : m_oElem.GetHashCode();
		}

		private static Size ReadSize(IHTMLElement2 oElem)
		{
			IHTMLElement oHtml = oElem as IHTMLElement;
			if (oHtml == null)
				return Size.Empty;
			return new Size(oHtml.offsetWidth, oHtml.offsetHeight);
		}
	}
}
