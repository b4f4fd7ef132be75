/*
 * Runs the studio's main MDI window, which hosts eight editor child forms over shared XML data and
 * shows one of them at a time, maximized. Data comes in through New, Open, recent files, an IMS
 * download or the local cache. Each of these parses the XML, stamps its origin and hands it to the
 * all-data subject through Notify; six of the views are attached to that subject and the two
 * template editors to a second subject. The window is itself attached as an observer, so a
 * reported change marks it modified. The saved path, the origin flags and that modified flag
 * together drive the title text and the save prompts. Test mode and log playback are switched
 * through paired menu and toolbar items, and the current mode is read back from which buttons are
 * enabled; the constructor builds and attaches everything before Load opens the starting file or
 * new data.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using GalmeTia.BaseImpl;
using GalmeTia.MdiWindowSSOSite;
using GalmeTia.MdiWindowSSOSite.ProfileListView;
using GalmeTia.TemplateSupport;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;


namespace GalmeTia
{

	/// <summary>
	/// Main MDI window of the studio.
	/// </summary>
	public class FrmAccessStudio : BidiForm, ISubject
	{
        private ToolStripMenuItem menuItem1;
        private ToolStripMenuItem menuItem2;
        private ToolStripMenuItem menuItem8;
        private ToolStripMenuItem menuItem7;
        private ToolStripMenuItem menuItem13;
        private ToolStripMenuItem menuItem18;
        /// <summary>
        /// Its Enabled state is kept equal to tsbTestStart's; the start, stop and restart menu
        /// items and toolbar buttons are always switched in pairs.
        /// </summary>
        private ToolStripMenuItem mnuTestStart;
        private ToolStripMenuItem mnuTestStop;
        private ToolStripMenuItem menuItem33;
        private ToolStripMenuItem menuItem34;
        private ToolStripMenuItem menuItem35;
        private ToolStripMenuItem menuItem36;
        private ToolStripMenuItem mnuFileNew;
        private ToolStripMenuItem mnuFileSave;
        private ToolStripMenuItem mnuFileExit;
        private ToolStripMenuItem mnuViewSSOSites;
        private ToolStripMenuItem mnuViewAuth;
        private ToolStripMenuItem mnuViewApp;
        private ToolStripMenuItem mnuViewAuthGroup;
        private ToolStripMenuItem mnuViewAccDataTmpl;
        private ToolStripMenuItem mnuViewAccDataItemTmpl;

        /// <summary>
        /// Editor child forms, each created once in the constructor and kept for the window's
        /// lifetime; closing the main window closes them through CloseForm.
        /// </summary>
        private SSOSites						m_frmSSOSiteEd;
		private Authenticators					m_frmAuthEd;
		private Applications					m_frmAppEd;
		private AuthenticatorGroups				m_frmAuthGroupEd;
		private AllDataXmlView					m_frmAllData;
        private AccountDataItemTemplates        m_frmAccountDataItemTemplatesEd;
        private AccountDataTemplates            m_frmAccountDataTemplatesEd;
		private AuthenticatorGroupLinks			m_frmAuthGroupLinkEd;

        /// <summary>
        /// The five editors that offer delete, upload and save of a selected item; ViewPane enables
        /// the three toolbar buttons only when the pane being shown is in this list.
        /// </summary>
        private List<IListControlSupport> m_lstListControls = new List<IListControlSupport>();
        /// <summary>
        /// All eight editor forms; ViewPane hides every entry except the one it is showing.
        /// </summary>
        private List<FormWithCloseHandling> m_lstChildForms = new List<FormWithCloseHandling>();

        private ToolStripMenuItem mnuFileImport;
        private ToolStripMenuItem mnuFileOpen;
        private ToolStripMenuItem mnuFileSaveAs;
        private MenuStrip m_mnuMain;
        private OpenFileDialog m_dlgOpenFile;
        private SaveFileDialog m_dlgSaveAsFile;
        /// <summary>
        /// Cookie returned by Attach in SetObserver and passed back on each Notify call made from
        /// SetAllDataXml.
        /// </summary>
        private int m_nCookie;
        /// <summary>
        /// The all-data subject this window attached to; SetAllDataXml pushes loaded data through
        /// it.
        /// </summary>
        private IObserver m_oObserver;
        private ToolStripMenuItem menuItem11;
        /// <summary>
        /// Receives debug messages and forwards them to the real-time log viewer; created only when
        /// no testing instance was detected at startup, otherwise it stays null.
        /// </summary>
        private CDbgMsgListener m_dbgListener;
        private ToolStripMenuItem mnuFileImportAA;
        private ToolStripMenuItem menuItem10;
        private ToolStripMenuItem mnuViewAuthGroupLink;
        /// <summary>
        /// Docking manager that owns the log pane and the access profiles pane; both panes are
        /// found again by their title strings.
        /// </summary>
        public AsDockingManager m_oDockingManager;
        protected VisualStyle m_dsStyle;

        protected Crownwood.DotNetMagic.Controls.TabControl _filler; // Filler control to use up remaining docking space
        protected int _count = 0;     // Count of views created
        /// <summary>
        /// Named mutex whose existence marks a running testing instance; kept in a static field so
        /// the handle stays open for the life of the process that created it.
        /// </summary>
        private static Mutex m_muTesting;
		private static string m_ssTestingMutex = "access_studio_testing_mutex";
        private ToolStripMenuItem mnuTest;
        /// <summary>
        /// Ticks once per second (Interval 1000) to advance m_nTestModeTime while a test runs.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private ToolStripMenuItem menuItem15;

        /// <summary>
        /// Main tool strip holding the new, upload, save, delete, test and log playback items; it
        /// is also set as the docking manager's outer control.
        /// </summary>
        private ToolStrip StopPlayback;
        private ToolStripMenuItem file2ToolStripToolStripMenuItem;
        private ToolStripMenuItem itemxyzToolStripToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton tsbDelete;
        private ToolStripButton tsbSave;
        private ToolStripButton tsbUpload;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripButton tsbTestStart;
        private ToolStripButton tsbTestStop;
        private ToolStripButton tsbTestRestart;
        private ToolStripDropDownButton tsbNewAdvancedAP;
        private ToolStripMenuItem m_tsmiNewAccProfUsingAssistant;
        private ToolStripMenuItem m_tsmiNewAdvancedAccProf;
        private ToolStripMenuItem m_tsmiNewAuthService;
        private ToolStripMenuItem m_tsmiNewApplication;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem m_tsmiNewAuthGroup;
        private ToolStripMenuItem m_tsmiNewAuthGroupLink;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnuTestRestart;
        private ToolStripMenuItem mnuViewLogs;
        private ToolStripMenuItem mnuViewAllData;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem accessRepositoryToolStripMenuItem;
        private ToolStripSeparator m_tsmiForumSep;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem recentFilesToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem m_tsmiHelpTopics;
        private ToolStripMenuItem m_tsmiAccessProfileLibrary;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripTextBox debugLogFileTextBox;
        private ToolStripButton browseButton;
        private ToolStripButton LoadButton;
        private ToolStripButton StartPlaybackButton;
        private ToolStripButton SuspendPlaybackButton;
        private ToolStripButton StopPlaybackButton;
        private ToolStripLabel SlowDownRateLabel1;
        private ToolStripSeparator PlaybackSeparator;
        /// <summary>
        /// Localized title of the log pane, used again as its key in ShowDockedWindow.
        /// </summary>
        private string m_csRealTimeLogs;
        /// <summary>
        /// Reads the log files off the UI thread for LoadButton; its completion handler re-enables
        /// Load.
        /// </summary>
        private BackgroundWorker backgroundWorker;
        private ToolStripButton StepForwardPlaybackButton;
        private ToolStripComboBox SlowDownRateComboBox;
        private ToolStripButton ResumePlaybackButton;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel3;
        /// <summary>
        /// Wait window shown while logs load; closed when the background worker completes.
        /// </summary>
        private AsWaitStatusWindow m_dlgWait;
        /// <summary>
        /// Single instance returned by GetInstance, used by the static ShowWizard overloads as the
        /// owner of the wizard dialog.
        /// </summary>
        private static FrmAccessStudio ms_frmAccessStudio;
        private AsAllDataSubject m_asDataSubject;
        private ADTDataProv m_asAdtSubject;
        /// <summary>
        /// Path the data was last opened from or saved to; empty means none, which routes Save to
        /// Save As and gives the title the new file label.
        /// </summary>
        private string m_sLastSaveFile;
        private string m_sEditText;
        private string m_sTestText;
        private string m_sBaseText;
        private string m_sDebugText;
        /// <summary>
        /// Set when the data came from IMS; SetTitleText checks it before the cache flag and the
        /// file name.
        /// </summary>
        private bool m_bDnldFromIMS;
        /// <summary>
        /// Dirty flag set by Update whenever the subject reports a change and cleared after a save
        /// or a successful load; New, Open, both imports, recent files and closing ask to save
        /// while it is set.
        /// </summary>
        private bool m_bModified;
        private bool m_bDnldFromCache;
        /// <summary>
        /// List editor that the delete, upload and save buttons act on; set by ViewPane and left
        /// unchanged when a pane outside m_lstListControls is shown.
        /// </summary>
        private IListControlSupport m_oCurListControlSupport;
        /// <summary>
        /// Seconds spent in the current test, reset when a test starts and advanced by OnTimerTick.
        /// </summary>
        private int m_nTestModeTime;
        /// <summary>
        /// Child that was active last; it is synced with its observer before another child takes
        /// over.
        /// </summary>
        private IMdiWindowBaseAndSubject m_wndCurActivated;
        /// <summary>
        /// Set just before Application.Exit so the second close that follows returns at once.
        /// </summary>
        private bool m_bExiting;

        /// <summary>
        /// Title of the access profiles docked pane, overwritten with the localized text in the
        /// constructor; the same string is later the key for showing and hiding that pane.
        /// </summary>
        public static string m_csAccessProfiles = "AccessProfiles";

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// ms_sStartingPath
        /// </summary>
        private static string ms_sStartingPath = "";

        /// <summary>
        /// FrmAccessStudio
        /// </summary>
        public FrmAccessStudio()
        {
            // Force culture to be the same as the installed language
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(ASConfig.GetCurrentLanguage());
            // Setting the UI culture before InitializeComponent makes the ComponentResourceManager
            // used there load the resources for the installed language.
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;

            // Set for churn look
            m_dsStyle = VisualStyle.IDE2005;
            
            // Required to create all controls
            InitializeComponent();

            // Mono lays a tool strip text box out at the preferred width of its text box, which
            // is nothing while the box is empty, so the box is given a least width.
            debugLogFileTextBox.TextBox.MinimumSize = new Size(220, 0);
            // Nor does it grow with a long path, pushing the playback buttons out of the strip.
            debugLogFileTextBox.TextBox.MaximumSize = new Size(220, 0);

            // Set up docking manager 
            m_oDockingManager = new AsDockingManager(this, m_dsStyle);
            // The main tool strip is made the outer control, the control that docked panes are
            // laid out inside of, so the panes do not cover the toolbar.
            m_oDockingManager.OuterControl = StopPlayback;

            // Double buffering with all painting done in WM_PAINT cuts flicker when the MDI area
            // redraws.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // Resource strings are read once here. The mode texts feed the title and status bar,
            // and the two pane titles are reused as docking keys.
            m_csAccessProfiles = ASResourceProvider.GetInstance().GetString("AS_RES_AccessProfiles");
            m_csRealTimeLogs = ASResourceProvider.GetInstance().GetString("AS_RES_Messages");
            m_sBaseText = ASResourceProvider.GetInstance().GetString("AS_RES_TAMESSOAccessStudio");
            m_sEditText = ASResourceProvider.GetInstance().GetString("AS_RES_ModeEdit");
            m_sTestText = ASResourceProvider.GetInstance().GetString("AS_RES_ModeTest");
            m_sDebugText = ASResourceProvider.GetInstance().GetString("AS_RES_ModeDebug");

            // Initialize resources for controls
            mnuFileImport.Text = ASResourceProvider.GetInstance().GetString("AS_RES_ImportDataFromIMS");

            // Create all required Mdi subwindows
            m_frmAppEd = new Applications();
            m_frmAuthEd = new Authenticators();
            m_frmSSOSiteEd = new SSOSites();
            m_frmAuthGroupEd = new AuthenticatorGroups();            
            m_frmAuthGroupLinkEd = new AuthenticatorGroupLinks();
            m_frmAllData = new AllDataXmlView();
            m_frmAccountDataItemTemplatesEd = new AccountDataItemTemplates();
            m_frmAccountDataTemplatesEd = new AccountDataTemplates();

            // Only the five list editors go here; the all-data view and the two template editors
            // are left out, so they get no delete, upload or save buttons.
            m_lstListControls.Add(m_frmAppEd);
            m_lstListControls.Add(m_frmAuthEd);
            m_lstListControls.Add(m_frmSSOSiteEd);
            m_lstListControls.Add(m_frmAuthGroupEd);            
            m_lstListControls.Add(m_frmAuthGroupLinkEd);
            
            // All eight forms are listed so ViewPane can hide every one except the form it shows.
            m_lstChildForms.Add(m_frmAppEd);
            m_lstChildForms.Add(m_frmAuthEd);
            m_lstChildForms.Add(m_frmSSOSiteEd);
            m_lstChildForms.Add(m_frmAuthGroupEd);            
            m_lstChildForms.Add(m_frmAuthGroupLinkEd);
            m_lstChildForms.Add(m_frmAllData);
            m_lstChildForms.Add(m_frmAccountDataItemTemplatesEd);
            m_lstChildForms.Add(m_frmAccountDataTemplatesEd);

            // remove the close button from mdi subwindows
            m_frmAuthEd.ControlBox = false;
            m_frmSSOSiteEd.ControlBox = false;            
            m_frmAppEd.ControlBox = false;            
            m_frmAuthGroupEd.ControlBox = false;
            m_frmAuthGroupLinkEd.ControlBox = false;
            m_frmAccountDataItemTemplatesEd.ControlBox = false;
            m_frmAccountDataTemplatesEd.ControlBox = false;
            m_frmAllData.ControlBox = false;

            // Making each editor an MDI child places it in the MDI area; the log viewer is
            // parented too before it is docked below.
            m_frmSSOSiteEd.MdiParent								= this;
            m_frmAuthEd.MdiParent									= this;
            m_frmAppEd.MdiParent									= this;
            m_frmAuthGroupEd.MdiParent								= this;
            m_frmAllData.MdiParent									= this;
            m_frmAuthGroupLinkEd.MdiParent							= this;
            m_frmAccountDataItemTemplatesEd.MdiParent               = this;
            m_frmAccountDataTemplatesEd.MdiParent                   = this;
            RealTimeLogViewer.GetInstance().MdiParent				= this;

            // Dock log window pane
            m_oDockingManager.InitDockedPane(RealTimeLogViewer.GetInstance(),
                m_csRealTimeLogs, State.DockBottom, true, true, null, null, 0, 220);

            // The profile list pane is docked on the left; ViewPane shows it only with the SSO
            // site editor and hides it for every other pane.
            m_oDockingManager.InitDockedPane(ProfileListViewContainer.GetInstance(), m_csAccessProfiles,
                State.DockLeft, false, true, null, null, 0, 0);

            // Observe the all data subject            
            m_asDataSubject = AsAllDataSubject.GetInstance();
            m_asAdtSubject  = ADTDataProv.GetInstance();

            // Six views attach to the all-data subject and the two template editors to the ADT
            // subject.
            m_frmAppEd.SetObserver(m_asDataSubject);
		    m_frmAuthEd.SetObserver(m_asDataSubject);
		    m_frmSSOSiteEd.SetObserver(m_asDataSubject);            
            m_frmAuthGroupEd.SetObserver(m_asDataSubject);
            m_frmAuthGroupLinkEd.SetObserver(m_asDataSubject);
            m_frmAllData.SetObserver(m_asDataSubject);
            m_frmAccountDataItemTemplatesEd.SetObserver(m_asAdtSubject);
            m_frmAccountDataTemplatesEd.SetObserver(m_asAdtSubject);

            // and we ourselves are an observer
            SetObserver(m_asDataSubject);

            // Update all data subjects, so that they are in sync with imported data
            m_asAdtSubject.UpdateSubjects();

            // Set the current state to none ==> ie. no file selected for saving or reading, not downloaded from IMS or cache
            SetCurrentState("", false, false, false, false);

            // An instance started while a testing instance is running does not create the debug
            // listener.
            if(!ASConfig.TestingInstanceRunning)
            {
                // Create the debug listener object
                m_dbgListener = new CDbgMsgListener();

                // Setup the delegates
                m_dbgListener.SetDelegates(
                    new OnReceiveMsg(RealTimeLogViewer.GetInstance().OnReceiveDbgMsgOnInstance),
                    null);

                // Create our listener thread
                m_dbgListener.StartListening();
            }

            // Make the log pane active
			m_oDockingManager.ShowDockedWindow(m_csRealTimeLogs);
            
            // Every docking context menu request is routed to a handler that cancels it.
            m_oDockingManager.ContextMenu += new DockingManager.ContextMenuHandler(_manager_ContextMenu);

            // Log loading runs on the worker; completion is raised back on the UI thread because
            // RunWorkerAsync is called from it.
            backgroundWorker.DoWork             += new DoWorkEventHandler(backgroundWorker_DoWork);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);

            // The localized Normal entry is put at the head of the rate list; GetPlaybackRate
            // compares the selected item with that same string to return rate 1.
            SlowDownRateComboBox.SelectedIndex = 0;
            SlowDownRateComboBox.Items.Insert(0, ASResourceProvider.GetInstance().GetString("AS_RES_Normal"));
        }

        /// <summary>
        /// Set the location and size
        /// </summary>
        private void SetLocationAndSize()
        {            
            Size sz = ASConfig.GetMainFormSize();

            // A stored size of 0,0 is what OnFormClosing writes for a maximized or minimized
            // window, so the window reopens maximized; otherwise the saved location and size are
            // restored in the Normal state.
            if (sz == new Size(0, 0))
            {
                WindowState = FormWindowState.Maximized;
                return;
            }

            WindowState = FormWindowState.Normal;
            Location = ASConfig.GetMainFormLeftTop();
            Size = ASConfig.GetMainFormSize();
        }

        /// <summary>
        /// Called when the docking context menu is about to display
        /// For our purposes we don't want the Context menu to display so block it
        /// </summary>
        /// <param name="cc"></param>
        /// <param name="cms"></param>
        /// <param name="cea"></param>
        void _manager_ContextMenu(ContentCollection cc, ContextMenuStrip cms, System.ComponentModel.CancelEventArgs cea) 
        {
            cea.Cancel = true;
        }

        /// <summary>
        /// sets the message to show on the status bar
        /// </summary>
        /// <param name="sp"></param>
        /// <param name="sMsg"></param>
        public void SetStatusMessage(StatusPanel sp, string sMsg)
        {
            // The message is passed as its own tooltip; the status strip has ShowItemToolTips on,
            // so hovering shows it.
            SetStatusMessageEx(sp, sMsg, sMsg);
        }

        /// <summary>
        /// set the message showed on status bar with tooltip
        /// </summary>
        /// <param name="sp"></param>
        /// <param name="sMsg"></param>
        /// <param name="sTip"></param>
        public void SetStatusMessageEx(StatusPanel sp, string sMsg, string sTip)
        {
            // Panels map to status strip items by position: Left to item 0, Middle to item 1, and
            // any other value to item 2, the right label that holds the mode text.
            if (sp == StatusPanel.Left)
            {
                statusStrip1.Items[0].Text = sMsg;
                statusStrip1.Items[0].ToolTipText = sTip;
                return;
            }

            if (sp == StatusPanel.Middle)
            {
                statusStrip1.Items[1].Text = sMsg;
                statusStrip1.Items[1].ToolTipText = sTip;
                return;
            }

            // Right
            statusStrip1.Items[2].Text = sMsg;
            statusStrip1.Items[2].ToolTipText = sTip;
        }

        /// <summary>
        /// clear message on status bar
        /// </summary>
        /// <param name="sp"></param>
        public void ClearStatusMessage(StatusPanel sp)
        {
            // Uses the same position mapping as SetStatusMessageEx and clears both the text and
            // the tooltip.
            if (sp == StatusPanel.Left)
            {
                statusStrip1.Items[0].Text = "";
                statusStrip1.Items[0].ToolTipText = "";
                return;
            }

            if (sp == StatusPanel.Middle)
            {
                statusStrip1.Items[1].Text = "";
                statusStrip1.Items[1].ToolTipText = "";
                return;
            }

            // Right
            statusStrip1.Items[2].Text = "";
            statusStrip1.Items[2].ToolTipText = "";
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The docking manager is disposed before the designer components and the base
                // form.
                m_oDockingManager.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Any exception that escapes startup or the message loop is only logged, and
            // TempFilesManager.UnInit is then skipped.
            try
            {
                // Add the AccessAgent path to the dll search path
                string sDllPath = ASConfig.GetECSSInstallPath();
                // A missing path or a failed SetDllDirectory is logged at low level, and startup
                // carries on with the default DLL search path.
                if (sDllPath == null || sDllPath == "" || !Win32.Kernel32.SetDllDirectory(sDllPath))
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Failed to add AccessAgent Install Path to the dll search path");
                }

                // Only the first argument is used, as the file Load opens instead of new data.
                if (args.Length != 0)
                {
                    string sFilePath = args[0];
                    StartingPath = sFilePath;
                }

                bool createdNew = false;
                // The mutex is created unowned, because only whether it already existed matters.
                // When createdNew is true, this process keeps the handle in m_muTesting and marks
                // itself as the running instance for later launches.
                m_muTesting = new Mutex(false, m_ssTestingMutex, out createdNew);

                // assume ASRT instance not running
                ASConfig.TestingInstanceRunning = false;

                // Another process already holds the name, so this handle is closed and the
                // instance runs with testing disabled: no debug listener is created, and Load
                // turns off the Test menu and the log view item.
                if (!createdNew)
                {
                    m_muTesting.Close();
                    
                    // ASRT instance running
                    ASConfig.TestingInstanceRunning = true;
                }

                // Initialize temporary files manager
                TempFilesManager.Init();

                Application.EnableVisualStyles();
                Application.DoEvents();

                // Runs the message loop on the singleton, which builds the window on first call;
                // it returns when the application exits.
                Application.Run(FrmAccessStudio.GetInstance());

                // Free temporary files manager
                // It will delete the left-over temporary files (if any)
                TempFilesManager.UnInit();
            }
            catch (Exception e)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught unhandled exception = " + e.ToString());
            }
        }
         
        /// <summary>
        /// StartingPath
        /// </summary>
        public static string StartingPath
        {
            get
            {
                return ms_sStartingPath;
            }
            set
            {
                ms_sStartingPath = value;
            }
        }

        /// <summary>
        /// GetInstance
        /// </summary>
        /// <returns></returns>
        public static FrmAccessStudio GetInstance()
        {
            // Created lazily on first call. Main's call builds it, so every later call, including
            // those from the static ShowWizard overloads, gets that same window.
            if (ms_frmAccessStudio == null)
                ms_frmAccessStudio = new FrmAccessStudio();

            return ms_frmAccessStudio;
        }

        /// <summary>
        /// Designer-built layout: creates the menus, the main tool strip, dialogs, timer,
        /// background worker and status strip, applies localized resources to each, and wires the
        /// click, drop-down and form event handlers defined below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components              = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAccessStudio));
            this.m_mnuMain               = new System.Windows.Forms.MenuStrip();
            this.menuItem1               = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNew              = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileOpen             = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2     = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileImport           = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileImportAA         = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3     = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileSave             = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSaveAs           = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4     = new System.Windows.Forms.ToolStripSeparator();
            this.recentFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileExit             = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem2               = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewSSOSites         = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewAuth             = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewApp              = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem18              = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewAuthGroup        = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewAuthGroupLink    = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9     = new System.Windows.Forms.ToolStripSeparator();
            this.mnuViewAccDataTmpl      = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewAccDataItemTmpl  = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5     = new System.Windows.Forms.ToolStripSeparator();
            this.mnuViewAllData          = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1     = new System.Windows.Forms.ToolStripSeparator();
            this.mnuViewLogs             = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTest                 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTestStart            = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTestStop             = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1      = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTestRestart          = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem33              = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem34              = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem11              = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7     = new System.Windows.Forms.ToolStripSeparator();
            this.accessRepositoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8     = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem15              = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem35              = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tsmiAccessProfileLibrary = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tsmiForumSep          = new System.Windows.Forms.ToolStripSeparator();
            this.m_tsmiHelpTopics        = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem36              = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem8               = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem10              = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem7               = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem13              = new System.Windows.Forms.ToolStripMenuItem();
            this.m_dlgOpenFile           = new System.Windows.Forms.OpenFileDialog();
            this.m_dlgSaveAsFile         = new System.Windows.Forms.SaveFileDialog();
            this.timer1                  = new System.Windows.Forms.Timer(this.components);
            this.StopPlayback            = new System.Windows.Forms.ToolStrip();
            this.tsbNewAdvancedAP        = new System.Windows.Forms.ToolStripDropDownButton();
            this.m_tsmiNewAccProfUsingAssistant = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tsmiNewAdvancedAccProf= new System.Windows.Forms.ToolStripMenuItem();
            this.m_tsmiNewAuthService    = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tsmiNewApplication    = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13    = new System.Windows.Forms.ToolStripSeparator();
            this.m_tsmiNewAuthGroup      = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tsmiNewAuthGroupLink  = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11    = new System.Windows.Forms.ToolStripSeparator();
            this.tsbUpload               = new System.Windows.Forms.ToolStripButton();
            this.tsbSave                 = new System.Windows.Forms.ToolStripButton();
            this.tsbDelete               = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12    = new System.Windows.Forms.ToolStripSeparator();
            this.tsbTestStart            = new System.Windows.Forms.ToolStripButton();
            this.tsbTestStop             = new System.Windows.Forms.ToolStripButton();
            this.tsbTestRestart          = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6     = new System.Windows.Forms.ToolStripSeparator();
            this.debugLogFileTextBox     = new System.Windows.Forms.ToolStripTextBox();
            this.browseButton            = new System.Windows.Forms.ToolStripButton();
            this.LoadButton              = new System.Windows.Forms.ToolStripButton();
            this.PlaybackSeparator       = new System.Windows.Forms.ToolStripSeparator();
            this.StartPlaybackButton     = new System.Windows.Forms.ToolStripButton();
            this.SuspendPlaybackButton   = new System.Windows.Forms.ToolStripButton();
            this.ResumePlaybackButton    = new System.Windows.Forms.ToolStripButton();
            this.StepForwardPlaybackButton = new System.Windows.Forms.ToolStripButton();
            this.StopPlaybackButton      = new System.Windows.Forms.ToolStripButton();
            this.SlowDownRateLabel1      = new System.Windows.Forms.ToolStripLabel();
            this.SlowDownRateComboBox    = new System.Windows.Forms.ToolStripComboBox();
            this.file2ToolStripToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.itemxyzToolStripToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundWorker        = new System.ComponentModel.BackgroundWorker();
            this.statusStrip1            = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1   = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2   = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3   = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_mnuMain.SuspendLayout();
            this.StopPlayback.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            // m_mnuMain
            //
            this.m_mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                                       this.menuItem1,
                                                                                       this.menuItem2,
                                                                                       this.mnuTest,
                                                                                       this.menuItem33,
                                                                                       this.menuItem35});
            resources.ApplyResources(this.m_mnuMain, "m_mnuMain");
            this.m_mnuMain.Name = "m_mnuMain";
            this.m_mnuMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            //
            // menuItem1
            //
            this.menuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                                               this.mnuFileNew,
                                                                                               this.mnuFileOpen,
                                                                                               this.toolStripSeparator2,
                                                                                               this.mnuFileImport,
                                                                                               this.mnuFileImportAA,
                                                                                               this.toolStripSeparator3,
                                                                                               this.mnuFileSave,
                                                                                               this.mnuFileSaveAs,
                                                                                               this.toolStripSeparator4,
                                                                                               this.recentFilesToolStripMenuItem,
                                                                                               this.toolStripMenuItem2,
                                                                                               this.mnuFileExit});
            this.menuItem1.Name = "menuItem1";
            resources.ApplyResources(this.menuItem1, "menuItem1");
            this.menuItem1.DropDownOpening += new System.EventHandler(this.OnFileDropDownOpening);
            //
            // mnuFileNew
            //
            this.mnuFileNew.Name = "mnuFileNew";
            resources.ApplyResources(this.mnuFileNew, "mnuFileNew");
            this.mnuFileNew.Click += new System.EventHandler(this.mnuFileNew_Click);
            //
            // mnuFileOpen
            //
            this.mnuFileOpen.Name = "mnuFileOpen";
            resources.ApplyResources(this.mnuFileOpen, "mnuFileOpen");
            this.mnuFileOpen.Click += new System.EventHandler(this.mnuFileOpen_Click);
            //
            // toolStripSeparator2
            //
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            //
            // mnuFileImport
            //
            this.mnuFileImport.Name = "mnuFileImport";
            resources.ApplyResources(this.mnuFileImport, "mnuFileImport");
            this.mnuFileImport.Click += new System.EventHandler(this.mnuFileImport_Click);
            //
            // mnuFileImportAA
            //
            this.mnuFileImportAA.Name = "mnuFileImportAA";
            resources.ApplyResources(this.mnuFileImportAA, "mnuFileImportAA");
            this.mnuFileImportAA.Click += new System.EventHandler(this.mnuFileImportAA_Click);
            //
            // toolStripSeparator3
            //
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            //
            // mnuFileSave
            //
            this.mnuFileSave.Name = "mnuFileSave";
            resources.ApplyResources(this.mnuFileSave, "mnuFileSave");
            this.mnuFileSave.Click += new System.EventHandler(this.mnuFileSave_Click);
            //
            // mnuFileSaveAs
            //
            this.mnuFileSaveAs.Name = "mnuFileSaveAs";
            resources.ApplyResources(this.mnuFileSaveAs, "mnuFileSaveAs");
            this.mnuFileSaveAs.Click += new System.EventHandler(this.mnuFileSaveAs_Click);
            //
            // toolStripSeparator4
            //
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            //
            // recentFilesToolStripMenuItem
            //
            this.recentFilesToolStripMenuItem.Name = "recentFilesToolStripMenuItem";
            resources.ApplyResources(this.recentFilesToolStripMenuItem, "recentFilesToolStripMenuItem");
            //
            // toolStripMenuItem2
            //
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            //
            // mnuFileExit
            //
            this.mnuFileExit.Name = "mnuFileExit";
            resources.ApplyResources(this.mnuFileExit, "mnuFileExit");
            this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
            //
            // menuItem2
            //
            this.menuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                                               this.mnuViewSSOSites,
                                                                                               this.mnuViewAuth,
                                                                                               this.mnuViewApp,
                                                                                               this.menuItem18,
                                                                                               this.toolStripSeparator5,
                                                                                               this.mnuViewAllData,
                                                                                               this.toolStripSeparator1,
                                                                                               this.mnuViewLogs});
            this.menuItem2.Name = "menuItem2";
            resources.ApplyResources(this.menuItem2, "menuItem2");
            //
            // mnuViewSSOSites
            //
            resources.ApplyResources(this.mnuViewSSOSites, "mnuViewSSOSites");
            this.mnuViewSSOSites.Name = "mnuViewSSOSites";
            this.mnuViewSSOSites.Click += new System.EventHandler(this.mnuViewSSOSites_Click);
            //
            // mnuViewAuth
            //
            resources.ApplyResources(this.mnuViewAuth, "mnuViewAuth");
            this.mnuViewAuth.Name = "mnuViewAuth";
            this.mnuViewAuth.Click += new System.EventHandler(this.mnuViewAuth_Click);
            //
            // mnuViewApp
            //
            resources.ApplyResources(this.mnuViewApp, "mnuViewApp");
            this.mnuViewApp.Name = "mnuViewApp";
            this.mnuViewApp.Click += new System.EventHandler(this.mnuViewApp_Click);
            //
            // menuItem18
            //
            this.menuItem18.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                                                this.mnuViewAuthGroup,
                                                                                                this.mnuViewAuthGroupLink,
                                                                                                this.toolStripSeparator9,
                                                                                                this.mnuViewAccDataTmpl,
                                                                                                this.mnuViewAccDataItemTmpl});
            this.menuItem18.Name = "menuItem18";
            resources.ApplyResources(this.menuItem18, "menuItem18");
            //
            // mnuViewAuthGroup
            //
            this.mnuViewAuthGroup.Name = "mnuViewAuthGroup";
            resources.ApplyResources(this.mnuViewAuthGroup, "mnuViewAuthGroup");
            this.mnuViewAuthGroup.Click += new System.EventHandler(this.mnuViewAuthGroup_Click);
            //
            // mnuViewAuthGroupLink
            //
            this.mnuViewAuthGroupLink.Name = "mnuViewAuthGroupLink";
            resources.ApplyResources(this.mnuViewAuthGroupLink, "mnuViewAuthGroupLink");
            this.mnuViewAuthGroupLink.Click += new System.EventHandler(this.mnuViewAuthGroupLink_Click);
            //
            // toolStripSeparator9
            //
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            //
            // mnuViewAccDataTmpl
            //
            this.mnuViewAccDataTmpl.Name = "mnuViewAccDataTmpl";
            resources.ApplyResources(this.mnuViewAccDataTmpl, "mnuViewAccDataTmpl");
            this.mnuViewAccDataTmpl.Click += new System.EventHandler(this.mnuViewAccDataTmpl_Click);
            //
            // mnuViewAccDataItemTmpl
            //
            this.mnuViewAccDataItemTmpl.Name = "mnuViewAccDataItemTmpl";
            resources.ApplyResources(this.mnuViewAccDataItemTmpl, "mnuViewAccDataItemTmpl");
            this.mnuViewAccDataItemTmpl.Click += new System.EventHandler(this.mnuViewAccDataItemTmpl_Click);
            //
            // toolStripSeparator5
            //
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            //
            // mnuViewAllData
            //
            this.mnuViewAllData.Name = "mnuViewAllData";
            resources.ApplyResources(this.mnuViewAllData, "mnuViewAllData");
            this.mnuViewAllData.Click += new System.EventHandler(this.mnuViewAllData_Click);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            //
            // mnuViewLogs
            //
            this.mnuViewLogs.Name = "mnuViewLogs";
            resources.ApplyResources(this.mnuViewLogs, "mnuViewLogs");
            this.mnuViewLogs.Click += new System.EventHandler(this.mnuViewLogs_Click);
            //
            // mnuTest
            //
            this.mnuTest.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                                             this.mnuTestStart,
                                                                                             this.mnuTestStop,
                                                                                             this.toolStripMenuItem1,
                                                                                             this.mnuTestRestart});
            this.mnuTest.Name = "mnuTest";
            resources.ApplyResources(this.mnuTest, "mnuTest");
            //
            // mnuTestStart
            //
            resources.ApplyResources(this.mnuTestStart, "mnuTestStart");
            this.mnuTestStart.Name = "mnuTestStart";
            this.mnuTestStart.Click += new System.EventHandler(this.menuItem31_Click);
            //
            // mnuTestStop
            //
            resources.ApplyResources(this.mnuTestStop, "mnuTestStop");
            this.mnuTestStop.Name = "mnuTestStop";
            this.mnuTestStop.Click += new System.EventHandler(this.menuItem32_Click);
            //
            // toolStripMenuItem1
            //
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            //
            // mnuTestRestart
            //
            resources.ApplyResources(this.mnuTestRestart, "mnuTestRestart");
            this.mnuTestRestart.Name = "mnuTestRestart";
            this.mnuTestRestart.Click += new System.EventHandler(this.restartToolStripMenuItem_Click);
            //
            // menuItem33
            //
            this.menuItem33.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                                                this.menuItem34,
                                                                                                this.menuItem11,
                                                                                                this.toolStripSeparator7,
                                                                                                this.accessRepositoryToolStripMenuItem,
                                                                                                this.toolStripSeparator8,
                                                                                                this.menuItem15});
            this.menuItem33.Name = "menuItem33";
            resources.ApplyResources(this.menuItem33, "menuItem33");
            this.menuItem33.DropDownOpening += new System.EventHandler(this.OnToolsDropDownOpening);
            //
            // menuItem34
            //
            this.menuItem34.Name = "menuItem34";
            resources.ApplyResources(this.menuItem34, "menuItem34");
            this.menuItem34.Click += new System.EventHandler(this.menuItem34_Click);
            //
            // menuItem11
            //
            resources.ApplyResources(this.menuItem11, "menuItem11");
            this.menuItem11.Name = "menuItem11";
            this.menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
            //
            // toolStripSeparator7
            //
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            //
            // accessRepositoryToolStripMenuItem
            //
            this.accessRepositoryToolStripMenuItem.Name = "accessRepositoryToolStripMenuItem";
            resources.ApplyResources(this.accessRepositoryToolStripMenuItem, "accessRepositoryToolStripMenuItem");
            this.accessRepositoryToolStripMenuItem.Click += new System.EventHandler(this.searchAccessRepositoryToolStripMenuItem_Click);
            //
            // toolStripSeparator8
            //
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            //
            // menuItem15
            //
            this.menuItem15.Name = "menuItem15";
            resources.ApplyResources(this.menuItem15, "menuItem15");
            this.menuItem15.Click += new System.EventHandler(this.menuItem15_Click);
            //
            // menuItem35
            //
            this.menuItem35.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                                                 this.m_tsmiAccessProfileLibrary,
                                                                                                 this.m_tsmiForumSep,
                                                                                                 this.m_tsmiHelpTopics,
                                                                                                 this.menuItem36});
            this.menuItem35.Name = "menuItem35";
            resources.ApplyResources(this.menuItem35, "menuItem35");
            this.menuItem35.DropDownOpening += new System.EventHandler(this.OnHelpDropDownOpening);
            this.menuItem35.Click += new System.EventHandler(this.menuItem35_Click);
            //
            // m_tsmiAccessProfileLibrary
            //
            this.m_tsmiAccessProfileLibrary.Name = "m_tsmiAccessProfileLibrary";
            resources.ApplyResources(this.m_tsmiAccessProfileLibrary, "m_tsmiAccessProfileLibrary");
            this.m_tsmiAccessProfileLibrary.Click += new System.EventHandler(this.m_tsmiAccessProfileLibrary_Click);
            //
            // m_tsmiForumSep
            //
            this.m_tsmiForumSep.Name = "m_tsmiForumSep";
            resources.ApplyResources(this.m_tsmiForumSep, "m_tsmiForumSep");
            //
            // m_tsmiHelpTopics
            //
            this.m_tsmiHelpTopics.Name = "m_tsmiHelpTopics";
            resources.ApplyResources(this.m_tsmiHelpTopics, "m_tsmiHelpTopics");
            this.m_tsmiHelpTopics.Click += new System.EventHandler(this.m_tsmiHelpTopics_Click);
            //
            // menuItem36
            //
            this.menuItem36.Name = "menuItem36";
            resources.ApplyResources(this.menuItem36, "menuItem36");
            this.menuItem36.Click += new System.EventHandler(this.menuItem36_Click);
            //
            // menuItem8
            //
            this.menuItem8.Name = "menuItem8";
            resources.ApplyResources(this.menuItem8, "menuItem8");
            //
            // menuItem10
            //
            this.menuItem10.Name = "menuItem10";
            resources.ApplyResources(this.menuItem10, "menuItem10");
            //
            // menuItem7
            //
            this.menuItem7.Name = "menuItem7";
            resources.ApplyResources(this.menuItem7, "menuItem7");
            //
            // menuItem13
            //
            this.menuItem13.Name = "menuItem13";
            resources.ApplyResources(this.menuItem13, "menuItem13");
            //
            // timer1
            //
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.OnTimerTick);
            //
            // StopPlayback
            //
            this.StopPlayback.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.StopPlayback.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                                          this.tsbNewAdvancedAP,
                                                                                          this.toolStripSeparator11,
                                                                                          this.tsbUpload,
                                                                                          this.tsbSave,
                                                                                          this.tsbDelete,
                                                                                          this.toolStripSeparator12,
                                                                                          this.tsbTestStart,
                                                                                          this.tsbTestStop,
                                                                                          this.tsbTestRestart,
                                                                                          this.toolStripSeparator6,
                                                                                          this.debugLogFileTextBox,
                                                                                          this.browseButton,
                                                                                          this.LoadButton,
                                                                                          this.PlaybackSeparator,
                                                                                          this.StartPlaybackButton,
                                                                                          this.SuspendPlaybackButton,
                                                                                          this.ResumePlaybackButton,
                                                                                          this.StepForwardPlaybackButton,
                                                                                          this.StopPlaybackButton,
                                                                                          this.SlowDownRateLabel1,
                                                                                          this.SlowDownRateComboBox});
            resources.ApplyResources(this.StopPlayback, "StopPlayback");
            this.StopPlayback.Name = "StopPlayback";
            //
            // tsbNewAdvancedAP
            //
            this.tsbNewAdvancedAP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                                                       this.m_tsmiNewAccProfUsingAssistant,
                                                                                                       this.m_tsmiNewAdvancedAccProf,
                                                                                                       this.m_tsmiNewAuthService,
                                                                                                       this.m_tsmiNewApplication,
                                                                                                       this.toolStripSeparator13,
                                                                                                       this.m_tsmiNewAuthGroup,
                                                                                                       this.m_tsmiNewAuthGroupLink});
            resources.ApplyResources(this.tsbNewAdvancedAP, "tsbNewAdvancedAP");
            this.tsbNewAdvancedAP.Name = "tsbNewAdvancedAP";
            //
            // m_tsmiNewAccProfUsingAssistant
            //
            resources.ApplyResources(this.m_tsmiNewAccProfUsingAssistant, "m_tsmiNewAccProfUsingAssistant");
            this.m_tsmiNewAccProfUsingAssistant.Name = "m_tsmiNewAccProfUsingAssistant";
            this.m_tsmiNewAccProfUsingAssistant.Click += new System.EventHandler(this.m_tsmiNewAccProfUsingAssistant_Click);
            //
            // m_tsmiNewAdvancedAccProf
            //
            resources.ApplyResources(this.m_tsmiNewAdvancedAccProf, "m_tsmiNewAdvancedAccProf");
            this.m_tsmiNewAdvancedAccProf.Name = "m_tsmiNewAdvancedAccProf";
            this.m_tsmiNewAdvancedAccProf.Click += new System.EventHandler(this.m_tsmiNewAdvancedAccProf_Click);
            //
            // m_tsmiNewAuthService
            //
            resources.ApplyResources(this.m_tsmiNewAuthService, "m_tsmiNewAuthService");
            this.m_tsmiNewAuthService.Name = "m_tsmiNewAuthService";
            this.m_tsmiNewAuthService.Click += new System.EventHandler(this.OnClickNewAuthService);
            //
            // m_tsmiNewApplication
            //
            resources.ApplyResources(this.m_tsmiNewApplication, "m_tsmiNewApplication");
            this.m_tsmiNewApplication.Name = "m_tsmiNewApplication";
            this.m_tsmiNewApplication.Click += new System.EventHandler(this.OnClickNewApplication);
            //
            // toolStripSeparator13
            //
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            //
            // m_tsmiNewAuthGroup
            //
            this.m_tsmiNewAuthGroup.Name = "m_tsmiNewAuthGroup";
            resources.ApplyResources(this.m_tsmiNewAuthGroup, "m_tsmiNewAuthGroup");
            this.m_tsmiNewAuthGroup.Click += new System.EventHandler(this.OnClickNewAuthGroup);
            //
            // m_tsmiNewAuthGroupLink
            //
            this.m_tsmiNewAuthGroupLink.Name = "m_tsmiNewAuthGroupLink";
            resources.ApplyResources(this.m_tsmiNewAuthGroupLink, "m_tsmiNewAuthGroupLink");
            this.m_tsmiNewAuthGroupLink.Click += new System.EventHandler(this.OnClickNewAuthGroupLink);
            //
            // toolStripSeparator11
            //
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            //
            // tsbUpload
            //
            this.tsbUpload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbUpload, "tsbUpload");
            this.tsbUpload.Name = "tsbUpload";
            this.tsbUpload.Click += new System.EventHandler(this.tsbUpload_Click);
            //
            // tsbSave
            //
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbSave, "tsbSave");
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            //
            // tsbDelete
            //
            this.tsbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbDelete, "tsbDelete");
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Click += new System.EventHandler(this.OnClickDelete);
            //
            // toolStripSeparator12
            //
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            //
            // tsbTestStart
            //
            this.tsbTestStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbTestStart, "tsbTestStart");
            this.tsbTestStart.Name = "tsbTestStart";
            this.tsbTestStart.Click += new System.EventHandler(this.tsbTestStart_Click);
            //
            // tsbTestStop
            //
            this.tsbTestStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbTestStop, "tsbTestStop");
            this.tsbTestStop.Name = "tsbTestStop";
            this.tsbTestStop.Click += new System.EventHandler(this.tsbTestStop_Click);
            //
            // tsbTestRestart
            //
            this.tsbTestRestart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbTestRestart, "tsbTestRestart");
            this.tsbTestRestart.Name = "tsbTestRestart";
            this.tsbTestRestart.Click += new System.EventHandler(this.tsbTestRestart_Click);
            //
            // toolStripSeparator6
            //
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            //
            // debugLogFileTextBox
            //
            this.debugLogFileTextBox.AcceptsTab = true;
            this.debugLogFileTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.debugLogFileTextBox.Name = "debugLogFileTextBox";
            resources.ApplyResources(this.debugLogFileTextBox, "debugLogFileTextBox");
            //
            // browseButton
            //
            this.browseButton.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.browseButton, "browseButton");
            this.browseButton.Name = "browseButton";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            //
            // LoadButton
            //
            this.LoadButton.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.LoadButton, "LoadButton");
            this.LoadButton.Name = "LoadButton";
            this.LoadButton.Click += new System.EventHandler(this.LoadButton_Click);
            //
            // PlaybackSeparator
            //
            this.PlaybackSeparator.Name = "PlaybackSeparator";
            resources.ApplyResources(this.PlaybackSeparator, "PlaybackSeparator");
            //
            // StartPlaybackButton
            //
            this.StartPlaybackButton.BackColor = System.Drawing.SystemColors.Control;
            this.StartPlaybackButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.StartPlaybackButton.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            resources.ApplyResources(this.StartPlaybackButton, "StartPlaybackButton");
            this.StartPlaybackButton.Name = "StartPlaybackButton";
            this.StartPlaybackButton.Click += new System.EventHandler(this.StartPlaybackButton_Click);
            //
            // SuspendPlaybackButton
            //
            this.SuspendPlaybackButton.BackColor = System.Drawing.SystemColors.Control;
            this.SuspendPlaybackButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.SuspendPlaybackButton, "SuspendPlaybackButton");
            this.SuspendPlaybackButton.Name = "SuspendPlaybackButton";
            this.SuspendPlaybackButton.Click += new System.EventHandler(this.SuspendPlaybackButton_Click);
            //
            // ResumePlaybackButton
            //
            this.ResumePlaybackButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.ResumePlaybackButton, "ResumePlaybackButton");
            this.ResumePlaybackButton.Name = "ResumePlaybackButton";
            this.ResumePlaybackButton.Click += new System.EventHandler(this.ResumePlaybackButton_Click);
            //
            // StepForwardPlaybackButton
            //
            this.StepForwardPlaybackButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.StepForwardPlaybackButton, "StepForwardPlaybackButton");
            this.StepForwardPlaybackButton.Name = "StepForwardPlaybackButton";
            this.StepForwardPlaybackButton.Click += new System.EventHandler(this.StepForwardPlaybackButton_Click);
            //
            // StopPlaybackButton
            //
            this.StopPlaybackButton.BackColor = System.Drawing.SystemColors.Control;
            this.StopPlaybackButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.StopPlaybackButton, "StopPlaybackButton");
            this.StopPlaybackButton.Name = "StopPlaybackButton";
            this.StopPlaybackButton.Click += new System.EventHandler(this.StopPlaybackButton_Click);
            //
            // SlowDownRateLabel1
            //
            resources.ApplyResources(this.SlowDownRateLabel1, "SlowDownRateLabel1");
            this.SlowDownRateLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SlowDownRateLabel1.Name = "SlowDownRateLabel1";
            //
            // SlowDownRateComboBox
            //
            resources.ApplyResources(this.SlowDownRateComboBox, "SlowDownRateComboBox");
            this.SlowDownRateComboBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.SlowDownRateComboBox.Items.AddRange(new object[] {
                                                                      resources.GetString("SlowDownRateComboBox.Items"),
                                                                      resources.GetString("SlowDownRateComboBox.Items1"),
                                                                      resources.GetString("SlowDownRateComboBox.Items2"),
                                                                      resources.GetString("SlowDownRateComboBox.Items3")});
            this.SlowDownRateComboBox.Name = "SlowDownRateComboBox";
            //
            // file2ToolStripToolStripMenuItem
            //
            this.file2ToolStripToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.itemxyzToolStripToolStripMenuItem});
            this.file2ToolStripToolStripMenuItem.Name = "file2ToolStripToolStripMenuItem";
            resources.ApplyResources(this.file2ToolStripToolStripMenuItem, "file2ToolStripToolStripMenuItem");
            //
            // itemxyzToolStripToolStripMenuItem
            //
            this.itemxyzToolStripToolStripMenuItem.Name = "itemxyzToolStripToolStripMenuItem";
            resources.ApplyResources(this.itemxyzToolStripToolStripMenuItem, "itemxyzToolStripToolStripMenuItem");
            //
            // statusStrip1
            //
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                                      this.toolStripStatusLabel1,
                                                                                      this.toolStripStatusLabel2,
                                                                                      this.toolStripStatusLabel3});
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.ShowItemToolTips = true;
            //
            // toolStripStatusLabel1
            //
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            //
            // toolStripStatusLabel2
            //
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");
            this.toolStripStatusLabel2.Spring = true;
            //
            // toolStripStatusLabel3
            //
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            resources.ApplyResources(this.toolStripStatusLabel3, "toolStripStatusLabel3");
            //
            // FrmAccessStudio
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.StopPlayback);
            this.Controls.Add(this.m_mnuMain);
            this.Controls.Add(this.statusStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.m_mnuMain;
            this.Name = "FrmAccessStudio";
            this.Tag = "frm_access_studio";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmClosing);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.FrmAccessStudio_Load);
            this.MdiChildActivate += new System.EventHandler(this.FrmAccessStudio_OnMdiChildActivate);
            this.LocationChanged += new System.EventHandler(this.OnLocationChanged);
            this.m_mnuMain.ResumeLayout(false);
            this.m_mnuMain.PerformLayout();
            this.StopPlayback.ResumeLayout(false);
            this.StopPlayback.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// enum for identifying the status bar panels
        /// </summary>
        public enum StatusPanel
        {
            /// <summary>
            /// Numbered from 1; SetStatusMessageEx and ClearStatusMessage map these values to
            /// status strip items 0, 1 and 2.
            /// </summary>
            Left = 1,
            Middle = 2,
            Right = 3
        }

        /// <summary>
        /// enum for identifying mdi subwindows
        /// </summary>
        public enum mdi_child_id
        {
            /// <summary>
            /// SwitchToMdiChild maps each value to one editor; no other editor can be reached
            /// through it.
            /// </summary>
            mci_application = 1,
            mci_authenticator = 2,
            mci_sso_site = 3
        }

		///////////////////////////////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// ShowFormsAndSetData
        /// </summary>
        /// <param name="sNewXml"></param>
        /// <param name="orType"></param>
        /// <returns></returns>
        private int ShowFormsAndSetData(string sNewXml, DataUtils.Origin orType)
        {
            // Returns 1 on success and 0 on failure; on failure the user sees the bad data message
            // and the current view is left as it was.
            int nRet = SetAllDataStr(sNewXml, orType);

            if (nRet != 1)
            {
                UserMessages.BadDataMsg();
                return 0;
            }

            // On success the SSO site editor is maximized and shown through the same handler as
            // its menu item, which also checks that item.
            m_frmSSOSiteEd.WindowState											= FormWindowState.Maximized;
            mnuViewSSOSites_Click(null, null);

            return 1;
        }

        /// <summary>
        /// FrmAccessStudio_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmAccessStudio_Load(object sender, EventArgs e)
        {
            // restore location and size from config file
            SetLocationAndSize();

            // A path from the command line is opened; otherwise the window starts with empty data,
            // which also sets the title for the first time.
            if(StartingPath.Length > 0)
                OpenFile(StartingPath);
            else
                mnuFileNew_Click(sender, e);

            // With a testing instance already running, the user is told, and the Test menu and the
            // log view item are disabled.
            if (ASConfig.TestingInstanceRunning)
            {
                UserMessages.TestingInstanceRunning();
                mnuTest.Enabled = false;
                mnuViewLogs.Enabled = false;
            }

            Activate();
        }

        protected override void WndProc(ref Message m)
        {
            // Standard Windows message numbers: WM_QUERYENDSESSION, WM_ENDSESSION and WM_CREATE.
            const int wmQueryEndSession = 0x11;
            const int wmEndSession = 0x16;
            const int wmCreate = 0x1;

            // The base handler runs first, so the results set below replace the ones it gave.
            base.WndProc(ref m);

            if (m.Msg == wmCreate)
            {
                // Location and size are applied as the window is created and again in Load.
                SetLocationAndSize();
            }

            if (m.Msg == wmQueryEndSession)
            {
                // A result of 1 tells Windows the session may end, overriding whatever answer the
                // base handler gave.
                m.Result = (IntPtr)1;
            }
            if (m.Msg == wmEndSession)
            {
                // Returns 0, the value for a handled WM_ENDSESSION.
                m.Result = (IntPtr)0;
            }
        }

        /// <summary>
        /// Shows the current data as xml
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem12_Click(object sender, EventArgs e)
        {
            // Shows the whole current data document as XML text in a message box.
            XmlDocument xmlDoc = m_asDataSubject.CurrentXmlDoc;
            OKMessageBox.Show(xmlDoc.OuterXml);
        }
        
		///////////////////////////////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="xn"></param>
        /// <param name="lstModifiedDataHint"></param>
        /// <returns></returns>
        public int Update(XmlNode xn, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
        {
            // stuff updated, make it dirty
            m_bModified = true;
            // The title is rebuilt at once, so the modified mark appears together with the change;
            // the method always returns 0.
            SetTitleText();

            return 0;
        }

        /// <summary>
        /// SyncWithObserver
        /// </summary>
        /// <returns></returns>
        public int SyncWithObserver()
        {
            // we just send out data, nothing to update from the observer
            return 1;
        }

        /// <summary>
        /// SetObserver
        /// </summary>
        /// <param name="oObserver"></param>
        public void SetObserver(IObserver oObserver)
        {
            // Attaches this window to the subject and keeps the cookie that Attach returns, which
            // SetAllDataXml later passes to Notify. The constructor calls this once, with the
            // all-data subject.
            m_oObserver = oObserver;
            int nCookie = 0;
            m_oObserver.Attach(this, ref nCookie);
            m_nCookie = nCookie;
        }

		///////////////////////////////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// SetAllDataXml
        /// </summary>
        /// <param name="xnAllData"></param>
        /// <returns></returns>
        public int SetAllDataXml(XmlNode xnAllData, DataUtils.Origin orType)
        {
			//
			// Call DataUtils.StampDataWithOrigin() to set the origin of data properly
			// 

			int nRet = DataUtils.StampDataWithOrigin(xnAllData, orType);
			// A failed origin stamp is logged but does not stop the load.
			if(nRet != 1)
				LogUtils.Log.Write(LogUtils.Log.ll_low, "StampDataWithOrigin failed");

            // Format the incoming data into a uniform format
            DataUtils.SplitDataTransferItems(xnAllData);

            // Convert elements of status and action type to readable text
            DataUtils.InsertTriggerActionIdsAndStateNames(xnAllData);

			// The prepared node goes to the subject; only a return of 1 counts as success, and
			// anything else is logged and reported as 0.
			nRet = m_oObserver.Notify(xnAllData, true, m_nCookie, null);
			if(nRet != 1)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Notify failed with nRet = " + nRet);
				return 0;	
			}

            return 1;
        }

        /// <summary>
        /// SetAllDataStr
        /// </summary>
        /// <param name="sXmlIn"></param>
        /// <param name="orType"></param>
        /// <returns></returns>
		public int SetAllDataStr(string sXmlIn, DataUtils.Origin orType)
        {
            // Any parse or load error is logged and returned as 0, so callers only ever see 1 or
            // 0.
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the input are not
                // fetched while parsing.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(sXmlIn);

                XmlElement xmlRoot = xmlDoc.DocumentElement;

                // Selecting "." on the document element returns that element itself, so the whole
                // root is passed on.
                XmlNode xnAllData = xmlRoot.SelectSingleNode(".");
                if (SetAllDataXml(xnAllData, orType) != 1)
                    return 0;
            }
            catch(Exception e)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception = " + e.ToString());
                return 0;
            }
			
			return 1;
		}

		///////////////////////////////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////////////////////////////

		private void SetCurrentState(string sLastSaveFile, bool bDnldFromIMS, bool bDnldFromCache, bool bModified, bool bDisplayTitle)
		{
			// Replaces the whole document state at once; bDisplayTitle is false only in the
			// constructor call, before any data is loaded.
			m_sLastSaveFile		= sLastSaveFile;
			m_bDnldFromIMS		= bDnldFromIMS;
			m_bDnldFromCache	= bDnldFromCache;
			m_bModified			= bModified;

			if(bDisplayTitle)
				SetTitleText();
		}

		//////////////////////////////////////////////////////////////////////////////////////////////////
		//////////////////////////////////////////////////////////////////////////////////////////////////
		//////////////////////////////////////////////////////////////////////////////////////////////////

		// if current file was opened from IMS then set form's title bar accordingly
		// else if current file was opened from local file, display its file name (not the abs path)
		// else mark the file as new
		// if current content is modified, mark it as dirty
		private void SetTitleText()
		{
            // Add a space char to ensure that the mode text is shown
			SetStatusMessage(StatusPanel.Right, GetModeTextInner() + "  ");
			
			// Origin precedence is IMS, then local cache, then file or new. For example, a.eas
			// opened from disk and then edited gives the base text, the bracketed mode, then a
			// bracket with the file label, a.eas and a star.
			if(m_bDnldFromIMS)
			{
				SetIMSTitleString();
				return;
			}
			
			if(m_bDnldFromCache)
			{
				SetCacheTitleString();
				return;
			}
			
			SetFileTitleString();
		}
		
		/// <summary>
		/// 
		/// </summary>
		private void SetCacheTitleString()
		{
            // Built as the base text, the bracketed mode, then a bracket holding the local-data
            // label, a star when modified, and the closing bracket.
            string sText = m_sBaseText + " " + GetModeText();

            sText = sText + " [" + ASResourceProvider.GetInstance().GetString("AS_RES_LocalAccessAgentData");

            if (m_bModified)
				sText += "*";

            // In right-to-left languages a right-to-left mark (U+200F) follows the closing
            // bracket, so that bracket takes right-to-left direction when the text is laid out.
            if (ASConfig.InstalledLangIsRtl())
                sText += "]\x200F";	// Appends a RTL Mark towards the end
            else
                sText += "]";

            this.Text = sText;
		}

		/// <summary>
		/// 
		/// </summary>
		private void SetIMSTitleString()
		{
			string sServerName;

			// The server name is fetched again on every title rebuild.
			SyncWrapper.GetInstance().GetServerName(out sServerName);

            string sText = m_sBaseText + " " + GetModeText(); 

			sText = sText + " [" + ASResourceProvider.GetInstance().GetString("AS_RES_IMS");

            // In right-to-left languages a right-to-left mark is appended after the colon as well
            // as after the closing bracket.
            if (ASConfig.InstalledLangIsRtl())
                sText += ":\x200F";	// Appends a RTL Mark towards the end
            else
                sText += ":";

			sText += sServerName;

			if (m_bModified)
				sText += "*";

            if (ASConfig.InstalledLangIsRtl())
                sText += "]\x200F";	// Appends a RTL Mark towards the end
            else
                sText += "]";
			
			this.Text = sText;
		}

		/// <summary>
		/// 
		/// </summary>
		private void SetFileTitleString()
		{
			// An empty saved path gives an empty name, which selects the new file label below.
			string sFileName = GetFileNameFromPath(m_sLastSaveFile);

            string sText = m_sBaseText + " " + GetModeText();
				
			if(sFileName.Length > 0)
			{
				sText = sText + " [" + ASResourceProvider.GetInstance().GetString("AS_RES_File") + ": ";
				sText += sFileName;
			}
			else
				sText = sText + " [" + ASResourceProvider.GetInstance().GetString("AS_RES_NewFile");

			if (m_bModified)
				sText += "*";

            if (ASConfig.InstalledLangIsRtl())
                sText += "]\x200F";	// Appends a RTL Mark towards the end
            else
                sText += "]";
			
			this.Text = sText;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sPath"></param>
		/// <returns></returns>
		private string GetFileNameFromPath(string sPath)
		{
			// Returns the text after the last backslash, so a path ending in \a.eas gives a.eas.
			// An empty path, a path without a backslash, or one ending in a backslash comes back
			// unchanged.
			if(sPath.Length == 0)
				return sPath;

			int nLen = sPath.LastIndexOf("\\");

			if((nLen != -1) && (nLen < (sPath.Length - 1)))
				return sPath.Substring(nLen + 1);

			return sPath;
		}

        /// <summary>
        /// IsInTestMode
        /// </summary>
        /// <returns></returns>
        private bool IsInTestMode()
        {
            // Test mode is read from the Stop button's Enabled state, which StartTestingCommon
            // sets and the stop and restart paths clear.
            return tsbTestStop.Enabled;
        }

        /// <summary>
        /// IsInDebugMode
        /// </summary>
        /// <returns></returns>
        private bool IsInDebugMode()
        {
            // Debug mode means log playback is running: StartPlaybackButton_Click enables Stop and
            // StopInternal disables it.
            return StopPlaybackButton.Enabled;
        }

        /// <summary>
        /// GetModeTextInner
        /// </summary>
        /// <returns></returns>
        private string GetModeTextInner()
        {
            // Test mode takes precedence over debug mode; with neither, the edit text is returned.
            if (IsInTestMode())
            {
                return m_sTestText;
            }

            if (IsInDebugMode())
            {
                return m_sDebugText;
            }

            return m_sEditText;
        }

        /// <summary>
        /// GetModeText
        /// </summary>
        /// <returns></returns>
		private string GetModeText()
		{
            // Wraps the mode text in square brackets for use in the title.
            return "[" + GetModeTextInner() + "]";
		}

		//////////////////////////////////////////////////////////////////////////////////////////////////
		//////////////////////////////////////////////////////////////////////////////////////////////////
		//////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// view the required pane
        /// </summary>
        /// <param name="frmIn"></param>
        private void ViewPane(FormWithCloseHandling frmIn)
        {
            // Every child except the target is hidden first.
            foreach(FormWithCloseHandling frmChild in m_lstChildForms)
                if (frmChild != frmIn)
                    frmChild.Hide();

            bool bSupportsList = false;

            // Reference comparison finds the target among the list editors; if found, it becomes
            // the target of the delete, upload and save buttons.
            foreach(IListControlSupport lcsChild in m_lstListControls)
                if (lcsChild == frmIn)
                {
                    m_oCurListControlSupport = lcsChild;
                    bSupportsList = true;
                    break;
                }

            // The three buttons are enabled only when the target is a list editor.
            tsbDelete.Enabled = tsbUpload.Enabled = tsbSave.Enabled = bSupportsList;
            frmIn.WindowState = FormWindowState.Maximized;
            frmIn.Show();

            // The profile list docked pane belongs to the SSO site editor and is hidden for every
            // other pane.
            if (frmIn != m_frmSSOSiteEd)
                m_oDockingManager.HideDockedWindow(m_csAccessProfiles);
            else
                m_oDockingManager.ShowDockedWindow(m_csAccessProfiles);

            if (frmIn.WindowState == FormWindowState.Minimized)
                frmIn.WindowState = FormWindowState.Normal;

            frmIn.Activate();
            // Mono does not activate an MDI child while the main window is being shown (the view
            // opened on Load), so the maximized child stays behind the hidden ones and the MDI
            // area scrolls it as if it were bigger than the area. It is brought in front here.
            frmIn.BringToFront();
        }

        /// <summary>
        /// SwitchToMdiChild
        /// </summary>
        /// <param name="mci"></param>
        public void SwitchToMdiChild(mdi_child_id mci)
        {
            // The checks are separate, but only one of them can match a given value.
            if(mci == mdi_child_id.mci_sso_site)
                ViewPane(m_frmSSOSiteEd);

            if(mci == mdi_child_id.mci_application)
                ViewPane(m_frmAppEd);

            if(mci == mdi_child_id.mci_authenticator)
                ViewPane(m_frmAuthEd);
        }

        /// <summary>
        /// frmClosing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmClosing(object sender, CancelEventArgs e)
        {
            // Mono's Application.Exit, called below, closes this window again.
            if (m_bExiting)
                return;

            // A modified document triggers the save prompt. Cancelling, or a save that leaves the
            // data still modified, cancels the close.
            if (m_bModified)
            {
                UserMessages.UserMsgRet umr = UserMessages.AskForSaveModifiedData();

                if (umr == UserMessages.UserMsgRet.umr_cancel_current_action)
                {
                    e.Cancel = true;
                    return;
                }

                if (umr == UserMessages.UserMsgRet.umr_save_first)
                {
                    mnuFileSave_Click(sender, e);
                    if (m_bModified)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }

            // Children that are FormWithCloseHandling are closed with CloseForm; the cast throws
            // for any other child, and that child gets a plain Close instead.
            foreach (Form frmChild in MdiChildren)
            {
                try
                {
                    FormWithCloseHandling frmChild1 = (FormWithCloseHandling)frmChild;
                    frmChild1.CloseForm();
                }
                catch
                {
                    frmChild.Close();
                }
            }

            // Testing is stopped without a status window before exit; a failed stop shows a
            // message, but the exit still goes ahead.
            StopTesting(false);

            // Set before the call that raises Closing again, so the second pass returns at the
            // guard above.
            m_bExiting = true;
            Application.Exit();
        }

        /// <summary>
        /// StartTesting
        /// </summary>
        /// <param name="bRestart"></param>
        /// <param name="wait_window"></param>
        public void StartTestingCommon(bool bRestart, AsWaitStatusWindow wait_window)
        {
            // need a dialog saying wait
            m_nTestModeTime = 0;
            int nRet;

            // Without a wait window a new one is created and shown; a window that is passed in is
            // reused and, for a restart, gets the restarting text.
            if (wait_window == null) //in case there was no parameter to this start testing call
            {
                string sStatusMsg = ASResourceProvider.GetInstance().GetString("AS_RES_StartingTheTest");
                wait_window = TestFacility.GetInstance().CreateAndShowWaitStatusWindow(sStatusMsg, true);
            }
            else if (bRestart)
            {
                wait_window.SetBodyText(ASResourceProvider.GetInstance().GetString("AS_RES_RestartingTheTest"), true);
            }

            // The wait-for-ready work runs on its own thread with the wait window and timer1,
            // instead of blocking this handler.
            WaitForObsReadyThreadArguement argument = new WaitForObsReadyThreadArguement();
            argument.timer = timer1;
            argument.wait_window = wait_window;

            Thread tWaitForOBSReady = new Thread(new ParameterizedThreadStart(TestFacility.GetInstance().WaitForObsReady));
            tWaitForOBSReady.Start(argument);

            // Make sure the all data is upto date
            m_asDataSubject.SyncSubjects();
            // TestFacility receives the whole current document; a result other than 1 shows the
            // could-not-start message and leaves every button unchanged.
            XmlDocument xmlDoc = m_asDataSubject.CurrentXmlDoc;
            nRet = TestFacility.GetInstance().StartTesting(xmlDoc);
            if (nRet != 1)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "TestFacility.StopTesting returned error");

                UserMessages.CouldNotStartTesting();
                return;
            }

            // Change state
            mnuTestStart.Enabled    = false;
            // Start goes off, Stop and Restart on, and Load and log playback off, so playback
            // cannot start during a test; the title then shows test mode because IsInTestMode
            // reads tsbTestStop.
            tsbTestStart.Enabled    = mnuTestStart.Enabled;
            mnuTestStop.Enabled     = !mnuTestStart.Enabled;
            tsbTestStop.Enabled     = mnuTestStop.Enabled;
            mnuTestRestart.Enabled  = !mnuTestStart.Enabled;
            tsbTestRestart.Enabled  = mnuTestRestart.Enabled;
            LoadButton.Enabled      = false;
            StartPlaybackButton.Enabled = false;
            SetTitleText();
        }

        private void StartTesting()
	    {
	        // A fresh start: not a restart, and no wait window, so a new one is shown.
	        StartTestingCommon(false, null);
	    }

        /// <summary>
        /// Restart Testing
        /// </summary>
        private void RestartTesting()
        {
            // need a dialog saying wait
            int nRet = TestFacility.GetInstance().StopTesting();
            // If stopping fails, nothing else changes and no restart is attempted.
            if (nRet != 1)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "TestFacility.StopTesting returned error");

                UserMessages.CouldNotStopTesting();
                return;
            }

            // Change state
            mnuTestStart.Enabled    = true;
            // The buttons go to the stopped state, which makes IsInTestMode false; Restart, Load
            // and playback keep their current values.
            tsbTestStart.Enabled    = mnuTestStart.Enabled;
            mnuTestStop.Enabled     = !mnuTestStart.Enabled;
            tsbTestStop.Enabled     = mnuTestStop.Enabled;
            // The timer is stopped here; StartTestingCommon resets the elapsed seconds when the
            // test starts again.
            timer1.Stop();
            SetTitleText();

            AsWaitStatusWindow wait_window = TestFacility.GetInstance().CreateAndShowWaitStatusWindow(ASResourceProvider.GetInstance().GetString("AS_RES_RestartingTheTest"), true);

            // The wait thread gets this window and bRestart set to true, with no timer attached.
            WaitForObsReadyThreadArguement argument = new WaitForObsReadyThreadArguement();
            argument.wait_window = wait_window;
            argument.timer = null;  //don't start the timer when OBS is ready - only when testing is restarted
            argument.bRestart = true;
            argument.frmAS = this;

            Thread tWaitForOBSReady = new Thread(new ParameterizedThreadStart(TestFacility.GetInstance().WaitForObsReady));
            tWaitForOBSReady.Start(argument);
        }

        /// <summary>
        /// 
        /// </summary>
        private void StopTesting(bool bNeedStatusWindow)
        {
    		int nRet = TestFacility.GetInstance().StopTesting();
            // On failure the user is told and the buttons stay in the test state.
            if (nRet != 1)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "TestFacility.StopTesting returned error");

                UserMessages.CouldNotStopTesting();
                return;
            }

			// Change state
            mnuTestStart.Enabled    = true;
            // The buttons return to the edit state, and Load and playback are enabled again.
            tsbTestStart.Enabled    = mnuTestStart.Enabled;
            mnuTestStop.Enabled     = !mnuTestStart.Enabled;
            tsbTestStop.Enabled     = mnuTestStop.Enabled;
            LoadButton.Enabled      = true;
            StartPlaybackButton.Enabled = true;
            timer1.Stop();
            SetTitleText();

            // Only the menu and toolbar stop ask for a status window; closing the window passes
            // false.
            if (bNeedStatusWindow)
            {
                AsWaitStatusWindow wait_window = TestFacility.GetInstance().CreateAndShowWaitStatusWindow(ASResourceProvider.GetInstance().GetString("AS_RES_StoppingTheTest"), false);

                WaitForObsReadyThreadArguement argument = new WaitForObsReadyThreadArguement();
                argument.wait_window = wait_window;
                argument.timer = null;

                Thread tWaitForOBSReady = new Thread(new ParameterizedThreadStart(TestFacility.GetInstance().WaitForObsReady));
                tWaitForOBSReady.Start(argument);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="hideAccessStudioFrm"></param>
        /// <param name="refreshState"></param>
        public static void ShowWizard(bool hideAccessStudioFrm, bool refreshState)
        {
            // prepare the wizard
            BaseTemplateForm frmTmpl = BaseTemplateForm.GetInstance();
            // Sets the wizard to new-profile mode with no site node before it is shown.
            frmTmpl.SetWizardType(BaseTemplateForm.wizardType.wt_newAccProf, null);  
          
            // The main window can be hidden while the modal wizard runs; it is not shown again
            // here.
            if (hideAccessStudioFrm)
            {
                FrmAccessStudio.GetInstance().Hide();
            }

            // ShowDialog blocks until the wizard closes; in this overload SetStartState runs after
            // the wizard closes, while in the callback overload it runs before the wizard opens.
            frmTmpl.ShowDialog(FrmAccessStudio.GetInstance());
            
            if(refreshState)
            {
                frmTmpl.SetStartState();
            }            
        }
    	
        /// <summary>
        /// 
        /// </summary>
        public delegate void OnClosingOfWizard(object oSender);
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="hideAccessStudioFrm"></param>
        /// <param name="refreshState"></param>
        /// <param name="oCallBack"></param>
        public static void ShowWizard(bool hideAccessStudioFrm, bool refreshState, OnClosingOfWizard oCallBack)
        {
            // prepare the wizard
            BaseTemplateForm frmTmpl = BaseTemplateForm.GetInstance();
            frmTmpl.SetWizardType(BaseTemplateForm.wizardType.wt_newAccProf, null);  
          
            if (hideAccessStudioFrm)
            {
                FrmAccessStudio.GetInstance().Hide();
            }

            if(refreshState)
            {
                frmTmpl.SetStartState();
            }
            
            // launch the wizard
            frmTmpl.ShowDialog(FrmAccessStudio.GetInstance());

            // when the wizard is closed, this code will run.            
            if(!frmTmpl.CancelledByUser)
            {
                // The callback runs only when the user did not cancel, and it receives the wizard
                // form.
                oCallBack(frmTmpl);
            } 
        }
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="hideAccessStudioFrm"></param>
        /// <param name="refreshState"></param>
        /// <param name="actt"></param>
        /// <param name="tt"></param>
        /// <param name="p_xnSsoSite"></param>
        /// <param name="oCallBack"></param>
        public static void ShowWizard(bool hideAccessStudioFrm, bool refreshState, ActionType actt, TaskType tt, XmlNode p_xnSsoSite, 
                                      OnClosingOfWizard oCallBack)
        {
            // prepare the wizard
            BaseTemplateForm frmTmpl = BaseTemplateForm.GetInstance();
            // Selects the task to edit first, then continues like the overload without a task
            // type.
            frmTmpl.SetTaskToEdit(tt);
            ShowWizard(hideAccessStudioFrm, refreshState, actt, p_xnSsoSite, oCallBack);
        }

        /// <summary>
        /// overloaded ShowWizard to show the wizard from other pages
        /// </summary>
        public static void ShowWizard(bool hideAccessStudioFrm, bool refreshState, ActionType actt, XmlNode p_xnSsoSite, 
                                      OnClosingOfWizard oCallBack)
        {
            // newprof goes to the callback overload for a new profile, add and edit select the
            // wizard type, and any other action returns without showing anything.
            if(actt == ActionType.newprof)
            {
                ShowWizard(hideAccessStudioFrm, refreshState, oCallBack);
                return;
            }

            // prepare the wizard
            BaseTemplateForm frmTmpl = BaseTemplateForm.GetInstance();
            BaseTemplateForm.wizardType wtype;

            if(actt == ActionType.add)
                wtype = BaseTemplateForm.wizardType.wt_addToAccProf;
            else if(actt == ActionType.edit)
                wtype = BaseTemplateForm.wizardType.wt_editAccProf;
            else
                return;
            
            try
            {
                // Loading the SSO site node into the wizard can throw XmlException; the error text
                // is then shown and the wizard is not opened.
                frmTmpl.SetWizardType(wtype, p_xnSsoSite);
            }
            catch (XmlException x)
            {
                OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_ErrorInXMLMsg") + x.ToString(), 
                                  ASResourceProvider.GetInstance().GetString("AS_RES_ErrorsInXMLTitle"));               
                return;
            }
            
            if (hideAccessStudioFrm)
            {
                FrmAccessStudio.GetInstance().Hide();
            }
            
            // launch the wizard
            frmTmpl.ShowDialog(FrmAccessStudio.GetInstance());

            // when the wizard is closed, this code will run.
            if (!frmTmpl.CancelledByUser)
            {
                oCallBack(frmTmpl);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmAccessStudio_OnMdiChildActivate(object sender, EventArgs e)
        {
            // The child that loses activation syncs with its observer before the new active child
            // is looked up.
            if (m_wndCurActivated != null)
            {
                m_wndCurActivated.SyncWithObserver();
            }

            try 
            {
                // Direct cast: a child without the interface throws and is logged, and
                // m_wndCurActivated keeps its previous value.
                m_wndCurActivated = (IMdiWindowBaseAndSubject)ActiveMdiChild;
                if (m_wndCurActivated != null)
                    m_wndCurActivated.WindowActivated();
            }
            catch(Exception x)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_medium, "Caught exception while casting to MdiWindowActivate, " +
                    "the window type was = " + ActiveMdiChild.ToString() + " Exception = " + x.ToString());
            }
        }

        private void OnTimerTick( object sender, EventArgs e)
        {
            // Counts seconds whether or not a test is running, but the count is shown only in test
            // mode and is reset at each test start.
            m_nTestModeTime++;

            if (IsInTestMode())
            {
                SetStatusMessage(FrmAccessStudio.StatusPanel.Right, 
                                 GetModeTextInner() + MinuteString(m_nTestModeTime));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="nSec"></param>
        /// <returns></returns>
        private string MinuteString(int nSec)
        {
            // Splits seconds into minutes and remainder. For example, 125 gives 2 minutes and 5
            // seconds and uses the minutes format, while 45 gives 0 minutes and uses only the
            // seconds format.
            int nMinutes = nSec / 60;
            int nRemSecs = nSec - (nMinutes * 60);

            string strSecs = nRemSecs.ToString();

            if (nMinutes > 0)
                strSecs = " [ " + string.Format(ASResourceProvider.GetInstance().GetString("AS_RES_TimeSpentMins"),
                    nMinutes.ToString(), strSecs) + " ]  ";
            else
                strSecs = " [ " + string.Format(ASResourceProvider.GetInstance().GetString("AS_RES_TimeSpentSecs"),
                    strSecs) + " ]  ";

            return strSecs;
        }

		///////////////////////////////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////////////////////////////

		private void mnuFileNew_Click(object sender, EventArgs e)
		{
			// Cancel aborts. Choosing to save first also aborts if the data is still modified
			// afterwards, meaning the save failed or Save As was cancelled. Any other answer
			// discards the edits.
			if(m_bModified)
			{
				UserMessages.UserMsgRet umr = UserMessages.AskForSaveModifiedData();
	
				if (umr == UserMessages.UserMsgRet.umr_cancel_current_action)
					return;

				if(umr == UserMessages.UserMsgRet.umr_save_first)
				{
					mnuFileSave_Click(sender, e);
					if(m_bModified)
						return;
				}
			}

            // An empty all_data root is the new document.
            string sNewXml = "<all_data/>";

            // The new document is stamped with the studio itself as its origin.
            ShowFormsAndSetData(sNewXml, DataUtils.Origin.or_access_studio);
            SetStatusMessage(StatusPanel.Left, ASResourceProvider.GetInstance().GetString("AS_RES_OpenedANewFile"));
            // Clearing the path and flags gives the title the new file label without a modified
            // mark.
            SetCurrentState("", false, false, false, true);
		}

        private void OpenFile(string sFilePath)
        {
            try
            {
				// The status shows only the file name from GetFileNameFromPath, not the full path.
				SetStatusMessage(StatusPanel.Left, ASResourceProvider.GetInstance().GetString("AS_RES_OpeningFile") + " " + GetFileNameFromPath(sFilePath));

                // The whole file is read into a string; a read error goes to the catch below,
                // which logs it and shows the load error.
                StreamReader sr = new StreamReader(sFilePath);
                string dataContent = sr.ReadToEnd();
                sr.Close();

                // File data is stamped with file origin.
                int nRet = ShowFormsAndSetData(dataContent, DataUtils.Origin.or_file);

                if (nRet != 1)
                {
					SetStatusMessage(StatusPanel.Left, ASResourceProvider.GetInstance().GetString("AS_RES_ErrorLoadingFile") + " " + GetFileNameFromPath(sFilePath));
                    return;
                }

				SetStatusMessage(StatusPanel.Left, ASResourceProvider.GetInstance().GetString("AS_RES_OpenedFile") + " " + GetFileNameFromPath(sFilePath));
				// The path is remembered and added to the recent files list only after a
				// successful load.
				SetCurrentState(sFilePath, false, false, false, true);
				ASConfig.AddRecentlyOpenedFile(sFilePath);
			}
            catch (Exception x)
            {
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught an exception while loading file = " + sFilePath + ". Exception = " + x.ToString());
				SetStatusMessage(StatusPanel.Left, ASResourceProvider.GetInstance().GetString("AS_RES_ErrorLoadingFile") + " " + GetFileNameFromPath(sFilePath));
			}
        }
        
		///////////////////////////////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////////////////////////////

        private void mnuFileOpen_Click(object sender, EventArgs e)
        {
			try
			{
				// Same save prompt and outcomes as New.
				if(m_bModified)
				{
					UserMessages.UserMsgRet umr = UserMessages.AskForSaveModifiedData();

					if (umr == UserMessages.UserMsgRet.umr_cancel_current_action)
						return;

					if(umr == UserMessages.UserMsgRet.umr_save_first)
					{
						mnuFileSave_Click(sender, e);
						if(m_bModified)
							return;
					}
				}

				// .eas files come first in the filter; the All files entry lets any XML file be
				// picked.
				m_dlgOpenFile.DefaultExt = "eas";
				m_dlgOpenFile.Filter = "AccessStudio files (*.eas)|*.eas|Xml Files (*.xml)|*.xml|All files (*.*)|*.*";
			
				// Cancelling the dialog leaves the current data untouched.
				if(m_dlgOpenFile.ShowDialog() == DialogResult.OK)
				{
					OpenFile(m_dlgOpenFile.FileName);
				}
			}
			catch(Exception x)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception while opening file = " + m_dlgOpenFile.FileName + " Exception = " + x.ToString());
			}
        }
        
		///////////////////////////////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////////////////////////////

        private void mnuFileImport_Click(object sender, EventArgs e)
        {
            if(m_bModified)
			{
				UserMessages.UserMsgRet umr = UserMessages.AskForSaveModifiedData();

				if (umr == UserMessages.UserMsgRet.umr_cancel_current_action)
					return;

				if(umr == UserMessages.UserMsgRet.umr_save_first)
				{
					mnuFileSave_Click(sender, e);
					if(m_bModified)
						return;
				}
			}

            SetStatusMessage(StatusPanel.Left, ASResourceProvider.GetInstance().GetString("AS_RES_LoadingDataFromIMS"));

			string sOutXml;
            // The download runs synchronously in this handler; any result other than ok is
            // reported through IMSDownloadError and nothing is loaded.
            SyncWrapper.SyncWrapperRet swr = SyncWrapper.GetInstance().DownloadDataFromIMS(out sOutXml);

			if(swr != SyncWrapper.SyncWrapperRet.swr_ok)
			{
				UserMessages.IMSDownloadError(swr);
				return;
			}

            int nRet = ShowFormsAndSetData(sOutXml, DataUtils.Origin.or_ims);

            if (nRet != 1)
            {
				SetStatusMessage(StatusPanel.Left, ASResourceProvider.GetInstance().GetString("AS_RES_ErrorLoadingDataFromIMS"));
                return;
            }

			SetStatusMessage(StatusPanel.Left, ASResourceProvider.GetInstance().GetString("AS_RES_LoadedDataFromIMS"));
			// IMS origin with no file path, so Save goes to Save As and the title shows the IMS
			// server.
			SetCurrentState("", true, false, false, true);
		}
        
		///////////////////////////////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////////////////////////////

        private void bwThread_DoWork(object sender, DoWorkEventArgs e)
        {
            // Does the same IMS download and load as mnuFileImport_Click, shaped as a DoWork
            // handler and without the save prompt; bwThread_RunWorkerCompleted then records the
            // IMS state.
            string outXmlIMS;
            SyncWrapper.SyncWrapperRet swr = SyncWrapper.GetInstance().DownloadDataFromIMS(out outXmlIMS);

            if (swr != SyncWrapper.SyncWrapperRet.swr_ok)
            {
                UserMessages.IMSDownloadError(swr);
                return;
            }

            int nRet = ShowFormsAndSetData(outXmlIMS, DataUtils.Origin.or_ims);

            if (nRet != 1)
            {
                SetStatusMessage(StatusPanel.Left, ASResourceProvider.GetInstance().GetString("AS_RES_ErrorLoadingDataFromIMS"));
            }
        }

        private void bwThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            SetStatusMessage(StatusPanel.Left, ASResourceProvider.GetInstance().GetString("AS_RES_LoadedDataFromIMS"));
            SetCurrentState("", true, false, false, true);
        }

		///////////////////////////////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////////////////////////////

        private void mnuFileImportAA_Click(object sender, EventArgs e)
        {
			if(m_bModified)
			{
				UserMessages.UserMsgRet umr = UserMessages.AskForSaveModifiedData();

				if (umr == UserMessages.UserMsgRet.umr_cancel_current_action)
					return;

				if(umr == UserMessages.UserMsgRet.umr_save_first)
				{
					mnuFileSave_Click(sender, e);
					if(m_bModified)
						return;
				}
			}

            SetStatusMessage(StatusPanel.Left, ASResourceProvider.GetInstance().GetString("AS_RES_LoadingDataFromLocalAccessAgent"));

			string sOutXml;
            // Local cache download; errors are reported through CacheDownloadError and nothing is
            // loaded.
            SyncWrapper.SyncWrapperRet swr = SyncWrapper.GetInstance().DownloadDataFromCache(out sOutXml);

			if(swr != SyncWrapper.SyncWrapperRet.swr_ok)
			{
				UserMessages.CacheDownloadError(swr);
				return;
			}

			// Cache data is stamped with wallet origin.
			int nRet = ShowFormsAndSetData(sOutXml, DataUtils.Origin.or_wallet);

            if (nRet != 1)
            {
				SetStatusMessage(StatusPanel.Left, ASResourceProvider.GetInstance().GetString("AS_RES_ErrorLoadingDataFromAccessAgent"));
                return;
            }

			SetStatusMessage(StatusPanel.Left, ASResourceProvider.GetInstance().GetString("AS_RES_LoadedDataFromLocalAccessAgent"));
			// The cache flag is set, so the title shows the local data label.
			SetCurrentState("", false, true, false, true);
		}

		///////////////////////////////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////////////////////////////

        private void mnuFileSave_Click(object sender, EventArgs e)
        {
			// The data is saved in place only when a path is known and the file still exists;
			// otherwise Save As asks for a path.
			if(m_sLastSaveFile.Length > 0 && File.Exists(m_sLastSaveFile))
			{			
				try
				{
					// SyncSubjects pulls pending view edits into the document before it is
					// written.
					m_asDataSubject.SyncSubjects();
					XmlDocument xmlDoc = m_asDataSubject.CurrentXmlDoc;

					xmlDoc.Save(m_sLastSaveFile);
					// The flag is cleared only after Save returns, so a failing write keeps the
					// data modified while the catch falls back to Save As.
					m_bModified = false;	
					SetTitleText();
					SetStatusMessage(StatusPanel.Left, ASResourceProvider.GetInstance().GetString("AS_RES_SavedFile") + " " + GetFileNameFromPath(m_sLastSaveFile));
				}	
				catch(Exception x)
				{
					LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception while saving to file = " + m_sLastSaveFile + " Exception = " + x.ToString());
					mnuFileSaveAs_Click(sender, e);
				}
			}
			else
			{
				mnuFileSaveAs_Click(sender, e);
			}
        }
        
		///////////////////////////////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////////////////////////////

        private void mnuFileSaveAs_Click(object sender, EventArgs e)
        {
            try
			{
				m_dlgSaveAsFile.DefaultExt = "eas";
				m_dlgSaveAsFile.Filter = "AccessStudio file (*.eas)|*.eas|Xml File (*.xml)|*.xml";
			
				// If the dialog is cancelled nothing changes, so m_bModified stays set and callers
				// treat the save as not done.
				if(m_dlgSaveAsFile.ShowDialog() == DialogResult.OK)
				{
					m_asDataSubject.SyncSubjects();
					XmlDocument xmlDoc = m_asDataSubject.CurrentXmlDoc;
					xmlDoc.Save(m_dlgSaveAsFile.FileName);

					// The chosen path becomes the last save file and the origin flags are cleared,
					// so the title switches to the file name.
					SetCurrentState(m_dlgSaveAsFile.FileName, false, false, false, true);
					SetStatusMessage(StatusPanel.Left, ASResourceProvider.GetInstance().GetString("AS_RES_SavedFile") + " " + GetFileNameFromPath(m_sLastSaveFile));
				}
			}
			catch(Exception x)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception while writing to file = " + m_dlgSaveAsFile.FileName + " Exception = " + x.ToString());
			}
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="mi"></param>
        private void SetCurrentViewCheck(ToolStripMenuItem mi)
        {
            // Clears all eight view items before checking the one passed in, so exactly one item
            // is checked.
            mnuViewAccDataItemTmpl.Checked  = mnuViewAccDataTmpl.Checked = mnuViewApp.Checked = mnuViewAuth.Checked =
                mnuViewAuthGroup.Checked = mnuViewSSOSites.Checked = mnuViewAuthGroupLink.Checked
                = mnuViewAllData.Checked = false;
    
            mi.Checked = true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuFileExit_Click(object sender, EventArgs e)
        {
            // Close raises Closing, where the save prompt and shutdown happen.
            Close();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuViewSSOSites_Click(object sender, EventArgs e)
        {
            // Every view handler checks its own menu item and then shows its form through
            // ViewPane.
            SetCurrentViewCheck(mnuViewSSOSites);
            ViewPane(m_frmSSOSiteEd);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuViewAuth_Click(object sender, EventArgs e)
        {
            SetCurrentViewCheck(mnuViewAuth);
            ViewPane(m_frmAuthEd);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuViewApp_Click(object sender, EventArgs e)
        {
            SetCurrentViewCheck(mnuViewApp);
            ViewPane(m_frmAppEd);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuViewAuthGroup_Click(object sender, EventArgs e)
        {
            SetCurrentViewCheck(mnuViewAuthGroup);
            ViewPane(m_frmAuthGroupEd);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuViewAuthGroupLink_Click(object sender, EventArgs e)
        {
            SetCurrentViewCheck(mnuViewAuthGroupLink);
            ViewPane(m_frmAuthGroupLinkEd);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuViewAccDataTmpl_Click(object sender, EventArgs e)
        {
            SetCurrentViewCheck(mnuViewAccDataTmpl);
            ViewPane(m_frmAccountDataTemplatesEd);
        }
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuViewAccDataItemTmpl_Click(object sender, EventArgs e)
        {
            SetCurrentViewCheck(mnuViewAccDataItemTmpl);
            ViewPane(m_frmAccountDataItemTemplatesEd);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem3_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuViewLogs_Click(object sender, EventArgs e)
	    {
            // Only brings the docked log pane forward; the shown editor does not change.
            m_oDockingManager.ShowDockedWindow(m_csRealTimeLogs);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuViewOutput_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuViewAllData_Click(object sender, EventArgs e)
        {
            SetCurrentViewCheck(mnuViewAllData);
            ViewPane(m_frmAllData);
        }

        /// <summary>
        /// 
        /// </summary>
        private void StartTestingInternal()
        {
            StartTesting();
        }

        /// <summary>
        /// 
        /// </summary>
        private void StopTestingInternal()
        {
            // A menu or toolbar stop shows a stopping status window and also disables Restart,
            // which StopTesting itself leaves alone.
            StopTesting(true);
            mnuTestRestart.Enabled = false;
            tsbTestRestart.Enabled = false;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem31_Click(object sender, EventArgs e)
        {
     		// Test menu Start; the toolbar button goes through the same path.
     		StartTestingInternal();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem32_Click(object sender, EventArgs e)
        {
			StopTestingInternal();	
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem12_Click_1(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem34_Click(object sender, EventArgs e)
        {
            // Modal download dialog owned by this window.
            frmDownloadIMSData frmDnldIMS = new frmDownloadIMSData();
            frmDnldIMS.ShowDialog(this);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem11_Click(object sender, EventArgs e)
        {
            
        }
       
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem36_Click(object sender, EventArgs e)
        {
            AboutBox abox = new AboutBox();
            abox.ShowDialog(this);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem15_Click(object sender, EventArgs e)
        {
            AsFormPreferences aspref = new AsFormPreferences();
            aspref.ShowDialog(this);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickLaunchWizard(object sender, EventArgs e)
        {
            // Starts the new SSO site wizard from the docked profile list.
            ProfileListViewContainer.GetInstance().InnerProfilesListView.LaunchWizardForNewSsoSite();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickDelete(object sender, EventArgs e)
        {  
            // Acts on the list editor last shown by ViewPane; nothing happens before one has been
            // shown.
            if (m_oCurListControlSupport != null)
                m_oCurListControlSupport.DeleteSelected();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickNewAuthService(object sender, EventArgs e)
        {
            // Adds an entry through the list's add handler, then switches to that editor so the
            // new entry is in view.
            m_frmAuthEd.DataListView.AddNodeHandler(null, null);
            mnuViewAuth_Click(null, null);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickNewApplication(object sender, EventArgs e)
        {
            m_frmAppEd.DataListView.AddNodeHandler(null, null);
            mnuViewApp_Click(null, null);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickNewAuthGroup(object sender, EventArgs e)
        {
            m_frmAuthGroupEd.DataListView.AddNodeHandler(null, null);
            mnuViewAuthGroup_Click(null, null);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickNewAuthGroupLink(object sender, EventArgs e)
        {
            m_frmAuthGroupLinkEd.DataListView.AddNodeHandler(null, null);
            mnuViewAuthGroupLink_Click(null, null);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_tsmiNewAdvancedAccProf_Click(object sender, EventArgs e)
        {
            // The new advanced profile is added to the docked profile list, then the SSO site
            // editor is shown, which also shows that pane.
            ProfileListViewContainer.GetInstance().InnerProfilesListView.AddNodeHandler(null, null);
            mnuViewSSOSites_Click(null, null);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void restartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RestartTesting();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbTestStart_Click(object sender, EventArgs e)
        {
            StartTestingInternal();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbTestStop_Click(object sender, EventArgs e)
        {
            StopTestingInternal();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbTestRestart_Click(object sender, EventArgs e)
        {
            RestartTesting();
        }

        private void m_tsmiNewAccProfUsingAssistant_Click(object sender, EventArgs e)
        {
            ProfileListViewContainer.GetInstance().InnerProfilesListView.LaunchWizardForNewSsoSite();
        }

        private void tsbUpload_Click(object sender, EventArgs e)
        {
            // Upload and save act on the current list editor in the same way as Delete.
            if(m_oCurListControlSupport != null)
                m_oCurListControlSupport.UploadSelectedToIMS();
        }

        private void tsbSave_Click(object sender, EventArgs e)
        {
            if(m_oCurListControlSupport != null)
                m_oCurListControlSupport.SaveSelectedToFile();
        }

        private void searchAccessRepositoryToolStripMenuItem_Click(object sender, EventArgs e)
        {   
            // The main window is hidden while the modal repository dialog is open and shown again
            // when it closes.
            Hide();
            MainRepositoryDlg  dlg = new MainRepositoryDlg();
            dlg.ShowDialog();
            base.Show();
        
            // No SSO site has been selected   
            if(dlg.ReturnedXML == null || dlg.ReturnedXML.Length == 0)
            return;
            // A non-empty XML result is added to the profile list as a new item.
            ProfileListViewContainer.GetInstance().InnerProfilesListView.AddItemFromRepo(dlg.ReturnedXML);
        }

        private void OnToolsDropDownOpening(object sender, EventArgs e)
        {
            // Visibility of the repository item and its separator is read from configuration each
            // time the Tools menu opens.
            accessRepositoryToolStripMenuItem.Visible = toolStripSeparator7.Visible = ASConfig.IsRepoEnabled();
        }

        private void m_tsmiForum_Click(object sender, EventArgs e)
        {
           // An empty URL does nothing; if the URL cannot be started, it is shown in a message
           // box.
           string sForumUrl = ASConfig.GetForumUrl();
            if (sForumUrl.Length > 0)
            {
                try
                {
                    System.Diagnostics.Process.Start(sForumUrl);
                }
                catch (Exception)
                {
                    OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_UnableToOpenForum") + " " + sForumUrl);
                }
            }
        }

        private void OnHelpDropDownOpening(object sender, EventArgs e)
        {
            // The library item is shown only when a URL is configured, checked each time Help
            // opens.
            m_tsmiAccessProfileLibrary.Visible = ASConfig.GetAccessProfileLibraryUrl().Length > 0;
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // A maximized or minimized window stores 0,0 for both location and size, which
            // SetLocationAndSize reads as start maximized.
            if (WindowState == FormWindowState.Maximized || WindowState == FormWindowState.Minimized)
            {
                ASConfig.SetMainFormLeftTop(new Point(0, 0));
                ASConfig.SetMainFormSize(new Size(0, 0));
            }
            else
            {
                ASConfig.SetMainFormLeftTop(Location);
                ASConfig.SetMainFormSize(Size);
            }
        }

        private void OnLocationChanged(object sender, EventArgs e)
        {
        }

        private void m_tsmiHelpTopics_Click(object sender, EventArgs e)
        {
           // Opens the help URL with its default handler; failures are only logged.
           string sHelpTopicsUrl = ASConfig.GetHelpTopicsUrl();
            if (sHelpTopicsUrl.Length > 0)
            {
                try
                {
                    System.Diagnostics.Process.Start(sHelpTopicsUrl);
                }
                catch (Exception x)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Unable to show help topics. Exception =" + x.ToString());
                }
            }
        }

        private void OnFileDropDownOpening(object sender, EventArgs e)
        {
            // The recent files submenu is rebuilt from configuration each time File opens; a null
            // list from configuration leaves it empty.
            recentFilesToolStripMenuItem.DropDownItems.Clear();

            StringCollection files = ASConfig.GetRecentlyOpenedFiles();
            if (files == null)
                return;

            foreach(string file in files)            
            {
                ToolStripItem tsi = recentFilesToolStripMenuItem.DropDownItems.Add(file);
                // The Tag keeps the full path that OnRecentFileClick opens.
                tsi.Tag = file;
                tsi.Click += new EventHandler(OnRecentFileClick);
            }
        }

        private void OnRecentFileClick(object sender, EventArgs e)
        {
            // Items of another type, or items without a Tag, are ignored.
            ToolStripMenuItem tsi = sender as ToolStripMenuItem;
            if (tsi != null && tsi.Tag != null)
            {
                // Same save prompt and outcomes as New, then the tagged path is opened.
                if(m_bModified)
                {
                    UserMessages.UserMsgRet umr = UserMessages.AskForSaveModifiedData();

                    if (umr == UserMessages.UserMsgRet.umr_cancel_current_action)
                        return;

                    if(umr == UserMessages.UserMsgRet.umr_save_first)
                    {
                        mnuFileSave_Click(sender, e);
                        if(m_bModified)
                            return;
                    }
                }

                OpenFile(tsi.Tag.ToString());
            }            
        }

        private void menuItem35_Click(object sender, EventArgs e)
        {
        }

        private void m_tsmiAccessProfileLibrary_Click(object sender, EventArgs e)
        {
            string sAPLibUrl = ASConfig.GetAccessProfileLibraryUrl();
            if (sAPLibUrl.Length > 0)
            {
                try
                {
                    System.Diagnostics.Process.Start(sAPLibUrl);
                }
                catch (Exception)
                {
                    OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_UnableToOpenAPLibrary") + " " + sAPLibUrl);
                }
            }
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            // The chosen path only fills the text box; LoadButton reads it from there.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.DefaultExt = ".log";
            dialog.Filter = "AccessAgent log files (*.log)|*.log|All files (*.*)|*.*";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                debugLogFileTextBox.Text = dialog.FileName;
            }
        }

        private void LoadButton_Click(object sender, EventArgs e)
        {
             // need a dialog saying wait
            m_dlgWait = TestFacility.GetInstance().CreateAndShowWaitStatusWindow(ASResourceProvider.GetInstance().GetString("AS_RES_LoadOBSLogs"), true,
                "", false);
 
            // The text box path is passed as the worker argument, and reading happens on the
            // worker thread.
            backgroundWorker.RunWorkerAsync(debugLogFileTextBox.Text);

            // The playback controls become visible once a load starts; Load stays disabled until
            // the worker completes, so no second RunWorkerAsync starts while it is busy.
            StartPlaybackButton.Visible     = true;
            StopPlaybackButton.Visible      = true;
            StepForwardPlaybackButton.Visible = true;
            SuspendPlaybackButton.Visible   = true;
            ResumePlaybackButton.Visible    = true;
            SlowDownRateComboBox.Visible    = true;
            SlowDownRateLabel1.Visible      = true;
            PlaybackSeparator.Visible       = true;
            LoadButton.Enabled              = false;
        }

        private void StartPlaybackButton_Click(object sender, EventArgs e)
        {
            // Start goes off; Stop, Step and Suspend go on; Load, the rate box and test start go
            // off, so neither a test nor a new load can begin during playback. The title switches
            // to debug mode because Stop is now enabled.
            StartPlaybackButton.Enabled     = false;
            StopPlaybackButton.Enabled      = true;
            StepForwardPlaybackButton.Enabled = true;
            SuspendPlaybackButton.Enabled   = true;
            LoadButton.Enabled              = false;
            SlowDownRateComboBox.Enabled    = false;
            tsbTestStart.Enabled            = false;
            mnuTestStart.Enabled            = false;
            SetTitleText();
            RealTimeLogViewer.GetInstance().StartPlayback(this);
        }

        private void SuspendPlaybackButton_Click(object sender, EventArgs e)
        {
            // Suspend is swapped for Resume before the viewer is suspended.
            SuspendPlaybackButton.Enabled   = false;
            ResumePlaybackButton.Enabled    = true;
            RealTimeLogViewer.GetInstance().SuspendPlayback();
        }

        private void StopPlaybackButton_Click(object sender, EventArgs e)
        {
            // The viewer is stopped first, then the controls return to the stopped state.
            RealTimeLogViewer.GetInstance().StopPlayback();
            StopInternal();
        }

        private void StepForwardPlaybackButton_Click(object sender, EventArgs e)
        {
            // Stepping leaves playback suspended, so Suspend goes off and Resume on.
            SuspendPlaybackButton.Enabled       = false;
            ResumePlaybackButton.Enabled        = true;
            RealTimeLogViewer.GetInstance().StepForwardPlayback();
        }

        private void ResumePlaybackButton_Click(object sender, EventArgs e)
        {
            ResumePlaybackButton.Enabled        = false;
            SuspendPlaybackButton.Enabled       = true;
            RealTimeLogViewer.GetInstance().ResumePlayback();
        }

        public void OnStop()
        {
            // When called from another thread, the stop is marshalled to the UI thread with
            // Invoke, which waits until StopInternal has run.
            if (InvokeRequired)
            {
                Invoke(new StopPlaybackHandler(StopInternal));
                return;
            }

            StopInternal();
        }

        private void StopInternal()
        {
            // Restores the state after a load: Start, Load, the rate box and test start on, the
            // other playback buttons off; the title leaves debug mode.
            StartPlaybackButton.Enabled     = true;
            StopPlaybackButton.Enabled      = false;
            SuspendPlaybackButton.Enabled   = false;
            ResumePlaybackButton.Enabled    = false;
            StepForwardPlaybackButton.Enabled = false;
            LoadButton.Enabled              = true;
            SlowDownRateComboBox.Enabled    = true;
            tsbTestStart.Enabled            = true;
            mnuTestStart.Enabled            = true;
            SetTitleText();
        }

        public void OnSuspend()
        {
            // 3 Valid states for the buttons: Start, stop. Or Start, stop and Resume.
            // So button state does not need changing here.
        }

        public void OnResume()
        {
            // 3 Valid states for the buttons: Start, stop. Or Start, stop and Resume.
            // So button state does not need changing here.
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public int GetPlaybackRate()
        {
            try
            {
                // A selected item equal to the localized Normal text gives rate 1.
                string literalRate = (string)SlowDownRateComboBox.SelectedItem;

                if (literalRate.CompareTo(ASResourceProvider.GetInstance().GetString("AS_RES_Normal")) == 0)
                {
                    return 1;
                }
                // A fraction is split on the slash, so 1/10 gives 0.1, returned as (int)(1/0.1) =
                // 10. A plain number such as 0.5 returns 2, and any value of 1 or more returns 1.
                double fjustification = 1;

                // Check for the formats like "1/10", "1/15"
                if (literalRate.Contains("/"))
                {
                    double numerator   = double.Parse(literalRate.Split('/')[0]);
                    double denominator = double.Parse(literalRate.Split('/')[1]);
                    fjustification = numerator / denominator;
                }
                else
                {
                    double.TryParse(literalRate, out fjustification);
                }

                // If the input is less than 1, the playback's speed should be slowed down.
                return (fjustification >= 1) ? 1 : (int)(1 / fjustification);
            }
            catch (Exception e)
            {
                // A parse error, or having no item selected, is logged and playback runs at rate
                // 1.
                LogUtils.Log.Write(LogUtils.Log.ll_medium, "Not able to parse input playback speed rate. " + e.ToString());
                return 1;
            }
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; the path comes from the text box and the result is the
            // log reader's error code.
            string pathToLogFiles = e.Argument.ToString();
            e.Result = OBSLogReader.InterpretOBSLogs(pathToLogFiles);
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread; closes the wait window and re-enables Load whatever the
            // outcome.
            if (m_dlgWait != null)
                m_dlgWait.Close();

            LoadButton.Enabled = true;

            // Two codes get a message: a missing input path, and no ASRT log found. Any other
            // result shows nothing.
            if ((OBSLogReaderErrorCode)e.Result == OBSLogReaderErrorCode.InputPathNotfound)
            {
                OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_FileNotFound"),
                                    ASResourceProvider.GetInstance().GetString("AS_RES_Error"));
                return;
            }

            if ((OBSLogReaderErrorCode)e.Result == OBSLogReaderErrorCode.NoASRTLogFound)
            {
                OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_NoASRTLogFound"),
                                   ASResourceProvider.GetInstance().GetString("AS_RES_Error"));
            }
        }
    }
}
