/*
 * Captures a window, or a rectangle of a web element's DC, through GDI into a thumbnail that fits
 * the configured output size, outlines the element in red, and converts images to and from Base64
 * PNG text. PerformScreenCapture chooses the path by element type. Window captures use the whole
 * window rectangle, and web captures use a rectangle given in the supplied DC. Both paths go
 * through TakeSnapshot, which pads the area with ComputerExtraScreen, scales it with
 * GetNewHeightAndWidth, stretch-copies it and draws the outline. The two output size fields are
 * set by a constructor and read by both sizing helpers.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using LogUtils;
using System;
using System.Drawing.Drawing2D;

namespace GalmeTia
{
	public class AsSnapshotUtility
	{
		/// <summary>
		/// Maximum thumbnail width in pixels; it is also the reference for how much margin goes
		/// around a narrow element.
		/// </summary>
		private int OutputBitmapWidth;

		private int OutputBitmapHeight;

		public AsSnapshotUtility(int OutputBitmapWidth, int OutputBitmapHeight)
		{
			this.OutputBitmapWidth = OutputBitmapWidth;
			this.OutputBitmapHeight = OutputBitmapHeight;
		}

		/// <summary>
		/// Default thumbnail bounds are 280 by 180.
		/// </summary>
		public AsSnapshotUtility()
		{
			this.OutputBitmapWidth = 280;
			this.OutputBitmapHeight = 180;
		}

		/// <summary>
		/// Sets the margin added on each side so the element sits centred in a thumbnail-sized
		/// area, and top-level windows get no margin. An axis that fits the output gets half the
		/// leftover on each side, so width 100 against 280 gives 90 left and 90 right. A larger
		/// axis gets a fixed 10.
		/// </summary>
		private void ComputerExtraScreen(ref int x1, ref int x2, ref int y1, ref int y2, int width, int height, bool bTopLevel)
		{
			if (bTopLevel)
			{
				x1 = (x2 = y1 = (y2 = 0));
				return;
			}
			if (width <= this.OutputBitmapWidth)
			{
				x1 = (x2 = (this.OutputBitmapWidth - width) / 2);
			}
			else
			{
				x1 = (x2 = 10);
			}
			if (height <= this.OutputBitmapHeight)
			{
				y1 = (y2 = (this.OutputBitmapHeight - height) / 2);
				return;
			}
			y1 = (y2 = 10);
		}

		/// <summary>
		/// Returns null for a zero DC. The padded source area is width+left+right by
		/// height+top+bottom, scaled down to fit the output, and the element's own extent is
		/// outlined at the same scale. For example, a 100x60 element at the default size gets
		/// margins 90 and 60, giving a 280x180 area, rate 1, and an outline at (90,60) sized
		/// 100x60.
		/// </summary>
		private Image TakeSnapshot(ref Rectangle rect, IntPtr hdcSrc, bool bWeb, bool bTopLevel)
		{
            int left, right, bottom, top;
            top =  bottom =  right =  left = 0;

			if (((int)hdcSrc) == 0)
			{
				return null;
			}
			int width = rect.Right - rect.Left;
			int height = rect.Bottom - rect.Top;
			int tWidth = width;
			int tHeigth = height;
			int nWidthTmp = 0;
			int nHeightTmp = 0;

			ComputerExtraScreen(ref left, ref right, ref top, ref bottom, tWidth, tHeigth, bTopLevel);
			width += left + right;
			height += top + bottom;
			GetNewHeightAndWidth(width, height, ref nWidthTmp, ref nHeightTmp);

			IntPtr hdc = GDI32.CreateCompatibleDC(hdcSrc);
			IntPtr hBitmap = GDI32.CreateCompatibleBitmap(hdcSrc, nWidthTmp, nHeightTmp);
			IntPtr hOld = GDI32.SelectObject(hdc, hBitmap);

			if (bWeb)
			{
				// Web rectangles are in the DC's coordinates, so the source origin is the
				// rectangle's corner moved out by the margins. The raw ROP value equals the
				// SRCCOPY constant declared in GDI32.
				GDI32.StretchBlt(hdc, 0, 0, nWidthTmp, nHeightTmp, hdcSrc,  -1 * left + rect.Left , -1 * top + rect.Top, width, height, 13369376);
			}
			else
			{
				// The window DC's origin is already the window's top-left, so only the margins
				// shift the origin, into negative coordinates.
				GDI32.StretchBlt(hdc, 0, 0, nWidthTmp, nHeightTmp, hdcSrc, -1 * left, -1 * top, width, height, 13369376);
			}
			// Restores the DC's original object so hBitmap is no longer selected into it when the
			// DC is deleted and the bitmap is read.
			GDI32.SelectObject(hdc, hOld);
			GDI32.DeleteDC(hdc);
			Image image = Image.FromHbitmap(hBitmap);

			Graphics g = Graphics.FromImage(image);
			Pen p = new Pen(Color.Red);
			p.DashStyle = DashStyle.Solid;
			// Integer maths multiplies before dividing to keep precision; for a top-level window
			// the margins are zero, so the outline traces the whole image border.
			g.DrawRectangle(p, new Rectangle(left * nWidthTmp / width, top * nHeightTmp / height, tWidth * nWidthTmp / width, tHeigth * nHeightTmp / height));

			// The bitmap handle is freed only after Image.FromHbitmap has built the returned image
			// from it.
			GDI32.DeleteObject(hBitmap);
			return image;
		}

		/// <summary>
		/// Captures the whole window, frame included, through its window DC and releases that DC
		/// after the snapshot.
		/// </summary>
		public Image CaptureScreenShotForWindow(IntPtr handle)
		{
			User32.RECT rect = new User32.RECT();

			IntPtr dc = User32.GetWindowDC(handle);
			User32.GetWindowRect(handle, ref rect);
			Rectangle r = new Rectangle(rect.left, rect.top, rect.right - rect.left, rect.bottom - rect.top);
        	bool bTopLevel = this.IsTopLevelWindow(handle);
        	Image img = this.TakeSnapshot(ref r, dc, false, bTopLevel);
            
			User32.ReleaseDC(handle, dc);
			return img;
		}

		public Image CaptureScreenShotForWeb(ref Rectangle rect, IntPtr hdcSrc)
		{
			return TakeSnapshot(ref rect, hdcSrc, true, false);
		}

		/// <summary>
		/// Sets imageSignature to Base64 PNG text for HTML and window elements, and leaves it
		/// unchanged for them when capture yields null. Any other element type gets an empty
		/// string.
		/// </summary>
		public static void PerformScreenCapture(UIElementFinder.ElementFinder.CElement e, ref string imageSignature)
		{
			Image img;
			if(e is UIElementFinder.HTMLElementFinder.CHTMLElement)
			{
				AsSnapshotUtility screenShotUtility = new AsSnapshotUtility ( );

				Rectangle rect = e.GetBoundingRect();
				// The DC belongs to the element's window handle and is released only after capture
				// and encoding are done.
				IntPtr dc = User32.GetWindowDC(e.GetHandle());
				img = screenShotUtility.CaptureScreenShotForWeb(ref rect, dc);
			  
				if(img != null)
				{
					imageSignature = screenShotUtility.ConvertFromImageToBase64(img);
				}
				User32.ReleaseDC(e.GetHandle(), dc);
			}
			else if(e is UIElementFinder.WindowFinder.CWindowElement)
			{
				AsSnapshotUtility screenShotUtility = new AsSnapshotUtility ( );
				img = screenShotUtility.CaptureScreenShotForWindow(e.GetHandle());
				if(img != null)
				{
					imageSignature = screenShotUtility.ConvertFromImageToBase64(img);
				}
			}
			else
			{
				imageSignature = "";
			}
		}

		/// <summary>
		/// Encodes as PNG; any exception yields an empty string.
		/// </summary>
		public string ConvertFromImageToBase64(Image image)
		{
            try
            {
                MemoryStream memStream = new MemoryStream();
                image.Save(memStream, ImageFormat.Png);
                byte[] bArray = memStream.ToArray();
                return System.Convert.ToBase64String(bArray);
            }
            catch (Exception  )
            {
                return "";
            }
		}

		/// <summary>
		/// Returns null for text that is not valid Base64 or not a readable image. The stream stays
		/// open because Image.FromStream needs it for the image's lifetime.
		/// </summary>
		public Image ConvertFromBase64ToImage(string s)
		{
            try
            {
                byte[] bArray = System.Convert.FromBase64String(s);
                MemoryStream memStream = new MemoryStream(bArray);
                return Image.FromStream(memStream);
            }
            catch (System.Exception )
            {
                return null;
            }
		}

		/// <summary>
		/// The scale factor is the larger of the two input/output ratios, floored at 1 so images
		/// are only shrunk. For example, 560x200 against 280x180 gives ratios 2 and about 1.11, so
		/// the rate is 2 and the output is 280x100, while 100x50 keeps its size.
		/// </summary>
		private void GetNewHeightAndWidth(int nWidthIn, int nHeightIn, ref int nWidthOut, ref int nHeightOut)
		{
			nWidthOut = 0;
			nHeightOut = 0;
            double rate = 1.0;

			double hw = (double)nWidthIn / (double)this.OutputBitmapWidth;
			double w = (double)nHeightIn / (double)this.OutputBitmapHeight;
			rate = (w > hw) ? w : hw;

			if (rate < 1.0)
			{
				rate = 1.0;
			}
            nWidthOut = (int)(nWidthIn / rate);
            nHeightOut = (int)(nHeightIn / rate);
		}

		/// <summary>
		/// A window counts as top-level when it has no parent or its parent belongs to another
		/// process; GetWindowThreadProcessId writes the owning process id into each out value.
		/// </summary>
		private bool IsTopLevelWindow(IntPtr hWnd)
		{
        	IntPtr sParent = User32.GetParent(hWnd);
        	if (sParent == IntPtr.Zero)
			{
				return true;
			}

        	ulong temp1 = 0, temp2 = 0;
			
			User32.GetWindowThreadProcessId(hWnd, out temp1);
			User32.GetWindowThreadProcessId(sParent, out temp2);
			if (temp1 == temp2)
			{
				return false;
			}
        	
			return true;
		}

		/// <summary>
		/// P/Invoke declarations for the GDI calls that build and copy the bitmap.
		/// </summary>
		private class GDI32 
		{
			[DllImport("gdi32.dll", EntryPoint ="BitBlt")]
			public static extern bool BitBlt(
				IntPtr hObject, 
				int nXDest, 
				int nYDest, 
				int nWidth, 
				int nHeight, 
				IntPtr hObjectSource, 
				int nXSrc, 
				int nYSrc, 
				int dwRop);

			[DllImport("gdi32.dll", EntryPoint ="CreateCompatibleBitmap")]
			public static extern IntPtr CreateCompatibleBitmap(IntPtr hDC, int nWidth, int nHeight);

			[DllImport("gdi32.dll", EntryPoint ="CreateCompatibleDC")]
			public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

			[DllImport("gdi32.dll", EntryPoint ="DeleteDC")]
			public static extern bool DeleteDC (IntPtr hDC);

			[DllImport("gdi32.dll", EntryPoint ="DeleteObject")]
			public static extern bool DeleteObject (IntPtr hObject);

			[DllImport("gdi32.dll", EntryPoint ="SelectObject")]
			public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

			[DllImport("gdi32.dll", EntryPoint ="StretchBlt")]
			public static extern bool StretchBlt(
				IntPtr hdcDest, 
				int nXOriginDest, 
				int nYOriginDest, 
				int nWidthDest, 
				int nHeightDest, 
				IntPtr hdcSrc, 
				int nXOriginSrc, 
				int nYOriginSrc, 
				int nWidthSrc, 
				int nHeightSrc, 
				uint dwRop);

			[DllImport("Gdi32.dll", EntryPoint="CreatePen")]
			public static extern System.IntPtr CreatePen(
				int nStyle, 
				int nWidth, 
				int nColor);

			[DllImport("Gdi32.dll", EntryPoint="Rectangle")]
			public static extern int Rectangle(
				System.IntPtr hdc, 
				int nLeft, 
				int nTop, 
				int nRigth, 
				int nBottom);

			[DllImport("Gdi32.dll", EntryPoint="GetStockObject")]
			public static extern IntPtr GetStockObject(
				int nObject);

			[DllImport("Gdi32.dll", EntryPoint="SetROP2")]
			public static extern int SetROP2(
				IntPtr hdc, 
				int nMode);

			public const int SRCCOPY =  0x00CC0020;//SRCCOPY       13369376       0x00CC0020 
			public const int XORMode = 7;
			public const int HOLLOW_BRUSH = 5;
		}

		/// <summary>
		/// P/Invoke declarations for window handles, window DCs and window rectangles.
		/// </summary>
		private class User32
		{
			[DllImport("user32.dll", EntryPoint="GetDesktopWindow")]
			public static extern IntPtr GetDesktopWindow();

			[DllImport("user32.dll", EntryPoint="GetParent")]
			public static extern IntPtr GetParent(IntPtr hWnd);

			[DllImport("user32.dll", EntryPoint="GetWindowThreadProcessId")]
			public static extern ulong GetWindowThreadProcessId(IntPtr hWnd, out ulong lpdwProcessId);

			[DllImport("user32.dll", EntryPoint="GetWindowDC")]
			public static extern IntPtr GetWindowDC(IntPtr hWnd);

			[DllImport("user32.dll", EntryPoint="ReleaseDC")]
			public static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDC);

			[DllImport("user32.dll", EntryPoint="GetWindowRect")]
			public static extern IntPtr GetWindowRect(IntPtr hWnd, ref RECT rect);

			/// <summary>
			/// Field order follows the Win32 RECT layout that GetWindowRect fills by reference.
			/// </summary>
			public struct RECT
			{
				public int left;
				public int top;
				public int right;
				public int bottom;
			}
		}
	}
}
