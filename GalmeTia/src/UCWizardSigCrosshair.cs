/*
 * A crosshair control for a signature wizard: the user presses the left button on the crosshair
 * icon, drags over any window or web page, and on release the element under the cursor becomes an
 * XPath-style signature in Sig, with SigAccPt, SigWithTitle and SigScreen filled as well for the
 * "plus" kinds. The SignatureType setter runs TuneToSignatureType, which picks the generator sites
 * and flags that MouseButtonDown, MMove and MouseButtonUp read during a drag. MMove also follows
 * web elements through a separate HTML listener, which replaces the window element as the source
 * of Sig when one exists at release. WindowTitle and ElementText rewrite title terms inside the
 * stored paths, and ShowEditorPopup lets the user type the signature instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ElementFinder;
using UIElementFinder.HTMLElementFinder;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for UCWizardSigCrosshair.
	/// </summary>
	public class UCWizardSigCrosshair : BasePaneSupport, IDragEventSender
	{
		public const string SIGNATURE_TYPE_NAME_WND_ELEMENT = "Window";
		public const string SIGNATURE_TYPE_NAME_WEB_ELEMENT = "Web element";
		public const string SIGNATURE_TYPE_NAME_WND_ELEMENT_PLUS = "Window plus";
		public const string SIGNATURE_TYPE_NAME_WEB_ELEMENT_PLUS = "Web element plus";
		public const string SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL = "HTMLElementWithDocumentUrl";
		public const string SIGNATURE_TYPE_NAME_WND_ACCESS_POINT = "exe";
		public const string SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT = "web";

		/// <summary>
		/// Setting this re-runs TuneToSignatureType; set it before a drag starts, since the drag
		/// handlers read the sites and flags it chooses.
		/// </summary>
		public string SignatureType {
			get {
				return signatureType;
			}
			set {
				signatureType = value;
				TuneToSignatureType( signatureType );
			}
		}

		/// <summary>
		/// m_site is the generator site for Sig and SigWithTitle; m_site2 is used only for SigAccPt
		/// and is changed only by the two "plus" kinds, so other kinds leave it as it was.
		/// </summary>
		private XPathGenDriver.CXPathGenDriver.ESites	m_site = XPathGenDriver.CXPathGenDriver.ESites.NoSite;
		private XPathGenDriver.CXPathGenDriver.ESites	m_site2 = XPathGenDriver.CXPathGenDriver.ESites.Exe;
		IntPtr m_hIEServer = IntPtr.Zero;

		private string signatureType = SIGNATURE_TYPE_NAME_WND_ELEMENT;

		private bool m_bGenerateAddnlAccPtSig = true;

		private System.ComponentModel.Container components;
		protected System.Windows.Forms.PictureBox pictureBox1;
		protected System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private bool m_bFindHtmlElement;
		private bool m_AccessPoint;

		public UCWizardSigCrosshair()
		{
			// Runs before InitializeComponent on the default "Window" kind, giving NoSite and no
			// extra signatures until SignatureType is set.
			TuneToSignatureType( SignatureType );
			InitializeComponent();

			pictureBox1.MouseDown += new MouseEventHandler(MouseButtonDown);
			this.MouseUp += new MouseEventHandler(MouseButtonUp);
			this.MouseMove += new MouseEventHandler(MMove);

			m_oDragData = null;

			Sig = "";
			SigAccPt = "";
			SigWithTitle = "";
			SigScreen = "";

			// If the cursor file cannot be loaded, m_searchCursor stays null and the drag still
			// works, only without the icon and cursor swap.
			try
			{
				m_searchCursor = new Cursor(System.Windows.Forms.Application.StartupPath + "\\searchw.cur" );
			}
			catch(Exception e)
			{
				LogUtils.Log.Write( LogUtils.Log.ll_high, "Cursor creation exception " + e.ToString() );
			}
			
		}

		private void CreateDragData()
		{
			m_oDragData = new UIElementFinder.WindowFinder.CWindowDD();
			m_oDragData.ShouldActOnElement = m_bFindHtmlElement;
		}

		private void ResetAllDragData()
		{
			m_hIEServer = IntPtr.Zero;
		}

		/// <summary>
		/// Only a left press starts a drag; otherwise m_oDragData stays null and MouseButtonUp
		/// returns at once.
		/// </summary>
		private void MouseButtonDown(object oSender, MouseEventArgs evt)
		{
			if ( evt.Button != MouseButtons.Left )
			{
				return;
			}

			// Mouse capture keeps MouseMove and MouseUp coming to this control while the pointer
			// is over other windows.
			this.Capture = true;

			ResetAllDragData();

			// A new drag-data object per drag, so nothing found in an earlier drag carries over.
			CreateDragData();

			if ( m_searchCursor != null )
			{
				m_originalCursor = this.Cursor;
				this.Cursor = m_searchCursor;
				pictureBox1.Hide();
				pictureBox2.Show();
			}

		}

		/// <summary>
		/// Builds all signatures from what the drag found. If an HTML listener exists, Sig comes
		/// from the web element and the other three from the window element; for window kinds
		/// everything comes from the window element; for web kinds without a listener the path is
		/// kept only when it passes through a browser content window, otherwise the signatures are
		/// left as they were.
		/// </summary>
		private void MouseButtonUp(object oSender, MouseEventArgs evt)
		{
			if ( m_oDragData == null ) 
			{
				return;
			}
			this.Capture = false;

			// Capture is released both through the control and through the Win32 call, so the
			// pointer is free even if the two disagree.
			Win32.User32.ReleaseCapture();

			m_oDragData.DragFinish( this );

			ElementFinder.CElement oElement = m_oDragData.GetElement();

			XPathGenDriver.CXPathGenDriver oXPathGen = new XPathGenDriver.CXPathGenDriver();
			oXPathGen.SetWVCInclusion( IncludeWinVisCheck );
			// IncludeTitle and IncludeWinVisCheck are read fresh on each release, so changing them
			// affects only the next drag.
			oXPathGen.SetTitleInclusion( IncludeTitle );

			if ( m_oHTMLDragListener != null )
			{
				m_oHTMLDragListener.DragFinish( this );
				Sig = oXPathGen.GenXPathToElement( m_oHTMLDragListener.GetElement(), m_site );

				if ( m_bGenerateAddnlAccPtSig == true )
				{
					SigAccPt = oXPathGen.GenXPathToElement( oElement, m_site2 );
					// Title inclusion is forced on just for SigWithTitle and set back right after,
					// so the following generator calls follow IncludeTitle again.
					oXPathGen.SetTitleInclusion( true );
					SigWithTitle = oXPathGen.GenXPathToElement( oElement, m_site );
					oXPathGen.SetTitleInclusion( IncludeTitle );
					SigScreen = Sig;
				}

				if ( m_oHTMLDragListener.GetElement() != null )
				{
					m_hIEServer = m_oHTMLDragListener.GetElement().GetHandle();
				}

				// Dropped so the next drag starts without an HTML listener.
				m_oHTMLDragListener = null;

			}
			else if ( signatureType != SIGNATURE_TYPE_NAME_WEB_ELEMENT
					&& signatureType != SIGNATURE_TYPE_NAME_WEB_ELEMENT_PLUS )
			{
				Sig = oXPathGen.GenXPathToElement( oElement, m_site );

				// fill all other entities
				if ( m_bGenerateAddnlAccPtSig == true )
				{
					SigAccPt = oXPathGen.GenXPathToElement( oElement, m_site2 );
					oXPathGen.SetTitleInclusion( true );
					SigWithTitle = oXPathGen.GenXPathToRootWindow( oElement );
					oXPathGen.SetTitleInclusion( IncludeTitle );
					SigScreen = SigWithTitle;
				}
			}
			else
			{
				string sIEPartialSig = oXPathGen.GenXPathToElement( oElement, m_site );

				// A web kind whose element is not inside a browser content window leaves Sig and
				// the others untouched.
				if ( IsChildOfIE( sIEPartialSig ) == true )
				{
					Sig = sIEPartialSig;

					// fill all other entities
					if ( m_bGenerateAddnlAccPtSig == true )
					{
						SigAccPt = oXPathGen.GenXPathToElement( oElement, m_site2 );
						oXPathGen.SetTitleInclusion( true );
						SigWithTitle = oXPathGen.GenXPathToRootWindow( oElement );
						oXPathGen.SetTitleInclusion( includeTitle );
						SigScreen = oXPathGen.GenXPathToRootWindow( oElement );
					}
				}
			}

			
			// Only the two window kinds are checked for a path that matches more than one element.
			if (	signatureType == SIGNATURE_TYPE_NAME_WND_ELEMENT
				||	signatureType == SIGNATURE_TYPE_NAME_WND_ELEMENT_PLUS )
			{
				// notify of invalid signature
				PromptForInvalidResult( oXPathGen );
			}

			// Handlers get a final notification with null arguments after any Sig-setter
			// notifications above; they must not rely on e being non-null.
			OnSignatureChanged( null );
			m_oDragData = null;

			if ( m_searchCursor != null )
			{
				this.Cursor = m_originalCursor;
				pictureBox1.Show();
				pictureBox2.Hide();
			}


		}

		/// <summary>
		/// Matches on a step under the IE server window or the Mozilla window class, followed by a
		/// further child window step; null gives false.
		/// </summary>
		public static bool IsChildOfIE( string p_sXPathSig )
		{
			return (p_sXPathSig != null) && 
				(	p_sXPathSig.Contains( "/child::wnd[@class_name=\"Internet Explorer_Server\"]/child::wnd" )
				||	p_sXPathSig.Contains( "/child::wnd[@class_name=\"MozillaWindowClass\"]/child::wnd" ) );
		}

		private void PromptForInvalidResult( XPathGenDriver.CXPathGenDriver oDrv )
		{
			if ( m_AccessPoint == false )
			{
				// A path that selects more than one element shows a message and clears all four
				// signatures, raising SignatureChanged once through Sig.
				if ( (int)oDrv.ValidationResult == (int)XPathGenDriver.CXPathGenDriver.XPathValidationResult.SelectsMoreThanOne )
				{
					OKMessageBox.Show( ASResourceProvider.GetInstance().GetString( "AS_RES_IncorrectSignatureMsg" ),
									   ASResourceProvider.GetInstance().GetString( "AS_RES_IncorrectSignatureTitle" )
									 );

					ClearAllSigs();
				}
			}
		}

		private void ClearAllSigs()
		{
			Sig="";
			SigAccPt="";
			SigWithTitle="";
			SigScreen="";
		}

		/// <summary>
		/// Setting it writes the title into the top window's step of Sig and SigWithTitle (an
		/// empty title takes it out); SignatureChanged follows.
		/// </summary>
		public string WindowTitle
		{
			get
			{
				return GetTitleFromXml( SigWithTitle );
			}
			set
			{
				// The field is written directly so only the Sig assignment below raises
				// SignatureChanged, once. Step 0 is the first '/'-started step, the top window.
				m_sSigWithTitle = SetStepTitle( m_sSigWithTitle, 0, value );
				Sig = SetStepTitle( m_sSig, 0, value );
			}
		}

		/// <summary>
		/// The text of the element the signature ends on: the title of Sig's last step when the
		/// signature goes below the top window, otherwise "". Setting it writes the title into that
		/// step (an empty text takes it out); SignatureChanged follows.
		/// </summary>
		public string ElementText
		{
			get
			{
				// Example: `/wnd[@title="App"]/wnd[@title="OK"]` gives two step starts, so the
				// text is "OK"; a one-step path has no element below the top window and gives "".
				List<int> lstSteps = GetStepStarts( m_sSig );
				if ( lstSteps.Count < 2 )
				{
					return "";
				}
				Match m = Regex.Match(
					m_sSig.Substring( lstSteps[lstSteps.Count - 1] ), "@title=\"([^\"]*)\"" );
				return m.Success ? m.Groups[1].Value : "";
			}
			set
			{
				// A path with fewer than two steps is left unchanged and raises no event.
				int nSteps = GetStepStarts( m_sSig ).Count;
				if ( nSteps < 2 )
				{
					return;
				}
				Sig = SetStepTitle( m_sSig, nSteps - 1, value );
			}
		}

		/// <summary>
		/// Where each step of a path starts: at a '/' outside quotes and predicates.
		/// </summary>
		private static List<int> GetStepStarts( string strXPath )
		{
			// Example: in `/wnd[@title="a/b"]/child::wnd` the starts are 0 and 18; the '/' at 14
			// is inside quotes and is skipped. Brackets inside quotes do not change the depth.
			List<int> lstStarts = new List<int>();
			bool bInQuote = false;
			int nDepth = 0;
			for ( int i = 0; i < strXPath.Length; i++ )
			{
				char c = strXPath[i];
				if ( c == '"' )
					bInQuote = !bInQuote;
				else if ( !bInQuote && c == '[' )
					nDepth++;
				else if ( !bInQuote && c == ']' )
					nDepth--;
				else if ( !bInQuote && nDepth == 0 && c == '/' )
					lstStarts.Add( i );
			}
			return lstStarts;
		}

		/// <summary>
		/// The path with step nStep's title term replaced: the new one goes first among the
		/// step's predicates, as the generator writes it. A path without that step is returned as
		/// it is.
		/// </summary>
		private static string SetStepTitle( string strXPath, int nStep, string strTitle )
		{
			// A step index past the end returns the path unchanged.
			List<int> lstStarts = GetStepStarts( strXPath );
			if ( nStep >= lstStarts.Count )
			{
				return strXPath;
			}
			int nStart = lstStarts[nStep];
			// The step runs to the next step start, or to the end of the path for the last step.
			int nEnd = nStep + 1 < lstStarts.Count ? lstStarts[nStep + 1] : strXPath.Length;
			string strStep = strXPath.Substring( nStart, nEnd - nStart );

			int nOpen = strStep.IndexOf( '[' );
			string strHead = nOpen < 0 ? strStep : strStep.Substring( 0, nOpen );
			List<string> lstTerms = new List<string>();
			if ( nOpen >= 0 )
			{
				// The text between the step's first '[' and its last ']' is split into " and "
				// terms.
				string strTerms = strStep.Substring( nOpen + 1, strStep.LastIndexOf( ']' ) - nOpen - 1 );
				// The lookahead needs an even number of quotes after the " and ", so an " and "
				// inside a quoted value does not split the term.
				foreach ( string strTerm in Regex.Split( strTerms, " and (?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)" ) )
				{
					// Every existing title term is removed, so a step ends with at most one.
					if ( strTerm.Length > 0 && !strTerm.StartsWith( "@title=" ) )
						lstTerms.Add( strTerm );
				}
			}
			if ( !string.IsNullOrEmpty( strTitle ) )
			{
				// Example: `/wnd[@title="old" and @id="3"]` with "new" becomes `/wnd[@title="new"
				// and @id="3"]`; with "" it becomes `/wnd[@id="3"]`, and a step left with no terms
				// loses its brackets.
				lstTerms.Insert( 0, "@title=\"" + strTitle + "\"" );
			}
			string strNewStep = lstTerms.Count == 0 ? strHead : strHead + "[" + string.Join( " and ", lstTerms.ToArray() ) + "]";
			return strXPath.Substring( 0, nStart ) + strNewStep + strXPath.Substring( nEnd );
		}
		private string GetTitleFromXml( string strWithTitle )
		{
			if ( strWithTitle == null )
			{
				return "";
			}
			const string	titleTok = "@title=\"";
			const string	classTok = "\" and @class_name=";

			int	titleTokIndex = strWithTitle.IndexOf( titleTok );
			int	classTokIndex = strWithTitle.IndexOf( classTok );
			if ( ( titleTokIndex < 0 ) || (classTokIndex < 0 ) )
			{
				return "";
			}
			titleTokIndex += titleTok.Length;
			int	titleLen = classTokIndex - titleTokIndex;
			
			return strWithTitle.Substring( titleTokIndex, titleLen );
		}

		private void MMove(object oSender, MouseEventArgs evt)
		{
			// Moves only count while a drag holds capture; the point is converted to screen
			// coordinates because the drag data looks up elements on the whole screen.
			if ( Capture == false )
			{
				return;
			}

			Point	oPoint = new Point( evt.X, evt.Y );
			oPoint = PointToScreen( oPoint );

			if ( m_oDragData == null )
			{
				return;
			}

			// html element provider must know whther it's called for html or page signature
			m_oDragData.ShouldActOnElement = !(	signatureType == SIGNATURE_TYPE_NAME_WEB_ELEMENT 
												||	signatureType == SIGNATURE_TYPE_NAME_WEB_ELEMENT_PLUS );

			m_oDragData.OnDrag( this, oPoint );

			ElementFinder.CElement oElement = m_oDragData.GetElement();
			if ( oElement == null )
			{
				return;
			}

			// Web kinds and the document-URL kind follow the HTML element under the cursor through
			// a second listener.
			if (	signatureType == SIGNATURE_TYPE_NAME_WEB_ELEMENT_PLUS 
				||	signatureType == SIGNATURE_TYPE_NAME_WEB_ELEMENT 
				||	signatureType == SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL )
			{
				// check whether we need to allocate another html element list
				if ( m_oDragData.HasElementChanged == true )
				{
					// tell old one to leave
					if ( m_oHTMLDragListener != null )
					{
						m_oHTMLDragListener.DragFinish( this );
						m_oHTMLDragListener = null;	// This will trigger the beginning of the new html registration process
					}
					if ( Win32.User32.IsWindowIEServer( oElement.GetHandle() ) == true )
					{
						m_oHTMLDragListener = new CHTMLDragListener( oElement.GetHandle() );
						m_oHTMLDragListener.ShouldActOnElement = true;
					}
				}

				if ( m_oHTMLDragListener != null )
				{
					m_oHTMLDragListener.OnDrag( this, oPoint );
				}
			}
			
		}

		/// <summary>
		/// True when the element's handle is this control or one of its direct child controls;
		/// nested children are not checked.
		/// </summary>
		public bool IsElementOfSender( CElement e )
		{
			IntPtr	hEHandle = e.GetHandle();
			
			if ( this.Handle == hEHandle )
			{
				return true;
			}

			System.Collections.IEnumerator oEnum = this.Controls.GetEnumerator();
			while ( oEnum.MoveNext() )
			{
				System.Windows.Forms.Control oControl = (System.Windows.Forms.Control)oEnum.Current;
				if ( oControl == null )
				{
					continue;
				}

				if ( oControl.Handle == hEHandle )
				{
					return true;
				}
			}

			return false;
		}

		public void ReportHighlightingRectangle( Rectangle r)
		{
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The search cursor was created from a file in the constructor and is owned by
				// this control, so it is disposed here.
				if ( m_searchCursor != null )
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCWizardSigCrosshair));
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
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			// 
			// pictureBox2
			// 
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox2_Paint);
			// 
			// UCWizardSigCrosshair
			// 
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.pictureBox2);
			this.Name = "UCWizardSigCrosshair";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	// signature provider
		private string m_sSig = "";
		private string m_sSigAccessPoint = "";
		private string m_sSigWithTitle = "";
		private string m_sSigScreen = "";

		/// <summary>
		/// Null is stored as "". Every set raises SignatureChanged, even when the value is
		/// unchanged; the other three signature setters raise nothing.
		/// </summary>
		public string Sig
		{
			get
			{
				return m_sSig;
			}
			set
			{
				if ( value == null )
				{
					m_sSig = "";
				}
				else
				{
					m_sSig = value;
				}
				OnSignatureChanged( new EventArgs() );
			}
		}

		public string SigAccPt
		{
			get
			{
				return m_sSigAccessPoint;
			}
			set
			{
				if ( value == null )
				{
					m_sSigAccessPoint = "";
				}
				else
				{
					m_sSigAccessPoint = value;
				}
			}
		}

		public string SigWithTitle
		{
			get
			{
				return m_sSigWithTitle;
			}
			set
			{
				if ( value == null )
				{
					m_sSigWithTitle = "";
				}
				else
				{
					m_sSigWithTitle = value;
				}
			}
		}

		public string SigScreen
		{
			get
			{
				return m_sSigScreen;
			}
			set
			{
				if ( value == null )
				{
					m_sSigScreen = "";
				}
				else
				{
					m_sSigScreen = value;
				}
			}
		}

		/// <summary>
		/// m_bFindHtmlElement is cleared on every call and set only for the document-URL kind. An
		/// unknown kind sets only m_site to NoSite, keeping the previous extra-signature flag and
		/// m_site2.
		/// </summary>
		private void TuneToSignatureType( string p_sSigType )
		{
			m_bFindHtmlElement = false;

			switch( p_sSigType )
			{
				case SIGNATURE_TYPE_NAME_WEB_ELEMENT_PLUS:
					m_site = XPathGenDriver.CXPathGenDriver.ESites.NoSite;
					m_site2 = XPathGenDriver.CXPathGenDriver.ESites.WebPage;
					m_bGenerateAddnlAccPtSig = true;
					break;
				case SIGNATURE_TYPE_NAME_WND_ELEMENT_PLUS:
					m_site = XPathGenDriver.CXPathGenDriver.ESites.NoSite;
					m_site2 = XPathGenDriver.CXPathGenDriver.ESites.Exe;
					m_bGenerateAddnlAccPtSig = true;
					break;

				case SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT:
					m_site = XPathGenDriver.CXPathGenDriver.ESites.WebPage;
					m_bGenerateAddnlAccPtSig = false;
					break;
				case SIGNATURE_TYPE_NAME_WEB_ELEMENT:
					m_site = XPathGenDriver.CXPathGenDriver.ESites.NoSite;
					m_bGenerateAddnlAccPtSig = false;
					break;
				case SIGNATURE_TYPE_NAME_WND_ACCESS_POINT:
					m_site = XPathGenDriver.CXPathGenDriver.ESites.Exe;
					m_bGenerateAddnlAccPtSig = false;
					break;
				case SIGNATURE_TYPE_NAME_WND_ELEMENT:
					m_site = XPathGenDriver.CXPathGenDriver.ESites.NoSite;
					m_bGenerateAddnlAccPtSig = false;
					break;
				case SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL:
					m_site = XPathGenDriver.CXPathGenDriver.ESites.HTMLElementWithDocumentUrl;
					m_bGenerateAddnlAccPtSig = false;
					m_bFindHtmlElement = true;
					break;
				default:
					m_site = XPathGenDriver.CXPathGenDriver.ESites.NoSite;
					break;
			}
		}

		public event System.EventHandler SignatureChanged;

		// Invoke the SignatureChanged event
		protected virtual void OnSignatureChanged( EventArgs e )
		{
			if ( SignatureChanged != null )
			{
				SignatureChanged( this,e );
			}
		}

		/// <summary>
		/// The SignatureChanged arguments when the signature was typed in the editor popup rather
		/// than taken with the crosshair.
		/// </summary>
		public class SigChangedEventArgs : EventArgs
		{
			private bool m_bIsAdvEdited;

			public SigChangedEventArgs( bool bIsAdvEdited )
			{
				m_bIsAdvEdited = bIsAdvEdited;
			}

			public bool IsAdvEdited
			{
				get
				{
					return m_bIsAdvEdited;
				}
			}
		}

		private UCSigEditPopup m_oSigEditor;

		/// <summary>
		/// Opens the popup in which the user types or edits the signature, pointing at this
		/// control. The form is disabled until the popup closes with OK or Cancel; OK makes the
		/// typed text the signature.
		/// </summary>
		public void ShowEditorPopup()
		{
			Form oParent = this.ParentForm;
			// The popup is created once and reused, so its handlers are attached once and Sig is
			// taken at creation; DisplaySig below refreshes it on each show.
			if ( m_oSigEditor == null )
			{
				m_oSigEditor = new UCSigEditPopup( Sig );
				m_oSigEditor.HighlightClick += new UCSigEditPopup.DelegeteHighlight( HighlightElementWithSig );
				m_oSigEditor.OkClick += new UCSigEditPopup.DelegateOnOk( OnEditorOk );
				m_oSigEditor.CancelClick += new UCSigEditPopup.DelegateOnCancel( OnEditorCancel );
			}
			// The balloon tip is the control's centre in the parent form's client coordinates.
			// Example: centre at screen (500,300) with the form's client origin at (200,100) gives
			// (300,200).
			Point ptTip = this.PointToScreen( new Point( Width / 2, Height / 2 ) );
			if ( oParent != null )
			{
				Point ptOrigin = oParent.PointToScreen( Point.Empty );
				ptTip.Offset( -ptOrigin.X, -ptOrigin.Y );
			}
			m_oSigEditor.setBalloonPosition( oParent, ptTip );
			m_oSigEditor.DisplaySig = Sig;
			// Mono disables every open form, shown or not, when a dialog opens; the popup kept
			// from an earlier run of the wizard must take input again
			m_oSigEditor.Enabled = true;
			m_oSigEditor.Show();
			if ( oParent != null )
			{
				// The form stays disabled until OnEditorOk or OnEditorCancel calls
				// EnableParentForm.
				oParent.Enabled = false;
			}
			m_oSigEditor.Appear();
		}

		/// <summary>
		/// Highlights what the signature selects, as the signature dialog does for the kind of
		/// element this control is set to.
		/// </summary>
		public void HighlightElementWithSig( string strSig )
		{
			string strImage = "";
			// StartsWith covers both "Web element" and "Web element plus".
			if ( signatureType.StartsWith( SIGNATURE_TYPE_NAME_WEB_ELEMENT ) || signatureType == SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL )
			{
				Signatures.FindAndHighlightWebElement( strSig, ref strImage );
			}
			else if ( signatureType == UCBaseSignature.SIGNATURE_TYPES_JAVA_WINDOW )
			{
				Signatures.FindAndHighlightJavaElement( m_oSigEditor, strSig );
			}
			else
			{
				Signatures.FindAndHighlightElement( m_oSigEditor, strSig, ref strImage );
			}
		}

		private void OnEditorOk( string strSig )
		{
			EnableParentForm();
			// Written to the field, bypassing the Sig setter, so SignatureChanged fires once and
			// carries SigChangedEventArgs(true). SigAccPt, SigWithTitle and SigScreen keep their
			// values from the last drag.
			m_sSig = strSig == null ? "" : strSig;
			OnSignatureChanged( new SigChangedEventArgs( true ) );
		}

		private void OnEditorCancel( string strSig )
		{
			EnableParentForm();
		}

		private void EnableParentForm()
		{
			if ( this.ParentForm != null )
			{
				this.ParentForm.Enabled = true;
			}
		}

		/// <summary>
		/// Raises SignatureChanged once, through Sig.
		/// </summary>
		public void ClearSigs()
		{
			Sig = "";
			SigWithTitle = "";
			SigScreen = "";
			SigAccPt = "";
		}

		private bool includeWinVisCheck = false;

		public bool IncludeWinVisCheck
		{
			get
			{
				return includeWinVisCheck;
			}
			set
			{
				includeWinVisCheck = value;
			}
		}

		private bool includeTitle = true;

		public bool IncludeTitle
		{
			get
			{
				return includeTitle;
			}
			set
			{
				includeTitle = value;
			}
		}

		private System.Windows.Forms.Cursor m_searchCursor;
		private System.Windows.Forms.Cursor m_originalCursor;
		
		private ElementFinder.CDragData m_oDragData;
		private CHTMLDragListener m_oHTMLDragListener;


		private void pictureBox2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// While the control is disabled, a greyed copy of the icon is drawn over the picture
			// box.
			if ( Enabled == false )
			{
				ControlPaint.DrawImageDisabled( e.Graphics, pictureBox2.Image, pictureBox2.ClientRectangle.X, pictureBox2.ClientRectangle.Y, BackColor );
			}
		}

		private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if ( Enabled == false )
			{
				ControlPaint.DrawImageDisabled( e.Graphics, pictureBox1.Image, pictureBox1.ClientRectangle.X, pictureBox1.ClientRectangle.Y, BackColor );
			}
		}

	}
}
