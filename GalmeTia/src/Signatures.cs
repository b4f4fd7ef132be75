/*
 * Runs a Windows Forms dialog where the user picks a signature type, drags the finder tool onto a
 * window, web or Java element, and gets an XPath signature in the text box. Each combo box
 * selection writes shared static settings on UCElemFinder (combo text, signature type, browser
 * type) and configures the XPath generator. Those statics later steer how the XPath is built and
 * how Highlight searches for the element. When the finder reports an element, the collapsed form
 * is restored, a screen capture goes into imageSignature, and a worker thread builds the XPath and
 * returns it to the UI thread through Invoke. OK copies the text into the committed signature, and
 * any close shows the main form again.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using UIElementFinder.AutOnWeb;
using UIElementFinder.HTMLElementFinder;
using UIElementFinder.JavaAwtComponentFinder;
using UIElementFinder.WindowFinder;
using ObsXPath.XPathGenDriver;
using UIElementFinder.ElementFinder;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for Signatures.
	/// </summary>
	public class Signatures : BidiForm
	{
		/// <summary>
		/// Each string is both the text shown in the combo box and the value stored in
		/// UCElemFinder.m_strSignatureTypeConfig. The switch statements match on the exact text, so
		/// changing a string changes which case a selection reaches.
		/// </summary>
		private const string SIGNATURE_TYPE_NAME_WND_ELEMENT = "Window";
		private const string SIGNATURE_TYPE_NAME_WEB_ELEMENT = "Web element - Internet Explorer";
		private const string SIGNATURE_TYPE_NAME_WEB_ELEMENT_CHROME = "Web element - Google Chrome";
		private const string SIGNATURE_TYPE_NAME_WEB_ELEMENT_EDGE = "Web element - Microsoft Edge";
		private const string SIGNATURE_TYPE_NAME_WEB_ELEMENT_FIREFOX = "Web element - Mozilla Firefox";
		private const string SIGNATURE_TYPE_NAME_WEB_ELEMENT_CHROMIUM = "Web element - Edge Chromium";
		private const string SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL = "HTMLElementWithDocumentUrl - Internet Explorer";
		private const string SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_CHROME = "HTMLElementWithDocumentUrl - Google Chrome";
		private const string SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_EDGE = "HTMLElementWithDocumentUrl - Microsoft Edge";
		private const string SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_FIREFOX = "HTMLElementWithDocumentUrl - Mozilla Firefox";
		private const string SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_CHROMIUM = "HTMLElementWithDocumentUrl - Edge Chromium";
		private const string SIGNATURE_TYPE_NAME_WND_ACCESS_POINT = "exe";
		private const string SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT = "web - Internet Explorer";
		private const string SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT_CHROME = "web - Google Chrome";
		private const string SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT_EDGE = "web - Microsoft Edge";
		private const string SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT_FIREFOX = "web - Mozilla Firefox";
		private const string SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT_CHROMIUM = "web - Edge Chromium";
		private const string SIGNATURE_TYPE_NAME_JWND_ELEMENT = "Java window";
		/// <summary>
		/// Committed signature, set by the constructors, OK or SetSignature. Edits in textBox2
		/// reach it only when OK is clicked.
		/// </summary>
		string signature;
		/// <summary>
		/// Screen-capture data for the picked or highlighted element. A user edit of the text box
		/// clears it; text written by XPath generation keeps it.
		/// </summary>
		string imageSignature;
        /// <summary>
        /// Only OK sets this, so it stays false when the dialog is cancelled or closed another way.
        /// </summary>
        private bool _isSignatureChanged;
		///
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.CheckBox m_chkHideWindow;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.Button m_btnHighlight;


		private System.Windows.Forms.Button m_btnOk;
		private System.Windows.Forms.Button m_btnCancel;
		private System.Windows.Forms.Label m_lblSigIntro;
		private System.Windows.Forms.Button m_btnOptions;
		private System.Windows.Forms.Label m_lblSignatureFor;
		private AutoSizeComboBox comboBox1;
		private System.Windows.Forms.Label m_lblFinderTool;
		private System.Windows.Forms.Label m_lblSignature;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private UCElemFinder ucElemFinder1;
		private System.Windows.Forms.CheckBox m_chkGenExeVersion;
		private System.Windows.Forms.CheckBox m_chkGenExeCompanyName;
		private FlowLayoutPanel flowLayoutPanel1;
		private GroupBox groupBox1;
		private FlowLayoutPanel flowLayoutPanel2;


		//////////////////////////////////////////////////////////////////////////////
		///
		/// Eveything between the two `//////...' markers is not 
		/// automatically generated code.
		/// 

		// field declarations

		private UIElementFinder.ElementFinder.CElement m_oElemLastFound = null;

		/// <summary>
		/// Mirrors the hide-window check box. When it is false, the form is never collapsed during
		/// a drag.
		/// </summary>
		private bool m_bHide=true;
		/// <summary>
		/// True while the form is collapsed to zero size. Every restore path checks it together
		/// with m_bHide, so the saved size is applied once and later calls do nothing.
		/// </summary>
		private bool   m_bHidden = false;

		/// <summary>
		/// Size and border style saved just before collapsing. The element-found handler and
		/// OnDeactivate put them back.
		/// </summary>
		private int m_nOldWidth;
		private int m_nOldHeight;
		private FormBorderStyle m_fbsOld;

		// the IE marshalled object
		private IntPtr m_hIEServer = IntPtr.Zero;

		/// <summary>
		/// One generator for the dialog's lifetime, so settings applied by the combo box and check
		/// boxes accumulate on it across selections.
		/// </summary>
		private ObsXPath.XPathGenDriver.CXPathGeneratorComponent m_oXPGen = new ObsXPath.XPathGenDriver.CXPathGeneratorComponent();
		// the first time we find a web document, we'll marshal it's Web Browser control

		private HTMLElementMarshaller m_oMarshaller = null;

		/// <summary>
		/// Gives the process that owns an element's window handle, so elements belonging to this
		/// process, such as the dialog itself, can be told apart.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		private static extern uint GetWindowThreadProcessId(IntPtr hwnd, out uint processId);

		// initialization function.
		private void MyInit()
		{
			// set the message handle
			ucElemFinder1.m_oElementFoundListeners += new UCElemFinder.ElementFound(ucElemFinder1_m_oElementFoundListeners);
			// These hooks need ucElemFinder1, so MyInit runs after InitializeComponent in every
			// constructor. The two events are added with +=, while the determiner is a single
			// assigned delegate that replaces any earlier one.
			ucElemFinder1.m_oFindingElement += new UCElemFinder.DFindingElement(ucElemFinder1_m_oFindingElement);
			ucElemFinder1.m_oHighlightDeterminer = new UCElemFinder.DDetermineNeedHiglighting(ucElemFinder1_m_oHighlightDeterminer);
		}

		/// <summary>
		/// Returns false for a null element and for any element whose window belongs to this
		/// process, so the finder does not highlight the dialog's own controls. Every other element
		/// gives true.
		/// </summary>
		private bool ucElemFinder1_m_oHighlightDeterminer(UCElemFinder oSender, CElement oElem)
		{
			if (oElem == null)
				return false;
			uint nProcessID = 0;
			GetWindowThreadProcessId(oElem.GetHandle(), out nProcessID);
			if (System.Diagnostics.Process.GetCurrentProcess().Id == nProcessID)
				return false;
			return true;
		}

		/// <summary>
		/// Delegate through which the worker thread hands the finished XPath back to the UI thread.
		/// </summary>
		private delegate void DSigGenerationDone(string strXPath);
		private DSigGenerationDone m_DSigGenerationDone;
		/// <summary>
		/// One-shot flag telling textBox2_TextChanged that the next change comes from generation
		/// and must not clear imageSignature.
		/// </summary>
		private bool bIsGenerateXPath = false;
		/// <summary>
		/// When true, a generated XPath is checked for naming a top-level window. Callers switch it
		/// through SetCheckWndSigIsTopLvl.
		/// </summary>
		private bool bCheckWndSigIsTopLvl = true;
		/// <summary>
		/// Called by the finder when a drag ends on an element. When
		/// UCElemFinder.IsSigGenDlgNotForIE accepts the combo text, the worker starts at once. That
		/// path skips the own-process check, the capture, the form restore, the marshalling and the
		/// wait state, because the worker then takes its XPath from UCElemFinder.GetXPath.
		/// </summary>
		void ucElemFinder1_m_oElementFoundListeners(UIElementFinder.ElementFinder.CElement oElem)
		{
			if (UCElemFinder.IsSigGenDlgNotForIE(comboBox1.Text))
			{				
					// generate the xpath
					// display a wait message box
				TopMost = true;
				m_DSigGenerationDone = new DSigGenerationDone(this.SigGenerationDone);
				System.Threading.Thread oThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.ThreadGenerateXPath));
				// The worker copies the calling thread's apartment state, so the generator and
				// finder calls it makes run in the same apartment model as the UI thread.
				oThread.SetApartmentState(System.Threading.Thread.CurrentThread.GetApartmentState());
				oThread.Start();
				return;
			}
			// now, we will check if we HAVE found an element
			// if not, then just return.  Otherwise, we know that
			// we need to place the form back up to normal.
			uint nProcessID = 0;
			// A drop on a window of this process counts as no element. The form is restored, no
			// XPath is generated and the text box is left unchanged.
			GetWindowThreadProcessId(oElem.GetHandle(), out nProcessID);
			if (System.Diagnostics.Process.GetCurrentProcess().Id == nProcessID)
			{
				// Restores only if this drag actually collapsed the form.
				if ((m_bHidden == true) && (m_bHide == true))
				{
					this.FormBorderStyle = m_fbsOld;
					this.Width = m_nOldWidth;
					this.Height = m_nOldHeight;
					m_bHidden = false;
				}
				return;
			}

			// if we get down here, then we've found an element 

			m_oElemLastFound = oElem;
            // Fills imageSignature from the found element before the form is restored, so the
            // capture is taken while the dialog is still collapsed.
            AsSnapshotUtility.PerformScreenCapture(m_oElemLastFound, ref imageSignature);
			// bring back the signature generator (it has been hidden
			
			if ((m_bHidden == true) && (m_bHide == true))
			{
				this.FormBorderStyle = m_fbsOld;
				this.Width = m_nOldWidth;
				this.Height = m_nOldHeight;
				m_bHidden = false;
			}

			// A fresh marshaller is created for each pick and visits the element.
			// ThreadGenerateXPath prefers its marshalled HTML element and falls back to
			// m_oElemLastFound when that is null.
			m_oMarshaller = new HTMLElementMarshaller();
			m_oElemLastFound.AcceptVisitor(m_oMarshaller);
			// now, we will tackle the xpath generation on a seperate thread
			this.Enabled = false;
			this.Text = ASResourceProvider.GetInstance().GetString("AS_RES_SigGenPleaseWait");
			this.Cursor = Cursors.WaitCursor;

			m_DSigGenerationDone = new DSigGenerationDone(this.SigGenerationDone);

			System.Threading.Thread oThread1 = new System.Threading.Thread(new System.Threading.ThreadStart(this.ThreadGenerateXPath));
			oThread1.SetApartmentState(System.Threading.Thread.CurrentThread.GetApartmentState());
			oThread1.Start();
		}

        /// <summary>
        /// This function will need to be invoked by the delegate in the main thread because
        /// of the UI operations that are involved. This function signals the completion of the XPath
        /// generation process.
        /// </summary>
        /// <param name="strXPath">The generated XPath string that will be set into the text box control</param>
		private void SigGenerationDone(string strXPath)
		{
			// The flag is set before the text is assigned because that assignment raises
			// TextChanged synchronously. If strXPath is null, the text is left alone and the flag
			// stays set until the next TextChanged.
			this.Enabled = true;
			this.Text = ASResourceProvider.GetInstance().GetString("AS_RES_SignatureGenerator");
			this.Cursor = Cursors.Default;
			this.bIsGenerateXPath = true;    // Reset the flag in textbox2_textchanged event to avoid clearing the screen capture data
			if (strXPath != null)
			{
				textBox2.Text = strXPath;
				// The check runs for every signature type. It simply returns when the XPath does
				// not find exactly one window.
				if (this.bCheckWndSigIsTopLvl)
				{
					DetermineIfWndIsTopLvl(strXPath);
				}
			}
			// TopMost is cleared whether or not an XPath arrived.
			TopMost = false;
		}

        /// <summary>
        /// This function will need to be invoked by the delegate in the main thread because
        /// of the UI operations that are involved. This function checks if the
        /// generated Win XPath is a top level window. If not, it pops up a warning message
        /// </summary>
        /// <param name="strXPath">The generated XPath string </param>
        private void DetermineIfWndIsTopLvl(string strXPath)
        {
            // A null result makes GetLength throw, which is handled like an empty result. Zero or
            // several matches return silently, so the warning appears only when exactly one window
            // matches and GetAncestor with GA_ROOT gives a different handle than the window's own.
            System.Array arXPathResults = CXPathEvaluator.FindWindowElement(strXPath);
            int nLength = 0;
            try
            {
                nLength = arXPathResults.GetLength(0);
            }
            catch (Exception)
            {
                // No result for the XPath.
                return;
            }
            if (nLength == 0)
            {
                // Again no result for the generated XPath
                return;
            }
            else
            {
                if (nLength > 1)
                {
                    // More than one result for the XPath
                    return;
                }

                if (nLength == 1)
                {
                    // Get the result (Should be one and only one ideally !! )
                    try
                    {

                        // Any failure in the cast, the ancestor lookup or the message is
                        // swallowed, so this check never interrupts generation.
                        IEnumerator ie = arXPathResults.GetEnumerator();
                        ie.Reset();
                        ie.MoveNext();
                        CWindowElement eWnd = (CWindowElement)ie.Current;
                        // Get the ancestor of the element found for the generated XPath
                        IntPtr pTopAncestor = Win32.User32.GetAncestor(eWnd.GetHandle(), Win32.User32.GAFlags.GA_ROOT);
                        // If the ancestor and the element itself is not the same, have the note up
                        if (pTopAncestor != eWnd.GetHandle())
                            OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_GenWarningNotTopLevelMsg")
                                            ,ASResourceProvider.GetInstance().GetString("AS_RES_GenWarningNotTopLevelTitle"));
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return;
        }

        /// <summary>
        /// This is the thread procedure that generates the XPath for the element picked.
        /// This function needs to call invoke to make a call to an UI function (here, the SigGenerationDone)
        /// </summary>
		private void ThreadGenerateXPath()
		{
          // Runs on the worker thread. It reads the combo text from the static
          // UCElemFinder.m_strSigGenDlgCombData, kept in step by comboBox1_SelectedIndexChanged,
          // rather than from the control.
          try
            {
                string strXPath = "";
                if (UCElemFinder.IsSigGenDlgNotForIE(UCElemFinder.m_strSigGenDlgCombData))
                {
                    string strHTMLHyperLinkXPath = "";
                    string strHTMLWebControlXPath = "";
                    string strHTMLUrlXPath = "";
                    // GetXPath fills all three candidates and the stored signature type picks one.
                    // For example, if GetXPathType gives XPath_FOR_WEB_URL, the URL XPath is used.
                    // If it gives none of the three kinds, strXPath stays empty and
                    // SigGenerationDone clears the text box.
                    UCElemFinder.GetXPath(ref strHTMLWebControlXPath, ref strHTMLHyperLinkXPath, ref strHTMLUrlXPath);
                    if (XPathTypes.XPath_FOR_WEB_URL == UCElemFinder.GetXPathType(UCElemFinder.m_strSignatureTypeConfig))
                    {
                        strXPath = strHTMLUrlXPath;
                    }
                    if (XPathTypes.XPath_FOR_WEB_CONTROL == UCElemFinder.GetXPathType(UCElemFinder.m_strSignatureTypeConfig))
                    {
                        strXPath = strHTMLWebControlXPath;
                    }

                    if (XPathTypes.XPath_FOR_WEB_URL_AND_WEB_CONTROL == UCElemFinder.GetXPathType(UCElemFinder.m_strSignatureTypeConfig))
                    {
                        strXPath = strHTMLHyperLinkXPath;
                    }
                }
                else
                {
                    // m_oMarshaller was assigned by the element-found handler just before this
                    // thread was started.
                    CElement oMarshalledElem = m_oMarshaller.GetMarshalledHTMLElement();
                    strXPath = m_oXPGen.GenerateXPath(oMarshalledElem == null ? m_oElemLastFound : oMarshalledElem);
                }
                // Invoke runs SigGenerationDone on the UI thread and blocks this worker until it
                // returns.
                this.Invoke(m_DSigGenerationDone, new object[] { strXPath });
            }
            catch (Exception exp)
            {
                // An exception is only logged, and in that case SigGenerationDone is not invoked.
                LogUtils.Log.Write(LogUtils.Log.ll_debug, "Caught exception = " + exp.ToString());
            }
          finally
            {
                // Runs whether or not generation succeeded, taking the base template form off the
                // top.
                BaseTemplateForm baseTemplateForm = BaseTemplateForm.GetInstance();
                baseTemplateForm.SetOnTop(false);
            }

		}

		/// <summary>
		/// Raised while the finder is dragged. On the first call with hiding enabled, it saves the
		/// size and border and collapses the form to a borderless zero-size window. m_bHidden keeps
		/// later calls from overwriting the saved size with zeros.
		/// </summary>
		void ucElemFinder1_m_oFindingElement(UCElemFinder oSender, int nCX, int nCY)
		{
			if ((m_bHidden == false) && (m_bHide == true))
			{
				m_nOldWidth = this.Width;
				m_nOldHeight = this.Height;

				m_bHidden = true;

				m_fbsOld=this.FormBorderStyle ;
				this.FormBorderStyle=FormBorderStyle.None;

				this.Width = 0;
				this.Height = 0;

			}
			// Shows the current drag coordinates. For example, nCX 120 and nCY 45 give (120, 45).
			label2.Text = "(" + nCX.ToString() + ", " + nCY.ToString() + ")";
		}

		///
		///////////////////////////////////////////////////////////////////////////////

		public Signatures(string sig) 
		{
			// Every constructor follows the same order: designer setup, finder hooks, hide option
			// on, main form hidden, then combo items and the signature text.
			InitializeComponent();
			MyInit();
			m_chkHideWindow .Checked=true;
			// The main form stays hidden until frmSignature_Closing or Cancel shows it again.
			FrmAccessStudio.GetInstance().Hide();	
			//Configure ComboBoxExtender's data	
			comboBox1.AddItem (Signatures.SIGNATURE_TYPE_NAME_WND_ELEMENT);			
			comboBox1.AddItem (Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT_CHROME);
			comboBox1.AddItem (Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT);			
			comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT_EDGE);			
			comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT_FIREFOX);
			comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT_CHROMIUM);
			comboBox1.AddItem (Signatures.SIGNATURE_TYPE_NAME_JWND_ELEMENT);			
			// Selecting index 0 raises comboBox1_SelectedIndexChanged, which writes the shared
			// UCElemFinder statics for the first entry, here the window type.
			comboBox1.SelectedIndex = 0;
			signature=sig;
			// Assigning the text raises textBox2_TextChanged, which clears imageSignature.
			textBox2.Text=sig;		
		}
		
		
		/// <summary>
		/// This gets called from the doc record click, with the special signature types.
		/// </summary>
		public Signatures(string sig, string specialCase) 
		{
			// Only two specialCase values fill the combo. The doc-url constant adds element and
			// doc-url entries; the literal ONLYHTMLElementWithDocumentUrl adds doc-url entries
			// alone. Any other value leaves the combo empty with no selection, so the shared
			// statics keep whatever was set before.
			InitializeComponent();
			MyInit();
			m_chkHideWindow .Checked=true;
			FrmAccessStudio.GetInstance().Hide();
			if (specialCase == Signatures.SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL)
			{
				comboBox1.AddItem (Signatures.SIGNATURE_TYPE_NAME_WND_ELEMENT);			
				comboBox1.AddItem (Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT_CHROME);
				comboBox1.AddItem (Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT);			
				comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT_EDGE);			
				comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT_FIREFOX);
				comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT_CHROMIUM);
				comboBox1.AddItem (Signatures.SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_CHROME);
				comboBox1.AddItem (Signatures.SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL);	
				comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_EDGE);			
				comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_FIREFOX);
				comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_CHROMIUM);
				comboBox1.SelectedIndex = 0;
			}
			else if(specialCase == "ONLYHTMLElementWithDocumentUrl")
			{				
				comboBox1.AddItem (Signatures.SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_CHROME);
				comboBox1.AddItem (Signatures.SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL);
				comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_EDGE);			
				comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_FIREFOX);
				comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_CHROMIUM);
				comboBox1.SelectedIndex = 0;
			}

			signature=sig;
			textBox2.Text=sig;		
		}

		/// <summary>
		/// bApplication chooses access-point entries (exe and site) instead of element entries.
		/// Only this path shows and enables the version and company check boxes.
		/// </summary>
		public Signatures(string sig, bool bApplication) 
		{
			InitializeComponent();
			MyInit();
			m_chkHideWindow .Checked=true;
			FrmAccessStudio.GetInstance().Hide();
            if (bApplication)
            {
                comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_WND_ACCESS_POINT);
                comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT_CHROME);
                comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT);
                comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT_EDGE);
                comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT_FIREFOX);
                comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT_CHROMIUM);
                m_chkGenExeVersion.Visible = true;
                m_chkGenExeCompanyName.Visible = true;
                m_chkGenExeVersion.Enabled = true;
                m_chkGenExeCompanyName.Enabled = true;
                // Shrinks the text box so it ends 3 pixels above the version check box. For
                // example, with the check box at Top 200 and the text box at Top 80, the height
                // becomes 117.
                textBox2.Height = m_chkGenExeVersion.Top - textBox2.Top - 3;
            }
            else
            {
                comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_WND_ELEMENT);
                comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT_CHROME);
                comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT);
                comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT_EDGE);
                comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT_FIREFOX);
                comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT_CHROMIUM);
            }

			comboBox1.SelectedIndex = 0;
			signature=sig;
			textBox2.Text=sig;		
		}

		/// <summary>
		/// Each flag adds one group of entries in a fixed order, so index 0 is the first entry of
		/// the first enabled group. imageSig is stored after textBox2.Text is assigned, because
		/// that assignment clears imageSignature through TextChanged.
		/// </summary>
		public Signatures(string sig, string imageSig, bool winelem, bool htmlelem, bool exe, bool url, bool htmlelemwithurl, bool java)
		{
			InitializeComponent();
			MyInit();
			m_chkHideWindow .Checked=true;
			FrmAccessStudio.GetInstance().Hide();            
                 if (winelem)
                {
                    comboBox1.AddItem (Signatures.SIGNATURE_TYPE_NAME_WND_ELEMENT);
                }
               
                if (htmlelem)
                {
                    comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT_CHROME);
                    comboBox1.AddItem (Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT);                    
                    comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT_EDGE);			
			        comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT_FIREFOX);
			        comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT_CHROMIUM);
		 }

                 if (exe)
                {
                    comboBox1.AddItem (Signatures.SIGNATURE_TYPE_NAME_WND_ACCESS_POINT);                    
                }

                if (url)
                {
			        comboBox1.AddItem (Signatures.SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT_CHROME);
			        comboBox1.AddItem (Signatures.SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT);			
			        comboBox1.AddItem (Signatures.SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT_EDGE);			
			        comboBox1.AddItem (Signatures.SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT_FIREFOX);
			        comboBox1.AddItem (Signatures.SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT_CHROMIUM);
                }

                if (htmlelemwithurl)
                {
			        comboBox1.AddItem (Signatures.SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_CHROME);
			        comboBox1.AddItem (Signatures.SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL);	
			        comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_EDGE);			
			        comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_FIREFOX);
			        comboBox1.AddItem(Signatures.SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_CHROMIUM);
                }

                if (java)
                {
                    comboBox1.AddItem (Signatures.SIGNATURE_TYPE_NAME_JWND_ELEMENT);			
                }
                
                // With every flag false the combo stays empty and no selection event runs, so the
                // shared statics are left unchanged.
                if (comboBox1.Items.Count > 0)
                {
			        comboBox1.SelectedIndex = 0;
		        }

             signature=sig;
			textBox2.Text=sig;
            imageSignature = imageSig;
            _isSignatureChanged = false;
        }
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Signatures));
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.m_chkHideWindow = new System.Windows.Forms.CheckBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.m_btnHighlight = new System.Windows.Forms.Button();
            this.m_btnOk = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_lblSigIntro = new System.Windows.Forms.Label();
            this.m_btnOptions = new System.Windows.Forms.Button();
            this.m_lblSignatureFor = new System.Windows.Forms.Label();
            this.comboBox1 = new GalmeTia.AutoSizeComboBox();
            this.m_lblFinderTool = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_lblSignature = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_chkGenExeVersion = new System.Windows.Forms.CheckBox();
            this.m_chkGenExeCompanyName = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.ucElemFinder1 = new UCElemFinder();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            this.helpProvider1.SetShowHelp(this.textBox2, ((bool)(resources.GetObject("textBox2.ShowHelp"))));
            this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            // 
            // m_chkHideWindow
            // 
            resources.ApplyResources(this.m_chkHideWindow, "m_chkHideWindow");
            this.m_chkHideWindow.Name = "m_chkHideWindow";
            this.helpProvider1.SetShowHelp(this.m_chkHideWindow, ((bool)(resources.GetObject("m_chkHideWindow.ShowHelp"))));
            this.m_chkHideWindow.CheckedChanged += new System.EventHandler(this.Check_Clicked);
            // 
            // m_btnHighlight
            // 
            resources.ApplyResources(this.m_btnHighlight, "m_btnHighlight");
            this.m_btnHighlight.Name = "m_btnHighlight";
            this.helpProvider1.SetShowHelp(this.m_btnHighlight, ((bool)(resources.GetObject("m_btnHighlight.ShowHelp"))));
            this.m_btnHighlight.Click += new System.EventHandler(this.button4_Click);
            // 
            // m_btnOk
            // 
            resources.ApplyResources(this.m_btnOk, "m_btnOk");
            this.m_btnOk.Name = "m_btnOk";
            this.helpProvider1.SetShowHelp(this.m_btnOk, ((bool)(resources.GetObject("m_btnOk.ShowHelp"))));
            this.m_btnOk.Click += new System.EventHandler(this.button2_Click);
            // 
            // m_btnCancel
            // 
            resources.ApplyResources(this.m_btnCancel, "m_btnCancel");
            this.m_btnCancel.Name = "m_btnCancel";
            this.helpProvider1.SetShowHelp(this.m_btnCancel, ((bool)(resources.GetObject("m_btnCancel.ShowHelp"))));
            this.m_btnCancel.Click += new System.EventHandler(this.button1_Click);
            // 
            // m_lblSigIntro
            // 
            resources.ApplyResources(this.m_lblSigIntro, "m_lblSigIntro");
            this.m_lblSigIntro.Name = "m_lblSigIntro";
            this.helpProvider1.SetShowHelp(this.m_lblSigIntro, ((bool)(resources.GetObject("m_lblSigIntro.ShowHelp"))));
            // 
            // m_btnOptions
            // 
            resources.ApplyResources(this.m_btnOptions, "m_btnOptions");
            this.m_btnOptions.Name = "m_btnOptions";
            this.helpProvider1.SetShowHelp(this.m_btnOptions, ((bool)(resources.GetObject("m_btnOptions.ShowHelp"))));
            this.m_btnOptions.Click += new System.EventHandler(this.button3_Click);
            // 
            // m_lblSignatureFor
            // 
            resources.ApplyResources(this.m_lblSignatureFor, "m_lblSignatureFor");
            this.m_lblSignatureFor.Name = "m_lblSignatureFor";
            this.helpProvider1.SetShowHelp(this.m_lblSignatureFor, ((bool)(resources.GetObject("m_lblSignatureFor.ShowHelp"))));
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.helpProvider1.SetShowHelp(this.comboBox1, ((bool)(resources.GetObject("comboBox1.ShowHelp"))));
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // m_lblFinderTool
            // 
            resources.ApplyResources(this.m_lblFinderTool, "m_lblFinderTool");
            this.m_lblFinderTool.Name = "m_lblFinderTool";
            this.helpProvider1.SetShowHelp(this.m_lblFinderTool, ((bool)(resources.GetObject("m_lblFinderTool.ShowHelp"))));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider1.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // m_lblSignature
            // 
            resources.ApplyResources(this.m_lblSignature, "m_lblSignature");
            this.m_lblSignature.Name = "m_lblSignature";
            this.helpProvider1.SetShowHelp(this.m_lblSignature, ((bool)(resources.GetObject("m_lblSignature.ShowHelp"))));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider1.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // m_chkGenExeVersion
            // 
            resources.ApplyResources(this.m_chkGenExeVersion, "m_chkGenExeVersion");
            this.m_chkGenExeVersion.Name = "m_chkGenExeVersion";
            this.helpProvider1.SetShowHelp(this.m_chkGenExeVersion, ((bool)(resources.GetObject("m_chkGenExeVersion.ShowHelp"))));
            this.m_chkGenExeVersion.UseVisualStyleBackColor = true;
            this.m_chkGenExeVersion.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // m_chkGenExeCompanyName
            // 
            resources.ApplyResources(this.m_chkGenExeCompanyName, "m_chkGenExeCompanyName");
            this.m_chkGenExeCompanyName.Name = "m_chkGenExeCompanyName";
            this.helpProvider1.SetShowHelp(this.m_chkGenExeCompanyName, ((bool)(resources.GetObject("m_chkGenExeCompanyName.ShowHelp"))));
            this.m_chkGenExeCompanyName.UseVisualStyleBackColor = true;
            this.m_chkGenExeCompanyName.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.m_lblFinderTool);
            this.flowLayoutPanel1.Controls.Add(this.ucElemFinder1);
            this.flowLayoutPanel1.Controls.Add(this.label2);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.helpProvider1.SetShowHelp(this.flowLayoutPanel1, ((bool)(resources.GetObject("flowLayoutPanel1.ShowHelp"))));
            // 
            // ucElemFinder1
            // 
            resources.ApplyResources(this.ucElemFinder1, "ucElemFinder1");
            this.ucElemFinder1.ElementTypesToFind = ((uint)(0u));
            this.ucElemFinder1.FlipForBidi = true;
            this.ucElemFinder1.HasBeenFlipped = false;
            this.ucElemFinder1.Name = "ucElemFinder1";
            this.ucElemFinder1.PicBoxCapture = false;
            this.helpProvider1.SetShowHelp(this.ucElemFinder1, ((bool)(resources.GetObject("ucElemFinder1.ShowHelp"))));
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.helpProvider1.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.groupBox1.TabStop = false;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.m_btnCancel);
            this.flowLayoutPanel2.Controls.Add(this.m_btnOk);
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.helpProvider1.SetShowHelp(this.flowLayoutPanel2, ((bool)(resources.GetObject("flowLayoutPanel2.ShowHelp"))));
            // 
            // Signatures
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.flowLayoutPanel2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_lblSignature);
            this.Controls.Add(this.m_btnOptions);
            this.Controls.Add(this.m_lblSignatureFor);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.m_lblSigIntro);
            this.Controls.Add(this.m_btnHighlight);
            this.Controls.Add(this.m_chkHideWindow);
            this.Controls.Add(this.m_chkGenExeVersion);
            this.Controls.Add(this.m_chkGenExeCompanyName);
            this.Controls.Add(this.textBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Signatures";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Deactivate += new System.EventHandler(this.OnDeactivate);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmSignature_Closing);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Raised by any close, including OK and Cancel, so the main form hidden by the
		/// constructors is shown again on every path.
		/// </summary>
		private void frmSignature_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			FrmAccessStudio.GetInstance().Show();
		}

		/// <summary>
		/// Cancel resets the shared signature type to the web-element name for the current browser
		/// type, as OK does. The Show call is repeated by frmSignature_Closing during Close.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			UCElemFinder.m_strSignatureTypeConfig = GetSignatureType(Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT);
			FrmAccessStudio.GetInstance().Show();
			this.Close();
		}

		/// <summary>
		/// Unlike Cancel, OK marks the signature as changed and copies the text box into signature
		/// before closing.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			UCElemFinder.m_strSignatureTypeConfig = GetSignatureType(Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT);
			this._isSignatureChanged = true;
            
			// next assign the window specifier
			signature = textBox2.Text;
			if (signature == null)
			{
                UserMessages.InvalidSignature(null);
                return;
			}

			this.Close();


		}

		/// <summary>
		/// Returns the committed value, not the live text box contents.
		/// </summary>
		public string GetSignature()
		{
			return signature;
		}

		/// <summary>
		/// Replaces the committed signature without updating the text box.
		/// </summary>
		public void SetSignature(string s)
		{
			signature = s;
		}

        public bool GetCheckWndSigIsTopLvl()
        {
            return this.bCheckWndSigIsTopLvl;
        }

        public void SetCheckWndSigIsTopLvl(bool val)
        {
            this.bCheckWndSigIsTopLvl = val;
        }

        /// <summary>
        /// Returns the capture from the last pick or highlight, or the constructor's imageSig,
        /// unless a text edit has cleared it since.
        /// </summary>
        public string GetImageSignature()
        {
            return imageSignature;
        }

        /// <summary>
        /// Like SetSignature, this does not touch the text box.
        /// </summary>
        public void SetImageSignature(string s)
        {
            imageSignature = s;
        }

        public bool IsSignatureChanged
        {
            get { return this._isSignatureChanged; }
        }

		/// <summary>
		/// Read by the drag, element-found and deactivate handlers, so a change takes effect at the
		/// next drag.
		/// </summary>
		private void Check_Clicked(object sender, System.EventArgs e)
		{
			m_bHide =m_chkHideWindow.Checked ;
		}

		/// <summary>
		/// Tries the direct path first: CXPathVerfier checks the typed text against the last picked
		/// element, and an exact match highlights that element. Otherwise the combo text picks a
		/// search: the Java search, the window-handle web search for the two
		/// SIGNATURE_TYPE_NAME_WEB_ELEMENT and SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL entries, the
		/// extension path for entries accepted by IsHighlightCtrlOtherThanIE, or the window search
		/// for the rest.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			// get the signature
			string strSig = textBox2.Text;
			// Empty text returns without any message.
			if (strSig == null)
				return;
			if (strSig.Length == 0)
				return;

			// now, we need to determine if the generated signature is valid or not
			// we will do this by running the xpath query on the signature
			// if the last element found is valid xpath
			ObsXPath.XPathGenDriver.CXPathVerfier oVerifier = new ObsXPath.XPathGenDriver.CXPathVerfier();
			oVerifier.VerifyXPath(strSig, m_oElemLastFound);
			if (oVerifier.Result == ObsXPath.XPathGenDriver.CXPathEvaluator.XPathValidationResult.ExactlyValid)
			{
				UIElementFinder.ElementFinder.CElementHighligter.Highlight(m_oElemLastFound, ref this.imageSignature);
				return;
			    
			}

			//if the resulting element has an xpath to match < 1 or > 1 element, then 
			//we need to message the user saying either he's picked a really bad element, or
			//he picked one that he didn't want to match more than 1 element
			if (oVerifier.Result == ObsXPath.XPathGenDriver.CXPathEvaluator.XPathValidationResult.SelectsMoreThanOne)
			{
                // A selection of several elements stops here with a message, without searching by
                // type.
                UserMessages.MultipleWindowMatch(null);
                return;
			}


            if (comboBox1.Text.Equals(Signatures.SIGNATURE_TYPE_NAME_JWND_ELEMENT))
            {
                FindAndHighlightJavaElement(null, strSig);
                return;
            }
            else if (comboBox1.Text.Equals(Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT) || comboBox1.Text.Equals(Signatures.SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL))
            {
                // Only this overload and the window search update imageSignature. The extension
                // path and the Java path leave it unchanged.
                FindAndHighlightWebElement(strSig, ref this.imageSignature);
                return;
            }

            if (UCElemFinder.IsHighlightCtrlOtherThanIE(comboBox1.Text))
            {
                FindAndHighlightWebElement(strSig);
                return;
            }

			// Now the only option left is a window element
			FindAndHighlightElement(null, strSig, ref this.imageSignature);
            return;
		}
	
        /// <summary>
        /// Creates a throwaway UCElemFinder just to query the extension status. Any exception is
        /// logged and reported as not running.
        /// </summary>
        private static bool IsBrowserExtnRunning(BrowserType browserType)
        {
            bool bBrowserExtnRunningStatus = false;
            UCElemFinder oUCElemfinderObj = null;
            try
            {
                oUCElemfinderObj = new UCElemFinder();
                bBrowserExtnRunningStatus = oUCElemfinderObj.GetBrowserExtnStatus(browserType);               
            }
            catch (System.Exception exp)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_debug, "Caught exception = " + exp.ToString());
            }
            finally
            {
                oUCElemfinderObj = null;
            }
            return bBrowserExtnRunningStatus;
        }

        /// <summary>
        /// Sends a highlight request to the browser extension as a hand-built JSON payload, so the
        /// XPath is escaped first. Returns false when the extension is not running or an exception
        /// is thrown, and true otherwise; the send result is only logged.
        /// </summary>
        public static bool FindAndHighlightWebElement(string strXPath)
        {
            bool bStatus = false;
            UCElemFinder oUCElemfinderObj = null;
            try
            {
                // The browser type comes from the shared static, so it follows the last combo
                // selection.
                if (IsBrowserExtnRunning(UCElemFinder.m_WebBrowserType))
                {
                    oUCElemfinderObj = new UCElemFinder();
                    // Newlines and quotes are first swapped for placeholders, so doubling
                    // backslashes does not touch the escapes added for them. Example: the text
                    // a"b\c followed by a newline becomes a\"b\\c\n, where the last two characters
                    // are a literal backslash and n. A carriage return becomes backslash-r.
                    strXPath = strXPath.Replace("\n", "%@").Replace("\"", "&$").Replace("\\", "\\\\").Replace("%@", "\\n").Replace("&$", "\\\"").Replace("\r", "\\r");
                    String strPayload = @"{""payload"":{""action"":""highlight"",""XPath"":""" + strXPath + @"""},""XPathType"":""1"",""type"":""highlight""}";
                    bStatus = oUCElemfinderObj.SendMsgToBrokerForHighlight(strPayload);
                    LogUtils.Log.Write(LogUtils.Log.ll_debug, "Highlight status = " + bStatus + "\n strPayload : " + strPayload);
                    bStatus = true;
                }
                else
                {

                    LogUtils.Log.Write(LogUtils.Log.ll_debug, "Extension for selected browser is not running");
                    // The error message is shown only when there is a non-blank XPath to
                    // highlight.
                    if (false == UCElemFinder.IsNullOrWhiteSpace(strXPath))
                        UserMessages.HTMLSignaturesError();
                }
            }
            catch (System.Exception exp)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_debug, "Caught exception = " + exp.ToString());
            }
            finally
            {
                oUCElemfinderObj = null;
            }
            return bStatus;
        }
		
		/// <summary>
		/// Searches the XPath inside each candidate browser window and highlights only when exactly
		/// one HTML element is found across all of them, filling imageSignature. No match shows the
		/// invalid-signature message and several show the multiple-match message.
		/// </summary>
		public static void FindAndHighlightWebElement(string strXPath, ref string imageSignature)
		{
			// First candidate set: descendant windows, under any top-level window, of the class
			// this query names.
			string strIE7ServerXPath = "/child::wnd/descendent::wnd[@class_name=\"Internet Explorer_Server\"]";
			XPathEvaluator.CXPathProcessorClass oXPEvaln = new XPathEvaluator.CXPathProcessorClass();
			XPathEvaluator.XPathEvaluationRetCode nRetCode = new XPathEvaluator.XPathEvaluationRetCode();
			System.Array arrNodeList = oXPEvaln.EvaluteWinXPath(strIE7ServerXPath, 0, ref nRetCode);

			List<int> wndlist = new List<int>();
			// Handles come back as ints and are turned into IntPtr values when searched.
			foreach (int hwnd in arrNodeList)
			{
				wndlist.Add(hwnd);
			}

			// FireFox specific code begin
			// Check for the Firefox version 3
			Version objFFVersion = VersionUtils.FirefoxVersion.GetFirefoxVersion();
			// The second query depends on the version returned by VersionUtils. A major version of
			// 3 or lower uses the nested content-window query; a higher or null version uses the
			// top-level window-class query.
			if (objFFVersion != null && objFFVersion.Major <= 3) // Firefox 3
			{
			    strIE7ServerXPath = "/child::wnd[@class_name=\"MozillaUIWindowClass\"]/descendent::wnd[@class_name=\"MozillaContentWindowClass\" and @is_visible=1]";
			}
			else
			{
			    strIE7ServerXPath = "/child::wnd[@class_name=\"MozillaWindowClass\"]";
			}
           
            // FireFox specific code end
            arrNodeList = oXPEvaln.EvaluteWinXPath(strIE7ServerXPath, 0, ref nRetCode);

            foreach (int hwnd in arrNodeList)
            {
                wndlist.Add(hwnd);
            }


			ArrayList arrFinalNodeList = new ArrayList();

			// Every handle from both queries is searched with the same XPath, and the results are
			// appended to one list.
			foreach (int iHwnd in wndlist)
			{
				IntPtr hwnd = new IntPtr(iHwnd);
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Main window handle: " + hwnd.ToString());
				System.Array arHTMLElements = CXPathEvaluator.FindAllHtmlElements(strXPath, hwnd);

				if (arHTMLElements != null)
				{
					for (int i = 0; i < arHTMLElements.Length; i++)
					{
						arrFinalNodeList.Add(arHTMLElements.GetValue(i));
					}
					// The loop stops once more than one element is collected, because the outcome
					// is then a multiple match. The test runs only after a whole window's results
					// are added. Example: windows A and B each yield one element; the count
					// reaches 2 after B, the loop breaks, and the multiple-match message follows.
					if (arrFinalNodeList.Count > 1)
					{
						break;
					}
				}
			}

			if (arrFinalNodeList.Count == 0)
			{
				//no elements are being highlighted
				UserMessages.InvalidSignature(null);
				return;
			}

			if (arrFinalNodeList.Count > 1)
			{
				UserMessages.MultipleWindowMatch(null);
				return;
			}

			if (arrFinalNodeList.Count == 1)
			{
				// A failed cast or highlight is reported as an invalid signature.
				try
				{
					IEnumerator ie = arrFinalNodeList.GetEnumerator();
					ie.Reset();
					ie.MoveNext();
					CHTMLElement eHTMLElement = (CHTMLElement)ie.Current;
					UIElementFinder.ElementFinder.CElementHighligter.Highlight(eHTMLElement, ref imageSignature);
				}
				catch (Exception)
				{
				    UserMessages.InvalidSignature(null);
				}
			}
		}

		/// <summary>
		/// Highlights a window only when the window query returns exactly one element, filling
		/// imageSignature. A null result (GetLength throws), an empty result or a failed cast shows
		/// the invalid-signature message, and several matches show the multiple-match message.
		/// wndParent is passed to every message.
		/// </summary>
		public static void FindAndHighlightElement(System.Windows.Forms.IWin32Window wndParent, string strXPath, ref string imageSignature)
		{
			System.Array arXPathResults = CXPathEvaluator.FindWindowElement(strXPath);
			int nLength = 0 ;

            try
            {
			    nLength = arXPathResults.GetLength(0);
			}
			catch (Exception) 
            {
                UserMessages.InvalidSignature(wndParent);
                return;
			}
		    
			if (nLength == 0 )
			{
				//no elements are being highlighted
				UserMessages.InvalidSignature(wndParent);
				return;
			}
			else
			{
				if (nLength > 1)
				{
					//multiple elements are being matched
                 UserMessages.MultipleWindowMatch(wndParent);
                 return ;
				}

				if (nLength == 1)
				{
					//only 1 element is being matched.  ok.
					try 
					{
						IEnumerator ie = arXPathResults.GetEnumerator();
						ie.Reset();
						ie.MoveNext();
						CWindowElement eWnd = (CWindowElement)ie.Current;
						UIElementFinder.ElementFinder.CElementHighligter.Highlight(eWnd, ref imageSignature);
					}
					catch (Exception)
					{
						//no elements are being highlighted
                        UserMessages.InvalidSignature(wndParent);
						return;
					}
				}
			}
		}

		/// <summary>
		/// Works like FindAndHighlightElement but for Java elements and without a capture. An empty
		/// array passes both tests, so nothing is highlighted and no message is shown. A null
		/// result shows the invalid-signature message.
		/// </summary>
		public static void FindAndHighlightJavaElement(System.Windows.Forms.IWin32Window wndParent, string strXPath)
		{
			System.Array arXPathResults = CXPathEvaluator.FindJavaElement(strXPath);
			int nLength = 0 ;

			try 
			{
				nLength = arXPathResults.GetLength(0);
			}
			catch (Exception) 
			{
				//no elements are being highlighted
				UserMessages.InvalidSignature(wndParent);
				return;
			}

			if (nLength > 1)
			{
				//multiple elements are being matched
				UserMessages.MultipleWindowMatch(wndParent);
				return;
			}

			if (nLength == 1)
			{
				//only 1 element is being matched.  ok.
				try 
				{
					IEnumerator ie = arXPathResults.GetEnumerator();
					ie.Reset();
					ie.MoveNext();
					CJAwtElement eJAwt = (CJAwtElement)ie.Current;
					CElementHighligter.Highlight(eJAwt);
				}
				catch (Exception)
				{
					//no elements are being highlighted
					UserMessages.InvalidSignature(wndParent);
					return;
				}
			}
		}

		/// <summary>
		/// Every selection writes the shared UCElemFinder statics: the combo text read by
		/// ThreadGenerateXPath, the signature type, and for browser entries the browser type used
		/// by highlighting and GetSignatureType. The window and Java entries leave m_WebBrowserType
		/// as it was.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UCElemFinder.m_strSigGenDlgCombData = comboBox1.SelectedItem.ToString();
			switch (comboBox1.SelectedItem.ToString())
			{
                // Site entries turn on site XPath generation without exe data and disable
                // Highlight and the exe check boxes. They differ only in the browser type and the
                // stored name.
                case Signatures.SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT:
					m_oXPGen.GenerateSiteXPath = true;
					m_oXPGen.GenerateSiteExe = false;
					ucElemFinder1.ElementTypesToFind = 0;
					m_btnHighlight.Enabled = false;
					this.m_chkGenExeVersion.Enabled = false;
					this.m_chkGenExeCompanyName.Enabled = false;
                    UCElemFinder.m_WebBrowserType = BrowserType.Internet_Explorer;
                    UCElemFinder.m_strSignatureTypeConfig = SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT;
                    break;
                case Signatures.SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT_EDGE:
                    m_oXPGen.GenerateSiteXPath = true;
                    m_oXPGen.GenerateSiteExe = false;
                    ucElemFinder1.ElementTypesToFind = 0;
                    m_btnHighlight.Enabled = false;
                    this.m_chkGenExeVersion.Enabled = false;
                    this.m_chkGenExeCompanyName.Enabled = false;
                    UCElemFinder.m_WebBrowserType = BrowserType.Edge;
                    UCElemFinder.m_strSignatureTypeConfig = SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT_EDGE;
                    break;
				case Signatures.SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT_CHROME:
					m_oXPGen.GenerateSiteXPath = true;
					m_oXPGen.GenerateSiteExe = false;
					ucElemFinder1.ElementTypesToFind = 0;
					m_btnHighlight.Enabled = false;
					this.m_chkGenExeVersion.Enabled = false;
					this.m_chkGenExeCompanyName.Enabled = false;
					UCElemFinder.m_WebBrowserType = BrowserType.Chrome;
					UCElemFinder.m_strSignatureTypeConfig=SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT_CHROME;
					break;
				case Signatures.SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT_FIREFOX:
					m_oXPGen.GenerateSiteXPath = true;
					m_oXPGen.GenerateSiteExe = false;
					ucElemFinder1.ElementTypesToFind = 0;
					m_btnHighlight.Enabled = false;
					this.m_chkGenExeVersion.Enabled = false;
					this.m_chkGenExeCompanyName.Enabled = false;
					UCElemFinder.m_WebBrowserType = BrowserType.Firefox;
					UCElemFinder.m_strSignatureTypeConfig=SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT_FIREFOX;
					break;
				case Signatures.SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT_CHROMIUM:
					m_oXPGen.GenerateSiteXPath = true;
					m_oXPGen.GenerateSiteExe = false;
					ucElemFinder1.ElementTypesToFind = 0;
					m_btnHighlight.Enabled = false;
					this.m_chkGenExeVersion.Enabled = false;
					this.m_chkGenExeCompanyName.Enabled = false;
					UCElemFinder.m_WebBrowserType = BrowserType.EdgeChromium;
					UCElemFinder.m_strSignatureTypeConfig = SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT_CHROMIUM;
					break;
				// The exe entry is the only one that sets GenerateSiteExe true and enables the
				// version and company check boxes, whose handlers feed settings into m_oXPGen.
				case Signatures.SIGNATURE_TYPE_NAME_WND_ACCESS_POINT:
					m_oXPGen.GenerateSiteXPath = true;
					m_oXPGen.GenerateSiteExe = true;
					ucElemFinder1.ElementTypesToFind = 0;
					m_btnHighlight.Enabled = false;
					this.m_chkGenExeVersion.Enabled = true;
					this.m_chkGenExeCompanyName.Enabled = true;
					UCElemFinder.m_strSignatureTypeConfig=SIGNATURE_TYPE_NAME_WND_ACCESS_POINT;
					break;
				// Element entries turn site generation off but do not touch GenerateSiteExe, so it
				// keeps the value from any earlier site selection.
				case Signatures.SIGNATURE_TYPE_NAME_WND_ELEMENT:
					m_oXPGen.GenerateSiteXPath = false;
					ucElemFinder1.ElementTypesToFind = 0;
					UCElemFinder.m_strSignatureTypeConfig = SIGNATURE_TYPE_NAME_WND_ELEMENT;
					m_btnHighlight.Enabled = true;
					break;
				case Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT:
					m_oXPGen.GenerateSiteXPath = false;
					// ElementTypesToFind takes the same value 1 for every web-element and doc-url
					// entry, 0 for window and site entries, and 2 only for the Java entry.
					ucElemFinder1.ElementTypesToFind = 1;
					m_btnHighlight.Enabled = true;
					UCElemFinder.m_WebBrowserType = BrowserType.Internet_Explorer;
					UCElemFinder.m_strSignatureTypeConfig=SIGNATURE_TYPE_NAME_WEB_ELEMENT;
					break;
                case Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT_EDGE:
                    m_oXPGen.GenerateSiteXPath = false;
                    ucElemFinder1.ElementTypesToFind = 1;
                    m_btnHighlight.Enabled = true;
                    UCElemFinder.m_WebBrowserType = BrowserType.Edge;
                    UCElemFinder.m_strSignatureTypeConfig = SIGNATURE_TYPE_NAME_WEB_ELEMENT_EDGE;
                    break;
				case Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT_CHROME:
					m_oXPGen.GenerateSiteXPath = false;
					ucElemFinder1.ElementTypesToFind = 1;
					m_btnHighlight.Enabled = true;
					UCElemFinder.m_WebBrowserType = BrowserType.Chrome;
					UCElemFinder.m_strSignatureTypeConfig = SIGNATURE_TYPE_NAME_WEB_ELEMENT_CHROME;
					break;
				case Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT_FIREFOX:
					m_oXPGen.GenerateSiteXPath = false;
					ucElemFinder1.ElementTypesToFind = 1;
					m_btnHighlight.Enabled = true;
					UCElemFinder.m_WebBrowserType = BrowserType.Firefox;
					UCElemFinder.m_strSignatureTypeConfig=SIGNATURE_TYPE_NAME_WEB_ELEMENT_FIREFOX;
					break;
				case Signatures.SIGNATURE_TYPE_NAME_WEB_ELEMENT_CHROMIUM:
					m_oXPGen.GenerateSiteXPath = false;
					ucElemFinder1.ElementTypesToFind = 1;
					m_btnHighlight.Enabled = true;
					UCElemFinder.m_WebBrowserType = BrowserType.EdgeChromium;
					UCElemFinder.m_strSignatureTypeConfig=SIGNATURE_TYPE_NAME_WEB_ELEMENT_CHROMIUM;
					break;
				case Signatures.SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL:
					m_oXPGen.GenerateSiteXPath = false;
					ucElemFinder1.ElementTypesToFind = 1;
					// Doc-url entries apply the URL filter setting. No case in this switch applies
					// it with false, so it remains set on m_oXPGen for the rest of the dialog's
					// life.
					m_oXPGen.ApplySetting("UseUrlFilterSetting", true);
					m_btnHighlight.Enabled = true;
					UCElemFinder.m_WebBrowserType = BrowserType.Internet_Explorer;
					UCElemFinder.m_strSignatureTypeConfig=SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL;
					break;
				case Signatures.SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_EDGE:
					m_oXPGen.GenerateSiteXPath = false;
					ucElemFinder1.ElementTypesToFind = 1;
					m_oXPGen.ApplySetting("UseUrlFilterSetting", true);
					m_btnHighlight.Enabled = true;
                    UCElemFinder.m_WebBrowserType = BrowserType.Edge;
                    UCElemFinder.m_strSignatureTypeConfig = SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_EDGE;
					break;
				case Signatures.SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_CHROME:
					m_oXPGen.GenerateSiteXPath = false;
					ucElemFinder1.ElementTypesToFind = 1;
					m_oXPGen.ApplySetting("UseUrlFilterSetting", true);
					m_btnHighlight.Enabled = true;
					UCElemFinder.m_WebBrowserType = BrowserType.Chrome;
					UCElemFinder.m_strSignatureTypeConfig=SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_CHROME;
					break;
				case Signatures.SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_FIREFOX:
					m_oXPGen.GenerateSiteXPath = false;
					ucElemFinder1.ElementTypesToFind = 1;
					m_oXPGen.ApplySetting("UseUrlFilterSetting", true);
					m_btnHighlight.Enabled = true;
					UCElemFinder.m_WebBrowserType = BrowserType.Firefox;
					UCElemFinder.m_strSignatureTypeConfig=SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_FIREFOX;
					break;
				case Signatures.SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_CHROMIUM:
					m_oXPGen.GenerateSiteXPath = false;
					ucElemFinder1.ElementTypesToFind = 1;
					m_oXPGen.ApplySetting("UseUrlFilterSetting", true);
					m_btnHighlight.Enabled = true;
					UCElemFinder.m_WebBrowserType = BrowserType.EdgeChromium;
					UCElemFinder.m_strSignatureTypeConfig = SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_CHROMIUM;
					break;				
				case Signatures.SIGNATURE_TYPE_NAME_JWND_ELEMENT:
					m_oXPGen.GenerateSiteXPath = false;
					ucElemFinder1.ElementTypesToFind = 2;
					m_btnHighlight.Enabled = true;
					UCElemFinder.m_strSignatureTypeConfig=SIGNATURE_TYPE_NAME_JWND_ELEMENT;
					break;	
				// Text that matches no constant is handled as a window element.
				default:
					ucElemFinder1.ElementTypesToFind = 0;
					UCElemFinder.m_strSignatureTypeConfig=SIGNATURE_TYPE_NAME_WND_ELEMENT;
					m_btnHighlight.Enabled = true;
					break;
			}
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Passes the check box state to the generator as VersionCheckSetting. The box is enabled
		/// only for the exe entry.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_chkGenExeVersion.Checked)
				m_oXPGen.ApplySetting("VersionCheckSetting", true);
			else
				m_oXPGen.ApplySetting("VersionCheckSetting", false);
		}

		/// <summary>
		/// Same pattern as the version box, feeding CompanyCheckSetting.
		/// </summary>
		private void checkBox3_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_chkGenExeCompanyName.Checked)
				m_oXPGen.ApplySetting("CompanyCheckSetting", true);
			else
				m_oXPGen.ApplySetting("CompanyCheckSetting", false);
		}

		/// <summary>
		/// If the dialog loses activation while collapsed, it is restored to its saved size and the
		/// finder's cues and drag state are torn down, so the dialog cannot stay at zero size.
		/// </summary>
		private void OnDeactivate(object sender, System.EventArgs e)
		{
			if ((m_bHidden == true) && (m_bHide == true))
			{
				this.FormBorderStyle = m_fbsOld;
				this.Width = m_nOldWidth;
				this.Height = m_nOldHeight;
				m_bHidden = false;
				ucElemFinder1.ToggleUICues();
				ucElemFinder1.TearDownFinder();
			}
		}

		/// <summary>
		/// Any text change not caused by generation clears imageSignature, because the capture then
		/// no longer belongs to the text. The flag skips exactly one change.
		/// </summary>
		private void textBox2_TextChanged(object sender, System.EventArgs e)
		{
			if (bIsGenerateXPath)
			{
				bIsGenerateXPath = false;
				return;
			}
			this.imageSignature = "";
				
		}

        /// <summary>
        /// Maps one of three base names to the variant for the browser type in
        /// UCElemFinder.m_WebBrowserType. A value written by comboBox1_SelectedIndexChanged
        /// round-trips: after a web-element entry is selected, passing the base web-element name
        /// returns that entry's own name. Any other input, or a browser type outside the five
        /// tested, returns an empty string.
        /// </summary>
        public static string GetSignatureType(string strSigType)
        {
            switch (strSigType)
            {
                case SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT:
                    if (UCElemFinder.m_WebBrowserType == BrowserType.Internet_Explorer)
                    {
                        return SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT;
                    }
                    else if (UCElemFinder.m_WebBrowserType == BrowserType.Edge)
                    {
                        return SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT_EDGE;
                    }
                    else if (UCElemFinder.m_WebBrowserType == BrowserType.Chrome)
                    {
                        return SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT_CHROME;
                    }
                    else if (UCElemFinder.m_WebBrowserType == BrowserType.Firefox)
                    {
                        return SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT_FIREFOX;
                    }
                    else if (UCElemFinder.m_WebBrowserType == BrowserType.EdgeChromium)
                    {
                        return SIGNATURE_TYPE_NAME_WEB_ACCESS_POINT_CHROMIUM;
                    }
                    break;
                case SIGNATURE_TYPE_NAME_WEB_ELEMENT:
                    if (UCElemFinder.m_WebBrowserType == BrowserType.Internet_Explorer)
                    {
                        return SIGNATURE_TYPE_NAME_WEB_ELEMENT;
                    }
                    else if (UCElemFinder.m_WebBrowserType == BrowserType.Edge)
                    {
                        return SIGNATURE_TYPE_NAME_WEB_ELEMENT_EDGE;
                    }
                    else if (UCElemFinder.m_WebBrowserType == BrowserType.Chrome)
                    {
                        return SIGNATURE_TYPE_NAME_WEB_ELEMENT_CHROME;
                    }
                    else if (UCElemFinder.m_WebBrowserType == BrowserType.Firefox)
                    {
                        return SIGNATURE_TYPE_NAME_WEB_ELEMENT_FIREFOX;
                    }
                    else if (UCElemFinder.m_WebBrowserType == BrowserType.EdgeChromium)
                    {
                        return SIGNATURE_TYPE_NAME_WEB_ELEMENT_CHROMIUM;
                    }
                    
                    break;
                case SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL:
                    if (UCElemFinder.m_WebBrowserType == BrowserType.Internet_Explorer)
                    {
                        return SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL;
                    }
                    else if (UCElemFinder.m_WebBrowserType == BrowserType.Edge)
                    {
                        return SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_EDGE;
                    }
                    else if (UCElemFinder.m_WebBrowserType == BrowserType.Chrome)
                    {
                        return SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_CHROME;
                    }
                    else if (UCElemFinder.m_WebBrowserType == BrowserType.Firefox)
                    {
                        return SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_FIREFOX;
                    }
                    else if (UCElemFinder.m_WebBrowserType == BrowserType.EdgeChromium)
                    {
                        return SIGNATURE_TYPE_NAME_HTML_ELMENT_DOC_URL_CHROMIUM;
                    }
                    break;
            }
            return "";
        }
	}
}
