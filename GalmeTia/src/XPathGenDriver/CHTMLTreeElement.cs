using ElementFinder;
using mshtml;

namespace HTMLTreeElement
{
	/// <summary>
	/// An HTML element as a node of the page's element tree, whose top node is the document body.
	/// </summary>
	public class CHTMLElement : CTreeNodeElement
	{
		private IHTMLElement m_oElem;

		public CHTMLElement(IHTMLElement oElem)
		{
			m_oElem = oElem;
		}

		public IHTMLElement GetHTMLElem()
		{
			return m_oElem;
		}

		public override string GetNodeName()
		{
			return "elem";
		}

		public override CTreeNodeElement GetParent()
		{
			if (string.Equals(m_oElem.tagName, "BODY", System.StringComparison.OrdinalIgnoreCase))
				return null;
			IHTMLElement oParent = m_oElem.parentElement;
			if (oParent == null)
				return null;
			return new CHTMLElement(oParent);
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
	}
}
