/*
 * Shows debug events from running state engines as one log tab per process, plus a general tab at
 * index 0. DispatchDbgMsg marshals each XML message onto the tab control's thread.
 * OnReceiveDbgMsgOnInstance then finds or creates the pane for the message's process id, and
 * AppendMsgToPanel turns the first child of event_for_as into a LinkLabel, or into a plain Label
 * when none can be built. Each link carries a LinkDataObject stamped with process id, state engine
 * id, a per-engine counter and profile id. Property changes are stored under the same counters, so
 * a click can rebuild earlier values before LogLinkClickedEvent fires. Tab pages and
 * m_lstLogDisplayObject stay in the same order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Collections;
using System.Xml;


using LogUtils;
using System.Drawing;


namespace GalmeTia
{
    /// <summary>
    /// Log window that also acts as the shared instance: the constructor stores itself in
    /// spInstance, and the registration helpers reach the tab list through GetInstance().
    /// DispatchDbgMsg and ResumeLayout move their work onto the tab control's thread with Invoke.
    /// The other public methods touch controls directly on whatever thread calls them.
    /// </summary>
    public class RealTimeLogViewer : AsFormWithDocHandling
    {
        /// <summary>
        /// Severity passed to GeneralTabPane.AppendMsg. Empty is used for the continuation lines of
        /// a multi-line entry in AppendToGeneralTab, so only the first line carries the real
        /// severity.
        /// </summary>
        public enum LogType
        {
            Warning,
            Error,
            Info,
            Empty,
        }

        public delegate void LogLinkClickedHandler(LinkDataObject oLinkObject);
        /// <summary>
        /// Backing field for LogLinkClickedEvent. OnLogLinkClickedEvent and OnLogLinkPlayedEvent
        /// invoke it directly, and it is null while nobody is subscribed.
        /// </summary>
        private LogLinkClickedHandler m_logLinkClickedHandler;
        /// <summary>
        /// This event is fired when the user clicks on a link label
        /// </summary>
        public event LogLinkClickedHandler LogLinkClickedEvent
        {
            // ignore warning as we need to have the add add and remove remove so that we can use events properly
#pragma warning disable 0067
            add
            {
                // Lock-free subscribe: read the current list, build a combined list, and swap it
                // in only if the field still holds what was read.
                LogLinkClickedHandler unhandledevent = this.m_logLinkClickedHandler;
                LogLinkClickedHandler newHandler;
                do
                {
                    newHandler = unhandledevent;
                    LogLinkClickedHandler value2 = (LogLinkClickedHandler)Delegate.Combine(newHandler, value);
                    // CompareExchange returns what the field held before the call. If another
                    // thread changed it in between, that newer list differs from newHandler, so
                    // the loop retries with it and neither subscription is lost.
                    unhandledevent = System.Threading.Interlocked.CompareExchange<LogLinkClickedHandler>(ref this.m_logLinkClickedHandler, value2, newHandler);
                }
                while (unhandledevent != newHandler);
            }
            remove
            {
                LogLinkClickedHandler unhandledevent = this.m_logLinkClickedHandler;
                LogLinkClickedHandler newHandler;
                do
                {
                    newHandler = unhandledevent;
                    // Same retry loop as add. Delegate.Remove leaves the list as it was when value
                    // is not in it, and yields null once the last handler goes; the invokers test
                    // for that null.
                    LogLinkClickedHandler value2 = (LogLinkClickedHandler)Delegate.Remove(newHandler, value);
                    unhandledevent = System.Threading.Interlocked.CompareExchange<LogLinkClickedHandler>(ref this.m_logLinkClickedHandler, value2, newHandler);
                }
                while (unhandledevent != newHandler);
            }
#pragma warning restore 0067
        }

        /// <summary>
        /// This is the instance of the playback timer that calculates the number of seconds between
        /// events when executing a playback
        /// </summary>
        public PlaybackTimer m_pbTimer { get; private set; }
        /// <summary>
        /// Created on first read, so the timer exists only after StartPlayback or another caller
        /// reads this property. StopPlayback, ResumePlayback, SuspendPlayback and
        /// StepForwardPlayback read m_pbTimer directly and do nothing until then.
        /// </summary>
        public PlaybackTimer PlaybackTimer
        {
            get
            {
                if (m_pbTimer == null)
                {
                    m_pbTimer = new PlaybackTimer();
                }
                return m_pbTimer;
            }
        }

        /// <summary>
        /// Element names matched, by value, against the first child of event_for_as. Four of them
        /// (site not found, multiple sites found, script runtime error, registration for logoff not
        /// allowed) are turned into plain text by GetDisplayMessageString. The other sixteen each
        /// select a LinkLabel builder in CreateLinkLabelForEvent.
        /// </summary>
        private const string csTriggerFiredEvent = "trigger_fired_event";
        private const string csActionHappenedEvent = "action_happened_event";
        private const string csStateTransitionedEvent = "state_transitioned_event";
        private const string csSiteLoadedEvent = "site_loaded_event";
        private const string csSiteNotFoundEvent = "site_not_found_event";
        private const string csMultipleSitesFoundEvent = "multiple_site_found_event";
        private const string csResetStateEngineEvent = "reset_state_engine_event";
        private const string csStateMachineThrownEvent = "state_machine_unloaded";
        private const string csScriptRuntimeErrorEvent = "script_runtime_error_event";
        private const string csRegistrationForLogoffNotAllowedEvent = "registration_for_logoff_not_allowed_event";
        private const string csConditionNotMetEvent = "condition_did_not_match";
        private const string csWindowNotInForegroundInjectionFailed = "window_not_in_foreground_inject_failed";
        private const string csUniqueWindowNotFoundForTrigger = "unique_window_not_found_while_looking_for_trigger";
        private const string csUniqueWindowNotFoundForAction = "unique_window_not_found_for_action";
        private const string csUniqueWindowNotFoundForSSOItem = "unique_window_not_found_for_sso_item";
        private const string csUniqueWindowNotFoundForAuthInfo = "unique_window_not_found_for_auth_info";
        private const string csSaveActionFailed = "save_action_failed";
        private const string csPropertyItemContentsChanged = "property_item_contents_changed";
        private const string csAccDataBagContentsChanged = "account_data_bag_contents_changed";
        private const string csAccessProfileLogMsg = "access_profile_log_msg";

        /// <summary>
        /// Holds every log tab. Tab page i belongs to m_lstLogDisplayObject[i], and index-based
        /// lookups such as GetCurrentDisplayedRealTimeLogsPane rely on that.
        /// </summary>
        private System.Windows.Forms.TabControl logTab;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shared instance returned by GetInstance. Each constructor call overwrites it, so it
        /// points at the most recently constructed viewer.
        /// </summary>
        private static RealTimeLogViewer spInstance;

        /// <summary>
        /// Last counter handed out per process and state engine, keyed as "procId::engineId" (for
        /// example "7::3"). GetNextCounter advances it; GetNextCounterNoIncrement only peeks at the
        /// next value.
        /// </summary>
        private Dictionary<string, uint> m_mpMaxCount = new Dictionary<string, uint>();
        /// <summary>
        /// One entry per tab, in tab order. Entry 0 is the general tab, with ID 0 and no
        /// RealTimeLogsPane; later entries map a process id to its pane and TabPage.
        /// </summary>
        private List<UnitLogDisplayObject> m_lstLogDisplayObject = new List<UnitLogDisplayObject>();
        /// <summary>
        /// Maps raw document ids found in messages to small sequential numbers for display; see
        /// NormalizeDocumentId.
        /// </summary>
        private Dictionary<uint, uint> m_dcDocIds = new Dictionary<uint,uint>();
        /// <summary>
        /// Highest sequential document number given out so far. It starts at 0, so the first
        /// document seen becomes 1.
        /// </summary>
        private uint m_uMaxDocId;

        /// <summary>
        /// Receives one "logging begins" StringBuilder per registered tab, including the general
        /// tab.
        /// </summary>
        private ArrayList arrLogStrings;
        /// <summary>
        /// Set at the end of CreateGeneralTab. OnReceiveDbgMsgOnInstance drops messages until then,
        /// because the general tab must be entry 0 before any process tab is appended after it.
        /// </summary>
        bool m_bCreatedGeneralTab = false;
        /// <summary>
        /// m_dctPropValues[procId][stateEngineId][propName][counter] = value
        /// </summary>
        Dictionary<uint, Dictionary<uint, Dictionary<string, Dictionary<uint, string>>>> m_dctPropValues = new Dictionary<uint, Dictionary<uint, Dictionary<string, Dictionary<uint, string>>>>();
        /// <summary>
        /// Fore color applied to each log label and to visited links.
        /// </summary>
        private Color oLogColor;

        /// <summary>
        /// True between SuspendLayout and ResumeLayout. While it is set, new panes start with flow
        /// layout suspended and AddControl is told not to lay out after each message.
        /// </summary>
        private bool m_suspendingLayout = false;

        /// <summary>
        /// Builds the tab control, then the general tab, so the viewer is usable as soon as it is
        /// constructed.
        /// </summary>
        public RealTimeLogViewer()
        {
            this.InitializeComponent();
            this.arrLogStrings = new ArrayList();
            // Must be set before CreateGeneralTab, which calls GetInstance(). With spInstance
            // still null, that call would construct a second viewer, whose constructor would
            // recurse the same way.
            spInstance = this;
            this.CreateGeneralTab();
        }

        private void CreateGeneralTab()
        {
            // Creates tab page 0 and entry 0 together, so the general tab sits at the same index
            // in logTab and in m_lstLogDisplayObject.
            GeneralTabPane rtlp = new GeneralTabPane();
            TabPage tp = new TabPage();
            tp.SuspendLayout();
            this.logTab.Controls.Add(tp);
            tp.Controls.AddRange(new System.Windows.Forms.Control[] { rtlp });
            tp.Text = ASResourceProvider.GetInstance().GetString("AS_RES_General");
            tp.ResumeLayout();
            rtlp.Dock = DockStyle.Fill;

            // ID 0 with a null pane: GetRealTimeLogsPane yields null for this entry, and GetId
            // returns 0 both for the general tab and for a tab it cannot find.
            UnitLogDisplayObject udo = new UnitLogDisplayObject(0, null, tp);
            m_lstLogDisplayObject.Add(udo);
            StringBuilder oTemp = new StringBuilder(ASResourceProvider.GetInstance().GetString("AS_RES_LoggingBegins") + " \r\n");
            // Goes through GetInstance(), which here returns this object because the constructor
            // set spInstance first.
            GetInstance().arrLogStrings.Add(oTemp);
            m_bCreatedGeneralTab = true;
        }

        /// <summary>
        /// This function creates a new real time logs pane for the given process name
        /// and also registers it in the static structures
        /// </summary>
        /// <param name="id">Id for the unique process with the process name. As there could be
        /// multiple instances of the same process, the Id is the instance number of that
        /// process. This is also stored in the behavior script debug message that IE generates
        /// </param>
        /// <param name="sProcessName">Name of the process like the MS Word process name is
        /// "winword.exe"</param>
        /// <returns>New instance of the created real time logs pane</returns>
        public RealTimeLogsPane CreateNewRealTimeLogPane(uint id, string sProcessName)
        {
            // Creates a process tab and its pane and appends both at the end of the tab list and
            // the entry list, keeping their indexes aligned.
            RealTimeLogsPane rtlp = new RealTimeLogsPane();
            // create the new tab page
            TabPage tp = new TabPage();
            tp.SuspendLayout();
            this.logTab.Controls.Add(tp);
            // set the properties of the new tab page
            tp.Controls.AddRange(new System.Windows.Forms.Control[] { rtlp });
            tp.Location = new System.Drawing.Point(4, 22);
            tp.Name = "tabPage";
            tp.Size = new System.Drawing.Size(672, 62);
            // Tab caption, e.g. process "app.exe" with id 3 gives "app.exe (3)".
            string sDebugMsg = sProcessName + " (" + id + ")";
            if (ASConfig.InstalledLangIsRtl())
            {
                // U+202A (left-to-right embedding) and U+202C (pop directional formatting) keep
                // the name and the parenthesised id in left-to-right order inside a right-to-left
                // UI.
                sDebugMsg = "\u202A" + sDebugMsg + "\u202C";
            }
            tp.Text = sDebugMsg;
            tp.ResumeLayout(false);

            // The pane's Close link is routed to CloseLinkClickedPaneHandler, which removes the
            // currently selected tab.
            rtlp.CloseLinkClicked += new CloseLinkClickedHandler(this.CloseLinkClickedPaneHandler);            
            rtlp.Dock = DockStyle.Fill;
            rtlp.SetParentTabCtrl(logTab);
            rtlp.InnerPanel.FlowDirection = FlowDirection.TopDown;
            rtlp.InnerPanel.WrapContents = false;
            // A pane created during a suspended batch starts suspended too, so ResumeLayout
            // resumes it along with all the others.
            if (m_suspendingLayout)
            {
                rtlp.SuspendFlowLayout();
            }
            // register the ctrls to the static data structures maintained by RealTimeLogViewer
            // we need this when the debug messages come in we can get the instances corresponding
            // to the process names and the corresponding panels
            GetInstance().RegisterNewRealTimeLogsPane(id, rtlp, tp);

            // The pane is already registered at this point, so later messages with the same id
            // find it through GetRealTimeLogsPane instead of creating another tab.
            return rtlp;
        }

        /// <summary>
        /// Hides Control.SuspendLayout. It only raises a flag that new panes and AppendMsgToPanel
        /// read, and does not suspend the form itself; InitializeComponent reaches the form's own
        /// suspension through base.SuspendLayout.
        /// </summary>
        public void SuspendLayout()
        {
            m_suspendingLayout = true;
        }

        /// <summary>
        /// Counterpart of SuspendLayout. Invoke blocks the calling thread until every tab and pane
        /// has been resumed and the flag cleared on the tab control's thread.
        /// </summary>
        public void ResumeLayout()
        {
            // The logs are read on a worker thread: the tabs are laid out on the thread that owns
            // them, as DispatchDbgMsg hands its messages there.
            this.logTab.Invoke(new MethodInvoker(delegate()
            {
                // Entries whose Tab is null are skipped. Entry 0 has a Tab but no pane, so only
                // its tab layout is resumed.
                for (int i = 0; i < m_lstLogDisplayObject.Count; i++)
                {
                    UnitLogDisplayObject udo = m_lstLogDisplayObject[i];
                    if (udo != null && udo.Tab != null)
                    {
                        udo.Tab.ResumeLayout();
                        if (udo.RealTimeLogsPaneObject != null)
                        {
                            udo.RealTimeLogsPaneObject.ResumeFlowLayout();
                        }
                    }
                }
                // Cleared last and on the UI thread, so messages dispatched after this point are
                // laid out immediately again.
                m_suspendingLayout = false;
            }));
        }

        /// <summary>
        /// Runs when a pane's Close link is clicked, and treats the selected tab as the pane being
        /// closed.
        /// </summary>
        private void CloseLinkClickedPaneHandler()
        {
            // Read before the selection moves: GetId looks the id up by SelectedTab, so reading it
            // afterwards would return the previous tab's id.
            uint uId = this.GetId(this.logTab.SelectedTab);
            int nIndex = this.logTab.SelectedIndex;
            // The tab before it is shown first: Mono's tab control fails when the selected last
            // tab is removed while a control on it has the focus (the clicked Close link).
            this.logTab.SelectedIndex = nIndex - 1;
            this.logTab.Controls.RemoveAt(nIndex);
            this.UnRegisterExistingTab(uId);
        }

        /// <summary>
        /// Helper function to just extract the process name that sent in the debug message
        /// </summary>
        /// <param name="sXmlIn">Incoming xml message</param>
        /// <returns>process name or "unknown application"</returns>
        private string GetProcessNameFromEvent(string sXmlIn)
        {
            // Default result is the localized "unknown application" text. A null message returns
            // an empty string instead. Any exception while parsing is logged and leaves this
            // default as the result.
            string sProcessName = ASResourceProvider.GetInstance().GetString ("AS_RES_UnknownApplication");

            if (sXmlIn == null)
            {
                Log.Write(Log.ll_low, "Passed xml string is null");
                return "";
            }
            try
            {
                XmlDocument oXd = new XmlDocument();
                oXd.LoadXml(sXmlIn);
                // information about the process will be in any of these nodes
                string sQuery = "event_for_as/child::*[1]/process_name";
                // Takes process_name from the first child of event_for_as, whatever that element
                // is called.
                XmlNode procNameNode = oXd.SelectSingleNode(sQuery);
                if (procNameNode == null)
                {
                    Log.Write(Log.ll_low, "Could not get any process-name from the msg");
                }
                sProcessName = procNameNode.InnerText;
            }
            catch (Exception ex)
            {
                Log.Write(Log.ll_low, "Caught exception while loading incoming message" +
                    ", message length = " + sXmlIn.Length + " Exception = " + ex.ToString());
            }
            return sProcessName;

        }

        /// <summary>
        /// Turns a raw message into plain display text. Null input, or an event_for_as with no
        /// child element, gives an empty string. When parsing or formatting throws, the raw string
        /// itself is returned; otherwise the XmlNode overload chooses the text.
        /// </summary>
        private string GetDisplayMessageString(string sXmlIn)
        {
            if (sXmlIn == null)
            {
                Log.Write(Log.ll_low, "Passed xml string is null");
                return "";
            }
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(sXmlIn);
                // parse the message and create the correct link-labels and other
                // label objects
                // the root element is event_for_as
                string sQuery = "event_for_as/child::*[1]";
                XmlNode nodeEvent = xmlDoc.SelectSingleNode(sQuery);
                if (nodeEvent == null)
                {
                    Log.Write(Log.ll_low, "Could not find the event inside the message");
                    return "";
                }
                return GetDisplayMessageString(nodeEvent);
            }
            catch (Exception ex)
            {
                Log.Write(Log.ll_low, "Caught exception while loading incoming message" +
                    ", message length = " + sXmlIn.Length + " Exception = " + ex.ToString());
                return sXmlIn;
            }
        }

        /// <summary>
        /// Messages from dataprovider.exe never get a process tab; their text goes to the general
        /// tab as one Error entry. Unless the event has one of the four names
        /// GetDisplayMessageString formats, that text is the unknown-event prefix followed by the
        /// event's XML.
        /// </summary>
        private void HandleDataProviderMessage(string sMsg)
        {
            // dataprovider.exe writes stuff using the help of behaviors.js
            // the message structure will be <event_for_as><dataprovider_log_msg><message>...</message></dataprovider_log_msg></event_for_as>
            string sDisplayMsg = GetDisplayMessageString(sMsg);
            AppendToGeneralTab(sDisplayMsg, LogType.Error);
        }

        /// <summary>
        /// Entry point for listener threads. Control.Invoke runs the handler on the tab control's
        /// thread and blocks the caller until it returns, so messages from one caller are handled
        /// in the order they are dispatched.
        /// </summary>
        public void DispatchDbgMsg(CDbgMsgEventArg oArg)
        {
            this.logTab.Invoke(new MethodInvoker(delegate()
            {
                OnReceiveDbgMsgOnInstance(null, oArg);
            }));
        }

        /// <summary>
        /// This handler is called by the debug messages array processor of the CDbgMsgListener
        /// class when a debug message arrives from the active behaviors script
        /// Note that the debug messages come on a seperate thread so we should not
        /// update the balloons from that thread. For this purpose we use the InvokeRequired.
        ///
        /// Debug message content xml:
        /// &lt;event_for_as&gt;
        /// &lt;displayable_element&gt;
        /// &lt;process_id&gt;&lt;/process_id&gt;
        /// &lt;displayable_name&gt;&lt;/displayable_name&gt;
        /// &lt;/displayable_element&gt;
        /// &lt;event_for_as&gt;
        /// </summary>
        /// <param name="oSender">structure containing the debug messages sent by the behaviors script</param>
        public void OnReceiveDbgMsgOnInstance(CDbgMsgListener oSender, CDbgMsgEventArg oArg)
        {
            // Each message goes through these steps in order. It is dropped if the general tab is
            // not ready, and dataprovider.exe messages go to the general tab. Otherwise the pane
            // for oArg.ProcessId is found or created and the message appended. oSender is not
            // read, so DispatchDbgMsg passes null.
            try
            {
                if (!m_bCreatedGeneralTab)
                {
                    Log.Write(Log.ll_medium, "Ignoring message as it came in too early.");
                    return;
                }
                // parse the message and extract the process name and the process id that relate to the instance
                // of behavior engine that sent this
                string processName = GetProcessNameFromEvent(oArg.MessageText);
                // if the event is a log message coming from DataProvider.dll we need to handle it differently
                if (processName.Equals("dataprovider.exe", StringComparison.InvariantCultureIgnoreCase))
                {
                    // handle this message seperately
                    this.HandleDataProviderMessage(oArg.MessageText);
                    return;
                }
                // see if we have a real time logs pane for this process name and instance
                RealTimeLogsPane rtlp = GetRealTimeLogsPane(oArg.ProcessId);
                // The first message from a process id creates its tab, and the tab caption uses
                // the process name parsed from this message.
                if (rtlp == null)
                {
                    rtlp = CreateNewRealTimeLogPane(oArg.ProcessId, processName);
                    if (rtlp == null)
                    {
                        Log.Write(Log.ll_low, "CreateNewTab failed");
                        return;
                    }
                }
                // append the message to the pane
                AppendMsgToPanel(oArg.ProcessId, rtlp, oArg.MessageText);
            }
            catch (Exception ex)
            {
                // Any exception from parsing, tab creation or label building is logged here and
                // the message is dropped.
                Log.Write(Log.ll_low, "Caught exception = " + ex.ToString());
            }

        }

        /// <summary>
        /// Simple get instance function to get the object
        /// </summary>
        /// <returns></returns>
        public static RealTimeLogViewer GetInstance()
        {
            // Lazily constructs a viewer when none exists. The constructor stores itself in
            // spInstance, so the assignment here writes the same object again.
            if (spInstance == null)
            {
                spInstance = new RealTimeLogViewer();
            }
            return spInstance;
        }

        /// <summary>
        /// Appends a list of messages from the array in bulk to the Access profile pane
        /// </summary>
        public void AppendToGeneralTab(List<string> lstText, LogType eLogType)
        {
            // Entry 0 is the general tab, because CreateGeneralTab runs in the constructor before
            // any process tab is registered.
            UnitLogDisplayObject udo = m_lstLogDisplayObject[0];
            
            // Brings the general tab to the front on every append.
            logTab.SelectedTab = logTab.TabPages[0];
            GeneralTabPane gtp = udo.Tab.Controls[0] as GeneralTabPane;
            if (gtp == null)
            {
                Log.Write(Log.ll_low, "The 0th control in the tab pane wasn't of type GeneralTabPane" +
                    ", it was of type - " + udo.Tab.Controls[0].GetType().ToString());
                return;
            }

            // Only the first string carries eLogType; the rest use Empty. For example, ["a", "b",
            // "c"] with Error appends a as Error and b and c as Empty.
            bool bFirst = true;
            foreach(string s in lstText)
            {
                if (bFirst)
                {
                    gtp.AppendMsg(s, eLogType);
                    bFirst = false;
                    continue;
                }
                gtp.AppendMsg(s, LogType.Empty);
            }
        }

        /// <summary>
        /// Appends a particular message to the Access profile debugging tab.
        /// </summary>
        /// <param name="sText">The message.</param>
        public void AppendToGeneralTab(string sText, LogType eLogType)
        {
            // Single-string form of the list overload. It selects tab 0, then appends to the
            // GeneralTabPane that CreateGeneralTab placed as that tab's first control, logging and
            // giving up if that control is another type.
            logTab.SelectedTab = logTab.TabPages[0];
            if (m_lstLogDisplayObject == null)
            {
                return;
            }
            UnitLogDisplayObject udo = m_lstLogDisplayObject[0];
            GeneralTabPane gtp = udo.Tab.Controls[0] as GeneralTabPane;
            if (gtp == null)
            {
                Log.Write(Log.ll_low, "The 0th control in the tab pane wasn't of type GeneralTabPane" +
                    ", it was of type - " + udo.Tab.Controls[0].GetType().ToString());
                return;
            }
            gtp.AppendMsg(sText, eLogType);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup. The form is suspended through base.SuspendLayout, since this
        /// class's own SuspendLayout hides the Control method and only sets a flag.
        /// ResumeLayout(false) resolves to the Control overload, because this class declares only a
        /// parameterless one.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RealTimeLogViewer));
            this.logTab = new System.Windows.Forms.TabControl();
            base.SuspendLayout();
            // 
            // logTab
            // 
            resources.ApplyResources(this.logTab, "logTab");
            this.logTab.Name = "logTab";
            this.logTab.SelectedIndex = 0;
            // 
            // RealTimeLogViewer
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.logTab);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "RealTimeLogViewer";
            this.ResumeLayout(false);
        }

        #region tabpanehandling
        /// <summary>
        /// This method get the real time logs pane corresponding to the process id that was sent by the behaviors script
        /// </summary>
        /// <param name="uProcId">id of the process that sent the debug messages</param>
        /// <returns>instance of a real time logs pane or null if none corresponds to these</returns>
        public RealTimeLogsPane GetRealTimeLogsPane(uint uProcId)
        {
            // Linear search in tab order that returns the first entry whose ID matches, or null
            // when none does.
            for (int i = 0; i < m_lstLogDisplayObject.Count; i++)
            {
                UnitLogDisplayObject udo = m_lstLogDisplayObject[i];
                if (udo.ID == uProcId)
                {
                    return udo.RealTimeLogsPaneObject;
                }
            }
            return null;
        }

        /// <summary>
        /// This method registers new ctrl and tab given the id of the process that the debug messages come from. This method is normally
        /// called after you create a new TabPage() with a RealTimeLogsPane() ctrl.
        /// </summary>
        /// <param name="id">id of the process we should create another ctrl for</param>
        /// <param name="rtlp">the real time logs pane corresponding to the process</param>
        /// <param name="tp">the tabpage to which the log needs to be added</param>
        public void RegisterNewRealTimeLogsPane(uint id, RealTimeLogsPane rtlp, TabPage tp)
        {
            // add a new Unit display object
            UnitLogDisplayObject udo = new UnitLogDisplayObject(id, rtlp, tp);
            // CreateNewRealTimeLogPane calls this right after appending tp to logTab. Appending
            // the entry here then keeps entry and tab indexes equal.
            m_lstLogDisplayObject.Add(udo);
            // message to be displayed when logging is turned on
            StringBuilder oTemp = new StringBuilder(ASResourceProvider.GetInstance().GetString("AS_RES_LoggingBegins") + " \r\n");
            this.arrLogStrings.Add(oTemp);
        }

        /// <summary>
        /// De-register the existing stuff (free up the memory and objects we used)
        /// </summary>
        /// <param name="id"></param>
        public void UnRegisterExistingTab(uint id)
        {
            // Removes only the first entry with this id, after clearing its pane and dropping its
            // references. The caller removes the tab page from logTab itself, as
            // CloseLinkClickedPaneHandler does, so both lists shrink at the same index.
            for (uint i = 0; i < m_lstLogDisplayObject.Count; i++)
            {
                UnitLogDisplayObject udo = m_lstLogDisplayObject[(int)i];
                if (udo.ID == id)
                {
                    udo.RealTimeLogsPaneObject.ClearLogPane();
                    udo.RealTimeLogsPaneObject = null;
                    udo.Tab = null;
                    m_lstLogDisplayObject.RemoveAt((int)i);
                    return;
                }
            }
        }

        /// <summary>
        /// This method gets the id of the process using the tabpage and the log-display-object structures
        /// </summary>
        /// <param name="tp">the tab object the user wants to get the corresponding process id for</param>
        /// <returns></returns>
        public uint GetId(TabPage tp)
        {
            // Returns the process id of the entry owning tp, or 0 when no entry does. 0 is also
            // the general tab's id, so the two results look the same.
            for (int i = 0; i < m_lstLogDisplayObject.Count; i++)
            {
                UnitLogDisplayObject udo = m_lstLogDisplayObject[i];
                if (udo.Tab == tp)
                {
                    return udo.ID;
                }
            }
            return 0;
        }


        #endregion

        #region label handling

        /// <summary>
        /// Appends one message to a process pane: a LinkLabel when the event is recognised,
        /// otherwise a plain Label holding the display text.
        /// </summary>
        private void AppendMsgToPanel(uint uProcId, RealTimeLogsPane rtlp, string sXML)
        {
            Control oControl = ConstructLinkLabel(uProcId, sXML);
            // Null covers null input, unparsable XML, a missing event element, an unknown event
            // name and a builder that lacked its required nodes. The fallback parses the XML again
            // through GetDisplayMessageString.
            if (oControl == null)
            {
                // if the message was not a xml event or a wrongly formatted one, just display it as a plain label
                oControl = new Label()
                { Text = GetDisplayMessageString(sXML), ForeColor = this.oLogColor };
            }
            // While layout is suspended, the pane is asked not to relayout after each control;
            // ResumeLayout later resumes its flow layout.
            rtlp.AddControl(oControl, !m_suspendingLayout);
        }

        /// <summary>
        /// This method is called when a message has to be appended to the panel
        /// corresponding to a particular process
        /// </summary>
        /// <param name="uProcId">the id of the process that sent the message</param>
        /// <param name="sXML">The message to be constructed into a displayable link label</param>
        /// <returns>null if the creation fails otherwise an instance of the link-label that is
        /// the formatted message</returns>
        private LinkLabel ConstructLinkLabel(uint uProcId, string sXML)
        {
            // Null input, parse errors or no child under event_for_as all give null, which
            // AppendMsgToPanel turns into a plain label.
            if (sXML == null)
            {
                Log.Write(Log.ll_low, "ConstructLinkLabel: Passed xml string is null");
                return null;
            }
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(sXML);
                // parse the message and create the correct link-labels and other
                // label objects
                // the root element is event_for_as
                string sQuery = "event_for_as/child::*[1]";
                XmlNode nodeEvent = xmlDoc.SelectSingleNode(sQuery);
                if (nodeEvent == null)
                {
                    Log.Write(Log.ll_low, "ConstructLinkLabel: Could not find the event inside the message");
                    return null;
                }
                return CreateLinkLabelForEvent(uProcId, nodeEvent);
            }
            catch (Exception ex)
            {
                Log.Write(Log.ll_low, "ConstructLinkLabel: Caught exception while loading incoming message" +
                    ", message length = " + sXML.Length + " Exception = " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Text for events without a LinkLabel builder. Four names get their own wording. Any other
        /// event, including names that do have builders, is shown as the timestamp prefix, the
        /// unknown-event text and the event's XML.
        /// </summary>
        private string GetDisplayMessageString(XmlNode xnEvent)
        {
            if (xnEvent.Name == csMultipleSitesFoundEvent)
            {
                return GetMultipleSitesFoundEventString(xnEvent);
            }
            if (xnEvent.Name == csSiteNotFoundEvent)
            {
                return GetSiteNotFoundEventString(xnEvent);
            }
            if (xnEvent.Name == csScriptRuntimeErrorEvent)
            {
                return GetScriptRuntimeErrorEventString(xnEvent);
            }
            if (xnEvent.Name == csRegistrationForLogoffNotAllowedEvent)
            {
                return GetRegistrationForLogoffNotAllowedEventString(xnEvent);
            }
            return GetTimeStampAndStateEngineId(xnEvent) + ASResourceProvider.GetInstance().GetString("AS_RES_UnknownEventMessage") + " " + xnEvent.OuterXml;
        }

        /// <summary>
        /// Chooses a builder by element name, styles the result, and stamps every link's
        /// LinkDataObject with the context used when it is clicked. Unknown names, and builders
        /// missing required nodes, give null.
        /// </summary>
        private LinkLabel CreateLinkLabelForEvent(uint uProcId, XmlNode xnEvent)
        {
            LinkLabel linkLabel = null;

            // check what event we have to create a message for
            if (xnEvent.Name == csTriggerFiredEvent)
            {
                linkLabel = CreateTriggerFiredLinkLabel(xnEvent);
            }
            else if (xnEvent.Name == csActionHappenedEvent)
            {
                linkLabel = CreateActionHappenedLinkLabel(xnEvent);
            }
            else if (xnEvent.Name == csStateTransitionedEvent)
            {
                linkLabel = CreateStateTransitionedLinkLabel(xnEvent);
            }
            else if (xnEvent.Name == csSiteLoadedEvent)
            {
                linkLabel = CreateSiteLoadedLinkLabel(xnEvent);
            }
            else if (xnEvent.Name == csResetStateEngineEvent)
            {
                linkLabel = CreateResetStateEngineLinkLabel(xnEvent);
            }
            else if (xnEvent.Name == csStateMachineThrownEvent)
            {
                linkLabel = CreateStateMachineThrownLinkLabel(xnEvent);
            }
            else if (xnEvent.Name == csConditionNotMetEvent)
            {
                linkLabel = ConditionNotMetLinkLabel(xnEvent);
            }
            else if (xnEvent.Name == csWindowNotInForegroundInjectionFailed)
            {
                linkLabel = WindowNotInForegroundInjectionFailedLinkLabel(xnEvent);
            }
            else if (xnEvent.Name == csUniqueWindowNotFoundForTrigger)
            {
                linkLabel = UniqueWindowNotFoundForTriggerLinkLabel(xnEvent);
            }
            else if (xnEvent.Name == csUniqueWindowNotFoundForAction)
            {
                linkLabel = UniqueWindowNotFoundForActionLinkLabel(xnEvent);
            }
            else if (xnEvent.Name == csUniqueWindowNotFoundForAuthInfo)
            {
                linkLabel = UniqueWindowNotFoundForAuthInfoLinkLabel(xnEvent);
            }
            else if (xnEvent.Name == csUniqueWindowNotFoundForSSOItem)
            {
                linkLabel = UniqueWindowNotFoundForSSOItemLinkLabel(xnEvent);
            }
            else if (xnEvent.Name == csSaveActionFailed)
            {
                linkLabel = SaveActionFailedLinkLabel(xnEvent);
            }
            else if (xnEvent.Name == csAccessProfileLogMsg)
            {
                linkLabel = AccessProfileLogMessageLinkLabel(xnEvent);
            }
            else if (xnEvent.Name == csPropertyItemContentsChanged)
            {
                linkLabel = PropertyItemContentsChangedLinkLabel(xnEvent);
            }
            else if (xnEvent.Name == csAccDataBagContentsChanged)
            {
                linkLabel = AccountDataBagContentsChangedLinkLabel(xnEvent);
            }
            else
            {
                linkLabel = null;
            }

            if (linkLabel != null)
            {
                // Right-to-left reading order follows the installed UI language. Links are always
                // underlined blue; other text and visited links use oLogColor.
                linkLabel.RightToLeft = ASConfig.InstalledLangIsRtl() ? 
                    System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.No;
                linkLabel.LinkColor = System.Drawing.Color.Blue;
                linkLabel.VisitedLinkColor = this.oLogColor;
                linkLabel.ForeColor = this.oLogColor;
                linkLabel.LinkBehavior = LinkBehavior.AlwaysUnderline;
                // add the event handler that is called upon clicking on the link labels
                linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel_LinkClicked);
                // The counter is taken only when a label was built, so messages that fall back to
                // plain labels do not advance it. For example, for process 7 and engine 3 the
                // first two labels get counters 1 and 2 under key "7::3".
                uint uStateEngineId = GetStateEngineId(xnEvent);
                uint uCounter = GetNextCounter(uProcId, uStateEngineId);
                string sProfileId = GetProfileId(xnEvent);
                // Links with no LinkData, such as the empty area set when an id is missing, are
                // left as they are. The rest all share the same engine id, counter, process id and
                // profile id.
                foreach (LinkLabel.Link link in linkLabel.Links)
                {
                    if (link.LinkData != null)
                    {
                        LinkDataObject ldo = link.LinkData as LinkDataObject;
                        if (ldo != null)
                        {
                            ldo.StateEngineId = uStateEngineId;
                            ldo.Counter = uCounter;
                            ldo.ProcessId = uProcId;
                            ldo.ProfileId = sProfileId;
                        }
                    }
                }
            }
            return linkLabel;
        }

        /// <summary>
        /// Returns 1 for a new key, otherwise the stored value plus one, and stores the result. For
        /// example, key "7::3" holding 4 yields and stores 5.
        /// </summary>
        private uint GetNextCounter(uint uProcId, uint uStateEngineId)
        {
            uint uCounter = 1;
            string sKey = uProcId.ToString() + "::" + uStateEngineId.ToString();
            if (m_mpMaxCount.ContainsKey(sKey))
            {
                uCounter = m_mpMaxCount[sKey];
                uCounter++;
            }
            m_mpMaxCount[sKey] = uCounter;
            return uCounter;
        }

        private string GetDocumentIdString(XmlNode xn)
        {
            if (xn == null)
            {
                return "";
            }
            uint uDocId = GetDocumentId(xn);
            if (uDocId == 0)
            {
                return "";
            }
            return "[" + ASResourceProvider.GetInstance().GetString("AS_RES_DocumentId") + " - " + uDocId + "] ";
        }

        /// <summary>
        /// Builds the common prefix of each message: a time, then the document id part if any, then
        /// the state engine id part. For example: "10:15:02.1234567     [&lt;doc label&gt; - 2]
        /// [&lt;engine label&gt; - 5] ".
        /// </summary>
        private string GetTimeStampAndStateEngineId(XmlNode xnEvent)
        {
            string sRes = "";
            // With source timestamps enabled, the event's own timestamp text is used, and no time
            // is shown when the event has none. Otherwise the local time of day at display time is
            // used.
            if (ASConfig.UseSourceEventTimestamps)
            {
                XmlNode x = xnEvent.SelectSingleNode("timestamp");
                if (x != null && ASConfig.InstalledLangIsRtl())
                {
                    // The timestamp is wrapped in U+202A/U+202C so it keeps left-to-right order
                    // inside right-to-left text.
                    sRes += "\u202A" + x.InnerText + "\u202C     ";
                }
                else if (x != null && !ASConfig.InstalledLangIsRtl())
                {
                    sRes += x.InnerText + "     ";
                }
            }
            else
            {
                sRes += DateTime.Now.TimeOfDay.ToString() + "     ";
            }
            sRes += GetDocumentIdString(xnEvent).ToString();
            sRes += GetStateEngineIdString(xnEvent).ToString();
            return sRes;
        }

        /// <summary>
        /// Reads process_id as a uint, and a missing or empty node gives 0. Text such as "abc"
        /// (FormatException) or "-1" (OverflowException) is logged and also gives 0.
        /// </summary>
        private uint GetProcessId(XmlNode xnEvent)
        {
            XmlNode procIdNode = xnEvent.SelectSingleNode("process_id");
            if (procIdNode == null || procIdNode.InnerText == null || procIdNode.InnerText == "")
            {
                return 0;
            }
            try
            {
                uint uVal = Convert.ToUInt32(procIdNode.InnerText);
                return uVal;
            }
            catch (System.FormatException)
            {
                Log.Write(Log.ll_low, "Caught a format-exception while converting to number for state-engine id = " + procIdNode.InnerText);
                return 0;
            }
            catch (System.OverflowException) 
            { 
                Log.Write(Log.ll_low, "Caught an overflow-exception while converting to number for state-engine id = " + procIdNode.InnerText);
                return 0;
            }
        }

        /// <summary>
        /// Same parsing rules as GetProcessId, for document_id. A valid value is then mapped
        /// through NormalizeDocumentId, so even "0" becomes a number of 1 or more and shows in the
        /// prefix.
        /// </summary>
        private uint GetDocumentId(XmlNode xn)
        {
            XmlNode docIdNode = xn.SelectSingleNode("document_id");
            if (docIdNode == null || docIdNode.InnerText == null || docIdNode.InnerText == "")
            {
                return 0;
            }
            try
            {
                uint uVal = Convert.ToUInt32(docIdNode.InnerText);
                uVal = NormalizeDocumentId(uVal);
                return uVal;
            }
            catch (System.FormatException)
            {
                Log.Write(Log.ll_low, "Caught a format-exception while converting to number for document id = " + docIdNode.InnerText);
                return 0;
            }
            catch (System.OverflowException)
            {
                Log.Write(Log.ll_low, "Caught an overflow-exception while converting to number for document id = " + docIdNode.InnerText);
                return 0;
            }
        }

        /// <summary>
        /// We might see very big numbers for document id because they are very big :-( So let the document ids
        /// start from 1 and then goes upto the number of documents.
        /// </summary>
        /// <param name="uVal"></param>
        /// <returns></returns>
        private uint NormalizeDocumentId(uint uVal)
        {
            // Ids are numbered in order of first appearance and keep their number afterwards. For
            // example, 987654 then 123 then 987654 gives 1, 2, 1. The map only grows.
            if (m_dcDocIds.ContainsKey (uVal))
            {
                return m_dcDocIds [uVal];
            }
            m_uMaxDocId++;
            m_dcDocIds [uVal] = m_uMaxDocId;
            return m_uMaxDocId;
        }

        /// <summary>
        /// Same parsing rules as GetProcessId, for state_machine_id; 0 stands for missing or
        /// unreadable.
        /// </summary>
        private uint GetStateEngineId(XmlNode xn)
        {
            XmlNode stateMachineIdNode = xn.SelectSingleNode("state_machine_id");
            if (stateMachineIdNode == null || stateMachineIdNode.InnerText == null || stateMachineIdNode.InnerText == "")
            {
                return 0;
            }
            try
            {
                uint uVal = Convert.ToUInt32(stateMachineIdNode.InnerText);
                return uVal;
            }
            catch (System.FormatException)
            {
                Log.Write(Log.ll_low, "Caught a format-exception while converting to number for state-engine id = " + stateMachineIdNode.InnerText);
                return 0;
            }
            catch (System.OverflowException) 
            { 
                Log.Write(Log.ll_low, "Caught an overflow-exception while converting to number for state-engine id = " + stateMachineIdNode.InnerText);
                return 0;
            }
        }

        /// <summary>
        /// The profile id comes from the event's site_id text, or is empty when that node is
        /// absent.
        /// </summary>
        private string GetProfileId(XmlNode xn)
        {
            XmlNode stateMachineIdNode = xn.SelectSingleNode("site_id");
            if (stateMachineIdNode == null)
            {
                return "";
            }
            return stateMachineIdNode.InnerText;
        }

        /// <summary>
        /// Unlike the document part, this part is emitted even when the id is 0, e.g. "[&lt;engine
        /// label&gt; - 0] ".
        /// </summary>
        private string GetStateEngineIdString(XmlNode xn)
        {
            if (xn == null)
            {
                return "";
            }
            uint uStateEngineId = GetStateEngineId(xn);
            return "[" + ASResourceProvider.GetInstance().GetString("AS_RES_StateMachineId") + 
                " - " + uStateEngineId + "] ";
        }

        // labels handling
        private LinkLabel CreateTriggerFiredLinkLabel(XmlNode xnEvent)
        {
            // Both nodes are required; a missing one returns null, so the message falls back to
            // plain text. An empty trigger_id still gives a label, just without a link.
            XmlNode triggerNameNode = xnEvent.SelectSingleNode("trigger_name");
            XmlNode triggerIdNode = xnEvent.SelectSingleNode("trigger_id");
            if (triggerNameNode == null || triggerIdNode == null)
            {
                return null;
            }
            string sTriggerSrc = triggerNameNode.InnerText;
            string sTriggerId = triggerIdNode.InnerText;

            // An empty simple name means none is known, so the internal name is kept.
            string sSimpleName = SimpleNameForNodeProvider.GetInstance().GetSimpleNameFromInternalName(sTriggerSrc);
            sTriggerSrc = (sSimpleName.Length == 0 ? sTriggerSrc : sSimpleName);

            string sPartOne = GetTimeStampAndStateEngineId(xnEvent) + ASResourceProvider.GetInstance().GetString("AS_RES_FiredTrigger") + " ";
            
            LinkLabel llRes = new LinkLabel();
            llRes.Text = sPartOne + sTriggerSrc;
            if (sTriggerId.Length == 0)
            {
                llRes.LinkArea = new LinkArea(0, 0);
                return llRes;
            }

            LinkDataObject ldo = new PlayableTriggerLinkDataObject();
            ldo.Id = sTriggerId;
            // The link spans just the trigger name, starting after the prefix. For example, a
            // 40-character prefix and the name "Login" give a link over characters 40 to 44.
            llRes.Links.Add(sPartOne.Length, sTriggerSrc.Length, ldo);
            return llRes;
        }

        /// <summary>
        /// Same shape as CreateTriggerFiredLinkLabel, using action nodes and a
        /// PlayableActionLinkDataObject. action_name and action_id are both required even when an
        /// alias is given.
        /// </summary>
        private LinkLabel CreateActionHappenedLinkLabel(XmlNode xnEvent)
        {
            XmlNode actionNameNode = xnEvent.SelectSingleNode("action_name");
            XmlNode actionIdNode = xnEvent.SelectSingleNode("action_id");
            if (actionNameNode == null || actionIdNode == null)
            {
                return null;
            }
            string sActionId = actionIdNode.InnerText;
            
            // alias is optional, if it is there it will take precedence over the 
            // action_name node. also the alias is already simplified by the AP script 
            // so we don't need to do that again
            string sActionSrc;
            XmlNode aliasNode = xnEvent.SelectSingleNode("alias");
            if (aliasNode != null && aliasNode.InnerText.Length != 0)
                sActionSrc = aliasNode.InnerText;
            else
            {
                sActionSrc = actionNameNode.InnerText;
                string sSimpleName = SimpleNameForNodeProvider.GetInstance().GetSimpleNameFromInternalName(sActionSrc);
                sActionSrc = (sSimpleName.Length == 0 ? sActionSrc : sSimpleName);
            }

            string sPartOne = GetTimeStampAndStateEngineId(xnEvent) + ASResourceProvider.GetInstance().GetString("AS_RES_ExecutedAction") + " ";

            LinkLabel llRes = new LinkLabel();
            llRes.Text = sPartOne + sActionSrc;
            if (sActionId.Length == 0)
            {
                llRes.LinkArea = new LinkArea(0, 0);
                return llRes;
            }

            LinkDataObject ldo = new PlayableActionLinkDataObject();
            ldo.Id = sActionId;
            llRes.Links.Add(sPartOne.Length, sActionSrc.Length, ldo);
            return llRes;
        }

        /// <summary>
        /// All four id and name nodes are required, and both ids must be non-empty, otherwise the
        /// result is null. An empty state name is shown as its id. The old state gets a
        /// StateLinkDataObject link and the new state a PlayableStateLinkDataObject link.
        /// </summary>
        private LinkLabel CreateStateTransitionedLinkLabel(XmlNode xnEvent)
        {
            XmlNode oldStateIdNode = xnEvent.SelectSingleNode("old_state_id");
            XmlNode newStateIdNode = xnEvent.SelectSingleNode("new_state_id");
            XmlNode oldStateNameNode = xnEvent.SelectSingleNode("old_state_name");
            XmlNode newStateNameNode = xnEvent.SelectSingleNode("new_state_name");
            if (oldStateIdNode == null || newStateIdNode == null || oldStateNameNode ==  null
                || newStateNameNode == null)
            {
                return null;
            }
            string sFromId = oldStateIdNode.InnerText;
            string sToId = newStateIdNode.InnerText;
            string sFrom = oldStateNameNode.InnerText;
            string sTo = newStateNameNode.InnerText;

            if (sToId.Length == 0 || sFromId.Length == 0)
            {
                return null;
            }
            if (sTo.Length == 0)
            {
                sTo = sToId;
            }
            if (sFrom.Length == 0)
            {
                sFrom = sFromId;
            }

            string sPartOne = GetTimeStampAndStateEngineId(xnEvent) + ASResourceProvider.GetInstance().GetString("AS_RES_StateTransitioned") + " ";
            string sPartTwo = " ==> ";
            // In right-to-left UIs a U+200F right-to-left mark is placed after the old state name;
            // otherwise this part is empty.
            string sDirection = (ASConfig.InstalledLangIsRtl() ? "\u200F" : "");;

            LinkLabel llRes = new LinkLabel();
            llRes.Text = sPartOne + sFrom + sDirection + sPartTwo + sTo;

            StateLinkDataObject ldoFrom = new StateLinkDataObject();
            ldoFrom.Id = sFromId;
            PlayableStateLinkDataObject ldoTo = new PlayableStateLinkDataObject();
            ldoTo.Id = sToId;

            llRes.Links.Add(sPartOne.Length, sFrom.Length, ldoFrom);
            // The second link's offset counts the prefix, the old name and " ==> ". For example,
            // in a left-to-right UI a 30-character prefix and the old name "Start" put the new
            // state's link at 40.
            llRes.Links.Add(sPartOne.Length + sFrom.Length + sPartTwo.Length, sTo.Length, ldoTo);
            return llRes;
        }

        /// <summary>
        /// Requires a non-empty site_id, which is both displayed and stored as the
        /// SiteLinkDataObject id; the link covers the whole id.
        /// </summary>
        private LinkLabel CreateSiteLoadedLinkLabel(XmlNode xnEvent)
        {
            XmlNode siteIdNode = xnEvent.SelectSingleNode("site_id");
            if (siteIdNode == null)
            {
                return null;
            }
            string sSiteId = siteIdNode.InnerText;
            if (sSiteId.Length == 0)
            {
                return null;
            }

            string sDisplay = GetTimeStampAndStateEngineId(xnEvent) + ASResourceProvider.GetInstance().GetString("AS_RES_LoadedAccessProfile") + " ";
            
            LinkLabel llRes = new LinkLabel();
            llRes.Text = sDisplay + sSiteId;

            SiteLinkDataObject ldo = new SiteLinkDataObject();
            ldo.Id = sSiteId;
            llRes.Links.Add(sDisplay.Length, sSiteId.Length, ldo);
            return llRes;
        }

        /// <summary>
        /// Without process_name, the event's raw XML is shown instead.
        /// </summary>
        private string GetSiteNotFoundEventString(XmlNode xnEvent)
        {
            XmlNode processNameNode = xnEvent.SelectSingleNode("process_name");
            if (processNameNode == null)
            {
                return xnEvent.OuterXml;
            }
            string sProcessName = processNameNode.InnerText;
            
            return GetTimeStampAndStateEngineId(xnEvent) + ASResourceProvider.GetInstance().GetString("AS_RES_NoAccessProfileFoundForProcess") + " " + sProcessName;
        }

        /// <summary>
        /// Needs conflict_details/name and at least two site_id nodes under site_ids, otherwise it
        /// returns the raw XML. The name fills the resource format, and then the ids are joined
        /// after it.
        /// </summary>
        private string GetMultipleSitesFoundEventString(XmlNode xnEvent)
        {
            XmlNode processNameNode = xnEvent.SelectSingleNode("process_name");
            XmlNodeList siteIdNodeList = xnEvent.SelectNodes("site_ids/site_id");
            XmlNode nameNode = xnEvent.SelectSingleNode("conflict_details/name");
            if (nameNode == null)
            {
                return xnEvent.OuterXml;
            }
            string sNameId = nameNode.InnerText;
            if (processNameNode.InnerText != null && siteIdNodeList != null && siteIdNodeList.Count >= 2)
            {
                string sProcess = processNameNode.InnerText;
                string sPartOne = GetTimeStampAndStateEngineId(xnEvent) + string.Format(ASResourceProvider.GetInstance().GetString("AS_RES_MultipleAPFound"), sNameId);
                sPartOne += " ";

                string sTemp = "";
                foreach(XmlNode siteIdNode in siteIdNodeList)
                {
                    sTemp = siteIdNode.InnerText;
                    sPartOne += sTemp + (ASConfig.InstalledLangIsRtl() ? ",\u200F " : ", ");
                }
                // Drops the last two characters added after the final id. For example, in a
                // left-to-right UI ids A and B build "... A, B, ", which becomes "... A, B".
                sPartOne = sPartOne.Remove(sPartOne.Length - 2);
                return sPartOne;
            }
            return xnEvent.OuterXml;
        }

        /// <summary>
        /// Both nodes are required. An empty default_state_name shows the id instead, and the link
        /// is added either way, always playing the default state.
        /// </summary>
        private LinkLabel CreateResetStateEngineLinkLabel(XmlNode xnEvent)
        {
            XmlNode defaultStateNameNode = xnEvent.SelectSingleNode("default_state_name");
            XmlNode defaultStateIdNode = xnEvent.SelectSingleNode("default_state_id");
            if (defaultStateIdNode == null || defaultStateNameNode == null)
            {
                return null;
            }
            string sDefaultStateName = defaultStateNameNode.InnerText;
            string sDefaultStateId = defaultStateIdNode.InnerText;
            if (sDefaultStateName.Length  == 0)
            {
                sDefaultStateName = sDefaultStateId;
            }

            string sPartOne = GetTimeStampAndStateEngineId(xnEvent) + ASResourceProvider.GetInstance().GetString("AS_RES_StateEngineResetToDefaultState") + " ";
            LinkLabel llRes = new LinkLabel();
            llRes.Text = sPartOne + sDefaultStateName;
            PlayableStateLinkDataObject ldo = new PlayableStateLinkDataObject();
            ldo.Id = sDefaultStateId;
            llRes.Links.Add(sPartOne.Length, sDefaultStateName.Length, ldo);
            return llRes;
        }

        /// <summary>
        /// All five nodes under reason/unhandled_url are required. The site id and the state
        /// (named, or shown by id when the name is empty) get links; the URL between them is plain
        /// text.
        /// </summary>
        private LinkLabel CreateStateMachineThrownLinkLabel(XmlNode xnEvent)
        {
            XmlNode unhandledUrlStateIdNode = xnEvent.SelectSingleNode("reason/unhandled_url/state_id");
            XmlNode unhandledUrlSiteIdNode = xnEvent.SelectSingleNode("reason/unhandled_url/site_id");
            XmlNode unhandledUrlStateNameNode = xnEvent.SelectSingleNode("reason/unhandled_url/state_name");
            XmlNode unhandledUrlNameNode = xnEvent.SelectSingleNode("reason/unhandled_url/url");
            XmlNode unhandledProcessIdNode = xnEvent.SelectSingleNode("reason/unhandled_url/process_id");
            
            if (unhandledUrlStateIdNode == null || unhandledUrlSiteIdNode == null || unhandledUrlStateNameNode == null || unhandledUrlNameNode == null || unhandledProcessIdNode == null)
            {
                return null;
            }
            string sStateId = unhandledUrlStateIdNode.InnerText;
            string sSiteId = unhandledUrlSiteIdNode.InnerText;
            string sStateName = unhandledUrlStateNameNode.InnerText;
            string sUnhandledUrl = unhandledUrlNameNode.InnerText;
            string sProcessId = unhandledProcessIdNode.InnerText;
            
            if (sStateName.Length == 0)
            {
                sStateName = sStateId;
            }
            string sPartOne = GetTimeStampAndStateEngineId(xnEvent) + ASResourceProvider.GetInstance().GetString("AS_RES_AccessProfile") + " ";
            string sPartTwo = ". " + ASResourceProvider.GetInstance().GetString("AS_RES_UnloadedBecauseItDidNotHandleTheURL") + " ";
            string sPartThree = " " + ASResourceProvider.GetInstance().GetString("AS_RES_State") + " ";

            LinkLabel llRes = new LinkLabel();
            llRes.Text = sPartOne + sSiteId + sPartTwo + sUnhandledUrl + sPartThree + sStateName;

            StateLinkDataObject state_ldo = new StateLinkDataObject();
            state_ldo.Id = sStateId;
            SiteLinkDataObject site_ldo = new SiteLinkDataObject();
            site_ldo.Id = sSiteId;
            
            // add the link to site and state, the unhandled url does not link anywhere
            llRes.Links.Add(sPartOne.Length, sSiteId.Length, site_ldo);
            // The state link's offset adds up every part before it. For example, prefix 20, site
            // "S1" (2), part two 30, URL 25 and part three 8 give offset 85.
            llRes.Links.Add(sPartOne.Length + sSiteId.Length + sPartTwo.Length + sUnhandledUrl.Length + sPartThree.Length, sStateName.Length, state_ldo);
            
            return llRes;
        }

        /// <summary>
        /// Needs both row_number and error_description, which fill the resource format as arguments
        /// 0 and 1. Otherwise the raw XML is shown.
        /// </summary>
        private string GetScriptRuntimeErrorEventString(XmlNode xnEvent)
        {
            XmlNode rowNumberNode = xnEvent.SelectSingleNode("row_number");
            XmlNode rowDescriptionNode = xnEvent.SelectSingleNode("error_description");
            if (rowDescriptionNode != null && rowNumberNode != null)
            {
                string sRowDescription = rowDescriptionNode.InnerText;
                string sRowNumber = rowNumberNode.InnerText;
                return GetTimeStampAndStateEngineId(xnEvent) + string.Format(ASResourceProvider.GetInstance().GetString("AS_RES_ErrorExecutingPlugin"), sRowNumber, sRowDescription);
            }
            return xnEvent.OuterXml;
        }

        /// <summary>
        /// Fixed text after the common prefix; no other field of the event is read.
        /// </summary>
        private string GetRegistrationForLogoffNotAllowedEventString(XmlNode xnEvent)
        {
            return GetTimeStampAndStateEngineId(xnEvent) + ASResourceProvider.GetInstance().GetString("AS_RES_RegistrationLogoffNotAllowed");
        }

        /// <summary>
        /// The action-named variables hold the trigger's name and id nodes. The link sits on the
        /// trigger name, after the condition number and the not-fired text, and uses a non-playable
        /// TriggerLinkDataObject.
        /// </summary>
        private LinkLabel ConditionNotMetLinkLabel(XmlNode xnEvent)
        {
            XmlNode actionNameNode = xnEvent.SelectSingleNode("trigger_name");
            XmlNode actionIdNode = xnEvent.SelectSingleNode("trigger_id");
            XmlNode conditionNumberNode = xnEvent.SelectSingleNode("condition_number");
            if (actionNameNode == null || actionIdNode == null || conditionNumberNode == null)
            {
                return null;
            }
            string sActionSrc = actionNameNode.InnerText;
            string sConditionNumber = conditionNumberNode.InnerText;
            string sActionId = actionIdNode.InnerText;

            string sSimpleName = SimpleNameForNodeProvider.GetInstance().GetSimpleNameFromInternalName(sActionSrc);
            sActionSrc = (sSimpleName.Length == 0 ? sActionSrc : sSimpleName);

            string sPartOne = GetTimeStampAndStateEngineId(xnEvent) + ASResourceProvider.GetInstance().GetString("AS_RES_TheFollowingConditionNumberWasNotMet") + " ";
            string sPartTwo = ". " + ASResourceProvider.GetInstance().GetString("AS_RES_ThereforeThisTriggerWasNotFired") + " ";

            LinkLabel llRes = new LinkLabel();
            llRes.Text = sPartOne + sConditionNumber + sPartTwo + sActionSrc;
            if (sActionId.Length == 0)
            {
                llRes.LinkArea = new LinkArea(0, 0);
                return llRes;
            }

            LinkDataObject ldo = new TriggerLinkDataObject();
            ldo.Id = sActionId;
            // For example, a 25-character prefix, condition "2" and a 30-character part two put
            // the link at 56.
            llRes.Links.Add(sPartOne.Length + sConditionNumber.Length + sPartTwo.Length, sActionSrc.Length, ldo);
            return llRes;
        }

        /// <summary>
        /// All four nodes are required here, including is_random_sso_item. Its value "1" picks the
        /// random-password wording; anything else picks the plain one.
        /// </summary>
        private LinkLabel WindowNotInForegroundInjectionFailedLinkLabel(XmlNode xnEvent)
        {
            XmlNode actionNameNode = xnEvent.SelectSingleNode("action_name");
            XmlNode actionIdNode = xnEvent.SelectSingleNode("action_id");
            XmlNode ssoItemNumberNode = xnEvent.SelectSingleNode("sso_item_number");
            XmlNode isRandomItemNode = xnEvent.SelectSingleNode("is_random_sso_item");
            if (actionNameNode == null || actionIdNode == null || 
                ssoItemNumberNode == null ||
                isRandomItemNode == null)
            {
                return null;
            }
            string sActionSrc = actionNameNode.InnerText;
            string sActionId = actionIdNode.InnerText;
            string sFieldNumber = ssoItemNumberNode.InnerText;
            string sIsRandom = isRandomItemNode.InnerText;

            string sSimpleName = SimpleNameForNodeProvider.GetInstance().GetSimpleNameFromInternalName(sActionSrc);
            sActionSrc = (sSimpleName.Length == 0 ? sActionSrc : sSimpleName);

            string s1 = "";
            if (sIsRandom == "1")
            {
                s1 = GetTimeStampAndStateEngineId(xnEvent) + ASResourceProvider.GetInstance().GetString("AS_RES_RandomPasswordInjectionFailedForFieldNumber") + " ";
            }
            else
            {
                s1 = GetTimeStampAndStateEngineId(xnEvent) + ASResourceProvider.GetInstance().GetString("AS_RES_InjectionFailedForFieldNumber") + " ";
            }
            string s3 = " " + ASResourceProvider.GetInstance().GetString("AS_RES_Action") + " ";
            string s5 = " " + ASResourceProvider.GetInstance().GetString("AS_RES_WindowNotInForeground");

            LinkLabel llRes = new LinkLabel();
            llRes.Text = s1 + sFieldNumber + s3 + sActionSrc + s5;
            if (sActionId.Length == 0)
            {
                llRes.LinkArea = new LinkArea(0, 0);
                return llRes;
            }

            LinkDataObject lk = new ActionLinkDataObject();
            lk.Id = sActionId;
            // The link covers the action name, between the field number and the
            // window-not-in-foreground text.
            llRes.Links.Add(s1.Length + sFieldNumber.Length + s3.Length, sActionSrc.Length, lk);
            return llRes;
        }

        /// <summary>
        /// Only the name and id nodes are required; multiple_windows_found is optional. Its value
        /// "1" picks the multiple-windows wording; anything else, including an absent node, picks
        /// the no-window wording.
        /// </summary>
        private LinkLabel UniqueWindowNotFoundForTriggerLinkLabel(XmlNode xnEvent)
        {
            XmlNode actionNameNode = xnEvent.SelectSingleNode("trigger_name");
            XmlNode actionIdNode = xnEvent.SelectSingleNode("trigger_id");
            XmlNode multipleWindowsFoundNode = xnEvent.SelectSingleNode("multiple_windows_found");
            if (actionNameNode == null || actionIdNode == null)
            {
                return null;
            }
            string sActionSrc = actionNameNode.InnerText;
            string sActionId = actionIdNode.InnerText;
            bool bMultipleWinodwsFound = (multipleWindowsFoundNode != null && multipleWindowsFoundNode.InnerText == "1");

            string sSimpleName = SimpleNameForNodeProvider.GetInstance().GetSimpleNameFromInternalName(sActionSrc);
            sActionSrc = (sSimpleName.Length == 0 ? sActionSrc : sSimpleName);

            string sPartOne = "";
            if (bMultipleWinodwsFound)
            {
                sPartOne = GetTimeStampAndStateEngineId(xnEvent) + ASResourceProvider.GetInstance().GetString("AS_RES_MultipleWindowsFoundForTrigger") + " ";
            }
            else
            {
                sPartOne = GetTimeStampAndStateEngineId(xnEvent) + ASResourceProvider.GetInstance().GetString("AS_RES_NoWindowFoundForTrigger") + " ";
            }
            string sPartThree = ". " + ASResourceProvider.GetInstance().GetString("AS_RES_TheTriggerWillNotFire");

            LinkLabel llRes = new LinkLabel();
            llRes.Text = sPartOne + sActionSrc + sPartThree;
            if (sActionId.Length == 0)
            {
                llRes.LinkArea = new LinkArea(0, 0);
                return llRes;
            }

            LinkDataObject ldo = new TriggerLinkDataObject();
            ldo.Id = sActionId;
            llRes.Links.Add(sPartOne.Length, sActionSrc.Length, ldo);
            return llRes;
        }

        /// <summary>
        /// Action counterpart of the trigger builder above, linking with an ActionLinkDataObject.
        /// The same "1" rule chooses between the multiple-window and no-window texts.
        /// </summary>
        private LinkLabel UniqueWindowNotFoundForActionLinkLabel(XmlNode xnEvent)
        {
            XmlNode actionNameNode = xnEvent.SelectSingleNode("action_name");
            XmlNode actionIdNode = xnEvent.SelectSingleNode("action_id");
            XmlNode multipleWindowsFoundNode = xnEvent.SelectSingleNode("multiple_windows_found");
            if (actionNameNode == null || actionIdNode == null)
            {
                return null;
            }
            string sActionSrc = actionNameNode.InnerText;
            string sActionId = actionIdNode.InnerText;
            bool bMultipleWinodwsFound = (multipleWindowsFoundNode != null && multipleWindowsFoundNode.InnerText == "1");

            string sSimpleName = SimpleNameForNodeProvider.GetInstance().GetSimpleNameFromInternalName(sActionSrc);
            sActionSrc = (sSimpleName.Length == 0 ? sActionSrc : sSimpleName);

            string sPartOne = "";
            if (bMultipleWinodwsFound)
            {
                sPartOne = GetTimeStampAndStateEngineId(xnEvent) + ASResourceProvider.GetInstance().GetString("AS_RES_MultipleWindowsFoundForAction") + " ";
            }
            else
            {
                sPartOne = GetTimeStampAndStateEngineId(xnEvent) + ASResourceProvider.GetInstance().GetString("AS_RES_NoWindowFoundForAction") + " ";
            }
            string sPartTwo = " " +ASResourceProvider.GetInstance().GetString("AS_RES_TheActionWillNotExecute");

            LinkLabel llRes = new LinkLabel();
            llRes.Text = sPartOne + sActionSrc + sPartTwo;
            if (sActionId.Length == 0)
            {
                llRes.LinkArea = new LinkArea(0, 0);
                return llRes;
            }

            LinkDataObject ldo = new ActionLinkDataObject();
            ldo.Id = sActionId;
            llRes.Links.Add(sPartOne.Length, sActionSrc.Length, ldo);
            return llRes;
        }

        /// <summary>
        /// Unlike the foreground-injection builder, is_random_sso_item is optional here; its
        /// absence reads as "" and picks the plain field wording. multiple_windows_found chooses
        /// the trailing explanation.
        /// </summary>
        private LinkLabel UniqueWindowNotFoundForSSOItemLinkLabel(XmlNode xnEvent)
        {
            XmlNode actionNameNode = xnEvent.SelectSingleNode("action_name");
            XmlNode actionIdNode = xnEvent.SelectSingleNode("action_id");
            XmlNode ssoItemNumberNode = xnEvent.SelectSingleNode("sso_item_number");
            XmlNode isRandomItemNode = xnEvent.SelectSingleNode("is_random_sso_item");
            XmlNode multipleWindowsFoundNode = xnEvent.SelectSingleNode("multiple_windows_found");
            if (actionNameNode == null || actionIdNode == null ||
                ssoItemNumberNode == null)
            {
                return null;
            }
            bool bMultipleWinodwsFound = (multipleWindowsFoundNode != null && multipleWindowsFoundNode.InnerText == "1");
            string sActionSrc = actionNameNode.InnerText;
            string sActionId = actionIdNode.InnerText;
            string sFieldNumber = ssoItemNumberNode.InnerText;
            string sIsRandom = (isRandomItemNode != null ? isRandomItemNode.InnerText : "");

            string sSimpleName = SimpleNameForNodeProvider.GetInstance().GetSimpleNameFromInternalName(sActionSrc);
            sActionSrc = (sSimpleName.Length == 0 ? sActionSrc : sSimpleName);

            string s1 = "";
            if (sIsRandom == "1")
            {
                s1 = GetTimeStampAndStateEngineId(xnEvent) +  ASResourceProvider.GetInstance().GetString("AS_RES_RandomPasswordFieldNumber") + " ";
            }
            else
            {
                s1 = GetTimeStampAndStateEngineId(xnEvent) + ASResourceProvider.GetInstance().GetString("AS_RES_FieldNumber") + " ";
            }
            string s3 = " " +  ASResourceProvider.GetInstance().GetString("AS_RES_Action") + " ";
            string s5 = " " + ASResourceProvider.GetInstance().GetString("AS_RES_hasAProblem") + " ";
            string s6 = "";
            if (bMultipleWinodwsFound)
            {
                s6 = ASResourceProvider.GetInstance().GetString("AS_RES_MultipleMatchingControlsFoundForTheSignature");
            }
            else
            {
                s6 = ASResourceProvider.GetInstance().GetString("AS_RES_NoMatchingControlFoundForTheSignature");
            }

            LinkLabel llRes = new LinkLabel();
            llRes.Text = s1 + sFieldNumber + s3 + sActionSrc + s5 + s6;
            if (sActionId.Length == 0)
            {
                llRes.LinkArea = new LinkArea(0, 0);
                return llRes;
            }
            LinkDataObject lk = new ActionLinkDataObject();
            lk.Id = sActionId;
            llRes.Links.Add(s1.Length + sFieldNumber.Length + s3.Length, sActionSrc.Length, lk);
            return llRes;
        }

        /// <summary>
        /// Only action_name and action_id are required, and multiple_windows_found chooses the
        /// trailing explanation. The link is added whatever the action id holds.
        /// </summary>
        private LinkLabel UniqueWindowNotFoundForAuthInfoLinkLabel(XmlNode xnEvent)
        {
            XmlNode actionNameNode = xnEvent.SelectSingleNode("action_name");
            XmlNode actionIdNode = xnEvent.SelectSingleNode("action_id");
            XmlNode multipleWindowsFoundNode = xnEvent.SelectSingleNode("multiple_windows_found");
            if (actionNameNode == null || actionIdNode == null)
            {
                return null;
            }
            bool bMultipleWinodwsFound = (multipleWindowsFoundNode != null && multipleWindowsFoundNode.InnerText == "1");
            string sActionSrc = actionNameNode.InnerText;
            string sActionId = actionIdNode.InnerText;

            string sSimpleName = SimpleNameForNodeProvider.GetInstance().GetSimpleNameFromInternalName(sActionSrc);
            sActionSrc = (sSimpleName.Length == 0 ? sActionSrc : sSimpleName);

            string s1 = GetTimeStampAndStateEngineId(xnEvent) + ASResourceProvider.GetInstance().GetString("AS_RES_AuthServiceHasProblem") + " ";
            string s6 = "";
            if (bMultipleWinodwsFound)
            {
                s6 = ASResourceProvider.GetInstance().GetString("AS_RES_MultipleMatchingWindowsFoundForTheSignature");
            }
            else
            {
                s6 = ASResourceProvider.GetInstance().GetString("AS_RES_NoMatchingWindowFoundForTheSignature");
            }

            LinkLabel llRes = new LinkLabel();
            llRes.Text = s1 + sActionSrc + s6;
            LinkDataObject lk = new ActionLinkDataObject();
            lk.Id = sActionId;
            llRes.Links.Add(s1.Length, sActionSrc.Length, lk);
            return llRes;
        }

        /// <summary>
        /// Starts from the generator label (an action or a trigger condition) and appends the
        /// failure reason. Returns null when that label cannot be built.
        /// </summary>
        private LinkLabel SaveActionFailedLinkLabel(XmlNode xnEvent)
        {
            LinkLabel llRes = GetGeneratorLinkLabel(xnEvent);
            if (llRes == null)
            {
                return null;
            }
            // Each flag records only whether that element exists under reason; its content is not
            // read.
            bool bAppIdEmpty = xnEvent.SelectSingleNode("reason/app_id_not_found") != null;
            bool bAuthIdEmpty = xnEvent.SelectSingleNode("reason/auth_id_not_found") != null;
            bool bAccDataTemplateIdEmpty = xnEvent.SelectSingleNode("reason/account_data_template_not_found") != null;
            bool bWalletFull = xnEvent.SelectSingleNode("reason/maximum_account_data_already_saved") != null;
            bool bAccDataBagNotFound = xnEvent.SelectSingleNode("reason/account_data_bag_not_found") != null;
            bool bCiUserEmpty = xnEvent.SelectSingleNode("reason/account_data_item_is_empty/dradavel_ciuser") != null;
            bool bCsUserEmpty = xnEvent.SelectSingleNode("reason/account_data_item_is_empty/dradavel_csuser") != null;
            bool bCiPwdEmpty = xnEvent.SelectSingleNode("reason/account_data_item_is_empty/dradavel_cipwd") != null;
            bool bCsPwdEmpty = xnEvent.SelectSingleNode("reason/account_data_item_is_empty/dradavel_cspwd") != null;
            bool bCiSecondKeyEmpty = xnEvent.SelectSingleNode("reason/account_data_item_is_empty/dradavel_cisecondkey") != null;
            bool bCsSecondKeyEmpty = xnEvent.SelectSingleNode("reason/account_data_item_is_empty/dradavel_cssecondkey") != null;
            bool bCiPwd2Empty = xnEvent.SelectSingleNode("reason/account_data_item_is_empty/dradavel_cipwd2") != null;
            bool bCsPwd2Empty = xnEvent.SelectSingleNode("reason/account_data_item_is_empty/dradavel_cspwd2") != null;

            string sFailure = " " + ASResourceProvider.GetInstance().GetString("AS_RES_FailedBecauseOfReason") + " ";
            string sReason = "";
            // Reasons are checked in a fixed order, each match overwriting the last, so the latest
            // match in this list wins. For example, app_id_not_found and
            // maximum_account_data_already_saved together show the wallet-full text. With no match
            // the reason is empty and the text ends after the failure phrase.
            if (bAppIdEmpty)
            {
                sReason = ASResourceProvider.GetInstance().GetString("AS_RES_AppIdEmpty");
            }
            if (bAuthIdEmpty)
            {
                sReason = ASResourceProvider.GetInstance().GetString("AS_RES_AuthServiceEmpty");
            }
            if (bAccDataTemplateIdEmpty)
            {
                sReason = ASResourceProvider.GetInstance().GetString("AS_RES_AccDataTemplateEmpty");
            }
            if (bWalletFull)
            {
                sReason = ASResourceProvider.GetInstance().GetString("AS_RES_MaxAllowedCredsInWallet");
            }
            if (bAccDataBagNotFound)
            {
                sReason = ASResourceProvider.GetInstance().GetString("AS_RES_AccDataBagNotFound");
            }
            if (bCiUserEmpty)
            {
                sReason = ASResourceProvider.GetInstance().GetString("AS_RES_CiUserEmpty");
            }
            if (bCsUserEmpty)
            {
                sReason = ASResourceProvider.GetInstance().GetString("AS_RES_CsUserEmpty");
            }
            if (bCiPwdEmpty)
            {
                sReason = ASResourceProvider.GetInstance().GetString("AS_RES_CiPwdEmpty");
            }
            if (bCsPwdEmpty)
            {
                sReason = ASResourceProvider.GetInstance().GetString("AS_RES_CsPwdEmpty");
            }
            if (bCiSecondKeyEmpty)
            {
                sReason = ASResourceProvider.GetInstance().GetString("AS_RES_CiSecondKeyEmpty");
            }
            if (bCsSecondKeyEmpty)
            {
                sReason = ASResourceProvider.GetInstance().GetString("AS_RES_CsSecondKeyEmpty");
            }
            if (bCiPwd2Empty)
            {
                sReason = ASResourceProvider.GetInstance().GetString("AS_RES_CiPwd2Empty");
            }
            if (bCsPwd2Empty)
            {
                sReason = ASResourceProvider.GetInstance().GetString("AS_RES_CsPwd2Empty");
            }
            llRes.Text = llRes.Text + sFailure + sReason;
            return llRes;
        }

        /// <summary>
        /// Needs the generator label plus property_id and new_value. The value is recorded in the
        /// property map before the formatted contents-changed text is appended.
        /// </summary>
        private LinkLabel PropertyItemContentsChangedLinkLabel(XmlNode xnEvent)
        {
            LinkLabel llRes = GetGeneratorLinkLabel(xnEvent);
            if (llRes == null)
            {
                return null;
            }

            XmlNode propIdNode = xnEvent.SelectSingleNode("property_id");
            XmlNode newValueNode = xnEvent.SelectSingleNode("new_value");
            if (newValueNode == null || propIdNode == null)
            {
                return null;
            }
            // Filed under the next counter for its process and engine, so clicking this message's
            // link shows the value held before this change, not the new one.
            AddToPropertyMap(xnEvent, propIdNode.InnerText, newValueNode.InnerText);
            llRes.Text += string.Format(ASResourceProvider.GetInstance().GetString("AS_RES_PropertyHasItsContentsChangedTo"),
                propIdNode.InnerText, "'" + newValueNode.InnerText + "'");
            return llRes;
        }

        /// <summary>
        /// Returns what GetNextCounter would return next for this key, without storing it. For
        /// example, key "7::3" holding 4 gives 5, and the stored value stays 4.
        /// </summary>
        private uint GetNextCounterNoIncrement(uint uProcId, uint uStateEngineId)
        {
            uint uCounter = 1;
            string sKey = uProcId.ToString() + "::" + uStateEngineId.ToString();
            if (m_mpMaxCount.ContainsKey(sKey))
            {
                uCounter = m_mpMaxCount[sKey];
                uCounter ++;
            }
            return uCounter;
        }

        /// <summary>
        /// Files sValue as m_dctPropValues[proc][engine][sName][counter], creating the nested
        /// dictionaries on first use. The process and engine ids come from the event's own
        /// process_id and state_machine_id. The counter is the peeked next value, so repeated
        /// writes of the same name within one message overwrite each other.
        /// </summary>
        private void AddToPropertyMap(XmlNode xnEvent, string sName, string sValue)
        {
            uint uStateEngineId = GetStateEngineId(xnEvent);
            uint uProcId = GetProcessId(xnEvent);
            uint uCounter = GetNextCounterNoIncrement(uProcId, uStateEngineId);
            if (!m_dctPropValues.ContainsKey(uProcId))
            {
                m_dctPropValues[uProcId] = new Dictionary<uint, Dictionary<string, Dictionary<uint, string>>>();
            }
            if (!m_dctPropValues[uProcId].ContainsKey(uStateEngineId))
            {
                m_dctPropValues[uProcId][uStateEngineId] = new Dictionary<string, Dictionary<uint, string>>();
            }
            if (!m_dctPropValues[uProcId][uStateEngineId].ContainsKey(sName))
            {
                m_dctPropValues[uProcId][uStateEngineId][sName] = new Dictionary<uint, string>();
            }
            m_dctPropValues[uProcId][uStateEngineId][sName][uCounter] = sValue;
        }

        /// <summary>
        /// Describes the new bag contents and records each part in the property map under
        /// "bagId::name", e.g. bag "B1" and item "x" give "B1::x". auth_id and acc_data_template_id
        /// are required; items without an id attribute are skipped.
        /// </summary>
        private LinkLabel AccountDataBagContentsChangedLinkLabel(XmlNode xnEvent)
        {
            string sSplitter = "::";
            LinkLabel llRes = GetGeneratorLinkLabel(xnEvent);
            if (llRes == null)
            {
                return null;
            }            

            XmlNode bagIdNode = xnEvent.SelectSingleNode("bag_id");
            StringBuilder sb = new StringBuilder();
            XmlNode authIdNode = xnEvent.SelectSingleNode("new_contents/auth_id");
            XmlNode accDataTemplateIdNode = xnEvent.SelectSingleNode("new_contents/acc_data_template_id");
            if (authIdNode == null || accDataTemplateIdNode == null)
            {
                return null;
            }
            XmlNode authIdNotDefinedNode = xnEvent.SelectSingleNode("new_contents/auth_id/@is_not_defined");
            XmlNode accDataTemplateIdNotDefinedNode = xnEvent.SelectSingleNode("new_contents/acc_data_template_id/@is_not_defined");
            sb.Append(" ");
            sb.Append(ASResourceProvider.GetInstance().GetString("AS_RES_AuthenticationServiceId"));
            sb.Append(" ='");
            if (authIdNode.InnerText.Length == 0)
            {
                sb.Append(ASResourceProvider.GetInstance().GetString("AS_RES_ContentsEmpty"));
                // Empty values are shown and stored as the localized empty-contents text, under
                // keys built from the localized field label.
                AddToPropertyMap(xnEvent, bagIdNode.InnerText + sSplitter + ASResourceProvider.GetInstance().GetString("AS_RES_AuthenticationServiceId"), ASResourceProvider.GetInstance().GetString("AS_RES_ContentsEmpty"));
            }
            else
            {
                sb.Append(authIdNode.InnerText);
                AddToPropertyMap(xnEvent, bagIdNode.InnerText + sSplitter + ASResourceProvider.GetInstance().GetString("AS_RES_AuthenticationServiceId"), authIdNode.InnerText);
            }
            sb.Append("'. ");
            sb.Append(ASResourceProvider.GetInstance().GetString("AS_RES_AccountDataTemplateId"));
            sb.Append("= '");
            if (accDataTemplateIdNode.InnerText.Length == 0)
            {
                sb.Append(ASResourceProvider.GetInstance().GetString("AS_RES_ContentsEmpty"));
                AddToPropertyMap(xnEvent, bagIdNode.InnerText + sSplitter + ASResourceProvider.GetInstance().GetString("AS_RES_AccountDataTemplateId"), ASResourceProvider.GetInstance().GetString("AS_RES_ContentsEmpty"));
            }
            else
            {
                sb.Append(accDataTemplateIdNode.InnerText);
                AddToPropertyMap(xnEvent, bagIdNode.InnerText + sSplitter + ASResourceProvider.GetInstance().GetString("AS_RES_AccountDataTemplateId"), accDataTemplateIdNode.InnerText);
            }
            sb.Append("'. ");
            XmlNodeList items = xnEvent.SelectNodes("new_contents/items/item");
            foreach (XmlNode item in items)
            {
                XmlNode itemNameNode = item.SelectSingleNode("@id");
                XmlNode itemNotDefinedNode = item.SelectSingleNode("@is_not_defined");
                if (itemNameNode != null && itemNameNode.Value != null)
                {
                    if (ASConfig.InstalledLangIsRtl())
                    {
                        // In right-to-left UIs, U+200F right-to-left marks are added around the
                        // separators.
                        sb.Append(" \u200F");
                    }
                    else
                    {
                        sb.Append(" ");
                    }
                    sb.Append(itemNameNode.Value);
                    if (ASConfig.InstalledLangIsRtl())
                    {
                        sb.Append("=\u200F '");
                    }
                    else
                    {
                        sb.Append("= '");
                    }
                    if (item.InnerText.Length == 0)
                    {
                        sb.Append(ASResourceProvider.GetInstance().GetString("AS_RES_ContentsEmpty"));
                        AddToPropertyMap(xnEvent, bagIdNode.InnerText + sSplitter + itemNameNode.Value, ASResourceProvider.GetInstance().GetString("AS_RES_ContentsEmpty"));
                    }
                    else if (itemNameNode.InnerText == "dradavel_cspwd" || itemNameNode.InnerText == "dradavel_cipwd" || itemNameNode.InnerText == "dradavel_cipwd2" || itemNameNode.InnerText == "dradavel_cspwd2")
                    {
                        // For the four item ids in this branch's condition, a fixed placeholder
                        // replaces the value both on screen and in the property map. Empty ones
                        // were already handled as empty by the branch above.
                        sb.Append(ASResourceProvider.GetInstance().GetString("AS_RES_NonEmptySecretField"));
                        AddToPropertyMap(xnEvent, bagIdNode.InnerText + sSplitter + itemNameNode.Value, ASResourceProvider.GetInstance().GetString("AS_RES_NonEmptySecretField"));
                    }
                    else
                    {
                        sb.Append(item.InnerText);
                        AddToPropertyMap(xnEvent, bagIdNode.InnerText + sSplitter + itemNameNode.Value, item.InnerText);
                    }
                    if (ASConfig.InstalledLangIsRtl())
                    {
                        sb.Append("'\u200F.");
                    }
                    else
                    {
                        sb.Append("'.");
                    }
                }
            }
            // The bag id and the built description fill the resource format as arguments 0 and 1.
            string sPartOne = string.Format(ASResourceProvider.GetInstance().GetString("AS_RES_AccountDataBagHasItsContentsChangedTo"), bagIdNode.InnerText, sb.ToString());
            llRes.Text += sPartOne;
            return llRes;
        }

        /// <summary>
        /// Generator label followed by the localized "Log" word and the log_line text; null when
        /// either part is missing.
        /// </summary>
        private LinkLabel AccessProfileLogMessageLinkLabel(XmlNode xnEvent)
        {
            LinkLabel llRes = GetGeneratorLinkLabel(xnEvent);
            if (llRes == null)
            {
                return null;
            }
            XmlNode logLineNode = xnEvent.SelectSingleNode("log_line");
            if (logLineNode == null)
            {
                return null;
            }
            llRes.Text += ASResourceProvider.GetInstance().GetString("AS_RES_Log") + " " + logLineNode.InnerText;
            return llRes;
        }

        /// <summary>
        /// Builds the opening part shared by generator-based events. An action generator wins when
        /// both generators are present. The text ends with ". " so callers can append to it, and
        /// the link covers only the action or trigger name. Null when neither generator exists or
        /// the chosen one lacks required nodes.
        /// </summary>
        private LinkLabel GetGeneratorLinkLabel(XmlNode xnEvent)
        {
            LinkLabel llRes = new LinkLabel();
            XmlNode actionNode = xnEvent.SelectSingleNode("generator/action");
            XmlNode conditionNode = xnEvent.SelectSingleNode("generator/condition");
            string sStart = "";
            LinkDataObject lk;
            LinkLabel llResToBeReturned;
            if (actionNode != null)
            {
                XmlNode actionIdNode = actionNode.SelectSingleNode("action_id");
                XmlNode actionNameNode = actionNode.SelectSingleNode("action_name");
                if (actionNameNode == null || actionIdNode == null)
                {
                    return null;
                }
                string sActionId = actionIdNode.InnerText;
                string sActionName = actionNameNode.InnerText;
                string sPartOne = GetTimeStampAndStateEngineId(xnEvent) + ASResourceProvider.GetInstance().GetString("AS_RES_Action") + " ";
                XmlNode aliasNode = actionNode.SelectSingleNode("alias");
                // A non-empty alias replaces the action name as it is; otherwise the simple name
                // is used when one is known.
                if (aliasNode != null && aliasNode.InnerText.Length != 0)
                    sActionName = aliasNode.InnerText;
                else
                {
                    string sSimpleName = SimpleNameForNodeProvider.GetInstance().GetSimpleNameFromInternalName(sActionName);
                    sActionName = (sSimpleName.Length == 0 ? sActionName : sSimpleName);
                }
                sStart = sPartOne + sActionName + ". ";
                llResToBeReturned = new LinkLabel();
                llResToBeReturned.Text = sStart;
                // With an empty action id, the label gets an empty link area instead of a link.
                if (sActionId.Length > 0)
                {
                    lk = new ActionLinkDataObject();
                    lk.Id = sActionId;
                    llResToBeReturned.Links.Add(sPartOne.Length, sActionName.Length, lk);
                }
                else
                {
                    llResToBeReturned.LinkArea = new LinkArea(0, 0);
                }
                return llResToBeReturned;
            }
            if (conditionNode != null)
            {
                XmlNode triggerConditionNode = conditionNode.SelectSingleNode("condition_number");
                XmlNode triggerIdNode = conditionNode.SelectSingleNode("trigger_id");
                XmlNode triggerNameNode = conditionNode.SelectSingleNode("trigger_name");
                if (triggerConditionNode == null || triggerIdNode == null || triggerNameNode == null)
                {
                    return null;
                }
                string sTriggerConditionNumber = triggerConditionNode.InnerText;
                string sTriggerId = triggerIdNode.InnerText;
                string sTriggerName = triggerNameNode.InnerText;
                string sPartOne = GetTimeStampAndStateEngineId(xnEvent) + ASResourceProvider.GetInstance().GetString("AS_RES_TriggerWithColon") + " ";
                string sPartTwo = " " + ASResourceProvider.GetInstance().GetString("AS_RES_ConditionWithColon") 
                    + " " + sTriggerConditionNumber + ". ";

                string sSimpleName = SimpleNameForNodeProvider.GetInstance().GetSimpleNameFromInternalName(sTriggerName);
                sTriggerName = (sSimpleName.Length == 0 ? sTriggerName : sSimpleName);

                // For example, trigger "T" with condition 2 gives "<prefix><trigger label> T
                // <condition label> 2. ", with the link over "T".
                sStart = sPartOne + sTriggerName + sPartTwo;
                llResToBeReturned = new LinkLabel();
                llResToBeReturned.Text = sStart;
                if (sTriggerId.Length > 0)
                {
                    lk = new TriggerLinkDataObject();
                    lk.Id = sTriggerId;
                    llResToBeReturned.Links.Add(sPartOne.Length, sTriggerName.Length, lk);
                }
                else
                {
                    llResToBeReturned.LinkArea = new LinkArea(0, 0);
                }
                return llResToBeReturned;
            }
            return null;
        }

        /// <summary>
        /// When the user clicks on a link label this event handler gets called and we need to set the
        /// selected state engine id to the state engine id that the clicked log label belongs to
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Rebuilds the last value of each property recorded before the clicked link's counter,
            // for the link's process and engine. It shows them in that process's pane, then raises
            // LogLinkClickedEvent with Action set to Click.
            if (e.Link == null)
            {
                return;
            }
            // get the tag of the link that was clicked
            LinkDataObject ldo = e.Link.LinkData as LinkDataObject;
            Dictionary<string, string> dc = new Dictionary<string, string>();
            if (m_dctPropValues.ContainsKey (ldo.ProcessId) && m_dctPropValues[ldo.ProcessId].ContainsKey(ldo.StateEngineId))
            {
                foreach(string sPropName in m_dctPropValues[ldo.ProcessId][ldo.StateEngineId].Keys)
                {
                    bool bFound = false;
                    string s = "";
                    // Walks the recorded counters in the order the dictionary enumerates them,
                    // stopping at the first that is not below the link's counter and keeping the
                    // last value passed. For example, with values at counters 2 and 4 and link
                    // counter 4, the value from 2 is kept. A property first set at or after the
                    // counter is left out.
                    foreach(uint uCounter in m_dctPropValues[ldo.ProcessId][ldo.StateEngineId][sPropName].Keys)
                    {
                        if (ldo.Counter <= uCounter)
                        {
                            break;
                        }
                        bFound = true;
                        s = m_dctPropValues[ldo.ProcessId][ldo.StateEngineId][sPropName][uCounter];
                    }
                    if (bFound)
                    {
                        dc[sPropName] = s;
                    }
                }
            }
            
            // The pane is looked up by the process id stamped on the link. If that tab has been
            // closed, nothing is populated, but the event still fires.
            RealTimeLogsPane rtlp = GetRealTimeLogsPane(ldo.ProcessId);
            if (rtlp != null)
            {
                rtlp.PopulateVariables(dc);
            }
            OnLogLinkClickedEvent(ldo);
        }

        #endregion

        #region link-clicked prepared delegates invokers

        /// <summary>
        /// Marks the link data as Play before the handlers see it; otherwise it works like
        /// OnLogLinkClickedEvent.
        /// </summary>
        public void OnLogLinkPlayedEvent(LinkDataObject ldo)
        {
            ldo.Action = ActionTypes.Play;
            if (this.m_logLinkClickedHandler != null)
            {
                this.m_logLinkClickedHandler(ldo);
            }
        }

        /// <summary>
        /// Called from linkLabel_LinkClicked; subscribers tell a click from a play by ldo.Action.
        /// </summary>
        public void OnLogLinkClickedEvent(LinkDataObject ldo)
        {
            ldo.Action = ActionTypes.Click;
            if (this.m_logLinkClickedHandler != null)
            {
                this.m_logLinkClickedHandler(ldo);
            }
        }
        #endregion
        #region inherited code

        #region playability

        #region playback control
        /// <summary>
        /// Starts the playback.
        /// </summary>
        public void StartPlayback(FrmAccessStudio form)
        {
            // Subscribes the form's OnStop to the timer's Stop event on each call, then starts
            // playback on the pane of the selected tab. Reading PlaybackTimer creates the timer if
            // needed.
            if (form == null)
                return;
            PlaybackTimer.Stop += form.OnStop;
            RealTimeLogsPane rtlp = GetCurrentDisplayedRealTimeLogsPane();
            PlaybackTimer.StartPlayback(rtlp);
        }

        public RealTimeLogsPane GetCurrentDisplayedRealTimeLogsPane()
        {
            int iSelectedTabIndex = this.logTab.SelectedIndex;
            // This index lookup relies on tabs and entries being aligned. With the general tab
            // selected it returns null, since entry 0 has no pane.
            return m_lstLogDisplayObject[iSelectedTabIndex].RealTimeLogsPaneObject;
        }
        /// <summary>
        /// Stops the playback.
        /// </summary>
        public void StopPlayback()
        {
            // This method and the playback controls below it do nothing until the timer exists,
            // which happens when PlaybackTimer is first read.
            if (m_pbTimer == null)
            {
                return;
            }
            m_pbTimer.StopPlayback();
        }
        /// <summary>
        /// Resumes the playback.
        /// </summary>
        public void ResumePlayback()
        {
            if (m_pbTimer == null)
            {
                return;
            }
            m_pbTimer.ResumePlayback();
        }
        /// <summary>
        /// Suspends the playback.
        /// </summary>
        public void SuspendPlayback()
        {
            if (m_pbTimer == null)
            {
                return;
            }
            m_pbTimer.SuspendPlayback();
        }
        /// <summary>
        /// Steps the forward playback.
        /// </summary>
        public void StepForwardPlayback()
        {
            if (m_pbTimer == null)
            {
                return;
            }
            m_pbTimer.StepForwardPlayback();
        }
        #endregion

        #endregion

        private void label1_Click(object sender, EventArgs e)
        {

        }

        #endregion

    }
}
