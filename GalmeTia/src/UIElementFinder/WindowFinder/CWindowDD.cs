using System;
using System.Drawing;
using ElementFinder;
using Win32;

namespace UIElementFinder.WindowFinder
{
	/// <summary>
	/// Drag data that picks the window under the cursor.
	/// </summary>
	public class CWindowDD : CDragData
	{
		public CWindowDD() : base(new CWindowElementFinder())
		{
		}
	}

	/// <summary>
	/// Finds the innermost visible window at a screen point. Disabled and static child windows
	/// count too, which WindowFromPoint alone passes over.
	/// </summary>
	public class CWindowElementFinder : CElementFinder
	{
		private const uint CWP_SKIPINVISIBLE = 0x0001;

		public override global::ElementFinder.CElement FindElement(CDragData oDragData, Point pt)
		{
			IntPtr hWnd = FindWindowAt(pt);
			if (hWnd == IntPtr.Zero)
				return null;
			return new CWindowElement(hWnd);
		}

		/// <summary>
		/// Returns zero where no window is.
		/// </summary>
		public static IntPtr FindWindowAt(Point pt)
		{
			IntPtr hWnd = User32.WindowFromPoint(pt);
			while (hWnd != IntPtr.Zero)
			{
				Point ptClient = pt;
				User32.ScreenToClient(hWnd, ref ptClient);
				IntPtr hChild = User32.ChildWindowFromPoint(hWnd, ptClient, CWP_SKIPINVISIBLE);
				if (hChild == IntPtr.Zero || hChild == hWnd)
					break;
				hWnd = hChild;
			}
			return hWnd;
		}
	}
}
