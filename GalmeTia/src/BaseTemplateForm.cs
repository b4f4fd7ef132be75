using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using GalmeTia.Wizard;
using GalmeTia.TemplateSupport.WndWeb;
using GalmeTia.TemplateSupport;
using System.Diagnostics;
using GalmeTia.TemplateSupport.Common;
using GalmeTia.TemplateSupport.Mainframe;
using GalmeTia.TemplateSupport.OwnerDrawn;
 

namespace GalmeTia
{
    /// <summary>
    /// Summary description for BaseTemplateForm.
    /// </summary>
    public partial class BaseTemplateForm : BidiForm, ISubject
    {
        #region Miscellaneous member variables
        /// <summary>
        /// Maps each pane type to the control that shows it; several keys share one control.
        /// </summary>
        private Hashtable m_hsPanes;
        /// <summary>
        /// Pane currently shown; kept separately from m_wsCur because that state can be replaced or
        /// set to null.
        /// </summary>
        private BasePaneSupport.PaneTypes m_ptCur;
        private WizardState m_wsCur;
        private TaskType m_ttTaskForEdit = TaskType.logon;
        private  IObserver m_oObserver;
        /// <summary>
        /// -1 until SetObserver attaches this form.
        /// </summary>
        private  int m_nCookie = -1;

        /// <summary>
        /// True unless the last run ended through Finish.
        /// </summary>
        private bool cancelledByUser = true;
        private XmlNode m_xnCurNode;
        private XmlNode m_xnCurSsoSite;
        private UCAdvancedSettings advSettingsForm;
        private FlowLayoutPanel flowLayoutPanel1;
        #endregion Miscellaneous member variables

        #region Singleton Construction
        private static BaseTemplateForm ms_frmBaseTemplate;



        /// <summary>
        /// Several pane types map to the same control; for example, ucTmplIdentifyScreen1 serves
        /// logoff, automation, owner-drawn and both Java screen panes. That control must therefore
        /// rebuild itself from the wizard state on every ClearPane or RefreshPaneFromState call.
        /// Pane types with no entry give null on lookup.
        /// </summary>
        private BaseTemplateForm()
        {
            InitializeComponent();
            m_hsPanes = new Hashtable();
            m_hsPanes[BasePaneSupport.PaneTypes.pt_start] = ucTmplStartPage1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_application_name] = ucTmplApplicationName1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_screens] = ucTmplScreens1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_wnd_login_screen] = ucTmplWndLoginScreenContents1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_authentication_service] = ucTmplAuthenticationService1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_validation] = ucTmplValidationScreen1;

            m_hsPanes[BasePaneSupport.PaneTypes.pt_wnd_chpwd_screen] = ucTmplWndChangePwdScreen1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_wnd_chpwd_validation] = ucTmplValidationScreen1;

            m_hsPanes[BasePaneSupport.PaneTypes.pt_wnd_multi_logon_screens] = ucTmplWndMultiScreen1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_common_logoff] = ucTmplCommonLogoffScreen1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_common_graceful_logoff] = ucTmplGracefulLogoff1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_identify_logoff_screen] = ucTmplIdentifyScreen1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_identify_logoff_signature] = ucTmplIdentifyScreen1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_wnd_logoff_actions] = ucTaskAction1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_wnd_multi_logoff_screens] = ucTmplWndMultiLogoff1;

            m_hsPanes[BasePaneSupport.PaneTypes.pt_wnd_multi_chpwd_screens] =ucTmplWndMultiScreen1;

            m_hsPanes[BasePaneSupport.PaneTypes.pt_wnd_automation_screen] = ucTmplIdentifyScreen1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_wnd_automation_actions] = ucTaskAction1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_wnd_multi_atmn_screens] = ucTmplWndMultiScreen1;

            m_hsPanes[BasePaneSupport.PaneTypes.pt_mf_txt_out] = ucMfLogonChangepwIdentScr;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_mf_match_text] = ucTmplMfMatchText1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_mf_inj_items] = ucTmplMfInjecionItems1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_mf_success_text] = ucTmplMfSuccessScreen1;

            m_hsPanes[BasePaneSupport.PaneTypes.pt_mf_chpwd_inj_items] = ucTmplMfChPwdInjecionItems1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_mf_chpwd_match_text] = ucTmplMfMatchText1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_mf_chpwd_success_text] = ucTmplMfChPwdSuccessScreen1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_mf_chpwd_txt_out] = ucMfLogonChangepwIdentScr;

            m_hsPanes[BasePaneSupport.PaneTypes.pt_mf_logoff_screen] = ucLgoffAtmnIdentScr;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_mf_logoff_match_text] = ucTmplMfMatchText1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_mf_logoff_actions] = ucTaskAction1;

            m_hsPanes[BasePaneSupport.PaneTypes.pt_mf_automation_screen] = ucLgoffAtmnIdentScr;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_mf_automation_match_text] = ucTmplMfMatchText1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_mf_automation_actions] = ucTaskAction1;

            m_hsPanes[BasePaneSupport.PaneTypes.pt_trm_txt_out] = ucTmplTrmTxtOutScreen1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_trm_inj_items] = ucTmplTrmInjecionItems1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_trm_success_txt] = ucTmplTrmSuccessScreen1;

            m_hsPanes[BasePaneSupport.PaneTypes.pt_trm_chpwd_txt_out] = ucTmplTrmTxtOutScreen1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_trm_chpwd_inj_items] = ucTmplTrmChPwdInjecionItems1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_trm_chpwd_success_txt] = ucTmplTrmSuccessScreen1;

            m_hsPanes[BasePaneSupport.PaneTypes.pt_od_screen] = ucTmplIdentifyScreen1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_od_inj_items] = ucTmplODInjecionItems1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_od_web_logon_screen] = ucTmplWebOdScreen1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_od_web_logoff_screen] = ucTmplCommonLogoffScreen1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_od_web_logoff_actions] = ucTaskAction1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_hll_info_screen] = ucTmplHllapiInfo1;

            //java window profile panes
            m_hsPanes[BasePaneSupport.PaneTypes.pt_java_wnd_screen] = ucTmplIdentifyScreen1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_java_wnd_login_screen] = ucTmplWndLoginScreenContents1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_java_wnd_multi_logon_screen] = ucTmplWndMultiScreen1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_java_wnd_validation_screen] = ucTmplValidationScreen1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_java_wnd_authsvc_screen] = ucTmplAuthenticationService1;

            //java web profile panes
            m_hsPanes[BasePaneSupport.PaneTypes.pt_java_web_screen] = ucTmplIdentifyScreen1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_java_web_login_screen] = ucTmplWndLoginScreenContents1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_java_web_multi_logon_screen] = ucTmplWndMultiScreen1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_java_web_validation_screen] = ucTmplValidationScreen1;
            m_hsPanes[BasePaneSupport.PaneTypes.pt_java_web_authsvc_screen] = ucTmplAuthenticationService1;

            SetStartState();
        }

        /// <summary>
        /// Reads m_wt, m_xnCurSsoSite and m_ttTaskForEdit, so these must be set before this runs.
        /// The constructor runs it with the defaults (new profile, logon task).
        /// </summary>
        public void SetStartState()
        {
            // set visibility of all panes to false
            foreach (UserControl uc in m_hsPanes.Values)
            {
                uc.Visible = false;
            }

            m_wsCur = new WizardState();
            m_wsCur.CurrentWizardType = m_wt;

            if (m_wt == wizardType.wt_newAccProf)
            {
                SetVisiblePane(BasePaneSupport.PaneTypes.pt_start, true, true);
                m_wsCur.CurrentPaneType = BasePaneSupport.PaneTypes.pt_start;
            }
            else if (m_wt == wizardType.wt_addToAccProf)
            {
                SetVisiblePane(BasePaneSupport.PaneTypes.pt_screens, true, true);
                // initialize with data on the passed store_info_block node for checking later
                // in the program
                try
                {
                    // In add mode the loaded site is kept only for terminal and mainframe
                    // applications; every other type starts from an empty state.
                    WizardState wsChk = new WizardState();
                     wsChk.CurrentSsoSite.LoadFromXml(m_xnCurSsoSite);
                    if ((wsChk.CurrentSsoSite.AppType == SsoSiteSimpleSupport.ApplicationType.at_terminal) || (wsChk.CurrentSsoSite.AppType == SsoSiteSimpleSupport.ApplicationType.at_mainframe))
                    {
                        m_wsCur = wsChk;
                    }
                }
                catch (Exception)
                {
                    // do nothing, as the exception has to do with the state being empty
                }
                m_wsCur.CurrentPaneType = BasePaneSupport.PaneTypes.pt_screens;
            }
            else if (m_wt == wizardType.wt_editAccProf)
            {
                // Edit mode opens directly on the pane for the task chosen through SetTaskToEdit,
                // and shows it filled from the loaded profile rather than cleared.
                BasePaneSupport.PaneTypes bpt = GetStartPaneForEdit();
                m_wsCur.CurrentPaneType = bpt;
                m_wsCur.CurrentScreenAction = WizardUtils.TaskTypeToActionType(m_ttTaskForEdit);
                // load state from currently passed XmlNode
                m_wsCur.CurrentSsoSite.LoadFromXml(m_xnCurSsoSite);
                SetVisiblePane(bpt, false, true);
            }
            else
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Improper wizard configuration");
                SetVisiblePane(BasePaneSupport.PaneTypes.pt_start, false, true);
                m_wsCur.CurrentPaneType = BasePaneSupport.PaneTypes.pt_start;
            }
            m_ptCur = m_wsCur.CurrentPaneType;
        }

        public void SetTaskToEdit(TaskType sat)
        {
            m_ttTaskForEdit = sat;
        }

        private BasePaneSupport.PaneTypes GetStartPaneForEdit()
        {
            SsoSiteSimpleSupport.ApplicationType at = XmlLoadUtils.GetApplicationType(m_xnCurSsoSite);
            string paneName = SimpleSupportMainForm.GetNodeNameFromTaskAndAppType(at, m_ttTaskForEdit);
            // Owner-drawn web logon is forced onto its own pane name, because the name derived
            // from task and app type would not map to the right edit pane.
            if (at == SsoSiteSimpleSupport.ApplicationType.at_owner_drawn_web && m_ttTaskForEdit == TaskType.logon)
                paneName = "od_web_login_screen";//Defect id: 1023259
            if (WizardUtils.EditModePaneMap.Contains(paneName))
            {
                return (BasePaneSupport.PaneTypes)WizardUtils.EditModePaneMap[paneName];
            }
            else if (paneName == "java_login_screen" && at == SsoSiteSimpleSupport.ApplicationType.at_java_wnd)
                return BasePaneSupport.PaneTypes.pt_java_wnd_multi_logon_screen;
            else if (paneName == "java_login_screen" && at == SsoSiteSimpleSupport.ApplicationType.at_java_web)
                return BasePaneSupport.PaneTypes.pt_java_web_multi_logon_screen;
            else
            {
                // Any task and type combination that is not mapped opens the Windows multi-logon
                // screen list.
                return BasePaneSupport.PaneTypes.pt_wnd_multi_logon_screens;
            }
        }


        /// <summary>
        /// One form instance is shared by every wizard run; a finished run hides it, and
        /// SetWizardType followed by SetStartState resets it for the next run.
        /// </summary>
        public static BaseTemplateForm GetInstance()
        {   
            if (ms_frmBaseTemplate == null)
            {
                ms_frmBaseTemplate = new BaseTemplateForm();
                // The wizard follows the loaded data, as the editors do.
                ms_frmBaseTemplate.SetObserver(AsAllDataSubject.GetInstance());
                ms_frmBaseTemplate.Update(AsAllDataSubject.GetInstance().CurrentXmlDoc.DocumentElement, null);
            }
            return ms_frmBaseTemplate;
        }
        #endregion Singleton Construction

        #region Display Layout

        /// <summary>
        /// Hides every pane first, so a missing pane type leaves nothing visible and keeps the
        /// previous m_ptCur.
        /// </summary>
        private void SetVisiblePane(BasePaneSupport.PaneTypes pt, bool freshenUpPane, bool enableNext)
        {
            // set visibility of all panes to false
            foreach (UserControl uc in m_hsPanes.Values)
            {
                uc.Visible = false;
            }
            // retrieve the pane of interest and then clear the pane
            BasePaneSupport bpInPane = (BasePaneSupport)m_hsPanes[pt];
            if (bpInPane == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Pane of type " + pt + " does not exist");
                return;
            }

            // The Next or Finish caption is set from the pane list before the pane is cleared, so
            // events the pane raises while it refreshes can still override it.
            if (WizardUtils.FinalPanesList.Contains(pt))
            {
                ButNextToFinish(null, null);
            }
            else
            {
                ButFinishToNext(null, null);
            }

            // true: the pane starts empty. false: the pane is cleared and then repopulated from
            // the current state, as when going Back or editing.
            if (freshenUpPane)
            {
                bpInPane.ClearPane(m_wsCur);
            }
            else
            {
                bpInPane.ClearPane(m_wsCur);
                bpInPane.RefreshPaneFromState(m_wsCur);
                bpInPane.Refresh();
            }

            bpInPane.Dock = DockStyle.Fill;
            bpInPane.Visible = true;

            //sets the title for the pane to be displayed
            if (pt == BasePaneSupport.PaneTypes.pt_start)
            {
                bannerPicBox.Show();
            }
            else
            {
                bannerPicBox.Hide();
                this.label1.Text = (string)WizardUtils.PaneTitleMap[pt];
            }
            SetAdvancedSettingsButtonState(pt);
            // if the pane calls for it, disable next, as we wiat for input here
            if (m_wsCur.EnableNextStep)
            {
                m_wsCur.EnableNextStep = false;
                SetInitialButtonState(true, bpInPane.SetFocusOnPane());
            }
            else
            {
                SetInitialButtonState(enableNext, bpInPane.SetFocusOnPane());
            }
            bpInPane.SetFocusOnPane();
            this.Refresh();
            m_ptCur = pt;
        }

        private void SetAdvancedSettingsButtonState(BasePaneSupport.PaneTypes pt)
        {
            if (WizardUtils.AdvSettingsPaneList.Contains(pt))
            {
                this.advSettingsBtn.Show();
            }
            else
            {
                this.advSettingsBtn.Hide();
            }
        }

        /// <summary>
        /// Back is disabled on the start pane, on the screens pane in add mode, and on every
        /// edit-mode entry pane, since those are where their runs begin.
        /// </summary>
        private void SetInitialButtonState(bool enableNext, bool focusSetOnPane)
        {
            btnNext.Enabled = enableNext;
            if (m_wsCur.CurrentPaneType == BasePaneSupport.PaneTypes.pt_start)
            {
                btnBack.Enabled = false;
            }
            else if ((m_wt == wizardType.wt_addToAccProf) && 
                (m_wsCur.CurrentPaneType == BasePaneSupport.PaneTypes.pt_screens))
            {
                // not possible to go back from later screens in add to access prof case
                btnBack.Enabled = false;
            }
            else if ((m_wt == wizardType.wt_editAccProf) && 
                WizardUtils.EditModePaneMap.ContainsValue(m_wsCur.CurrentPaneType))
            {
                // not possible to go back from pane in edit mode
                btnBack.Enabled = false;
            }
            else
            {
                btnBack.Enabled = true;
            }
            // Next takes the focus only when the pane did not take it.
            if (!focusSetOnPane)
            {
                btnNext.Focus();
            }
            this.Refresh();
        }

        #endregion Display Layout

        #region Miscellaneous public methods

        public WizardState CurrentWizardState
        {
            get { return m_wsCur; }
        }

        public bool CancelledByUser
        {
            get { return cancelledByUser; }
        }
  
        private void ReflectAdditionToTree()
        {
            // get XmlNode for adding screen data to existing tree
            
            string xmlscreeninfo = "";
            ArrayList alScreens = new ArrayList();
            // Edit mode rewrites every screen of the application type; the other modes write only
            // the screens for the action just captured.
            if (m_wt == wizardType.wt_editAccProf)
            {
                alScreens = CurrentWizardState.CurrentSsoSite.GetAllScreens(CurrentWizardState.CurrentSsoSite.AppType);
            }
            else
            {
                alScreens = CurrentWizardState.CurrentSsoSite.GetScreensByAppTypeAndAction(CurrentWizardState.CurrentSsoSite.AppType,
                    CurrentWizardState.CurrentScreenAction);
            }

            if ((alScreens == null) || alScreens.Count == 0)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "No captured screens found at end of running wizard");
                return;
            }
            // A single screen gives the same string as the loop below.
            if (alScreens.Count == 1)
            {
                xmlscreeninfo = ((IXmlizeable)alScreens[0]).toXml();
            }
            else
            {
                for (int iter = 0; iter < alScreens.Count; iter++)
                {
                    xmlscreeninfo += ((IXmlizeable)alScreens[iter]).toXml();
                }
            }

            // append this to the screens parent node, as the actual screens may
            // already be present
            XmlNode xnScreensParent = m_xnCurSsoSite.SelectSingleNode(WizardUtils.GetXpathQuery(
                WizardUtils.XPathQueryType.xqt_screens_parent) + "/*[1]");
            if (xnScreensParent == null)
            {
                xnScreensParent = m_xnCurSsoSite.SelectSingleNode(WizardUtils.GetXpathQuery(
                    WizardUtils.XPathQueryType.xqt_screens_parent));
                if (xnScreensParent == null)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "simple_sso_support not present");
                    return;
                }
                // Throws XmlException for app types with no container element; btnNext_Click
                // catches and logs it.
                xmlscreeninfo = AddScreensParentInfo(xmlscreeninfo);
            }

            // only add xml representations of any unique window signatures listed under
            // /all_data as that will be reflected in the tree only after saving the
            // document, but we need the unique wnd signature ids for our processing now.
            if (m_wt == wizardType.wt_editAccProf)
            {
                // Window signatures are prepended so the generated nodes carry the unique
                // signature ids before the document is saved.
                xmlscreeninfo =  GetXmlForAllWndSigNodes() +  xmlscreeninfo ;
            }
            bool process_all_unq_wndsigs_flag = false;
            if (m_wt == wizardType.wt_addToAccProf)
            {
                if ((CurrentWizardState.CurrentSsoSite.AppType == SsoSiteSimpleSupport.ApplicationType.at_terminal) ||
                    (CurrentWizardState.CurrentSsoSite.AppType == SsoSiteSimpleSupport.ApplicationType.at_mainframe))
                {
                    process_all_unq_wndsigs_flag = true;
                    xmlscreeninfo =  GetXmlForAllWndSigNodes() +  xmlscreeninfo ;
                }
            }

            // we can append the new screens node to the child list, but for now we'll replace the
            // whole screens_parent contents. We do this by adding a temporary document fragment which
            // contains all of the child nodes from this string
            XmlDocumentFragment tempXmlDocFragment = m_xnCurSsoSite.OwnerDocument.CreateDocumentFragment();
            if (tempXmlDocFragment != null)
            {
                tempXmlDocFragment.InnerXml = xmlscreeninfo;

                XmlNodeList childNodes = tempXmlDocFragment.ChildNodes;
                int iNumChildNodes = childNodes.Count;

                for (int ctr = 0; ctr < iNumChildNodes; ctr++)
                {
                    //updated onto tree
                    if (process_all_unq_wndsigs_flag && ctr < 3)
                    {
                        //Replace unique window signatures. 
                        xnScreensParent.ReplaceChild(childNodes.Item(0), xnScreensParent.ChildNodes[ctr]);
                    }
                    else
                        xnScreensParent.AppendChild(childNodes.Item(0));
                }
            }
                // site signatures may also need to be reset
                AddSiteSignatures();
            AddAuthService();
            if (NeedAppendLogoffActionPolicy())
            {
                string app_id_str = m_wsCur.CurrentSsoSite.ApplicationId;
                if (m_wsCur.CurrentSsoSite.ApplicationName.Length > 0)
                {
                    // When the application has a name, the policy is keyed by "app_" plus that
                    // name, for example "app_Payroll"; otherwise the stored ApplicationId is used.
                    app_id_str = "app_" + m_wsCur.CurrentSsoSite.ApplicationName;
                }
                PolicyDataUtils.PolicyOverrider.SetPolicyObject(this.m_xnCurSsoSite.OwnerDocument, PolicyDataUtils.PolicyType.Application, "pid_app_wallet_logoff_action",
                    DataUtils.Normalize (app_id_str), PolicyDataUtils.PolicyValueType.PositiveInteger, "1");
            }
        }

        /// <summary>
        /// Wraps the screen XML in the container element that matches the application type; any
        /// other type throws.
        /// </summary>
        private string AddScreensParentInfo(string scrXmlStr)
        {
            switch (m_wsCur.CurrentSsoSite.AppType)
            {
                case SsoSiteSimpleSupport.ApplicationType.at_web:
                    scrXmlStr = "<web_screens>" + scrXmlStr + "</web_screens>";
                    break;
                case SsoSiteSimpleSupport.ApplicationType.at_windows:
                    scrXmlStr = "<wnd_screens>" + scrXmlStr + "</wnd_screens>";
                    break;
                case SsoSiteSimpleSupport.ApplicationType.at_mainframe:
                    scrXmlStr = "<mf_screens>" + scrXmlStr + "</mf_screens>";
                    break;
                case SsoSiteSimpleSupport.ApplicationType.at_terminal:
                    scrXmlStr = "<trm_screens>" + scrXmlStr + "</trm_screens>";
                    break;
                case SsoSiteSimpleSupport.ApplicationType.at_owner_drawn:
                    scrXmlStr = "<od_wnd_screens>" + scrXmlStr + "</od_wnd_screens>";
                    break;
                case SsoSiteSimpleSupport.ApplicationType.at_owner_drawn_web:
                    scrXmlStr = "<od_web_screens>" + scrXmlStr + "</od_web_screens>";
                    break;
                case SsoSiteSimpleSupport.ApplicationType.at_hllapi:
                    scrXmlStr = "<hllapi_screens>" + scrXmlStr + "</hllapi_screens>";
                    break;
                default:
                    throw new XmlException("Unkown/unsupported screen type");
            }
            return scrXmlStr;
        }

        /// <summary>
        /// Only HLLAPI, mainframe, owner-drawn web and terminal types produce signature XML; every
        /// other type gives an empty string.
        /// </summary>
        private string GetXmlForAllWndSigNodes()
        {
            SsoSiteSimpleSupport sss2 = CurrentWizardState.CurrentSsoSite;
            if (sss2.IsAppTypeHllapi())
            {
                return sss2.HllApiScreens.WndSigsToXml();
            }
            else if (sss2.IsAppTypeMf())
            {
                return sss2.MainFrameScreens.WndSigsToXml();
            }
            else if (sss2.IsAppTypeWebOD())
            {
                return sss2.OwnerDrawnScreens.WndSigsToXml();
            }
            else if (sss2.IsAppTypeTty ())
            {
                return sss2.TerminalScreens.WndSigsToXml();
            }
            return "";
        }

        /// <summary>
        /// The site-signature node is emptied and rebuilt from the state, so removed signatures
        /// disappear. Empty entries are skipped, and each value is normalized before it is placed
        /// inside the element.
        /// </summary>
        private void AddSiteSignatures()
        {
            XmlNode xnSiteSigs = m_xnCurSsoSite.SelectSingleNode(WizardUtils.GetXpathQuery(
                WizardUtils.XPathQueryType.xqt_site_sigs));
            xnSiteSigs.RemoveAll();
            ArrayList alSigs = m_wsCur.CurrentSsoSite.SiteSignatures;
            foreach (string s in alSigs)
            {
                if (!s.Equals(""))
                {
                    XmlDocumentFragment tempSig = m_xnCurSsoSite.OwnerDocument.CreateDocumentFragment();
                    tempSig.InnerXml = @"<site_signature>" + DataUtils.Normalize(s) + @"</site_signature>";
                    xnSiteSigs.AppendChild(tempSig.FirstChild);
                }
            }
        }

        /// <summary>
        /// Does nothing unless the state asks for a new authentication service. The new node is
        /// appended at the end of all_data, and the observer is told that authenticators changed.
        /// </summary>
        private void AddAuthService()
        {
            if (!m_wsCur.CurrentSsoSite.CreateNewAuthService)
            {
                return;
            }
            // need to add the new authservice node at the end under all_data
            XmlDocumentFragment tempXmlDocFragment = m_xnCurSsoSite.OwnerDocument.CreateDocumentFragment();
            // SelectSingleNode returns the first match in document order, and an ancestor comes
            // before the node itself. So this yields the all_data ancestor when there is one, and
            // otherwise the current node.
            XmlNode xnAllData = m_xnCurNode.SelectSingleNode("(. | ./ancestor::all_data)");
            tempXmlDocFragment.InnerXml = m_wsCur.CurrentSsoSite.genAuthServiceXml();
            xnAllData.AppendChild(tempXmlDocFragment.FirstChild);
            List<DataUtils.ModifiedDataHints> lstModifiedDataHint = new List<DataUtils.ModifiedDataHints>();
            lstModifiedDataHint.Add(DataUtils.ModifiedDataHints.mdh_authenticator);
            // Passes the cookie that Attach returned in SetObserver; it stays -1 if no observer
            // was set.
            m_oObserver.Notify(xnAllData, false, m_nCookie, lstModifiedDataHint);
        }

        /// <summary>
        /// Only the contents of the first screens container are removed, and then every screen is
        /// written back. If that container is missing, nothing is written.
        /// </summary>
        private void ReflectEditingToTree()
        {
            // quick hack to ensure that no session is lost while editing
            if (m_wsCur.CurrentSsoSite.IsAppTypeHllapi())
            {
                // Runs before the screens are rewritten, so that HLLAPI session info is replaced
                // rather than lost.
                ReflectEditedHllSesInfo();
            }
            // first replace all except the first screens node
            XmlNode xnScreensFirstChild = m_xnCurSsoSite.SelectSingleNode(
                WizardUtils.GetXpathQuery(WizardUtils.XPathQueryType.xqt_screens_parent) + "/*[1]");
            if (xnScreensFirstChild != null)
            {
                xnScreensFirstChild.RemoveAll();
                ReflectAdditionToTree();
            }
        }

        private void ReflectEditedHllSesInfo()
        {
            // Selects the ses_info_item that holds an HLLAPI session item.
            XmlNode xnHllSesInfoItems = m_xnCurSsoSite.SelectSingleNode(WizardUtils.GetXpathQuery(
                WizardUtils.XPathQueryType.xqt_ses_info_items) +
                "/ses_info_item/hll_ses_info_item/parent::node()");
            XmlNode xnSesInfoItemsParent = m_xnCurSsoSite.SelectSingleNode(WizardUtils.GetXpathQuery(
                WizardUtils.XPathQueryType.xqt_ses_info_items));
            if (xnHllSesInfoItems != null && xnSesInfoItemsParent != null)
            {
                xnSesInfoItemsParent.RemoveChild (xnHllSesInfoItems);
                XmlDocumentFragment tempXmlDocFrag = m_xnCurSsoSite.OwnerDocument.CreateDocumentFragment();
                if (tempXmlDocFrag != null)
                {
                    string sNew = m_wsCur.CurrentSsoSite.GetHllSesInfoXml().ToString();
                    // An empty result leaves the old item removed with nothing put in its place.
                    if (!sNew.Equals(""))
                    {
                        tempXmlDocFrag.InnerXml = sNew;
                        xnSesInfoItemsParent.AppendChild(tempXmlDocFrag.FirstChild);
                    }
                }
            }
        }


        #endregion Miscellaneous public methods

        #region Generate XML nodes
        public XmlNode XnNewScreen
        {
            get { return m_xnNewScreen; }
        }

        public XmlNode XnNewSsoSite
        {
            get { return m_xnNewSsoSite; }
        }

        public XmlNode XnNewApp
        {
            get { return m_xnNewApp; }
        }

        public XmlNode XnNewAuthSvc
        {
            get { return m_xnNewAuthSvc; }
        }

        public XmlNode xnNewLogoffPolicy
        {
            get { return m_xnNewLogoffPolicy; }
        }

        private void ClearNewXmlNodes()
        {
            m_xnNewScreen = null;
            m_xnNewSsoSite = null;
            m_xnNewApp = null;
            m_xnNewAuthSvc = null;
            m_xnNewLogoffPolicy = null;
        }

        XmlNode m_xnNewScreen;
        XmlNode m_xnNewSsoSite;
        XmlNode m_xnNewApp;
        XmlNode m_xnNewAuthSvc;
        XmlNode m_xnNewLogoffPolicy;

        private void CreateXmlNodes(string app, string authsvc, string ssosite, string logoffPolicy)
        {

            // The nodes belong to a separate scratch document, so a caller must import them before
            // inserting them into another document. An empty string leaves FirstChild null; for
            // example, XnNewAuthSvc is null when no new authentication service is created.
            XmlDocument tempDoc = new XmlDocument();
            XmlDocumentFragment tempFragment = tempDoc.CreateDocumentFragment();
            tempFragment.InnerXml = app;
            m_xnNewApp = tempFragment.FirstChild;

            tempFragment = tempDoc.CreateDocumentFragment();
            tempFragment.InnerXml = authsvc;
            m_xnNewAuthSvc = tempFragment.FirstChild;

            tempFragment = tempDoc.CreateDocumentFragment();
            tempFragment.InnerXml = ssosite;
            m_xnNewSsoSite = tempFragment.FirstChild;

            tempFragment = tempDoc.CreateDocumentFragment();
            tempFragment.InnerXml = logoffPolicy;
            m_xnNewLogoffPolicy = tempFragment.FirstChild;
        }

        private void CreateXmlNodes(string newscreen, string authsvc)
        {
            XmlDocument tempDoc = new XmlDocument();
            XmlDocumentFragment tempFragment = tempDoc.CreateDocumentFragment();
            tempFragment.InnerXml = newscreen;
            m_xnNewScreen = tempFragment.FirstChild;

            tempFragment = tempDoc.CreateDocumentFragment();
            tempFragment.InnerXml = authsvc;
            m_xnNewAuthSvc = tempFragment.FirstChild;
        }

        private void ReflectGeneratedXmlsToTree()
        {
            string strxmlApp = "";
            string strxmlSsoSite = "";
            string strxmlAuthSvc = "";
            string strXmlLogoffPolicy = "";

            strxmlApp = m_wsCur.CurrentSsoSite.genApplicationXml();
            if (m_wsCur.CurrentSsoSite.CreateNewAuthService)
            {
                strxmlAuthSvc = m_wsCur.CurrentSsoSite.genAuthServiceXml();
            }
            strxmlSsoSite = m_wsCur.CurrentSsoSite.toXml();
            if (NeedAppendLogoffActionPolicy())
            {
                strXmlLogoffPolicy = m_wsCur.CurrentSsoSite.genLogoffPolicyXml();
            }
            CreateXmlNodes(strxmlApp, strxmlAuthSvc, strxmlSsoSite,strXmlLogoffPolicy);
        }

        /// <summary>
        /// True when any Windows/web or mainframe logoff screen was captured; this makes both the
        /// new-profile and add paths emit the logoff-action policy.
        /// </summary>
        private bool NeedAppendLogoffActionPolicy()
        {
            if (m_wsCur.CurrentSsoSite.WndWebScreens.LogoffScreens.Count > 0 || m_wsCur.CurrentSsoSite.MainFrameScreens.MFLogoffScreens.Count > 0)
            {
                return true;
            }
            return false;
        }
        #endregion Generate XML nodes

        #region Functionality related to different wizard types

        public enum wizardType { wt_addToAccProf = 1,   // taskparam
                                 wt_newAccProf = 2,     // taskparam
                                 wt_editAccProf = 3 };   // taskparam
        wizardType m_wt = wizardType.wt_newAccProf;

        public wizardType WizardType
        {
            get { return m_wt; }
        }

        /// <summary>
        /// To be used to change the current wizard type from the default of Add To Access Profile
        /// </summary>
        /// <param name="p_wt">The wizardType to pass in</param>
        /// <param name="p_xnSsoSite">The ssoSite node to base the information on in case of edit or add to profile</param>
        public void SetWizardType(wizardType p_wt, XmlNode p_xnSsoSite)
        {
            // m_wt is set before the state is loaded, because SetStartState branches on it.
            m_wt = p_wt;
            // Change the object in the current state as well, if available
            if (m_wsCur != null)
            {
                m_wsCur.CurrentWizardType = p_wt;
            }
            // A new profile needs no source node, so the node checks are skipped.
            if (p_wt == wizardType.wt_newAccProf)
            {
                return;
            }
            if (p_xnSsoSite == null)
            {
                throw new XmlException("null access profile node passed in to TemplateForm.SetWizardType");
            }
            if (!DataUtils.GetSignature(p_xnSsoSite).Equals("sso_site"))
            {
                throw new XmlException("non sso_site node passed in to TemplateForm.SetWizardType");
            }
            // assume it is the ssoSite node
            m_xnCurSsoSite = p_xnSsoSite;
            // load state from passed p_xnSsoSite
            SetStateFromNode();
        }

        private void SetStateFromNode()
        {
            // setting start state requires that the m_wt member variable be already set to wt_edit
            SetStartState();
            if (m_xnCurSsoSite == null || !DataUtils.GetSignature(m_xnCurSsoSite).Equals("sso_site"))
            {
                throw new XmlException("sso_site node not set properly before calling SetState on Wizard");
            }
            if (m_wt == wizardType.wt_addToAccProf)
            {
                // Stays empty when the profile has no application id; the name lookup below then
                // matches no application.
                string app_id = "";

                // get id of associated application for sso site
                XmlNode xnLookUpApp = m_xnCurSsoSite.SelectSingleNode(WizardUtils.GetXpathQuery(
                    WizardUtils.XPathQueryType.xqt_app_id));
                if (xnLookUpApp == null)
                {
                    m_wsCur.CurrentSsoSite.ApplicationId = "";
                }
                else
                {
                    app_id = xnLookUpApp.InnerText;
                    m_wsCur.CurrentSsoSite.ApplicationId = app_id;
                }
                // get associated application name
                xnLookUpApp = m_xnCurSsoSite.SelectSingleNode(@"./ancestor::all_data/application[descendant::id[text()=" +
                    ToXPathLiteral(app_id.Trim()) + @"]]/storage_template_id_value_pair/value/name");
                if (xnLookUpApp == null)
                {
                    //No name for the app name present in the node,
                    //get the id - replace "app_" string with nothing in front, if present
                    //use that as default name for this app
                    string strName =m_wsCur.CurrentSsoSite.ApplicationId;
                    if (strName.StartsWith("app_"))
                    {
                        // Strips the 4-character "app_" prefix, for example "app_Payroll" becomes
                        // "Payroll".
                        strName = strName.Remove(0, 4);
                    }
                    if (strName.Equals(""))
                    {//18254: If app name not found due to the app_Id is not in sso_site node.
                        //So, Create the app_id and name starting from Application1
                        strName = GenerateNewAppName();
                    }
                    
                    // With no application id, the name is assigned directly; otherwise SetAppName
                    // is used.
                    if (m_wsCur.CurrentSsoSite.ApplicationId.Equals(""))
                    {
                        m_wsCur.CurrentSsoSite.ApplicationName = strName;
                    }
                    else
                    {
                        m_wsCur.CurrentSsoSite.SetAppName(strName, false);
                    }
                }
                else
                {
                    // Set the name using SetAppName method of the SsoSiteSimpleSupport class
                    string app_name = xnLookUpApp.InnerText;
                    m_wsCur.CurrentSsoSite.SetAppName(app_name, false);
                }

                // get list of site signatures
                XmlNodeList siteSigs = m_xnCurSsoSite.SelectNodes(WizardUtils.GetXpathQuery(
                    WizardUtils.XPathQueryType.xqt_site_sigs) + @"/site_signature");
                foreach (XmlNode xn in siteSigs)
                {
                    m_wsCur.CurrentSsoSite.SiteSignatures.Add(xn.InnerText);
                }
                m_wsCur.CurrentSsoSite.AppType = XmlLoadUtils.GetApplicationType(m_xnCurSsoSite);
                SetAuthSvcInfo();
            }

            SetExistingTasks();
            // A profile whose type cannot be determined restarts at the application-name pane.
            if (m_wsCur.CurrentSsoSite.IsAppTypeUnknown())
            {
                SetVisiblePane(BasePaneSupport.PaneTypes.pt_application_name, true, true);
                m_wsCur.CurrentPaneType = BasePaneSupport.PaneTypes.pt_application_name;
                m_ptCur = m_wsCur.CurrentPaneType;
            }
            // Edit mode keeps the pane as filled by SetStartState; the other modes clear it.
            if (m_wt != wizardType.wt_editAccProf)
            {
                ((BasePaneSupport)m_hsPanes[m_ptCur]).ClearPane(m_wsCur);
            }
        }

        /// <summary>
        /// Sets the last used authentication service information for the wizard's state, based on the app_type and
        /// the access pofile edit node pointed to by m_xn
        /// </summary>
        private void SetAuthSvcInfo()
        {
            // get the authsvc info from the exisitng access profile node and set it in the wizardstate
            m_wsCur.CurrentSsoSite.LastUsedAuthInfo = XmlLoadUtils.GetAuthInfo(m_xnCurSsoSite,
                m_wsCur.CurrentSsoSite.AppType);
        }

        private void SetExistingTasks()
        {

            string strXPathQuery = WizardUtils.GetXpathQuery(WizardUtils.XPathQueryType.xqt_has_login_task);

            m_wsCur.HasLoginTask = XmlLoadUtils.ContainsNode(m_xnCurSsoSite, strXPathQuery);

            strXPathQuery = WizardUtils.GetXpathQuery(WizardUtils.XPathQueryType.xqt_has_changepw_task);
            m_wsCur.HasChPwdTask = XmlLoadUtils.ContainsNode(m_xnCurSsoSite, strXPathQuery);

            strXPathQuery = WizardUtils.GetXpathQuery(WizardUtils.XPathQueryType.xqt_has_automation_task);
            m_wsCur.HasAutomationTask = XmlLoadUtils.ContainsNode(m_xnCurSsoSite, strXPathQuery);

            strXPathQuery = WizardUtils.GetXpathQuery(WizardUtils.XPathQueryType.xqt_has_logoff_task);
            m_wsCur.HasLogoffTask = XmlLoadUtils.ContainsNode(m_xnCurSsoSite, strXPathQuery);
        }

        /// <summary>
        /// Gets new name of an application that has not yet been added or loaded. If for some reason
        /// all variations Application1-10000 have been taken, then of Application plus a unique string is returned.
        /// </summary>
        /// <returns></returns>
        public static string GenerateNewAppName()
        {
            bool unqFlag = false;
            // With an empty connector, any suffix is appended with no separator. For example, if
            // Application7 is taken, the next name tried is Application71.
            string newAppName = "Application" + DataUtils.GetUniqueRunningId();
            // because of inherent uniqueness, unqFlag will always be false, but using it
            // as a parameter anyway
            return GetInstance().GetUnloadedAppName (newAppName, "", out unqFlag);
        }
        #endregion Functionality related to different wizard types

        #region Functionality related to unique name generation and when data loaded into tree

        /// <summary>
        /// Builds an XPath string literal for the given value, quoting it safely.
        /// </summary>
        private static string ToXPathLiteral(string value)
        {
            // Double quotes are tried first, then single quotes; concat is used only when the
            // value contains both.
            if (value.IndexOf('"') < 0)
            {
                return "\"" + value + "\"";
            }
            if (value.IndexOf('\'') < 0)
            {
                return "'" + value + "'";
            }
            // Used when the value holds both quote kinds. Each double quote is split out as a
            // single-quoted piece, so a"b'c becomes concat("a", '"', "b'c").
            return "concat(\"" + value.Replace("\"", "\", '\"', \"") + "\")";
        }

        /// <summary>
        /// Returns true if a node of type datatype is already loaded in the tree (beyond those being constructed by
        /// the generation of the current access profile) and has id/name, whichever is passed in
        /// </summary>
        /// <param name="datatype">one of the types of data in the all_data element, eg. application, sso_site etc.</param>
        /// <param name="id">the id or name to be tested on</param>
        /// <returns></returns>
        public bool IdFoundInLoadedData(string datatype, string id)
        {
            // Update must have set the current node first; the id is trimmed and compared exactly
            // to the text of the id element.
            if (m_xnCurNode == null)
            {
                throw new XmlException("current node not set properly before calling IdFoundInLoadedData");
            }
            XmlNode xnCheck = m_xnCurNode.SelectSingleNode(@"(. | ./ancestor::all_data)/" + datatype +
                @"/storage_template_id_value_pair/id[text()=" + ToXPathLiteral(id.Trim()) +  @"]");
            if (xnCheck == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true if a node of type datatype is already loaded in the tree (beyond those being constructed by
        /// the generation of the current access profile) and has id/name, whichever is passed in
        /// </summary>
        /// <param name="datatype">one of the types of data in the all_data element, eg. application, sso_site etc.</param>
        /// <param name="name">the id or name to be tested on</param>
        /// <returns></returns>
        public bool NameFoundInLoadedData(string datatype, string name)
        {
            // Same precondition as IdFoundInLoadedData; the name is trimmed and compared exactly.
            if (m_xnCurNode == null)
            {
                throw new XmlException("current node not set properly before calling IdFoundInLoadedData");
            }
            XmlNode xnCheck = m_xnCurNode.SelectSingleNode(@"(. | ./ancestor::all_data)/" + datatype +
                @"/storage_template_id_value_pair/value/name[text()=" + ToXPathLiteral(name.Trim()) + @"]");
            if (xnCheck == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// If the id is not already taken up for the type of data represented by datatype, then inId is returned,
        /// otherwise, inId + the connector + generator variable is returned after a lot of trial runs
        /// </summary>
        /// <param name="datatype"></param>
        /// <param name="inId"></param>
        /// <param name="connector"></param>
        /// <returns></returns>
        public string GetUnloadedId(string datatype, string inId, string connector)
        {
            if (!IdFoundInLoadedData(datatype, inId))
            {
                return inId;
            }
            else
            {
                string newId = "";
                for (int iter = 1; iter <= 10000; iter++)
                {
                    newId = inId + connector + iter.ToString();
                    if (!IdFoundInLoadedData(datatype, newId))
                    {
                        return newId;
                    }
                }
                // After 10000 tries the id gets a random suffix from 10001 to 100000 that is not
                // checked against the loaded data.
                Random rdm = new Random();
                return inId + connector + rdm.Next(10001, 100001).ToString();
            }
        }

        /// <summary>
        /// If the name is not already taken up for the type of data represented by datatype, then inName is returned,
        /// otherwise, inName + the connector + generator variable is returned after a lot of trial runs
        /// </summary>
        /// <param name="inName"></param>
        /// <param name="connector"></param>
        /// <param name="uniqueReturned"></param>
        /// <returns></returns>
        public string GetUnloadedAppName(string inName, string connector, out bool uniqueReturned)
        {
            if (!NameFoundInLoadedData("application", inName))
            {
                if (IdFoundInLoadedData("application", "app_" + inName))
                {
                    // NOTE: For now this only checks applications and sso sites for the presence of the given
                    // name-- assuming that few independent programs would be using a custom made storage location with WebSSOWiz.
                    string sTempAppId;
                    sTempAppId = GetUnloadedId("application", "app_" + inName, connector);
                    // The recursive call only appends suffixes, so its result still begins with
                    // "app_" and dropping the first 4 characters yields the bare name. For
                    // example, with a "_" connector, app_Foo taken gives app_Foo_1 and the name
                    // Foo_1.
                    return GetUnloadedAppName(sTempAppId, connector, out  uniqueReturned).Remove(0, 4); // remove the extra app_ for the name returned
                }
                else if (IdFoundInLoadedData("sso_site", "profile_" + inName))
                {
                    string sTempAppId;
                    sTempAppId = GetUnloadedId("sso_site", "profile_" + inName, connector);
                    // "profile_" is 8 characters long, so the same stripping applies to ids
                    // derived from sso_site ids.
                    return GetUnloadedAppName(sTempAppId, connector, out  uniqueReturned).Remove(0, 8); // remove the extra profile_ for the name returned
                }
                else
                {
                    uniqueReturned = true;
                    return inName;
                }
            }
            else
            {
                string newName = "";
                for (int iter = 1; iter <= 10000; iter++)
                {
                    newName = inName + connector + iter.ToString();
                    if (!NameFoundInLoadedData("application", newName))
                    {
                        // A free name is passed back through this method so that it is also
                        // checked against existing application and profile ids, not just names.
                        return GetUnloadedAppName(newName, connector, out  uniqueReturned);
                    }
                }
                // After 10000 tries a random suffix from 10001 to 100000 is used. It is not
                // checked against the loaded data, so uniqueReturned is false.
                Random rdm = new Random();
                uniqueReturned = false;
                return inName + connector + rdm.Next(10001, 100001).ToString();
            }
        }
        #endregion Functionality related to unique name generation and when data loaded into tree

        #region Observer Related Methods

        public int SyncWithObserver()
        {
            return 1;
        }

        public int Update(XmlNode xn, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
        {
            if (xn == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "XML Node passed is NULL");
                return 0;
            }
            // Kept for the loaded-data lookups and AddAuthService; a null node is logged and
            // leaves the previous node in place.
            m_xnCurNode = xn;
            // refresh the auth services combo box with the most upto date list
            ucTmplAuthenticationService1.RefreshAuthDropDown(m_xnCurNode);

            WizardState.RefreshAppList(ref m_xnCurNode);
            return 1;
        }

        public void SetObserver(IObserver oObserver)
        {
            m_oObserver = oObserver;
            // Attach fills m_nCookie, which is later passed back in Notify.
            m_oObserver.Attach(this, ref m_nCookie);
        }
        #endregion Observer Related Methods

        #region OnClose Methods
        protected override void OnClosed(EventArgs e)
        {
            try
            {
                base.OnClosed(e);
                // Mono closes a dialog shown again once Finish has hidden it; that run was not
                // cancelled and its new nodes are still to be read
                if (!Visible)
                {
                    return;
                }
                m_wsCur = null;
                // Closing always counts as cancelling; only the Finish path hides the form with
                // this set to false.
                cancelledByUser = true;
                ClearNewXmlNodes();
                // These shared UCElemFinder settings are reset so the next run starts with default
                // web-capture settings.
                UCElemFinder.m_bWebProfileStatus = false;
                FrmAccessStudio.GetInstance().Show();
                UCElemFinder.m_WebBrowserType = BrowserType.Internet_Explorer;
            }
            catch (Exception ex)
            {
                // catching all errors and putting it in the log, as we do not want to propagate
                // the exception, but need to know about all errors in our code
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught an exception: " + ex.StackTrace + "\n" + ex.Message);
            }
        }

        #endregion OnClose method

        #region Cancel, Back and Next Button Handlers

        private void btnHelp_Click(object sender, EventArgs e)
        {
        }      
        
        private void btnBack_Click(object sender, EventArgs e)
        {
            // take WizardState back to previous state
            WizardState wsPrev = TransitionManager.TransitionState(m_wsCur, TransitionManager.TransitionType.Previous,
                m_wt, e);
            if (wsPrev == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "There is no previous screen to go back to");
                SetVisiblePane(m_wsCur.CurrentPaneType, false, false);
                return;
            }
            m_wsCur = wsPrev;
            SetVisiblePane(m_wsCur.CurrentPaneType, false, true);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // obtain current wizardstate from current pane, then pass it on to wizardstate generator
            // first update current state with current pane
            BasePaneSupport bpCurPane = (BasePaneSupport)(m_hsPanes[m_ptCur]);
            if (bpCurPane == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Could not get the pane for " + m_ptCur);
                return;
            }
            // The visible pane writes its input into the state before the transition reads it.
            bpCurPane.ReflectPaneToState(m_wsCur);
            // Results of Advanced Settings form stored here before disposal as cancelled cases do not
            // have to be considered -- their results can be discarded now.
            if (advSettingsForm != null)
            {
                // Advanced-settings results have already reached the pane through its callback, so
                // the window can be discarded here.
                advSettingsForm.Dispose();
            }
            m_wsCur = TransitionManager.TransitionState(m_wsCur, TransitionManager.TransitionType.Next,
                m_wt, e);
            if (m_wsCur == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "TransitionManager did not return next wizard state");
                return;
            }
            // Uses the pane type after the transition, so the next pane gets the signature type
            // before it is shown.
            SetSigType();

            if (m_wsCur.UserInputPending)
            {
                // here we show the current pane again for more input gathering
                //freshenUpPane is true if the pane is to be initialized differently the second time around
                bool enableNext = true;
                // Panes that need minimum input start with Next disabled until they raise
                // MinUserInputAvlbl; edit mode always enables Next.
                if (WizardUtils.MinInputReqPaneList.Contains(m_wsCur.CurrentPaneType))
                {
                    enableNext = false;
                }
                if ((m_wt == wizardType.wt_editAccProf))
                {
                    enableNext = true;
                }
                bool freshenUpPane;
                // always freshenup dates pane when running in the add to access prf or new access prf mode
                if ((m_wt == wizardType.wt_addToAccProf) || (m_wt == wizardType.wt_newAccProf))
                {
                    freshenUpPane = true;
                }
                else
                {
                    // In edit mode the pane is cleared only when another screen is being added:
                    // on an Add, and after the logoff method page, which only an Add leads to in
                    // an edit; otherwise it is refilled from the state.
                    freshenUpPane = (bool)m_wsCur.CaptureMoreScreens ||
                        m_ptCur == BasePaneSupport.PaneTypes.pt_common_graceful_logoff;
                }
                SetVisiblePane(m_wsCur.CurrentPaneType, freshenUpPane, enableNext);
            }
            else
            {
                // if we are here, then it means we have all user input we need for this scenario
                bool savedToTree = true;
                try
                {
                    if (m_wt == wizardType.wt_newAccProf)
                    {
                        ReflectGeneratedXmlsToTree();
                    }
                    else if (m_wt == wizardType.wt_addToAccProf)
                    {
                        ReflectAdditionToTree();
                    }
                    else if (m_wt == wizardType.wt_editAccProf)
                    {
                        ReflectEditingToTree();
                    }
                    else
                    {
                        LogUtils.Log.Write(LogUtils.Log.ll_low, "Invalid WizardType");
                    }
                }
                catch (Exception ex)
                {
                    // catching all errors and putting it in the log, as we do not want to propagate
                    // the exception, but need to know about all errors in our code
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught an exception: " + ex.StackTrace + "\n" + ex.Message);
                    // A new profile's nodes are imported only by the caller, so a failed build is not
                    // handed on; an addition or edit has already changed the tree, which the caller
                    // must hear of.
                    savedToTree = (m_wt != wizardType.wt_newAccProf);
                }
            //Free memory
                m_wsCur = null;
                cancelledByUser = !savedToTree;

                // The web-capture settings are reset only when the button read Finish.
                if (btnNext.Text.Equals(ASResourceProvider.GetInstance().GetString("AS_RES_Finish")))
                {
                    UCElemFinder.m_bWebProfileStatus = false;
                    UCElemFinder.m_strSigGenDlgCombData = null;
                    UCElemFinder.m_WebBrowserType = BrowserType.Internet_Explorer;
                }
                FrmAccessStudio.GetInstance().Show();
                // Under Mono, hiding a modal form (unlike closing it) leaves the other forms disabled.
                foreach (Form frm in Application.OpenForms)
                    if (frm != this)
                        frm.Enabled = true;
                // Hidden rather than closed, so the single instance survives and CancelledByUser
                // stays false for the caller unless building a new profile failed.
                this.Hide();
            }
        }

        private void SetSigType()
        {
            if (m_wsCur.CurrentPaneType.Equals(BasePaneSupport.PaneTypes.pt_wnd_login_screen) ||
                m_wsCur.CurrentPaneType.Equals(BasePaneSupport.PaneTypes.pt_java_wnd_login_screen) ||
                m_wsCur.CurrentPaneType.Equals(BasePaneSupport.PaneTypes.pt_java_web_login_screen))
            {
                ucTmplWndLoginScreenContents1.setCommonSigType(m_wsCur.CurrentSsoSite.AppType);
            }
            if (m_wsCur.CurrentPaneType.Equals(BasePaneSupport.PaneTypes.pt_wnd_chpwd_screen))
            {
                ucTmplWndChangePwdScreen1.setCommonSigType(m_wsCur.CurrentSsoSite.AppType);
            }

            if (m_wsCur.CurrentPaneType.Equals(BasePaneSupport.PaneTypes.pt_identify_logoff_screen) ||
                m_wsCur.CurrentPaneType.Equals(BasePaneSupport.PaneTypes.pt_java_wnd_screen) ||
                m_wsCur.CurrentPaneType.Equals(BasePaneSupport.PaneTypes.pt_java_web_screen) ||
                m_wsCur.CurrentPaneType.Equals(BasePaneSupport.PaneTypes.pt_identify_logoff_signature) ||
                m_wsCur.CurrentPaneType.Equals(BasePaneSupport.PaneTypes.pt_wnd_automation_screen)  )
            {
                ucTmplIdentifyScreen1.SetApplicationType(m_wsCur.CurrentSsoSite.AppType);
            }
        }

        #endregion Cancel, Back and Next Button Handlers

        #region Miscellaneous

        // all event handlers to be assigned to all user controls need to be here
        private void Avlbl(object sender, EventArgs e)
        {
            //avail msgs
            
            // bug fix for 529944, turn enable next button to false/true again to ensure
            // that the button visibly enables, and display accordingly.
            btnNext.Enabled = true;
            this.AcceptButton = btnNext;
            if (btnBack.Enabled)
            {
                btnBack.Enabled = false;
                btnBack.Enabled = true;
            }
            if (btnCancel.Enabled)
            {
                btnCancel.Enabled = false;
                btnCancel.Enabled = true;
            }
            btnNext.Refresh();
        }
        private void NotAvlbl(object sender, EventArgs e)
        {
            //not avail
            btnNext.Enabled = false;
            btnNext.Refresh();
        }

        private void ButNextToFinish(object sender, EventArgs e)
        {
            btnNext.Text = ASResourceProvider.GetInstance().GetString("AS_RES_Finish");
        }

        private void ButFinishToNext(object sender, EventArgs e)
        {
            btnNext.Text = ASResourceProvider.GetInstance().GetString("AS_RES_Next");
        }

        private void DisableAdvSet(object sender, EventArgs e)
        {
            advSettingsBtn.Enabled = false;
        }

        private void EnableAdvSet(object sender, EventArgs e)
        {
            advSettingsBtn.Enabled = true;
        }

        private void advSettingsBtn_Click(object sender, EventArgs e)
        {
            if (advSettingsForm == null || advSettingsForm.IsDisposed)
            {
                advSettingsForm = UCAdvancedSettings.GetInstance();
            }
            // pass on the name of the form as a reference to be used by the forms,
            // which will return the complete user input as a reference
            advSettingsForm.Show(this);

            // get current pane
            BasePaneSupport bpCur = (BasePaneSupport)m_hsPanes[m_ptCur];
            // The pane supplies the current settings and receives the result through its
            // UpdateAdvSettings callback.
            advSettingsForm.ClearPane(bpCur.GetAdvSettingsBean(m_wsCur), new UCAdvancedSettings.UpdateCallBack(
                bpCur.UpdateAdvSettings));
            // disable the current form which has the Advanced Sttings button
            this.Enabled = false;
            if (m_ptCur == BasePaneSupport.PaneTypes.pt_java_wnd_login_screen ||
                m_ptCur == BasePaneSupport.PaneTypes.pt_java_web_login_screen)
            {
                // Java login panes hide the screen-signature and capture sections after the
                // settings are loaded.
                advSettingsForm.HideScreenSigUI();
                advSettingsForm.HideAdvCaptureUI();
            }
        }

        private void WndMultiScreenEdit(object sender, EventArgs e)
        {
            if (m_wsCur != null)
            {
                // The event args must be MultScreenEventArgs, otherwise the cast throws; the edit
                // target travels in the state into the transition.
                m_wsCur.EditClickArgs = (MultScreenEventArgs)e;
            }
            
            btnNext_Click(this, e);
        }
        private void LogoffScreenEdit(object sender, EventArgs e)
        {
            if (m_wsCur != null)
            {
                m_wsCur.EditClickArgs = (MultScreenEventArgs)e;
            }
            
            btnNext_Click(this, e);           
        }

        private void ScreenAdd(object sender, EventArgs e)
        {
            if (m_wsCur != null)
            {
                // CaptureMoreScreens is true only for this Next call, so that later plain Next
                // clicks do not re-enter capture. The index of an earlier Edit... click is dropped,
                // so that the pages of the new screen do not take the edited one.
                m_wsCur.CaptureMoreScreens = true;
                m_wsCur.FlushEditClickArgs();
            }
            btnNext_Click(this, e);
            // Make sure the navigation order is proper
            if (m_wsCur != null)
            {
                m_wsCur.CaptureMoreScreens = false;
            }
            
        }

        /// <summary>
        /// Sets whether the Wizard would stay always at the top of all the forms in the application or not.
        /// </summary>
        /// <param name="bFlag">True if the wizard needs to the on top of all the other forms in the application,
        /// else false</param>
        public void SetOnTop(bool bFlag)
        {
            TopMost = bFlag;
        }
        #endregion Miscellaneous
    }
}
