namespace ElementFinder
{
	/// <summary>
	/// A node of an element tree (a window, a process, a web page, an HTML element) that
	/// XPathBuilder writes as one step of a path.
	/// </summary>
	public abstract class CTreeNodeElement
	{
		protected CTreeNodeElement()
		{
		}

		/// <summary>
		/// The node test of the node's step, such as "wnd" in /child::wnd[...].
		/// </summary>
		public abstract string GetNodeName();

		/// <summary>
		/// The node above this one, or null for a top node.
		/// </summary>
		public abstract CTreeNodeElement GetParent();

		/// <summary>
		/// A site node made from an element (the process or the web page of a window) hands back
		/// that element's own node here; its path follows the site's path when the builder is asked
		/// for the child path. Other nodes have none.
		/// </summary>
		public virtual CTreeNodeElement GetChildPathElement()
		{
			return null;
		}
	}
}
