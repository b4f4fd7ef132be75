using System.Windows.Forms;

namespace UIElementFinder.ElementFinder
{
	/// <summary>
	/// An element found on screen: a window, an HTML element or a Java AWT component. It is an
	/// element of the drag code in ElementFinder too, so the same objects serve the finder
	/// control, the drag data and the path generator. GetBoundingRect gives the element's
	/// rectangle in the coordinates of the window GetHandle returns.
	/// </summary>
	public abstract class CElement : global::ElementFinder.CElement
	{
		protected CElement()
		{
		}

		/// <summary>
		/// Hands this element to the visitor when it is a visitor of this kind of element
		/// (IWindowElementVisitor, IHTMLElementVisitor, IJAwtElementVisitor); any other visitor is
		/// ignored.
		/// </summary>
		public abstract void AcceptVisitor(object oVisitor);
	}
}
