using System;
using System.Drawing;
using System.Windows.Forms;
using UIElementFinder.AutOnWeb;
using UIElementFinder.ElementFinder;
using UIElementFinder.HTMLElementFinder;
using UIElementFinder.JavaAwtComponentFinder;
using UIElementFinder.WindowFinder;

namespace GalmeTia
{
	/// <summary>
	/// The browsers whose pages the signature dialog takes elements from.
	/// </summary>
	public enum BrowserType
	{
		Internet_Explorer,
		Chrome,
		Edge,
		Firefox,
		EdgeChromium,
	}

	/// <summary>
	/// The finder tool of the signature dialog: the user drags its crosshair onto a window, a web
	/// element or a Java AWT component. While it is dragged it reports the cursor position and
	/// outlines the element under the cursor; where it is dropped it hands the element on. In the
	/// pages of the other browsers the browser's extension picks the element, and its paths are
	/// read from the extension broker.
	/// </summary>
	public class UCElemFinder : BidiControl
	{
		public delegate void ElementFound(CElement oElem);
		public delegate void DFindingElement(UCElemFinder oSender, int nCX, int nCY);
		public delegate bool DDetermineNeedHiglighting(UCElemFinder oSender, CElement oElem);

		/// <summary>
		/// Raised when the crosshair is dropped on an element.
		/// </summary>
		public event ElementFound m_oElementFoundListeners;

		/// <summary>
		/// Raised on every move while the crosshair is dragged, with the cursor's screen position.
		/// </summary>
		public event DFindingElement m_oFindingElement;

		/// <summary>
		/// Asked for every element the crosshair passes over; an element it declines is not
		/// outlined. Without it every element is.
		/// </summary>
		public DDetermineNeedHiglighting m_oHighlightDeterminer;

		/// <summary>
		/// The browser of the signature type last chosen in the signature dialog.
		/// </summary>
		public static BrowserType m_WebBrowserType = BrowserType.Internet_Explorer;

		/// <summary>
		/// The signature type last chosen in the signature dialog, as its list shows it.
		/// </summary>
		public static string m_strSigGenDlgCombData;

		/// <summary>
		/// The signature type last chosen, named for its browser (Signatures.GetSignatureType).
		/// </summary>
		public static string m_strSignatureTypeConfig;

		/// <summary>
		/// Set while the wizard edits the screens of a web profile.
		/// </summary>
		public static bool m_bWebProfileStatus;

		private const uint ELEMENT_TYPES_HTML = 1;
		private const uint ELEMENT_TYPES_JAVA = 2;

		private System.ComponentModel.Container components = null;
		private PictureBox pictureBox1;
		private PictureBox pictureBox2;
		private uint m_nElementTypesToFind;
		private bool m_bPicBoxCapture;
		private bool m_bDragging;
		private bool m_bDragLook;
		private CElement m_oCurrent;
		private bool m_bCurrentHighlighted;
		private Cursor m_searchCursor;
		private Cursor m_originalCursor;

		public UCElemFinder()
		{
			InitializeComponent();
			pictureBox1.MouseDown += new MouseEventHandler(MouseButtonDown);
			pictureBox1.MouseMove += new MouseEventHandler(MMove);
			pictureBox1.MouseUp += new MouseEventHandler(MouseButtonUp);
			MouseMove += new MouseEventHandler(MMove);
			MouseUp += new MouseEventHandler(MouseButtonUp);
			pictureBox1.MouseCaptureChanged += new EventHandler(OnCaptureChanged);
			MouseCaptureChanged += new EventHandler(OnCaptureChanged);
			try
			{
				m_searchCursor = new Cursor(Application.StartupPath + "\\searchw.cur");
			}
			catch (Exception e)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_high, "Cursor creation exception " + e.ToString());
			}
		}

		/// <summary>
		/// 0 finds windows, 1 web elements in Internet Explorer pages (windows elsewhere), 2 Java
		/// AWT components (windows elsewhere).
		/// </summary>
		public uint ElementTypesToFind
		{
			get { return m_nElementTypesToFind; }
			set { m_nElementTypesToFind = value; }
		}

		/// <summary>
		/// The crosshair picture keeps the mouse while dragged; otherwise this control takes it.
		/// </summary>
		public bool PicBoxCapture
		{
			get { return m_bPicBoxCapture; }
			set { m_bPicBoxCapture = value; }
		}

		/// <summary>
		/// Switches between the crosshair at rest and the empty frame with the search cursor shown
		/// while it is dragged.
		/// </summary>
		public void ToggleUICues()
		{
			bool bToDragLook = !m_bDragLook;
			m_bDragLook = bToDragLook;
			pictureBox1.Visible = !bToDragLook;
			pictureBox2.Visible = bToDragLook;
			if (m_searchCursor == null)
				return;
			if (bToDragLook)
			{
				m_originalCursor = Cursor;
				Cursor = m_searchCursor;
			}
			else if (m_originalCursor != null)
			{
				Cursor = m_originalCursor;
			}
		}

		/// <summary>
		/// Ends a drag: the mouse is released and the outline taken away. The look is left to
		/// ToggleUICues.
		/// </summary>
		public void TearDownFinder()
		{
			if (!m_bDragging)
				return;
			m_bDragging = false;
			pictureBox1.Capture = false;
			Capture = false;
			RemoveOutline();
			m_oCurrent = null;
		}

		public bool GetBrowserExtnStatus(BrowserType eBrowser)
		{
			return CExtnBroker.IsExtensionRunning(GetBrowserName(eBrowser));
		}

		/// <summary>
		/// Hands the JSON message to the extension of the browser last chosen; false when it is
		/// not delivered.
		/// </summary>
		public bool SendMsgToBrokerForHighlight(string strPayload)
		{
			return CExtnBroker.SendMessage(GetBrowserName(m_WebBrowserType), strPayload);
		}

		/// <summary>
		/// The paths of the element last picked in a page of the browser last chosen: the
		/// element's own, the element with its document's URL, the page's URL. Each stays as it
		/// was when nothing was picked.
		/// </summary>
		public static void GetXPath(ref string strWebControlXPath, ref string strHyperLinkXPath, ref string strUrlXPath)
		{
			string strControl, strHyperLink, strUrl;
			if (!CExtnBroker.GetPickedElementXPaths(GetBrowserName(m_WebBrowserType), out strControl, out strHyperLink, out strUrl))
			{
				LogUtils.Log.Write(LogUtils.Log.ll_debug, "No element picked in " + m_WebBrowserType);
				return;
			}
			strWebControlXPath = strControl;
			strHyperLinkXPath = strHyperLink;
			strUrlXPath = strUrl;
		}

		/// <summary>
		/// Which path the browser's extension gives for a signature type: the element's for a web
		/// element, the element with its URL for an HTML element with document URL, the URL for
		/// a web site. 0 for the other types.
		/// </summary>
		public static XPathTypes GetXPathType(string strSigType)
		{
			if (strSigType == null)
				return 0;
			if (strSigType.StartsWith("Web element - "))
				return XPathTypes.XPath_FOR_WEB_CONTROL;
			if (strSigType.StartsWith("HTMLElementWithDocumentUrl - "))
				return XPathTypes.XPath_FOR_WEB_URL_AND_WEB_CONTROL;
			if (strSigType.StartsWith("web - "))
				return XPathTypes.XPath_FOR_WEB_URL;
			return 0;
		}

		/// <summary>
		/// True for the signature types of Chrome, Edge, Firefox and Edge Chromium, whose
		/// signatures their extensions make.
		/// </summary>
		public static bool IsSigGenDlgNotForIE(string strSigType)
		{
			return GetXPathType(strSigType) != 0 && !strSigType.EndsWith(" - Internet Explorer");
		}

		/// <summary>
		/// True for the element types of those browsers, whose extensions highlight what a path
		/// selects.
		/// </summary>
		public static bool IsHighlightCtrlOtherThanIE(string strSigType)
		{
			return IsSigGenDlgNotForIE(strSigType) && GetXPathType(strSigType) != XPathTypes.XPath_FOR_WEB_URL;
		}

		public static bool IsNullOrWhiteSpace(string str)
		{
			return string.IsNullOrWhiteSpace(str);
		}

		private static string GetBrowserName(BrowserType eBrowser)
		{
			switch (eBrowser)
			{
				case BrowserType.Chrome:
					return "chrome";
				case BrowserType.Edge:
					return "edge";
				case BrowserType.Firefox:
					return "firefox";
				case BrowserType.EdgeChromium:
					return "edgechromium";
				default:
					return "ie";
			}
		}

		private void MouseButtonDown(object oSender, MouseEventArgs evt)
		{
			if (evt.Button != MouseButtons.Left)
				return;
			if (!m_bPicBoxCapture)
				Capture = true;
			m_bDragging = true;
			m_oCurrent = null;
			ToggleUICues();
		}

		private void MMove(object oSender, MouseEventArgs evt)
		{
			if (!m_bDragging)
				return;
			Point pt = ((Control)oSender).PointToScreen(new Point(evt.X, evt.Y));
			if (m_oFindingElement != null)
				m_oFindingElement(this, pt.X, pt.Y);

			CElement oElem = FindElementAt(pt);
			if (oElem == null || oElem.Equals(m_oCurrent))
				return;
			RemoveOutline();
			m_oCurrent = oElem;
			if (m_oHighlightDeterminer == null || m_oHighlightDeterminer(this, oElem))
			{
				CElementHighligter.Highlight(oElem);
				m_bCurrentHighlighted = true;
			}
		}

		private void MouseButtonUp(object oSender, MouseEventArgs evt)
		{
			if (m_bDragging)
				EndDrag(((Control)oSender).PointToScreen(new Point(evt.X, evt.Y)));
		}

		/// <summary>
		/// Losing the mouse in the middle of a drag (to another window, or with the window that
		/// holds it hidden) ends the drag where the cursor is. It ends once the change that took
		/// the mouse is through, so a listener that hid its window meanwhile can show it again.
		/// </summary>
		private void OnCaptureChanged(object oSender, EventArgs e)
		{
			bool bHeld = m_bPicBoxCapture ? pictureBox1.Capture : Capture;
			if (m_bDragging && !bHeld)
				BeginInvoke(new MethodInvoker(EndDragAtCursor));
		}

		private void EndDragAtCursor()
		{
			if (m_bDragging)
				EndDrag(Cursor.Position);
		}

		/// <summary>
		/// A drop where no window is counts as a drop on the finder itself, which the listeners
		/// take for a search that found nothing.
		/// </summary>
		private void EndDrag(Point ptScreen)
		{
			CElement oFound = FindElementAt(ptScreen);
			if (oFound == null)
				oFound = new CWindowElement(Handle);
			TearDownFinder();
			ToggleUICues();
			if (m_oElementFoundListeners != null)
				m_oElementFoundListeners(oFound);
		}

		private void RemoveOutline()
		{
			if (m_bCurrentHighlighted)
			{
				// The outline is drawn in XOR mode: drawing it again takes it away.
				CElementHighligter.Highlight(m_oCurrent);
				m_bCurrentHighlighted = false;
			}
		}

		/// <summary>
		/// The element of the kind asked for at a screen point, or the window there when the
		/// point is not on such an element; null where no window is.
		/// </summary>
		private CElement FindElementAt(Point pt)
		{
			IntPtr hWnd = CWindowElementFinder.FindWindowAt(pt);
			if (hWnd == IntPtr.Zero)
				return null;
			if (m_nElementTypesToFind == ELEMENT_TYPES_HTML && Win32.User32.IsWindowIEServer(hWnd))
			{
				CElement oHtml = new CHTMLElementFinder(hWnd).FindElement(null, pt) as CElement;
				if (oHtml != null)
					return oHtml;
			}
			if (m_nElementTypesToFind == ELEMENT_TYPES_JAVA && CJAwtElement.IsAwtComponent(hWnd))
				return new CJAwtElement(hWnd);
			return new CWindowElement(hWnd);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (m_searchCursor != null)
					m_searchCursor.Dispose();
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCElemFinder));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox2
			// 
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.TabStop = false;
			// 
			// UCElemFinder
			// 
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.pictureBox2);
			this.Name = "UCElemFinder";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
