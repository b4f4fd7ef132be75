/*
 * A drag-to-pick control that turns whatever element the user releases the mouse over into XPath
 * signature strings. Pressing the left button on the picture box captures the mouse, creates
 * window drag data and swaps in the search cursor. Each move then passes a screen point to that
 * drag data and, for types that look for HTML elements, to an HTML listener built whenever the
 * hovered window is a browser content window. Releasing the button writes Signature,
 * TitleSignature and SiteSignature through CXPathGenDriver. The SignatureType setter decides the
 * site kinds and whether HTML is searched, and every Signature assignment raises SignatureChanged.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ElementFinder;
using UIElementFinder.HTMLElementFinder;
using LogUtils;
using Win32;
using XPathGenDriver;
using CElement=ElementFinder.CElement;
using CWindowDD=UIElementFinder.WindowFinder.CWindowDD;
using HelpProvider=System.Windows.Forms.HelpProvider;

#endregion

namespace GalmeTia {
  public class UCBaseSignature : BasePaneSupport, IDragEventSender {
    public const string SIGNATURE_TYPE_NAME_WND_ELEMENT = "Window";
    public const string SIGNATURE_TYPE_NAME_WEB_ELEMENT = "Web element";
    public const string SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL = "HTMLElementWithDocumentUrl";
    public const string SIGNATURE_TYPE_NAME_WND_ACCESS_POINT = "exe";
    public const string SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT = "web";
    public const string SIGNATURE_TYPES_WEB_ELEMENT_AND_SITE = "web element and site"; // extreme
    public const string SIGNATURE_TYPES_WND_ELEMENT_AND_SITE = "wnd element and site"; // extreme
    public const string SIGNATURE_TYPES_JAVA_WINDOW = "Java window";
    private string signature;
    private string siteSignature;
    /// <summary>
    /// Defaults to the executable access point type, but only the parameterless constructor applies
    /// it through TuneToSignatureType.
    /// </summary>
    private string signatureType = SIGNATURE_TYPE_NAME_WND_ACCESS_POINT;

    private string titleSignature;

    private Container components;
    private CHTMLDragListener m_oHTMLDragListener;
    private CDragData m_oDragData;
    protected PictureBox pictureBox1;
    private HelpProvider helpProvider1;
    private bool m_AccessPoint;
    /// <summary>
    /// Holds the handle of the HTML element found at the last release; each new press resets it to
    /// zero.
    /// </summary>
    private IntPtr m_hIEServer = IntPtr.Zero;
    private Cursor m_searchCursor;
    protected PictureBox pictureBox2;
    /// <summary>
    /// m_site is the site kind for Signature and TitleSignature; m_site2 is used only for
    /// SiteSignature, and only when extra access point signatures are on.
    /// </summary>
    private CXPathGenDriver.ESites m_site = CXPathGenDriver.ESites.NoSite;
    private CXPathGenDriver.ESites m_site2 = CXPathGenDriver.ESites.WebPage;
    private Cursor m_originalCursor;
    /// <summary>
    /// Set by TuneToSignatureType; when true, moves build an HTML listener over browser windows,
    /// and a release without one leaves all signatures unchanged.
    /// </summary>
    private bool m_bFindHtmlElement;
    private bool m_bGenerateAddnlAccPtSig;

    #region Constructors

    /// <summary>
    /// TuneToSignatureType runs before InitializeComponent, which is possible because it only sets
    /// fields. The empty Signature assignment raises SignatureChanged while nothing is subscribed
    /// yet.
    /// </summary>
    public UCBaseSignature() {
      var sig = "";
      TuneToSignatureType(SignatureType);
      InitializeComponent();
      pictureBox1.MouseDown += MouseButtonDown;
      MouseUp += MouseButtonUp;
      MouseMove += MMove;
      m_oDragData = null;
      Signature = sig;
      try {
        // The cursor file is loaded from the application folder. If loading fails, m_searchCursor
        // stays null and drags run without the cursor or picture swap.
        m_searchCursor = new Cursor(Application.StartupPath + "\\searchw.cur");
      }
      catch (Exception e) {
        Log.Write(Log.ll_high, "Cursor creation exception " + e.ToString());
      }
    }

    /// <summary>
    /// Unlike the parameterless constructor, this one skips TuneToSignatureType, so m_site stays
    /// NoSite and both flags stay false until SignatureType is set.
    /// </summary>
    public UCBaseSignature(string sig) {
      InitializeComponent();
      pictureBox1.MouseDown += MouseButtonDown;
      MouseUp += MouseButtonUp;
      MouseMove += MMove;
      m_oDragData = null;
      Signature = sig;
      try {
        m_searchCursor = new Cursor(Application.StartupPath + "\\searchw.cur");
      }
      catch (Exception e) {
        Log.Write(Log.ll_high, "Cursor creation exception " + e.ToString());
      }
    }

    #endregion

    public string Signature {
      get { return signature; }

      // Raises SignatureChanged on every assignment, even when the value is unchanged, so each
      // completed drag that writes Signature fires the event.
      set {
        signature = value;
        OnSignatureChanged(new EventArgs());
      }
    }
	
    public string SiteSignature {
      get { return siteSignature; }
      set { siteSignature = value; }
    }

    public string TitleSignature {
      get { return titleSignature; }
      set { titleSignature = value; }
    }

    public string SignatureType {
      get { return signatureType; }

      set {
        signatureType = value;
        TuneToSignatureType(signatureType);
      }
    }

    #region IDragEventSender Members

    /// <summary>
    /// Only the control's own handle and its direct children are compared, so elements in deeper
    /// nested controls count as not ours.
    /// </summary>
    public bool IsElementOfSender(CElement e) {
      IntPtr hwndElement = e.GetHandle();
      if (Handle == hwndElement) {
        return true;
      }
      foreach (Control ctrl in Controls) {
        if (ctrl != null && ctrl.Handle == hwndElement) {
          return true;
        }
      }
      // NOT our data
      return false;
    }

    public void ReportHighlightingRectangle(System.Drawing.Rectangle r) {
    }


    #endregion


    #region Windows.Forms DataBoundControl support

    private void CreateDragData() {
      m_oDragData = new CWindowDD();
      // This value is only a starting point, since MMove overwrites ShouldActOnElement on every
      // move.
      m_oDragData.ShouldActOnElement = m_bFindHtmlElement;
    }

    private void ResetAllDragData() {
      m_hIEServer = IntPtr.Zero;
    }

    private void MouseButtonDown(object oSender, MouseEventArgs evt) {
      if (evt.Button != MouseButtons.Left) {
        return;
      }
      // Capturing keeps move and release events coming to this control after the pointer leaves
      // it.
      Capture = true;
      ResetAllDragData();
      CreateDragData();

      if(m_searchCursor!=null)
      {
        m_originalCursor = Cursor;
        Cursor = m_searchCursor;
        pictureBox1.Hide();
        pictureBox2.Show();
      }
    }

    private void MouseButtonUp(object oSender, MouseEventArgs evt) {
      // A release with no left-button press before it finds no drag data and does nothing.
      if (m_oDragData == null) {
        return;
      }

      Capture = false;
      User32.ReleaseCapture();
      m_oDragData.DragFinish(this);

      CElement oElement = m_oDragData.GetElement();
      CXPathGenDriver oDrv = new CXPathGenDriver();

      // In the HTML path, Signature describes the HTML element while the title and site signatures
      // describe the window element under it.
      if (m_oHTMLDragListener != null) {
        m_oHTMLDragListener.DragFinish(this);
        Signature = oDrv.GenXPathToElement(m_oHTMLDragListener.GetElement(), m_site);
        if (m_bGenerateAddnlAccPtSig) {
          TitleSignature = oDrv.GenXPathToElement(oElement, m_site);
          SiteSignature = oDrv.GenXPathToElement(oElement, m_site2);
        }
        if (m_oHTMLDragListener.GetElement() != null)
          m_hIEServer = m_oHTMLDragListener.GetElement().GetHandle();
        m_oHTMLDragListener = null;
      }
      else {
        // For example, a "Web element" drag released over a non-browser window produces no
        // listener, so all three signatures stay as they were.
        if (!m_bFindHtmlElement) {
          Signature = oDrv.GenXPathToElement(oElement, m_site);
          TitleSignature = Signature;
          if (m_bGenerateAddnlAccPtSig) {
            SiteSignature = oDrv.GenXPathToElement(oElement, m_site2);
          }
        }
      }
      // The invalid-result prompt is shown only for the "Window" type.
      if (signatureType == SIGNATURE_TYPE_NAME_WND_ELEMENT)
        PromptForInvalidResult(oDrv);
      // Clearing the drag data makes a later stray release a no-op.
      m_oDragData = null;

      if(m_searchCursor!=null)
      {
        Cursor = m_originalCursor;
        pictureBox1.Show();
        pictureBox2.Hide();
      }
    }

    private void PromptForInvalidResult(CXPathGenDriver oDrv) {
      // Warns only when the control is not in access point mode and the driver marked the last
      // generated XPath as invalid.
      if (m_AccessPoint == false && oDrv.ValidationResult == CXPathGenDriver.XPathValidationResult.Invalid) {
        OKMessageBox.Show(
          ASResourceProvider.GetInstance().GetString("AS_RES_IncorrectSignatureMsg"),
          ASResourceProvider.GetInstance().GetString("AS_RES_IncorrectSignatureTitle"));
      }
    }

    private void MMove(object oSender, MouseEventArgs evt) {
      if (!Capture) {
        return;
      }

      var pointScreen = new Point(evt.X, evt.Y);
      // Event coordinates are relative to this control, so they are converted to screen
      // coordinates for the drag data.
      pointScreen = PointToScreen(pointScreen);

      if (m_oDragData == null) {
        return;
      }
    
      // With the "Web element" type, the window drag data tracks elements without acting on them;
      // every other type lets it act.
      m_oDragData.ShouldActOnElement = signatureType != SIGNATURE_TYPE_NAME_WEB_ELEMENT;
      m_oDragData.OnDrag(this, pointScreen);

      CElement oElement = m_oDragData.GetElement();
      if (oElement == null) {
        return;
      }

      if (m_bFindHtmlElement) {
        // The listener is rebuilt only when the hovered element changes, and the old one is
        // finished first so that only one listener is active at a time.
        if (m_oDragData.HasElementChanged) {
          if (m_oHTMLDragListener != null) {
            m_oHTMLDragListener.DragFinish(this);
            m_oHTMLDragListener = null;
          }

          // A Win32 class name match marks a window as a browser content window, either IE's
          // server window or one of two Mozilla classes.
          if (IsWindowIEServer(oElement.GetHandle())) {
            m_oHTMLDragListener = new CHTMLDragListener(oElement.GetHandle());
            m_oHTMLDragListener.ShouldActOnElement = true; // explicit here
          }
        }
        if (m_oHTMLDragListener != null) {
          m_oHTMLDragListener.OnDrag(this, pointScreen);
        }
      }
    }


    /// <summary>
    /// Returns true when no drag is in progress; otherwise returns whether the drag data is
    /// something other than an HTML listener.
    /// </summary>
    private bool ShouldChangeHandleText() {
      if (m_oDragData == null) {
        return true;
      }
      return !((object)m_oDragData is CHTMLDragListener);
    }

    private bool IsWindowIEServer(IntPtr hWnd) {
      // The class name is read into a 256-character buffer, which is long enough for the three
      // names compared.
      var sb = new StringBuilder(256);
      User32.GetClassName(hWnd, sb, sb.Capacity);
      return sb.ToString() == "Internet Explorer_Server" || sb.ToString() == "MozillaWindowClass"
             || sb.ToString() == "MozillaContentWindowClass";
    }

    #endregion

    #region Dispose	

    protected override void Dispose(bool disposing) {
      if (disposing) {
        // The search cursor is not part of the components container, so it is disposed here
        // separately.
        if (m_searchCursor != null) {
          m_searchCursor.Dispose();
        }
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Designer runtime variables and methods

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCBaseSignature));
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.helpProvider1 = new System.Windows.Forms.HelpProvider();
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
      // UCBaseSignature
      // 
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.pictureBox2);
      this.Name = "UCBaseSignature";
      resources.ApplyResources(this, "$this");
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private void frmSignature_Closing(object sender, CancelEventArgs e) {
      // When the form closes, the main application form is brought back into view.
      FrmAccessStudio.GetInstance().Show();
    }
    
    private void TuneToSignatureType(string p_sSigType) {
      // Both flags are reset before the switch, so a type that does not set them never inherits
      // them from the previous type.
      m_bFindHtmlElement = false;
      m_bGenerateAddnlAccPtSig = false;
      switch (p_sSigType) {
        case SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT:
          m_site = CXPathGenDriver.ESites.WebPage;
          break;
        case SIGNATURE_TYPE_NAME_WEB_ELEMENT:
          m_site = CXPathGenDriver.ESites.NoSite;
          m_bFindHtmlElement = true;
          break;
        case SIGNATURE_TYPE_NAME_WND_ACCESS_POINT:
          m_site = CXPathGenDriver.ESites.Exe;
          break;
        case SIGNATURE_TYPE_NAME_WND_ELEMENT:
          m_site = CXPathGenDriver.ESites.NoSite;
          break;
        case SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL:
          m_site = CXPathGenDriver.ESites.HTMLElementWithDocumentUrl;
          m_bFindHtmlElement = true;
          break;
        // Example: "web element and site" searches HTML, writes Signature with NoSite, and also
        // writes TitleSignature with NoSite and SiteSignature with WebPage from the window
        // element.
        case SIGNATURE_TYPES_WEB_ELEMENT_AND_SITE:
          m_bFindHtmlElement = true;
          m_bGenerateAddnlAccPtSig = true;
          m_site = CXPathGenDriver.ESites.NoSite;
          m_site2 = CXPathGenDriver.ESites.WebPage; // as it changes after changing point element
          break;
        // This type sets no flags, so it behaves the same as the plain "Window" type.
        case SIGNATURE_TYPES_WND_ELEMENT_AND_SITE:
          m_site = CXPathGenDriver.ESites.NoSite;
          break;
        // Unknown type names fall back to NoSite with both flags off.
        default:
          m_site = CXPathGenDriver.ESites.NoSite;
          break;
      }
    }

    public event EventHandler SignatureChanged;//a user control should implement this

    protected virtual void OnSignatureChanged(EventArgs e) {
      if (SignatureChanged != null) {
        SignatureChanged(this, e);
      }
    }

    /// <summary>
    /// Forwards text changes as SignatureChanged without updating the signature field.
    /// </summary>
    private void textBoxSig_TextChanged(object sender, EventArgs e) {
      OnSignatureChanged(e);
    }
  }
}
