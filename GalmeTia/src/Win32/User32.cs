/*
 * Declares user32 entry points for window lookup, messaging, geometry and text, plus helpers built
 * on them. GetWindowRect results pass through ManipulateRectFromWin32 before use, class-name
 * checks classify windows as IE or Mozilla document hosts, and GetTextUsingSendMsgTimeout reads a
 * window's text with a bounded wait. The static constructor registers a custom message id once and
 * publishes it in WM_ACCESSSTUDIO_SUSPENDLAYOUT.
 */
using System;
using System.Text;
using System.Drawing;
using System.Runtime.InteropServices;
using LogUtils;

namespace Win32
{
   #region "User32"
   internal class User32
   {
      [DllImport("user32.dll", EntryPoint = "ChangeWindowMessageFilter")]
      public static extern bool ChangeWindowMessageFilter(int msgId, ulong flag);

      /// <summary>
      /// ChangeWindowMessageFilter's flag: ADD lets the message through to this process's windows.
      /// </summary>
      public enum MSGFLT : uint
      {
         ADD = 1,
      }

      /// <summary>
      /// Callback for EnumChildWindows; returning zero stops the enumeration, and nonzero continues
      /// it.
      /// </summary>
      public delegate int EnumChildProc(IntPtr hWndChild, IntPtr pArg);

      /// <summary>
      /// Index values for GetWindowLong; negative offsets select system fields rather than extra
      /// window bytes.
      /// </summary>
      public enum WindowIntegerPropertyId : int
      {
         GWL_STYLE = (-16),
         GWL_ID = (-12),
      }

      public enum EnumGetWindowCommands : uint
      {
         GW_OWNER = 4,
         GW_HWNDNEXT = 2,
         GW_HWNDPREV = 3,
      }

      /// <summary>
      /// Values for GetAncestor: the immediate parent, the root window, or the root reached by also
      /// following owners.
      /// </summary>
      public enum GAFlags : uint
      {
         GA_PARENT = 1,
         GA_ROOT = 2,
         GA_ROOTOWNER = 3,
      }

      /// <summary>
      /// Win32 writes a RECT (left, top, right, bottom) into this Rectangle, so Width and Height
      /// hold right and bottom; pass the result through ManipulateRectFromWin32.
      /// </summary>
      [DllImport("User32.dll", EntryPoint = "GetWindowRect")]
      public static extern int GetWindowRect(IntPtr h, out Rectangle r);

      [DllImport("User32.dll", EntryPoint = "InvalidateRect")]
      public static extern int InvalidateRect(IntPtr hwnd, IntPtr rect, int bErase);

      [DllImport("User32.dll", EntryPoint = "UpdateWindow")]
      public static extern int UpdateWindow(IntPtr hwnd);

      [DllImport("User32.dll", EntryPoint = "RedrawWindow")]
      public static extern int RedrawWindow(IntPtr hwnd, IntPtr rect, IntPtr hRgn, int bFlags);

      [DllImport("User32.dll", EntryPoint = "WindowFromPoint")]
      public static extern IntPtr WindowFromPoint(Point pt);

      [DllImport("User32.dll", EntryPoint = "ChildWindowFromPointEx")]
      public static extern IntPtr ChildWindowFromPoint(IntPtr hWndParent, Point pt, uint nFlags);

      [DllImport("User32.dll", EntryPoint = "GetWindowLong")]
      public static extern int GetWindowLong(IntPtr hWnd, WindowIntegerPropertyId nId);

      [DllImport("User32.dll", EntryPoint = "RegisterWindowMessage", CharSet = CharSet.Unicode)]
      public static extern int RegisterWindowMessage(string strName);

      [DllImport("User32.dll", EntryPoint = "ScreenToClient", CharSet = CharSet.Unicode)]
      public static extern int ScreenToClient(IntPtr hWnd, ref Point pt);

      [DllImport("User32.dll", EntryPoint = "GetClassNameW", CharSet = CharSet.Unicode)]
      public static extern int GetClassName(IntPtr hWnd, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder strClassName, int nBufSize);
            
      [DllImport("User32.dll", EntryPoint = "SendMessageTimeout", CharSet = CharSet.Unicode)]
      public static extern int SendMessageTimeout(IntPtr hWnd, int nMsg, int nWp, int nLp, int nFlags, int nTimeout, out int nLpResult);

      /// <summary>
      /// Same export as SendMessageTimeout, but marshals a StringBuilder as lParam so the target
      /// can write text into it, as WM_GETTEXT does.
      /// </summary>
      [DllImport("User32.dll", EntryPoint = "SendMessageTimeout", CharSet = CharSet.Unicode)]
      public static extern int SendMessageTimeoutStringLp(IntPtr hWnd, int nMsg, int nWp, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder sbOut, int nFlags, int nTimeout, out int nLpResult);

      [DllImport("User32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Unicode)]
      public static extern bool SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);
      
      
      [DllImport("User32.dll", EntryPoint = "ReleaseCapture")]
      public static extern int ReleaseCapture();

      [DllImport("User32.dll", EntryPoint = "GetParent")]
      public static extern IntPtr GetParent(IntPtr hWnd);

      [DllImport("User32.dll", EntryPoint = "EnumChildWindows", CharSet = CharSet.Unicode)]
      public static extern int EnumChildWindows(IntPtr hWndRoot, EnumChildProc proc, IntPtr pCallbackArg);

      [DllImport("User32.dll", EntryPoint = "GetWindowTextW", CharSet = CharSet.Unicode)]
      public static extern int GetWindowText(IntPtr hWnd, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder strClassName, int nBufSize);

      [DllImport("User32.dll", EntryPoint = "GetWindowThreadProcessId", CharSet = CharSet.Unicode)]
      public static extern int GetWindowThreadProcessId(IntPtr hWnd, out int nPid);

      [DllImport("User32.dll", EntryPoint = "GetWindow", CharSet = CharSet.Unicode)]
      public static extern IntPtr GetWindow(IntPtr hWnd, EnumGetWindowCommands nCmd);

      [DllImport("User32.dll", EntryPoint = "GetAncestor", CharSet = CharSet.Unicode)]
      public static extern IntPtr GetAncestor(IntPtr hWnd, GAFlags f);

      [DllImport("User32.dll", EntryPoint = "EnableWindow")]
      public static extern int EnableWindow(IntPtr hWnd,int nTrueOrFalse);

      [DllImport("User32.dll", EntryPoint = "GetDesktopWindow")]
      public static extern IntPtr GetDesktopWindow();

      [DllImport("User32.dll", EntryPoint = "FindWindow")]
      public static extern IntPtr FindWindow(string strClassName,string strWindowName);

      public static bool IsWindowChild(IntPtr hWnd)
      {
         // Reads the style through GWL_STYLE and tests bit 0x40000000; a failed GetWindowLong
         // returns 0 and so yields false.
         return ((GetWindowLong(hWnd, WindowIntegerPropertyId.GWL_STYLE)
            & (int)0x40000000) == (int)0x40000000) ? true : false;
      }

      public static bool IsWindowVisble(IntPtr hWnd)
      {
         // Same test with bit 0x10000000.
         return ((GetWindowLong(hWnd, WindowIntegerPropertyId.GWL_STYLE)
            & (int)0x10000000) == (int)0x10000000) ? true : false;
      }

      /// <summary>
      /// Works in screen coordinates, so pt must be in screen coordinates too; the right and bottom
      /// edges count as outside, as Rectangle.Contains does.
      /// </summary>
      public static bool IsPtInsideWnd(IntPtr hWnd, Point pt)
      {
         Rectangle rect;
         GetWindowRect(hWnd, out rect);
         rect = ManipulateRectFromWin32(rect);

         return rect.Contains(pt);
      }

      public static Rectangle GetProperWndRect(IntPtr hWnd)
      {
         Rectangle rect;
         GetWindowRect(hWnd, out rect);
         rect = ManipulateRectFromWin32(rect);
         return rect;
      }
      public static string GetTextUsingSendMsgTimeout(IntPtr hWnd)
      {
         try
         {
            if (hWnd == IntPtr.Zero)
               return null;

            StringBuilder  sbRet = new StringBuilder(256);
            int nLregResult = 0;

            // wParam carries the buffer size in characters (256) and lParam the buffer; flag 1
            // blocks this thread's other processing during the wait, capped at 500 ms, and
            // nLregResult receives the number of characters copied.
            int nRet = SendMessageTimeoutStringLp(hWnd, nWM_GETTEXT_Msg, sbRet.Capacity, sbRet, 1 /* SMTO_BLOCK */, 500, out nLregResult);
            if (nRet == 0)
            {
               Marshal.GetLastWin32Error();
               Log.Write(Log.ll_low, "SendMessageTimeout failed");
               return null;
            }

            // A window with empty text also copies zero characters, so it yields null rather than
            // an empty string.
            if (nLregResult == 0)
            {
               Log.Write(Log.ll_low, "Return value of the message sent to window-with-text is zero");
               return null;
            }

            return sbRet.ToString();
         }
         catch (Exception ex)
         {
            Log.Write(Log.ll_low, "Exception occured " + ex.ToString());
            return null;
         }
      }

      /// <summary>
      /// Turns the RECT-shaped value into a real Rectangle by subtracting the corner. Example: RECT
      /// (100, 50, 400, 250) arrives as X=100, Y=50, Width=400, Height=250 and leaves as Width=300,
      /// Height=200.
      /// </summary>
      public static Rectangle ManipulateRectFromWin32(Rectangle r)
      {
         // since win32 API does not return the properly populated rectangle.
         // bottom right is a difference from the upper left not the actual bottom right point
         Rectangle rect = new Rectangle(r.Left, r.Top, 0, 0);
         rect.Width = r.Width - r.Left;
         rect.Height = r.Height - r.Top;

         return rect;
      }

      /// <summary>
      /// True for the IE document window class and two of the Mozilla classes; IsWindowIE below
      /// accepts only the IE class.
      /// </summary>
      public static bool IsWindowIEServer(IntPtr hWnd)
      {
         StringBuilder sbCls = new StringBuilder(256);
         GetClassName(hWnd, sbCls, sbCls.Capacity);
         return (sbCls.ToString() == "Internet Explorer_Server" ||
            sbCls.ToString() == "MozillaWindowClass" ||
            sbCls.ToString() == "MozillaContentWindowClass");
      }

      public static bool IsWindowIE(IntPtr hWnd)
      {
         StringBuilder sbCls = new StringBuilder(256);
         GetClassName(hWnd, sbCls, sbCls.Capacity);
         return (sbCls.ToString() == "Internet Explorer_Server");
      }

      public static IntPtr GetOwner(IntPtr hWnd)
      {
         // GW_OWNER gives the owner window, not the parent; IntPtr.Zero when the window has none.
         return GetWindow(hWnd, EnumGetWindowCommands.GW_OWNER);
      }

      /// <summary>
      /// Message number sent by GetTextUsingSendMsgTimeout.
      /// </summary>
      static int nWM_GETTEXT_Msg = 0xD;
      public static int WM_ACCESSSTUDIO_SUSPENDLAYOUT = 0;
      static User32()
      {
         // Starts at 0 so the field holds 0 if RegisterWindowMessage throws; the API also returns
         // 0 on failure, so callers can test for 0.
         WM_ACCESSSTUDIO_SUSPENDLAYOUT = 0;
         try
         {
            WM_ACCESSSTUDIO_SUSPENDLAYOUT = RegisterWindowMessage("WM_ACCESSSTUDIO_SUSPENDLAYOUT");
         }
         catch (Exception) { }
      }
   }

   /// <summary>
   /// The data that a WM_COPYDATA message's lParam points to.
   /// </summary>
   [StructLayout(LayoutKind.Sequential)]
   internal struct COPYDATASTRUCT
   {
      public UIntPtr dwData;
      /// <summary>
      /// Byte count of the block lpData points to.
      /// </summary>
      public int cbData;
      public IntPtr lpData;
   }
   #endregion "User32"
}
