using ElementFinder;

namespace WebTree
{
	/// <summary>
	/// The web page shown in a browser window, as the top node of a web site's path.
	/// </summary>
	public class CWebPage : CTreeNodeElement
	{
		private string m_strUrl;
		private CTreeNodeElement m_oElement;

		/// <param name="oElement">The node of the element the page was found from.</param>
		public CWebPage(string strUrl, CTreeNodeElement oElement)
		{
			m_strUrl = strUrl;
			m_oElement = oElement;
		}

		public string GetUrl()
		{
			return m_strUrl;
		}

		public override string GetNodeName()
		{
			return "web_page";
		}

		public override CTreeNodeElement GetParent()
		{
			return null;
		}

		public override CTreeNodeElement GetChildPathElement()
		{
			return m_oElement;
		}
	}
}
