/*
 * Abstract finder that maps drag data and a screen point to a CElement.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Runtime;

namespace ElementFinder
{
	public abstract class CElementFinder
	{
		protected CElementFinder()
		{
		}

		public abstract CElement FindElement( CDragData oDragData, Point pt );
	}
}
