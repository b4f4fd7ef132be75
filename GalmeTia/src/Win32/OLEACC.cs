/*
 * Locates the MSHTML document behind a browser window and walks from it to the hosting web browser
 * object and to a listener sink attached to that browser. GetHTMLDocumentFromWindow sends the
 * registered WM_HTML_GETOBJECT message (for Mozilla windows, to a matching BUTTON window instead)
 * and turns the reply into an IHTMLDocument2. GetBrowserFromDocument asks that document's service
 * provider for the browser, and EncBHOObjectFromWebbrowser climbs to the top-most browser and
 * searches its DWebBrowserEvents2 sinks. The registered message id is the only shared state, and
 * failures are logged and returned as null rather than thrown.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using mshtml;
using LogUtils;

namespace Win32
{
	#region "OLEACC"
	internal class OLEACC
	{
		/// <summary>
		/// Message id registered once in the static constructor; stays 0 if registration throws.
		/// </summary>
		static int nWM_GET_OBJECT_Msg;

		[DllImport("OLEACC.dll", EntryPoint = "ObjectFromLresult", CharSet = CharSet.Unicode)]
		public static extern int HTMLDocumentFromLResult(int nLResult, ref Guid pGuid, int nWParam, out mshtml.IHTMLDocument2 ppObject);

		[ComImport]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		[Guid("6d5140c1-7436-11ce-8034-00aa006009fa")]
		public interface IServiceProvider
		{
			[PreserveSig]
			int QueryService(ref Guid guidService, ref Guid riid, out IntPtr pObj);
		}

		static OLEACC()
		{
			try
			{
				nWM_GET_OBJECT_Msg = Win32.User32.RegisterWindowMessage("WM_HTML_GETOBJECT");
			}
			catch (Exception ex)
			{
				Log.Write(Log.ll_low, "[static CHTMLDragListener()]\t Exception occured. " + ex.ToString());
			}
		}
		/// <summary>
		/// Walks up the parent chain from hWnd until a window with one of the three Mozilla classes
		/// is found, returning zero if the chain ends first. When reached from
		/// GetHTMLDocumentFromWindow, the starting window already has such a class, so the loop
		/// stops on its first pass.
		/// </summary>
		private static IntPtr GetFirefoxButtonHandle(IntPtr hWnd)
		{
			IntPtr hMozWnd = hWnd;
			StringBuilder sbCls = new StringBuilder(256);
			bool fContinue = false;
			do
			{
				Win32.User32.GetClassName(hMozWnd, sbCls, sbCls.Capacity);
				if (sbCls.ToString() != "MozillaUIWindowClass" &&
					sbCls.ToString() != "MozillaWindowClass" &&
					sbCls.ToString() != "MozillaContentWindowClass")
				{
					fContinue = true;

					hWnd = hMozWnd;
					hMozWnd = Win32.User32.GetParent(hWnd);
					if (hMozWnd == IntPtr.Zero)
						return IntPtr.Zero; // we were not able to find a valid image parent who was a mozilla window
				}
				else
					fContinue = false;
			} while (fContinue);

			// found mozilla window class. get the hex string out of this window
			sbCls.Remove(0, sbCls.Length);
			sbCls.Append("obs_ff_mshtml_adapter_");
			// The handle is formatted as lowercase hex with at least two digits, e.g. 0x1A2B gives
			// the title obs_ff_mshtml_adapter_1a2b.
			string strHexaDecimalDigit = String.Format("{0:x2}", hMozWnd.ToInt32());
			sbCls.Append(strHexaDecimalDigit);
         // Searches top-level windows of class BUTTON with exactly that title; IntPtr.Zero if none
         // exists.
         return Win32.User32.FindWindow("BUTTON", sbCls.ToString());
		}
		public static mshtml.IHTMLDocument2 GetHTMLDocumentFromWindow(IntPtr hWnd)
		{
			try
			{
				StringBuilder sbClass = new StringBuilder(256);
				Win32.User32.GetClassName(hWnd, sbClass, sbClass.Capacity);

				if (sbClass.ToString() == "MozillaWindowClass" ||
					sbClass.ToString() == "MozillaUIWindowClass" ||
					sbClass.ToString() == "MozillaContentWindowClass")
					hWnd = GetFirefoxButtonHandle(hWnd);


				if (hWnd == IntPtr.Zero)
					return null;

				IHTMLDocument2 oDoc = null;

				int nLReg = 0;
				// Flag 2 makes the call give up at once if the target thread is hung, and 1000 ms
				// bounds the wait otherwise; nLReg receives the LRESULT that ObjectFromLresult
				// needs.
				int nRet = Win32.User32.SendMessageTimeout(hWnd, nWM_GET_OBJECT_Msg, 0, 0, 2 /* SMTO_ABORTIFHUNG */, 1000, out nLReg);
				if (nRet == 0)
				{
					Marshal.GetLastWin32Error();
					Log.Write(Log.ll_low, "SendMessageTimeout failed");
					return null;
				}

				if (nLReg == 0)
				{
					Log.Write(Log.ll_low, "Return value of the message sent to internet explorer server is zero");
					return null;
				}
				Guid oGuidIHTMLDocument = typeof(mshtml.IHTMLDocument2).GUID;
				// Converts the LRESULT back into an interface using the IHTMLDocument2 IID; a
				// negative HRESULT is only logged, and whatever oDoc holds is returned.
				nRet = Win32.OLEACC.HTMLDocumentFromLResult(nLReg, ref oGuidIHTMLDocument, 0, out oDoc);
				if (nRet < 0)
				{
					Log.Write(Log.ll_low, "Getting object from LResult failed");
				}

				return oDoc;
			}
			catch (Exception ex)
			{
				Log.Write(Log.ll_low, "Exception occured. " + ex.ToString());
				return null;
			}
		}

		public static SHDocVw.IWebBrowser2 GetBrowserFromDocument(mshtml.IHTMLDocument2 oDoc)
		{
			try
			{
				// The cast performs a COM QueryInterface; if the document does not expose
				// IServiceProvider it throws, and the catch below returns null.
				Win32.OLEACC.IServiceProvider oSp = (Win32.OLEACC.IServiceProvider)oDoc;
				Guid oGuidIWebBrowserApp = typeof(SHDocVw.IWebBrowserApp).GUID;
				Guid oGuidIWebBrowser2 = typeof(SHDocVw.IWebBrowser2).GUID;
				IntPtr pWB = IntPtr.Zero;
				// Asks for the IWebBrowserApp service while requesting the IWebBrowser2 interface,
				// so pWB already points at an IWebBrowser2.
				int nRet = oSp.QueryService(ref oGuidIWebBrowserApp, ref oGuidIWebBrowser2, out pWB);
				if (nRet < 0)
				{
					Log.Write(Log.ll_low, "QueryService on IServiceProvider interface (from mshtml document) failed. HRESULT = " + nRet.ToString());
					return null;
				}
				if (pWB == IntPtr.Zero)
				{
					Log.Write(Log.ll_low, "QueryService on IServiceProvider returned null");
					return null;
				}

				SHDocVw.IWebBrowser2 wb = (SHDocVw.IWebBrowser2)Marshal.GetObjectForIUnknown(pWB);
				return wb;
			}
			catch (Exception ex)
			{
				Log.Write(Log.ll_low, "Exception occured. " + ex.ToString());
				return null;
			}
		}

		/// <summary>
		/// Climbs from a browser, such as one hosting an iframe, to the outermost one. A parent
		/// that is a document is mapped back to its browser through GetBrowserFromDocument, and a
		/// parent that is a browser is taken directly. The climb ends at a null or self-referencing
		/// parent, a parent of any other type, or a document whose browser cannot be obtained.
		/// </summary>
		private static SHDocVw.IWebBrowser2 GetAncestorWebBrowser(SHDocVw.IWebBrowser2 wb)
		{
			if (wb == null)
				return null;

			while (true)
			{
				if (wb.Parent == null || (wb.Parent == wb))
				{
					Log.Write(Log.ll_medium, "reached the root of webbrowser object.");
					break;
				}

				Log.Write(Log.ll_high, "there is a parent object to the webbrowser");
				if (wb.Parent is mshtml.IHTMLDocument2)
				{
					SHDocVw.IWebBrowser2 wb1 = GetBrowserFromDocument((mshtml.IHTMLDocument2)(object)wb.Parent);
					if (wb1 != null)
						wb = wb1;
					else
						break; // we have found the parent browser
				}
				else if (wb.Parent is SHDocVw.IWebBrowser2)
					wb = (SHDocVw.IWebBrowser2)wb.Parent;
				else
					break;
			}

			return wb;
		}

		public static EnBho.IEnBrowserListener EncBHOObjectFromWebbrowser(SHDocVw.IWebBrowser2 wb)
		{
			try
			{
				if (wb == null)
					return null;


				wb = GetAncestorWebBrowser(wb);// get the parent-most webbrowser object if the webbrowser instance is that of an iframe 

				// The cast QueryInterfaces the browser; FindConnectionPoint throws if no
				// DWebBrowserEvents2 point exists, which the outer catch turns into null.
				System.Runtime.InteropServices.ComTypes.IConnectionPointContainer oConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)wb;
				Guid oGuidDWebBrowserEvents2 = typeof(SHDocVw.DWebBrowserEvents2).GUID;
				System.Runtime.InteropServices.ComTypes.IConnectionPoint oConnectionPoint = null;
				oConnectionPointContainer.FindConnectionPoint(ref oGuidDWebBrowserEvents2, out oConnectionPoint);
				if (oConnectionPoint == null)
				{
					Log.Write(Log.ll_low, "Could not get the connection with guid " + oGuidDWebBrowserEvents2.ToString() + " from web browser");
					return null;
				}

				System.Runtime.InteropServices.ComTypes.IEnumConnections oEnumConnections = null;
				oConnectionPoint.EnumConnections(out oEnumConnections);
				if (oEnumConnections == null)
				{
					Log.Write(Log.ll_low, "Could not enumerate connection to the connection point with guid = " + oGuidDWebBrowserEvents2.ToString());
					return null;
				}

				System.Runtime.InteropServices.ComTypes.CONNECTDATA[] rgCns = new System.Runtime.InteropServices.ComTypes.CONNECTDATA[1];
				int nHRValue = -1;
				// allocate some memory for the enum next counter
				int nNConnectionsCount = 0;
				int nNonNullConnectionsCount = 0;
				// Receives the fetched count that Next writes on each call; it is freed after the
				// loop.
				IntPtr ptrFetchCount = Marshal.AllocHGlobal(4); // size of a 4 byte integer
				EnBho.IEnBrowserListener oEnBHO = null;
				while (true)
				{
					// Fetches one sink per call; any HRESULT other than S_OK, including S_FALSE at
					// the end of the list, ends the search.
					nHRValue = oEnumConnections.Next(1, rgCns, ptrFetchCount);

					// check for the HRESULT value
					if (nHRValue != 0) // if value  if not S_OK stop the connection enumeration
					{
						Log.Write(Log.ll_debug, "Stopping enumeration. IEnumConnections.Next returned - " + nHRValue);
						break;
					}

					nNConnectionsCount++; // increment the found connections count
					if (rgCns[0].pUnk != null)
					{
						nNonNullConnectionsCount++;
						Log.Write(Log.ll_high, "looking at item with cookie value = " + rgCns[0].dwCookie);
						// The type test is another QueryInterface on the sink; the first sink
						// implementing IEnBrowserListener wins, and later sinks are not examined.
						if (rgCns[0].pUnk is EnBho.IEnBrowserListener)
						{
							Log.Write(Log.ll_debug, "found EnBho object inside the connection point collection");

							oEnBHO = (EnBho.IEnBrowserListener)rgCns[0].pUnk;
							break;
						}
						else
						{
							// Clears the slot before the next Next call reuses it.
							rgCns[0].pUnk = null; // don't know what object is this do free up the object
							rgCns[0].dwCookie = 0;
						}
					}

				}

				Marshal.FreeHGlobal(ptrFetchCount); // free up unmanaged memory allocated for 4 byte enum fetch counter
				Log.Write(Log.ll_debug, "[EncBHOObjectFromWebbrowser] enumerated " + nNConnectionsCount + " in total. " + nNonNullConnectionsCount + " are not null");
				return oEnBHO;
			}
			catch (Exception ex)
			{
				Log.Write(Log.ll_low, "Exception occured. " + ex.ToString());
				return null;
			}
		}
	}
	#endregion
}
