/*
 * Keeps process-wide lookup tables for a multi-pane wizard and fills them all once, in the static
 * constructor, the first time the class is touched. One table holds a localized title for each
 * pane. Another maps the XML node name of a screen to the pane that edits it. Three more are plain
 * pane sets: panes that start with Next disabled, panes with advanced settings, and final panes.
 * The last table holds XPath queries over a stored template, reached only through GetXpathQuery by
 * XPathQueryType. A small switch converts template task types into wizard screen action types.
 */
using System.Collections;

namespace GalmeTia
{
	/// <summary>
	/// Static, so all of the state below is shared by every wizard instance in the process and is
	/// never rebuilt after the type initializer runs.
	/// </summary>
	public static class WizardUtils
	{
		#region Static state

			/// <summary>
			/// Maps pane type to title text. It is filled with the indexer rather than Add, so a
			/// pane type listed twice keeps its last title instead of throwing. A pane type that
			/// was never listed reads back as null.
			/// </summary>
			private static Hashtable m_hsPaneTitles             = new Hashtable();
			/// <summary>
			/// Maps a node name string, such as "mf_login_screen", to the pane type that edits that
			/// node. Lookups are case-sensitive because Hashtable uses the string's default
			/// equality.
			/// </summary>
			private static Hashtable m_htNodeNameToEditPaneId   = new Hashtable();
			/// <summary>
			/// Each key is paired with the same constant "", so only the keys matter. Test
			/// membership with ContainsKey; the indexer returns "" for a member and null for a
			/// non-member.
			/// </summary>
			private static Hashtable m_htPanesWithInitDisabledNext = new Hashtable();
			/// <summary>
			/// Each key is paired with null, so the indexer returns null whether or not a pane is
			/// listed. Only ContainsKey tells members apart.
			/// </summary>
			private static Hashtable m_htPanesWithAdvSettings   = new Hashtable();
			/// <summary>
			/// Same shape as the advanced-settings set: pane type keys paired with null, read
			/// through ContainsKey.
			/// </summary>
			private static Hashtable m_htFinalPanesList         = new Hashtable();
			/// <summary>
			/// Not exposed by any property. Callers reach it only through GetXpathQuery, which
			/// casts each value to string.
			/// </summary>
			private static Hashtable m_htXPathQueries           = new Hashtable();

		#endregion

		#region Static property attributes

			/// <summary>
			/// Each property returns the live table itself, not a copy, so anything a caller adds
			/// or removes is seen by every later reader in the process.
			/// </summary>
			public static Hashtable PaneTitleMap		{get {return m_hsPaneTitles;}}
			public static Hashtable EditModePaneMap		{get {return m_htNodeNameToEditPaneId;}}
			public static Hashtable MinInputReqPaneList	{get {return m_htPanesWithInitDisabledNext ;}}
			public static Hashtable AdvSettingsPaneList {get {return m_htPanesWithAdvSettings;}}
			public static Hashtable FinalPanesList      {get {return m_htFinalPanesList;}}

		#endregion

		#region Enums

			/// <summary>
			/// Explicit values split the members into four numbered groups. The implicit members
			/// count up by one from each group's start: 1–6 for auth info, 10–13 for tasks, 21–27
			/// for screens and 31–35 for the rest.
			/// </summary>
			public enum XPathQueryType
			{
				/// <summary>
				/// Group starts at 1, so xqt_trm_auth_info is 2 and xqt_wndweb_auth_info is 6.
				/// </summary>
				xqt_mf_auth_info = 1,
				xqt_trm_auth_info,
				xqt_od_auth_info,
				xqt_od_web_auth_info,
				xqt_hllapi_auth_info,
				xqt_wndweb_auth_info,
				/// <summary>
				/// Restarts at 10, so xqt_has_changepw_task is 11, xqt_has_logoff_task is 12 and
				/// xqt_has_automation_task is 13.
				/// </summary>
				xqt_has_login_task = 10,
				xqt_has_changepw_task,
				xqt_has_logoff_task,
				xqt_has_automation_task,
				/// <summary>
				/// Restarts at 21. Adding a member inside this group shifts the values of every
				/// member after it, for example xqt_java_screens, which is 27 now.
				/// </summary>
				xqt_wndweb_screens = 21,
				xqt_odwndweb_screens,
				xqt_hllapi_screens,
				xqt_trm_screens,
				xqt_mf_screens,
				xqt_screens_parent,
				xqt_java_screens,
				/// <summary>
				/// Restarts at 31, so xqt_ses_info_items is 35.
				/// </summary>
				xqt_hll_dll_path = 31,
				xqt_hll_app_type,
				xqt_site_sigs,
				xqt_app_id,
				xqt_ses_info_items
			}

		#endregion
	
		#region Static method definitions

			/// <summary>
			/// Plain lookup with no fallback. Every declared member has a query added in
			/// InitXpathQueries; an integer cast to this enum that matches no member finds no
			/// entry.
			/// </summary>
			public static string GetXpathQuery(WizardUtils.XPathQueryType key)
			{
				// The Hashtable indexer returns null for an absent key, and casting null to string
				// stays null, so a missing query comes back as null rather than throwing.
				return (string)m_htXPathQueries[key];
			}

		#endregion

		#region Common initialization logic

		/// <summary>
		/// Runs once, before the first access to any static member. The Init methods do not read
		/// each other's tables, so their order does not matter. An exception thrown here, such as a
		/// duplicate key passed to Add, surfaces as TypeInitializationException and leaves the
		/// whole class unusable for the rest of the process.
		/// </summary>
		static WizardUtils()
		{
			// Titles are fetched through the resource provider only here, so each stored title is
			// whatever GetString returned at type initialization and is not fetched again later.
			InitPaneTitles();
			InitEditModePaneMap();
			InitMinInputPaneList();
			InitPanesWithAdvSettings();
			InitFinalPanesList();
			InitXpathQueries();
		}

		/// <summary>
		/// Several pane types deliberately share one resource key. For example, the mainframe,
		/// terminal and od logon screen panes all map to "AS_RES_IdentifyScreenForLogon". Giving
		/// one of them its own text needs a new resource key, not a change to the shared one.
		/// </summary>
		private static void InitPaneTitles()
		{
			// ASResourceProvider.GetInstance() is called once per title; each string is then
			// stored under its pane type.
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_start]                  = ASResourceProvider.GetInstance().GetString("AS_RES_AccessProfileGenerator");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_application_name]       = ASResourceProvider.GetInstance().GetString("AS_RES_SelectApplicationType");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_screens]                = ASResourceProvider.GetInstance().GetString("AS_RES_SelectTaskToAutomate");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_wnd_login_screen]       = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyScreenAndFieldsForLogon");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_authentication_service] = ASResourceProvider.GetInstance().GetString("AS_RES_SelectOrCreateAuthenticationService");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_validation]             = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifySuccessfulLogon");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_wnd_chpwd_screen]       = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyScreenAndFieldsForChangePassword");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_wnd_chpwd_validation]   = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifySuccessfulChangePassword");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_wnd_multi_logon_screens] = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyScreensAndFieldsForLogon");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_wnd_multi_chpwd_screens] = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyScreensAndFieldsForChangePassword");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_common_logoff]          = ASResourceProvider.GetInstance().GetString("AS_RES_SelectALogoffMethod");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_common_graceful_logoff] = ASResourceProvider.GetInstance().GetString("AS_RES_SelectAGracefulLogoffOption");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_identify_logoff_screen] = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyScreenForLogoff");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_wnd_logoff_actions]     = ASResourceProvider.GetInstance().GetString("AS_RES_SpecifyActionsForLogoff");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_wnd_multi_logoff_screens] = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyScreenForLogoff");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_wnd_automation_screen]  = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyScreenForOtherTask");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_wnd_automation_actions] = ASResourceProvider.GetInstance().GetString("AS_RES_SpecifyActionsForOtherTask");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_wnd_multi_atmn_screens] = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyScreensAndFieldsForOtherTasks");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_identify_logoff_signature]   = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyApplicationSignature");
			// pt_mf_txt_out and pt_mf_match_text get the same title, so the user sees the same
			// heading on both steps of identifying the mainframe logon screen.
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_mf_txt_out]             = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyScreenForLogon");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_mf_match_text]          = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyScreenForLogon");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_mf_inj_items]           = ASResourceProvider.GetInstance().GetString("AS_RES_SpecifySequenceOfActionsForLogon");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_mf_success_text]       = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifySuccessfulLogon");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_mf_logoff_screen]		= ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyScreenForLogoff");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_mf_logoff_match_text]	= ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyScreenForLogoff");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_mf_logoff_actions]		= ASResourceProvider.GetInstance().GetString("AS_RES_SpecifyActionsForLogoff");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_mf_automation_screen]   = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyScreenForOtherTask");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_mf_automation_match_text] = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyScreenForOtherTask");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_mf_automation_actions]  = ASResourceProvider.GetInstance().GetString("AS_RES_SpecifyActionsForOtherTask");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_mf_chpwd_inj_items]     = ASResourceProvider.GetInstance().GetString("AS_RES_SpecifySequenceOfActionsForChangePassword");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_mf_chpwd_match_text]    = ASResourceProvider.GetInstance().GetString("AS_RES_SpecifyTextToIdentifyChangePasswordScreen");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_mf_chpwd_success_text]  = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifySuccessfulPasswordChange");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_mf_chpwd_txt_out]       = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyScreenForChangePassword");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_trm_txt_out]            = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyScreenForLogon");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_trm_inj_items]          = ASResourceProvider.GetInstance().GetString("AS_RES_SpecifyActionsForLogon");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_trm_success_txt]        = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifySuccessfulLogon");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_trm_chpwd_txt_out]      = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyScreenForChangePassword");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_trm_chpwd_inj_items]    = ASResourceProvider.GetInstance().GetString("AS_RES_SpecifyActionsForChangePassword");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_trm_chpwd_success_txt]  = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifySuccessfulChangePassword");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_od_screen]              = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyScreenForLogon");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_od_inj_items]           = ASResourceProvider.GetInstance().GetString("AS_RES_SpecifyActionsForLogon");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_od_web_logon_screen]    = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyScreenForLogon");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_od_web_logoff_screen]   = ASResourceProvider.GetInstance().GetString("AS_RES_SelectALogoffMethod");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_od_web_logoff_actions]  = ASResourceProvider.GetInstance().GetString("AS_RES_SpecifyActionsForLogoff");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_hll_info_screen]        = ASResourceProvider.GetInstance().GetString("AS_RES_ProvideHLLAPIInformation");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_java_wnd_screen]        = ASResourceProvider.GetInstance().GetString("AS_RES_IdentityScreenForLogon");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_java_wnd_login_screen]  = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyFieldsForLogon");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_java_wnd_multi_logon_screen]  = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyScreensAndFieldsForLogon");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_java_wnd_validation_screen]   = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifySuccessfulLogon");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_java_wnd_authsvc_screen]      = ASResourceProvider.GetInstance().GetString("AS_RES_SelectOrCreateAuthenticationService");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_java_web_screen]        = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyWebPageForLogon");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_java_web_login_screen]  = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyFieldsForLogon");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_java_web_multi_logon_screen]  = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifyScreensAndFieldsForLogon");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_java_web_validation_screen]   = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifySuccessfulLogon");
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_java_web_authsvc_screen]      = ASResourceProvider.GetInstance().GetString("AS_RES_SelectOrCreateAuthenticationService");
			// The transition pane reuses the start pane's title.
			m_hsPaneTitles[BasePaneSupport.PaneTypes.pt_transition]				= ASResourceProvider.GetInstance().GetString("AS_RES_AccessProfileGenerator");
		}

		/// <summary>
		/// Uses Add, so listing the same node name twice throws during type initialization.
		/// </summary>
		private static void InitEditModePaneMap()
		{
			// The generic windows and web screen nodes open the multi-screen panes, while the
			// mainframe, terminal, od and hllapi nodes open that kind's single-screen pane.
			m_htNodeNameToEditPaneId.Add("login_screen",        BasePaneSupport.PaneTypes.pt_wnd_multi_logon_screens);
			m_htNodeNameToEditPaneId.Add("change_pwd_screen",   BasePaneSupport.PaneTypes.pt_wnd_multi_chpwd_screens);
			m_htNodeNameToEditPaneId.Add("automation_screen",   BasePaneSupport.PaneTypes.pt_wnd_multi_atmn_screens);
			m_htNodeNameToEditPaneId.Add("logoff_screen",       BasePaneSupport.PaneTypes.pt_wnd_multi_logoff_screens);
			m_htNodeNameToEditPaneId.Add("mf_login_screen",     BasePaneSupport.PaneTypes.pt_mf_txt_out);
			m_htNodeNameToEditPaneId.Add("mf_change_pwd_screen", BasePaneSupport.PaneTypes.pt_mf_chpwd_txt_out);
			m_htNodeNameToEditPaneId.Add("mf_automation_screen", BasePaneSupport.PaneTypes.pt_mf_automation_screen);
			m_htNodeNameToEditPaneId.Add("mf_logoff_screen",     BasePaneSupport.PaneTypes.pt_mf_logoff_screen);
			m_htNodeNameToEditPaneId.Add("trm_login_screen",    BasePaneSupport.PaneTypes.pt_trm_txt_out);
			m_htNodeNameToEditPaneId.Add("trm_change_pwd_screen", BasePaneSupport.PaneTypes.pt_trm_chpwd_txt_out);
			m_htNodeNameToEditPaneId.Add("od_login_screen",     BasePaneSupport.PaneTypes.pt_od_screen);
			m_htNodeNameToEditPaneId.Add("od_web_login_screen", BasePaneSupport.PaneTypes.pt_od_web_logon_screen);
			m_htNodeNameToEditPaneId.Add("od_logoff_screen",    BasePaneSupport.PaneTypes.pt_od_web_logoff_screen);
			// The hllapi login node is edited on the hllapi information pane rather than on a
			// screen-identification pane.
			m_htNodeNameToEditPaneId.Add("hllapi_login_screen", BasePaneSupport.PaneTypes.pt_hll_info_screen);
		}
		
		/// <summary>
		/// Pane types in this set start with Next disabled, going by the field name. Add throws on
		/// a repeated pane type.
		/// </summary>
		private static void InitMinInputPaneList()
		{
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_wnd_login_screen, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_wnd_chpwd_screen, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_wnd_automation_screen, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_wnd_automation_actions, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_identify_logoff_screen, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_wnd_logoff_actions, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_wnd_multi_logoff_screens, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_identify_logoff_signature, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_mf_txt_out, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_mf_match_text, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_mf_chpwd_txt_out, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_mf_chpwd_match_text, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_mf_chpwd_success_text, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_mf_logoff_screen, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_mf_logoff_match_text, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_mf_logoff_actions, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_mf_automation_screen, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_mf_automation_actions, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_trm_txt_out, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_trm_chpwd_txt_out, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_trm_chpwd_success_txt, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_od_screen, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_od_web_logon_screen, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_od_web_logoff_actions, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_hll_info_screen, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_java_wnd_screen, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_java_web_screen, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_java_wnd_login_screen, "");
			m_htPanesWithInitDisabledNext.Add(BasePaneSupport.PaneTypes.pt_java_web_login_screen, "");
		}

		/// <summary>
		/// Membership-only set filled with Add; a pane type can appear here and in the
		/// Next-disabled set, as pt_wnd_login_screen does.
		/// </summary>
		private static void InitPanesWithAdvSettings()
		{
			m_htPanesWithAdvSettings.Add(BasePaneSupport.PaneTypes.pt_wnd_login_screen, null);
			m_htPanesWithAdvSettings.Add(BasePaneSupport.PaneTypes.pt_wnd_chpwd_screen, null);
			m_htPanesWithAdvSettings.Add(BasePaneSupport.PaneTypes.pt_identify_logoff_screen, null);
			m_htPanesWithAdvSettings.Add(BasePaneSupport.PaneTypes.pt_wnd_automation_screen, null);
			m_htPanesWithAdvSettings.Add(BasePaneSupport.PaneTypes.pt_trm_txt_out, null);
			m_htPanesWithAdvSettings.Add(BasePaneSupport.PaneTypes.pt_trm_chpwd_txt_out, null);
			m_htPanesWithAdvSettings.Add(BasePaneSupport.PaneTypes.pt_mf_logoff_screen, null);
			m_htPanesWithAdvSettings.Add(BasePaneSupport.PaneTypes.pt_mf_automation_screen, null);
			m_htPanesWithAdvSettings.Add(BasePaneSupport.PaneTypes.pt_mf_txt_out, null);
			m_htPanesWithAdvSettings.Add(BasePaneSupport.PaneTypes.pt_mf_chpwd_txt_out, null);
			m_htPanesWithAdvSettings.Add(BasePaneSupport.PaneTypes.pt_od_screen, null);
			m_htPanesWithAdvSettings.Add(BasePaneSupport.PaneTypes.pt_java_wnd_login_screen, null);
			m_htPanesWithAdvSettings.Add(BasePaneSupport.PaneTypes.pt_java_web_login_screen, null);
		}
		
		/// <summary>
		/// Membership-only set of panes that close a wizard path, covering authentication service,
		/// logoff, automation and the Java auth service panes. Add throws on a repeated pane type.
		/// </summary>
		private static void InitFinalPanesList()
		{
			m_htFinalPanesList.Add(BasePaneSupport.PaneTypes.pt_authentication_service, null);
			m_htFinalPanesList.Add(BasePaneSupport.PaneTypes.pt_wnd_multi_logoff_screens, null);
			m_htFinalPanesList.Add(BasePaneSupport.PaneTypes.pt_wnd_multi_atmn_screens, null);
			m_htFinalPanesList.Add(BasePaneSupport.PaneTypes.pt_mf_automation_actions, null);
			m_htFinalPanesList.Add(BasePaneSupport.PaneTypes.pt_mf_logoff_actions, null);
			m_htFinalPanesList.Add(BasePaneSupport.PaneTypes.pt_od_web_logoff_screen, null);
			m_htFinalPanesList.Add(BasePaneSupport.PaneTypes.pt_od_web_logoff_actions, null);
			m_htFinalPanesList.Add(BasePaneSupport.PaneTypes.pt_java_wnd_authsvc_screen, null);
			m_htFinalPanesList.Add(BasePaneSupport.PaneTypes.pt_java_web_authsvc_screen, null);
		}

		/// <summary>
		/// Every query starts with "./", so it is relative and only gives the intended nodes when
		/// evaluated with the template's root element as the context node.
		/// </summary>
		private static void InitXpathQueries()
		{
			// Shared prefix for all queries. It descends through
			// storage_template_id_value_pair/value, and a context with several such pairs can
			// match more than one value element.
			string screen_element_parent = "./storage_template_id_value_pair/value";
			// Parent of every screens collection. Each screen and task query below builds on this
			// path.
			string sso_parent_str = screen_element_parent + "/sso_support/simple_sso_support"; 
			// Reaches the hllapi session info item under each ses_info_item, so the two hllapi
			// queries can return one node per session item.
			string hll_dll_path_parent_str = screen_element_parent + "/site_info/sso_support_info/ses_info_items/ses_info_item/hll_ses_info_item";
			// The union is sorted in document order and [last()] keeps only its final node, so
			// auth_info comes from whichever login screen or refresh-auth node appears last. For
			// example, with a mf_login_screen followed later by
			// mf_change_pwd_screen/mf_refresh_auth_info, the refresh node's auth_info is chosen.
			m_htXPathQueries.Add(XPathQueryType.xqt_mf_auth_info,      
				"(" +sso_parent_str + "/mf_screens/mf_screen/mf_login_screen | " + sso_parent_str + "/mf_screens/mf_screen/mf_change_pwd_screen/mf_refresh_auth_info)[last()]/auth_info");
			m_htXPathQueries.Add(XPathQueryType.xqt_trm_auth_info,     
				"(" + sso_parent_str + "/trm_screens/trm_screen/child::trm_login_screen | " + sso_parent_str + "/trm_screens/trm_screen/child::trm_change_pwd_screen/trm_refresh_auth_info)[last()]/auth_info");
			// A single-branch union with [last()] still limits the result to the auth_info of the
			// last od_login_screen in document order.
			m_htXPathQueries.Add(XPathQueryType.xqt_od_auth_info,      
				"(" + sso_parent_str + "/od_wnd_screens/od_wnd_screen/child::od_login_screen)[last()]/auth_info");
			m_htXPathQueries.Add(XPathQueryType.xqt_od_web_auth_info,  
				"(" + sso_parent_str + "/od_web_screens/od_web_screen/child::od_login_screen)[last()]/auth_info");
			m_htXPathQueries.Add(XPathQueryType.xqt_hllapi_auth_info,  
				"(" + sso_parent_str + "/hllapi_screens/hllapi_screen/child::hllapi_login_screen)[last()]/auth_info");
			// child::* matches any screens collection under simple_sso_support, so windows, web
			// and Java templates share this query.
			m_htXPathQueries.Add(XPathQueryType.xqt_wndweb_auth_info,  
				"(" + sso_parent_str + "/child::*/screen/login_screen | " + sso_parent_str + "/child::*/screen/change_pwd_screen/refresh_login_info | " + sso_parent_str + "/child::*/java_screen/java_login_screen)[last()]/auth_info");

			// Tasks 
			m_htXPathQueries.Add(XPathQueryType.xqt_has_login_task,    
				"(" + sso_parent_str + "/child::*/screen/login_screen | " +
				sso_parent_str + "/child::*/mf_screen/mf_login_screen | " +
				sso_parent_str + "/child::*/trm_screen/trm_login_screen | " +
				sso_parent_str + "/child::*/od_wnd_screen/od_login_screen | " +
				sso_parent_str + "/child::*/od_web_screen/od_login_screen | " +
				sso_parent_str + "/child::*/hllapi_screen/hllapi_login_screen | " +
				sso_parent_str + "/child::*/java_screen/java_login_screen)");
			// Only windows/web, mainframe and terminal screens are searched, so a change-password
			// node under od, hllapi or Java screens is not matched.
			m_htXPathQueries.Add(XPathQueryType.xqt_has_changepw_task, 
                "(" + sso_parent_str + "/child::*/screen/change_pwd_screen | " +
				sso_parent_str + "/child::*/mf_screen/mf_change_pwd_screen | " +
				sso_parent_str + "/child::*/trm_screen/trm_change_pwd_screen)");
			// Only windows/web and mainframe screens are searched for automation nodes.
			m_htXPathQueries.Add(XPathQueryType.xqt_has_automation_task,
                "(" + sso_parent_str + "/child::*/screen/automation_screen | " +
				sso_parent_str + "/child::*/mf_screen/mf_automation_screen)");
			// Covers windows/web, mainframe and both od logoff nodes. It uses child::* for the
			// collection, so the od_wnd and od_web screens are matched by their screen element
			// name alone.
			m_htXPathQueries.Add(XPathQueryType.xqt_has_logoff_task, 
                "(" + sso_parent_str + "/child::*/screen/logoff_screen | " +
				sso_parent_str + "/child::*/mf_screen/mf_logoff_screen | " +
				sso_parent_str + "/child::*/od_wnd_screen/od_logoff_screen | " +
				sso_parent_str + "/child::*/od_web_screen/od_logoff_screen)");

			// Screens
			m_htXPathQueries.Add(XPathQueryType.xqt_wndweb_screens,    
				"(" + sso_parent_str + "/child::wnd_screens | " + sso_parent_str + "/child::web_screens)");
            // Added out of enum order, which has no effect, because Hashtable lookup does not
            // depend on insertion order.
            m_htXPathQueries.Add(XPathQueryType.xqt_java_screens,       
                "(" + sso_parent_str + "/child::java_wnd_screens | " + sso_parent_str + "/child::java_web_screens)");
			m_htXPathQueries.Add(XPathQueryType.xqt_odwndweb_screens,    
				"(" + sso_parent_str + "/child::od_wnd_screens | " + sso_parent_str + "/child::od_web_screens)");
			m_htXPathQueries.Add(XPathQueryType.xqt_hllapi_screens,      
				sso_parent_str + "/child::hllapi_screens");
			m_htXPathQueries.Add(XPathQueryType.xqt_trm_screens,       
				sso_parent_str + "/child::trm_screens");
			m_htXPathQueries.Add(XPathQueryType.xqt_mf_screens,        
				sso_parent_str + "/child::mf_screens");
			// Selects simple_sso_support itself rather than a collection under it.
			m_htXPathQueries.Add(XPathQueryType.xqt_screens_parent,    
				sso_parent_str);

			// Misc
			m_htXPathQueries.Add(XPathQueryType.xqt_hll_dll_path,      
				hll_dll_path_parent_str + "/dll_rel_path");
			// Same node path as the DLL path query, ending at app_type instead of dll_rel_path.
			m_htXPathQueries.Add(XPathQueryType.xqt_hll_app_type,      
				hll_dll_path_parent_str + "/app_type");
			// Built on the value element directly, not on the sso_support path.
			m_htXPathQueries.Add(XPathQueryType.xqt_site_sigs,       
				screen_element_parent + "/site_signatures");
			// Also built on the value element, selecting application_id under site_info.
			m_htXPathQueries.Add(XPathQueryType.xqt_app_id,       
				screen_element_parent + "/site_info/application_id");
			// Selects the collection element. The two hllapi queries above go one level deeper,
			// into each item.
			m_htXPathQueries.Add(XPathQueryType.xqt_ses_info_items, 
				screen_element_parent + "/site_info/sso_support_info/ses_info_items");
		}
		#endregion

		#region Other static conversion help methods
		/// <summary>
		/// Pure mapping with no lookup tables involved. Each of the four task types shown maps to
		/// exactly one action type.
		/// </summary>
		public static WizardState.ScreenActionType TaskTypeToActionType(GalmeTia.TemplateSupport.TaskType tt)
		{
			switch(tt)
			{
				case GalmeTia.TemplateSupport.TaskType.logon:
				{
					return WizardState.ScreenActionType.sat_login;
				}
				case GalmeTia.TemplateSupport.TaskType.change_password:
				{
					return WizardState.ScreenActionType.sat_change_pwd;
				}
				case GalmeTia.TemplateSupport.TaskType.logoff:
				{
					return WizardState.ScreenActionType.sat_logoff;
				}
				case GalmeTia.TemplateSupport.TaskType.automation:
				{
					return WizardState.ScreenActionType.sat_other_tasks;
				}
				// Any other task type, including an integer cast that names no member, maps to
				// sat_none rather than throwing, so callers must handle sat_none.
				default:
				{
					return WizardState.ScreenActionType.sat_none;
				}
			}
		}

		#endregion
	}
}
