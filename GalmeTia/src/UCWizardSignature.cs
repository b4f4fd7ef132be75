/*
 * A Windows Forms user control that lets the user drag a search cursor from an icon onto another
 * window or web page element and turns the element under the mouse into XPath-style signature
 * strings. A left press on pictureBox1 captures the mouse and creates fresh drag data, MMove feeds
 * screen points to it and, for web signature types, to an HTML drag listener, and releasing the
 * button generates Sig, SigAccPt and SigWithTitle through CXPathGenDriver with the sites chosen by
 * TuneToSignatureType. Setting Sig raises SignatureChanged, and setting SigWithTitle shows the
 * title pulled from that signature in the read-only text box.
 */
using System;
using System.Text;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using XPathGenDriver;
using UIElementFinder.HTMLElementFinder;
using ElementFinder;

namespace GalmeTia
{
	public class UCWizardSignature : BasePaneSupport, IDragEventSender
	{
		/* There are 2 types of signatures: 1) Window element and 2) Web element.
		 * In addition, we could take something different from main one as an access point.
		 * So define various Signature types.
		 */
		public const string SIGNATURE_TYPE_NAME_WND_ELEMENT = "Window";
		public const string SIGNATURE_TYPE_NAME_WEB_ELEMENT = "Web element";
		public const string SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL = "HTMLElementWithDocumentUrl";
		public const string SIGNATURE_TYPE_NAME_WND_ACCESS_POINT = "exe";
		public const string SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT = "web";

		/// <summary>
		/// Defaults to the "exe" type, so both constructors tune to the Exe site with no additional
		/// access-point signature.
		/// </summary>
		private string signatureType = SIGNATURE_TYPE_NAME_WND_ACCESS_POINT;

		private System.ComponentModel.Container components;
		private CHTMLDragListener m_oHTMLDragListener;

		private CDragData m_oDragData;

		protected System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private bool m_AccessPoint;

		private Cursor m_searchCursor;

		protected System.Windows.Forms.PictureBox pictureBox2;
		protected System.Windows.Forms.TextBox textBoxSig;
		/// <summary>
		/// Cleared at the start of each drag and set at drop to the handle of the HTML element
		/// found by the listener.
		/// </summary>
		private IntPtr m_hIEServer = IntPtr.Zero;
		private Cursor m_originalCursor;
		/// <summary>
		/// Set only by the HTMLElementWithDocumentUrl tuning; no other type resets it to false.
		/// </summary>
		private bool m_bFindHtmlElement = false;

		private XPathGenDriver.CXPathGenDriver.ESites m_site = XPathGenDriver.CXPathGenDriver.ESites.NoSite;
		/// <summary>
		/// Site for the additional access-point signature; it is read only when
		/// m_bGenerateAddnlAccPtSig is true.
		/// </summary>
		private XPathGenDriver.CXPathGenDriver.ESites m_site2 = XPathGenDriver.CXPathGenDriver.ESites.Exe;
		private bool m_bGenerateAddnlAccPtSig = false;
		
		/// <summary>
		/// The three signature fields are never null, because their setters turn null into "".
		/// </summary>
		private string m_sSig = "";
		private string m_sSigAccessPoint = "";
		private string m_sSigWithTitle = "";
		/// <summary>
		/// The title setting applied to Sig; drops force title inclusion on temporarily for
		/// SigWithTitle and then restore this value.
		/// </summary>
		private bool includeTitle = true;

		public string SignatureType
		{
			get
			{
				return signatureType;
			}

			set
			{
				signatureType = value;
				// Re-tunes the sites immediately, so the new type takes effect from the next drop.
				TuneToSignatureType(signatureType);
			}
		}

		/// <summary>
		/// Compares the element's window handle with this control's handle and with the handles of
		/// its direct child controls; deeper descendants are not checked.
		/// </summary>
		public bool IsElementOfSender(CElement e)
		{
			IntPtr hWnd = e.GetHandle();

			if (Handle == hWnd)  // main window has brocken handle; possible reason LocalHook 
				return true;

			IEnumerator en = Controls.GetEnumerator();
			while (en.MoveNext())
			{
				Control c = (Control)en.Current;
				if ((c != null) && (c.Handle == hWnd))
					return true;
			}

			return false;
		}

		public void ReportHighlightingRectangle(Rectangle r)
		{
		}

		/// <summary>
		/// TuneToSignatureType only sets fields, so it can run before InitializeComponent. If
		/// searchw.cur cannot be loaded from the startup folder, the failure is logged and the
		/// control drags without swapping cursor or icons.
		/// </summary>
		public UCWizardSignature()
		{
			String sig = "";
			TuneToSignatureType(SignatureType);

			InitializeComponent();

			// Only a press on the icon starts a drag; moves and release arrive on the control
			// itself because MouseButtonDown captures the mouse.
			pictureBox1.MouseDown += new MouseEventHandler(MouseButtonDown);
			MouseUp += new MouseEventHandler(MouseButtonUp);
			MouseMove += new MouseEventHandler(MMove);

			m_oDragData = null;
			this.textBoxSig.Text = sig;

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
		/// Fills only the text box; Sig stays "" and SignatureChanged is not raised.
		/// </summary>
		public UCWizardSignature(string sig)
		{
			TuneToSignatureType(SignatureType);

			InitializeComponent();

			pictureBox1.MouseDown += new MouseEventHandler(MouseButtonDown);
			MouseUp += new MouseEventHandler(MouseButtonUp);
			MouseMove += new MouseEventHandler(MMove);

			m_oDragData = null;
			this.textBoxSig.Text = sig;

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
		/// A new drag object is made for every drag; MMove overwrites ShouldActOnElement on each
		/// move.
		/// </summary>
		private void CreateDragData()
		{
			m_oDragData = new UIElementFinder.WindowFinder.CWindowDD();
			m_oDragData.ShouldActOnElement = m_bFindHtmlElement;
		}

		private void ResetAllDragData()
		{
			m_hIEServer = IntPtr.Zero;
		}

		private void MouseButtonDown(object oSender, MouseEventArgs evt)
		{
			if (evt.Button != MouseButtons.Left)
				return;

			// Capture keeps move and release events coming here while the pointer is over other
			// windows.
			this.Capture = true;

			ResetAllDragData();
			CreateDragData();

			// Cursor and icon swap only when the cursor file loaded; MouseButtonUp restores them
			// under the same condition.
			if (m_searchCursor != null)
			{
				m_originalCursor = this.Cursor;
				this.Cursor = m_searchCursor;

				pictureBox1.Hide();
				pictureBox2.Show();

			}

		}

		private void MouseButtonUp(object oSender, MouseEventArgs evt)
		{
			
			// Null when no left press started a drag, so a stray release does nothing.
			if (m_oDragData == null)
				return;

			this.Capture = false;

			/*Release the Mouse Capture*/
			Win32.User32.ReleaseCapture();

			m_oDragData.DragFinish(this);
			CElement oElin = m_oDragData.GetElement();
			CXPathGenDriver oDrv = new CXPathGenDriver();
			oDrv.SetWVCInclusion(IncludeWinVisCheck);

			/*if the element is of type html ,the html Generator will be used and also the title of the window 
			 *will be put in the signature, as the signature is for the IE_Server class and this type of
			 *signature needs the window title ,we fool the XpathGenDriver by specifying signature of the  
			 *type WEB so that even with the title the signature is generated for IE_Server class.
			 */

			oDrv.SetTitleInclusion(IncludeTitle);
			// With an HTML listener Sig comes from the HTML element; otherwise window types use
			// the window element; a web element dropped outside a browser content window falls to
			// the last branch.
			if(m_oHTMLDragListener != null)
			{
				m_oHTMLDragListener.DragFinish(this);
				Sig = oDrv.GenXPathToElement(m_oHTMLDragListener.GetElement(), m_site);

				if (m_bGenerateAddnlAccPtSig)
				{
					// The access-point and titled signatures come from the window element, not
					// from the HTML element.
					SigAccPt = oDrv.GenXPathToElement(oElin, m_site2);

					oDrv.SetTitleInclusion(true);
					SigWithTitle = oDrv.GenXPathToElement(oElin, m_site);
					oDrv.SetTitleInclusion(includeTitle);
				}

				if (m_oHTMLDragListener.GetElement() != null)
					m_hIEServer = m_oHTMLDragListener.GetElement().GetHandle();

				// Dropping the listener makes the next drag start without one.
				m_oHTMLDragListener = null;
			} 
			else if (signatureType != SIGNATURE_TYPE_NAME_WEB_ELEMENT)
			{
				// Sig and SigWithTitle are always set here; SigAccPt only when the additional flag
				// is on.
				Sig = oDrv.GenXPathToElement(oElin, m_site);

				oDrv.SetTitleInclusion(true);
				SigWithTitle = oDrv.GenXPathToElement(oElin, m_site);
				oDrv.SetTitleInclusion(includeTitle);
				if (m_bGenerateAddnlAccPtSig)
				{
					SigAccPt = oDrv.GenXPathToElement(oElin, m_site2);
				}
			}
			else
			{
				string sIEServerClass;
				// If the element is not inside a browser page, no signature is set and the
				// previous values stay.
				sIEServerClass = oDrv.GenXPathToElement(oElin, m_site);
				//keep setting the signature right through the windows hierarchy probably as we might as well be dragging
				//over any any window which is not a part of the web page, so we need to make sure the signature is set
				//only once we are inside the web page.
				if(UCWizardSigCrosshair.IsChildOfIE(sIEServerClass))
				{
					Sig = sIEServerClass;
					if (m_bGenerateAddnlAccPtSig)
					{
						SigAccPt = oDrv.GenXPathToElement(oElin, m_site2);
						
						oDrv.SetTitleInclusion(true);
						SigWithTitle = oDrv.GenXPathToElement(oElin, m_site);
						
						oDrv.SetTitleInclusion(includeTitle);
					}
				}
			}

			if (signatureType == SIGNATURE_TYPE_NAME_WND_ELEMENT)
			{
				PromptForInvalidResult(oDrv);
			}
			

			// Clearing the drag data makes any later release without a new press return early.
			m_oDragData = null;
			if (m_searchCursor != null)
			{
				this.Cursor = m_originalCursor;
				pictureBox1.Show();
				pictureBox2.Hide();
			}

		}

		/// <summary>
		/// When m_AccessPoint is false and the driver reports Invalid, shows the resource message
		/// and clears every signature.
		/// </summary>
		private void PromptForInvalidResult(CXPathGenDriver oDrv)
		{
			if (!m_AccessPoint)
  			{
  				if(oDrv.ValidationResult == CXPathGenDriver.XPathValidationResult.Invalid)
  				{
  					OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_IncorrectSignatureMsg"),
  						ASResourceProvider.GetInstance().GetString("AS_RES_IncorrectSignatureTitle"));
  					ClearAllSigs();  //signature has invalid xpath, so not necessary to record it
  				}
  			}
		}

		/// <summary>
		/// Goes through the setters, so SignatureChanged fires and the text box empties.
		/// </summary>
		private void ClearAllSigs()
		{
			Sig = "";
			SigAccPt = "";
			SigWithTitle = "";
		}
		
		private string GetTitleFromXml(string strWithTitle)
		{
			if(strWithTitle == null)
				return "";
			string searchKeyFirst = "@title=\"";
			string searchKeyLast = "\" and @class_name=";
			
			int firstPos = strWithTitle.IndexOf(searchKeyFirst);
			int lastPos = strWithTitle.IndexOf(searchKeyLast);
			
			if(firstPos < 0 || lastPos < 0)
				return "";

			firstPos = firstPos + searchKeyFirst.Length;
			int titleLen = lastPos - firstPos;
			
			return strWithTitle.Substring(firstPos, titleLen);
		}

		private void MMove(object oSender, MouseEventArgs evt)
		{
			// Points are processed only while this control holds the capture set by
			// MouseButtonDown.
			if (!Capture)
				return;

			/* Get the point from screen */
			Point oPoint = new Point(evt.X, evt.Y);
			oPoint = PointToScreen(oPoint);

			if (m_oDragData == null)
				return;

			// For the web element type the drag data does not act on the element, leaving that to
			// the HTML listener.
			m_oDragData.ShouldActOnElement = signatureType != SIGNATURE_TYPE_NAME_WEB_ELEMENT;
			
			m_oDragData.OnDrag(this, oPoint);
			
			CElement oElin = m_oDragData.GetElement();

			if (oElin == null) 
				return;

			if (signatureType == SIGNATURE_TYPE_NAME_WEB_ELEMENT ||
				signatureType == SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL)
			{
				// The listener is replaced only when the hovered window changes: the old one is
				// finished and a new one is created if the new window is a browser content window.
				if (m_oDragData.HasElementChanged)
				{
					if (m_oHTMLDragListener != null)
					{
						m_oHTMLDragListener.DragFinish(this);
						m_oHTMLDragListener = null;
					}

					if (IsWindowIEServer(oElin.GetHandle()))
					{
						
						m_oHTMLDragListener = new CHTMLDragListener(oElin.GetHandle());
						m_oHTMLDragListener.ShouldActOnElement = true;
					}
				}

				if (m_oHTMLDragListener != null)
					m_oHTMLDragListener.OnDrag(this, oPoint);
			}
		}

		/// <summary>
		/// Reads up to 256 characters of the window class name and matches the Internet Explorer
		/// and Mozilla content window classes.
		/// </summary>
		private bool IsWindowIEServer(IntPtr hWnd)
		{
			StringBuilder sb = new StringBuilder(256);
			Win32.User32.GetClassName(hWnd, sb, sb.Capacity);
			return sb.ToString() == "Internet Explorer_Server" ||
				   sb.ToString() == "MozillaWindowClass" ||
				   sb.ToString() == "MozillaContentWindowClass";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the cursor loaded from file and the designer components.
			if( disposing )
			{
				if (m_searchCursor != null)
				{
					m_searchCursor.Dispose();
				}

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCWizardSignature));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.textBoxSig = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			// 
			// pictureBox2
			// 
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox2_Paint);
			// 
			// textBoxSig
			// 
			resources.ApplyResources(this.textBoxSig, "textBoxSig");
			this.textBoxSig.Name = "textBoxSig";
			this.textBoxSig.ReadOnly = true;
			// 
			// UCWizardSignature
			// 
			this.Controls.Add(this.textBoxSig);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.pictureBox2);
			this.Name = "UCWizardSignature";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void frmSignature_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			/*
			 *close this form the crosshair is closed 
			 **/ 
			FrmAccessStudio.GetInstance().Show();
		}
		
		public string Sig 
		{
			get{ return m_sSig; }
			set
			{
				// Raises SignatureChanged on every set, even when the value is unchanged or "".
				m_sSig = value == null ? "" : value;
				OnSignatureChanged(new System.EventArgs());
			}
		}
		
		public string SigAccPt 
		{
			get{ return m_sSigAccessPoint; }
			set{ m_sSigAccessPoint = value == null ? "" : value; }
		}
		
		public string SigWithTitle 
		{
			get{ return m_sSigWithTitle; }
			set
			{
				m_sSigWithTitle = value == null ? "" : value;
				// The text box shows only the title parsed from the signature, or "" when there is
				// none.
				textBoxSig.Text = GetTitleFromXml(value);
				textBoxSig.Refresh();
			}
		}
		
		/// <summary>
		/// Maps each signature type to a main site, an access-point site and the
		/// additional-signature flag; the access-point types leave m_site2 unchanged because their
		/// flag is false, and an unknown type only resets m_site to NoSite.
		/// </summary>
		private void TuneToSignatureType(string p_sSigType)
		{
			/* inits additional vars associated to the signature type */
			switch(p_sSigType) {
				case UCWizardSignature.SIGNATURE_TYPE_NAME_WND_ACCESS_POINT:
					m_site = XPathGenDriver.CXPathGenDriver.ESites.Exe;
					m_bGenerateAddnlAccPtSig = false;
					break;
				case UCWizardSignature.SIGNATURE_TYPE_NAME_WND_ELEMENT:
					m_site = XPathGenDriver.CXPathGenDriver.ESites.NoSite;
					m_site2 = XPathGenDriver.CXPathGenDriver.ESites.Exe;
					m_bGenerateAddnlAccPtSig = true;
					break;
				case UCWizardSignature.SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT:
					m_site = XPathGenDriver.CXPathGenDriver.ESites.WebPage;
					m_bGenerateAddnlAccPtSig = false;
					break;
				case UCWizardSignature.SIGNATURE_TYPE_NAME_WEB_ELEMENT:
					m_site = XPathGenDriver.CXPathGenDriver.ESites.NoSite;
					m_site2 = XPathGenDriver.CXPathGenDriver.ESites.WebPage;
					m_bGenerateAddnlAccPtSig = true;
					break;
				case UCWizardSignature.SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL:
					m_site = XPathGenDriver.CXPathGenDriver.ESites.HTMLElementWithDocumentUrl;
					m_site2 = XPathGenDriver.CXPathGenDriver.ESites.WebPage;
					m_bGenerateAddnlAccPtSig = true;
					m_bFindHtmlElement = true;
					break;
				default:
					m_site = XPathGenDriver.CXPathGenDriver.ESites.NoSite;
					break;
			}

		}

		public event EventHandler SignatureChanged;

		protected virtual void OnSignatureChanged(EventArgs e)
		{
			if( SignatureChanged != null )
			{
				SignatureChanged(this, e);
			}
		}

        private bool includeWinVisCheck = false;

        /// <summary>
        /// Passed to the driver with SetWVCInclusion at every drop.
        /// </summary>
        public bool IncludeWinVisCheck
        {
            get { return includeWinVisCheck; }
            set { includeWinVisCheck = value; }
        }

	     public bool IncludeTitle
        {
            get { return includeTitle; }
            set { includeTitle = value; }
        }

	     /// <summary>
	     /// When the control is disabled, draws a greyed copy of the image over the box; enabled
	     /// painting is left to the default.
	     /// </summary>
	     private void pictureBox2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
	     {
	     	if(!this.Enabled)
	     	{
	     		ControlPaint.DrawImageDisabled(e.Graphics, pictureBox2.Image, pictureBox2.ClientRectangle.X, pictureBox2.ClientRectangle.Y, this.BackColor);
	     	}
	     }

	     private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
	     {
	     	if(!this.Enabled)
	     	{
	     		ControlPaint.DrawImageDisabled(e.Graphics, pictureBox1.Image, pictureBox1.ClientRectangle.X, pictureBox1.ClientRectangle.Y, this.BackColor);
	     	}
	     }
	   
	}
}
