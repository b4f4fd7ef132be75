using System.Drawing;

namespace UIElementFinder.ElementFinder
{
	/// <summary>
	/// Whoever wants to listen to the DragEnter Event of a DragHelper
	/// must implement this interface.
	/// </summary>
	public interface IDragEventSender
	{
		/// <summary>
		/// Report if a given element belongs to this this sender
		/// </summary>
		/// <param name="e">element to be checked against</param>
		/// <returns>true if the given element belongs to the sender, 
		/// false otherwise.</returns>
		bool IsElementOfSender(CElement e);

		/// <summary>
		/// Report the final highlighting rectangle to the sender
		/// </summary>
		/// <param name="r">highlighting rectangle</param>
		void ReportHighlightingRectangle(Rectangle r);
	}
}
