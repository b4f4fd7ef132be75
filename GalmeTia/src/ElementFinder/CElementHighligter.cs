using System;
using System.Drawing;
using Win32;

namespace ElementFinder
{
	/// <summary>
	/// Draws the outline of an element into the device context of its window. The outline is drawn
	/// in XOR mode, so a second call for the same element puts the pixels under it back: CDragData
	/// calls Highlight once to show an element and once more to take the outline away.
	/// </summary>
	public class CElementHighligter
	{
		private const int PS_SOLID = 0;
		private const int OUTLINE_WIDTH = 3;
		private const int OUTLINE_COLOR = 0x00FFFFFF;

		protected CElementHighligter()
		{
		}

		/// <summary>
		/// The element's bounding rectangle is taken in the coordinates of the window that
		/// GetHandle returns. A window without a device context, such as one that is gone, is
		/// left alone.
		/// </summary>
		public static void Highlight(CElement e)
		{
			if (e == null)
				return;

			IntPtr hWnd = e.GetHandle();
			IntPtr hdc = GDI32.GetWindowDC(hWnd);
			if (hdc == IntPtr.Zero)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_debug, "No device context to highlight window " + hWnd.ToString());
				return;
			}

			Rectangle r = e.GetBoundingRect();
			int nSaved = GDI32.SaveDC(hdc);
			IntPtr hPen = GDI32.CreatePen(PS_SOLID, OUTLINE_WIDTH, OUTLINE_COLOR);
			GDI32.SetROP2(hdc, GDI32.XORMode);
			GDI32.SelectObject(hdc, hPen);
			GDI32.SelectObject(hdc, GDI32.GetStockObject(GDI32.HOLLOW_BRUSH));
			GDI32.Rectangle(hdc, r.Left, r.Top, r.Right, r.Bottom);
			// Restoring the DC selects the old pen back, so the new one can be deleted.
			GDI32.RestoreDC(hdc, nSaved);
			GDI32.DeleteObject(hPen);
			GDI32.ReleaseDC(hWnd, hdc);
		}
	}
}
