using System;
using System.Xml;
using System.Collections;

using GalmeTia.Wizard;
using GalmeTia.TemplateSupport.WndWeb;

namespace GalmeTia
{
	/// <summary>
    /// Encapsulates the state of the wizard and provides access to
    /// the current SSO Site profile that is being captured.
    /// 
    /// The Clone method, which returns a copy of the current object, is used
    /// to store the state of the wizard every step of the way.
	/// </summary>
	public class WizardState : ICloneable
	{
        /// <summary>
        /// This table is static, so every wizard state shares it and Clone does not copy it.
        /// </summary>
        public static Hashtable htAppIDToName;

        /// <summary>
        /// Refresh application id --> name mapping
        /// </summary>
        public static void RefreshAppList(ref XmlNode xn)
        {
            // The table is replaced before the query runs, so when no application nodes match,
            // lookups see an empty table rather than the previous contents.
            htAppIDToName = new Hashtable();
            // The path is absolute, so it is resolved from the document root whichever node of
            // that document is passed in.
            XmlNodeList xnl = xn.SelectNodes("/all_data/application");
            if (xnl == null) return;

            for (int i = 0; i < xnl.Count; i++)
            {
                try
                {
                    // If either node is missing, SelectSingleNode returns null and reading
                    // InnerText throws. The catch below then skips that application.
                    string sID = xnl[i].SelectSingleNode("./storage_template_id_value_pair/id").InnerText;
                    string sName = xnl[i].SelectSingleNode("./storage_template_id_value_pair/value/name").InnerText;
                    // Hashtable.Add throws on a duplicate id. The catch skips that entry, so the
                    // first name read for an id is the one kept.
                    htAppIDToName.Add(sID, sName);
                }
                catch (Exception)
                {
                    // plugin-located AP may not be defined yet ...
                    continue;
                }
            }
        }

        // state variable declarations
        #region state vars
        
        // state variables pertaining to current wizard step being active
        private BasePaneSupport.PaneTypes m_ptCur = BasePaneSupport.PaneTypes.pt_start;
        private SsoSiteSimpleSupport m_ssCur;
        private ScreenActionType m_satCur = ScreenActionType.sat_none;
        /// <summary>
        /// This field is never set by either constructor. It starts at 0, which is no named
        /// LogoffMethodType member, because that enum starts at 1.
        /// </summary>
        private LogoffMethodType m_lomtCur;
        private GalmeTia.BaseTemplateForm.wizardType wzdType;
        

        // state vars one layer lower pertaining to current task flow being in progress - logon or logoff
        //  populated by screen capture wizard
        private bool m_bAllScreensCaptured = false;
        private bool m_bUserInputPending = true;
        private bool m_bLoginCaptured = false;
        private bool m_bChPwdCaptured = false;
        private bool m_bAddedAutomationTask = false;
        private bool m_bAddedLogoffTask = false;
        private bool m_bCaptureMoreScreens = false;
        private bool m_bEnableNextStep;
        private MultScreenEventArgs m_EditClickArgs;
        
        #endregion state vars

        /// <summary>
        /// Default Ctor
        /// </summary>
		public WizardState()
		{
            // A wizard built with this constructor always starts with a non-null profile. The
            // constructor below can hold null, because Clone passes null through.
            m_ssCur = new SsoSiteSimpleSupport();
            wzdType = BaseTemplateForm.wizardType.wt_newAccProf;
            // An index of -1 is the starting value here. FlushEditClickArgs sets null instead, so
            // readers of EditClickArgs must handle both.
            m_EditClickArgs = new MultScreenEventArgs(-1);
		}

        /// <summary>
        /// Called by wizard flow admin stuff as we walk through the
        /// various "screens" of the wizard flow.
        /// 
        /// Each state of the wizard is cloned via the Clone() method
        /// and held in a list really, so you can click on a "back" button
        /// to step through time so to speak, at least as long as the
        /// wizard has not disposed itself and the state history.
        /// </summary>
        /// <param name="curPaneVal">Current pane</param>
        /// <param name="curProfileVal">Current SSO site profile, for access thru this wizard</param>
        /// <param name="curScreenAction">Screen action identifying the part of the wizard for capture (logon, logoff, etc.)</param>
        /// <param name="allScreensCaptured">Whether all screens are captured</param>
        /// <param name="userIpPending">Boolean whether we're waiting on user input right now (typically to capture a screen)</param>
        /// <param name="loginCaptured">Whether the login action has been captured</param>
        /// <param name="chPwdCaptured">Whether the Change P/W action has been captured</param>
        /// <param name="automationTaskCaptured">Whether the automation task has been captured</param>
        /// <param name="logoffTaskCaptured">Whether the logoff task has been captured</param>
		public WizardState(
            BasePaneSupport.PaneTypes curPaneVal, 
            SsoSiteSimpleSupport curProfileVal, 
			ScreenActionType curScreenAction,
            bool allScreensCaptured, 
            bool userIpPending, 
            bool loginCaptured, 
            bool chPwdCaptured,
            bool automationTaskCaptured,
            bool logoffTaskCaptured)
		{
            // This constructor leaves CurrentLogoffMethod and CurrentWizardType at their defaults
            // (0). Callers that need them, like Clone, must set them afterwards.
            m_ptCur = curPaneVal;
            m_ssCur = curProfileVal;
            m_satCur = curScreenAction;
            m_bAllScreensCaptured = allScreensCaptured;
            m_bUserInputPending = userIpPending;
            m_bLoginCaptured = loginCaptured;
            m_bChPwdCaptured = chPwdCaptured;
            m_bAddedAutomationTask = automationTaskCaptured;
            m_bAddedLogoffTask = logoffTaskCaptured;
		}

        #region readwrite properties
        
        public bool HasLoginTask
        {
            get { return m_bLoginCaptured; }
            set { m_bLoginCaptured = value; }
        }

        public bool HasChPwdTask
        {
            get { return m_bChPwdCaptured; }
            set { m_bChPwdCaptured = value; }
        }

        public bool HasAutomationTask
        {
            get { return m_bAddedAutomationTask; }
            set { m_bAddedAutomationTask = value; }
        }

        public bool HasLogoffTask
        {
            get { return m_bAddedLogoffTask; }
            set { m_bAddedLogoffTask = value; }
        }

        public bool EnableNextStep
        {
            get { return m_bEnableNextStep; }
            set { m_bEnableNextStep = value; }
        }

		public bool UserInputPending
		{
			get {return m_bUserInputPending;}
			set {m_bUserInputPending = value;}
		}

        public bool AllScreensCaptured
        {
            get { return m_bAllScreensCaptured; }
            set { m_bAllScreensCaptured = value; }
        }

        public bool CaptureMoreScreens
        {
            get { return m_bCaptureMoreScreens; }
            set { m_bCaptureMoreScreens = value; }
        }

        public BasePaneSupport.PaneTypes CurrentPaneType
        {
            get { return m_ptCur; }
            set { m_ptCur = value; }
        }

		public SsoSiteSimpleSupport CurrentSsoSite
		{
			get {return m_ssCur;}
			set {m_ssCur = value;}
		}

        public ScreenActionType CurrentScreenAction
        {
            get { return m_satCur; }
            set { m_satCur = value; }
        }

        public LogoffMethodType CurrentLogoffMethod
        {
            get { return m_lomtCur; }
            set { m_lomtCur = value; }
        }

        public BaseTemplateForm.wizardType CurrentWizardType
        {
            get { return wzdType; }
            set { wzdType = value; }
        }

        public MultScreenEventArgs EditClickArgs
        {
            get { return m_EditClickArgs; }
            set { m_EditClickArgs = value; }
        }
        
        #endregion readwrite properties

        public void FlushEditClickArgs()
        {
            // After this call EditClickArgs is null, not the -1 instance set by the default
            // constructor.
            m_EditClickArgs = null;
        }

        /// <summary>
        /// Returns a bool flag indicating whether the editing
        /// wizard is in progress or not.
        /// </summary>
        public bool IsEditWizard()
        {
            // This returns true only for wt_editAccProf. The default constructor sets
            // wt_newAccProf.
            return (CurrentWizardType.Equals(BaseTemplateForm.wizardType.wt_editAccProf));
        }

        #region ICloneable members
        
        /// <summary>
        /// Implements the ICloneable interface, returning a deep clone of
        /// the most important drilldown obect in the WizardState world - the
        /// SsoSiteSimpleSupport object, currently supporting an individual
        /// SSO site being worked as an "account profile" in the wizard.
        /// </summary>
		public object Clone()
		{
            // The constructor used here leaves EnableNextStep and CaptureMoreScreens false. Only
            // the fields passed in, plus the three set in the initializer, carry over into a saved
            // step; EditClickArgs goes with it so that an edit goes on after Back.
            return new WizardState(
                m_ptCur, 
                (m_ssCur == null) ? null : m_ssCur.DeepClone(),
                m_satCur,
                m_bAllScreensCaptured, 
                m_bUserInputPending,
                m_bLoginCaptured, 
                m_bChPwdCaptured, 
                m_bAddedAutomationTask,
                m_bAddedLogoffTask)
            {
                CurrentLogoffMethod = m_lomtCur, 
                CurrentWizardType = wzdType,
                EditClickArgs = m_EditClickArgs
            };
		}
        #endregion ICloneable members


        #region utility methods
        public bool IsActionLogon()
        {
            return (m_satCur.Equals(ScreenActionType.sat_login));
        }

        public bool IsActionChangePw()
        {
            return (m_satCur.Equals(ScreenActionType.sat_change_pwd));
        }

        public bool IsActionLogoff()
        {
            return (m_satCur.Equals(ScreenActionType.sat_logoff));
        }

        public bool IsActionAutomation()
        {
            return (m_satCur.Equals(ScreenActionType.sat_other_tasks));
        }

        public bool IsActionNone()
        {
            return (m_satCur.Equals(ScreenActionType.sat_none));
        }
        #endregion utility methods


        #region sub types
        /// <summary>
        /// Several major types of tasks to be worked through
        /// </summary>
        public enum ScreenActionType
        {
            /// <summary>
            /// Numbering starts at 1, so a default-valued ScreenActionType (0) matches none of the
            /// members and none of the IsAction checks. Fields therefore start at sat_none
            /// explicitly.
            /// </summary>
            sat_login = 1,
            sat_change_pwd,
            sat_logoff,
            sat_other_tasks,
            sat_none
        }

        public enum LogoffMethodType
        {
            /// <summary>
            /// Numbering starts at 1, so 0, the default of an unset field, means no logoff method
            /// has been chosen.
            /// </summary>
            lomt_genericscreen_actions = 1,
            lomt_multiscreen_actions,
            lomt_closeapp,
            lomt_graceful
        }
        #endregion sub types
	}
}
