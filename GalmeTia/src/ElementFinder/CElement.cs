/*
 * Abstract base for a found UI element, giving its bounding rectangle, window handle and a refresh
 * step.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime;

namespace ElementFinder
{
	public abstract class CElement
	{
		protected CElement()
		{
		}

		public abstract Rectangle GetBoundingRect();

		public abstract void Refresh();

		public abstract IntPtr GetHandle();
	}
}
