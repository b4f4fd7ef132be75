/*
 * Declares raw P/Invoke entry points for drawing directly on a window's device context: getting
 * and releasing the DC, saving and restoring its state, selecting pens or stock objects, switching
 * the raster-operation mode, and drawing lines and rectangles. The class holds no state, so
 * callers own every handle they create and must pair each call themselves.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
namespace Win32
{
	#region "GDI32"
	internal class GDI32
	{
		public const int XORMode = 7;
		/// <summary>
		/// Stock-object index for GetStockObject; stock objects belong to the system and are not
		/// passed to DeleteObject, unlike pens from CreatePen.
		/// </summary>
		public const int HOLLOW_BRUSH = 5;

		[DllImport("Gdi32.dll", EntryPoint = "MoveToEx")]
		public static extern int MoveTo(IntPtr hdc, int x, int y, out Point pt);

		[DllImport("Gdi32.dll", EntryPoint = "LineTo")]
		public static extern int LineTo(IntPtr hdc, int x, int y);

		[DllImport("Gdi32.dll", EntryPoint = "RestoreDC")]
		public static extern int RestoreDC(IntPtr hDc, int nId);

		[DllImport("Gdi32.dll", EntryPoint = "SaveDC")]
		public static extern int SaveDC(IntPtr hDc);


		[DllImport("Gdi32.dll", EntryPoint = "CreatePen")]
		public static extern IntPtr CreatePen(int nStyle, int nWidth, int nColor);

		[DllImport("Gdi32.dll", EntryPoint = "SelectObject")]
		public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hGDIObj);

		[DllImport("Gdi32.dll", EntryPoint = "DeleteObject")]
		public static extern int DeleteObject(IntPtr hGDIObj);

		[DllImport("Gdi32.dll", EntryPoint = "GetROP2")]
		public static extern int GetROP2(IntPtr hdc);

		[DllImport("Gdi32.dll", EntryPoint = "SetROP2")]
		public static extern int SetROP2(IntPtr hdc, int nMode);


		//***************************
		// user32 functions
		[DllImport("User32.dll", EntryPoint = "GetWindowDC")]
		public static extern IntPtr GetWindowDC(IntPtr hwnd);

		/// <summary>
		/// Releases a DC obtained from GetWindowDC; the same window handle must be passed.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "ReleaseDC")]
		public static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);

		[DllImport("Gdi32.dll", EntryPoint = "Rectangle")]
		public static extern int Rectangle(IntPtr hdc, int nLeft, int nTop, int nRigth, int nBottom);

		[DllImport("Gdi32.dll", EntryPoint = "GetStockObject")]
		public static extern IntPtr GetStockObject(int nObject);

	}
	#endregion
}
