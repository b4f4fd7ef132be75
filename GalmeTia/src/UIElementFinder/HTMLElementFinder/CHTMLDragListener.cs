using System;
using ElementFinder;

namespace UIElementFinder.HTMLElementFinder
{
	/// <summary>
	/// Drag data that picks the HTML element under the cursor while it is over one Internet
	/// Explorer server window. The window drag data makes a new one whenever the cursor enters
	/// another window.
	/// </summary>
	public class CHTMLDragListener : CDragData
	{
		public CHTMLDragListener(IntPtr hIEServer) : base(new CHTMLElementFinder(hIEServer))
		{
		}
	}
}
