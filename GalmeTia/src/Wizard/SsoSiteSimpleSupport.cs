/*
 * Holds one application's single sign-on definition for the wizard and writes it to and reads it
 * from the store's XML text. ApplicationType picks one of six screen containers, and nested
 * hashtables index each container's screen lists by screen action. LoadFromXml sets the type and
 * common data first, then loads only the matching container. toXml and the gen*Xml methods build
 * the sso_site, application, logoff policy and authenticator XML as strings. The authenticator's
 * account data template id is derived from which field kinds the type's screens contain.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;
using LogUtils;
using XmlLoadUtils = GalmeTia.Wizard.XmlLoadUtils;

namespace GalmeTia.Wizard
{
	/// <summary>
	/// Several members share state: the ApplicationName setter rewrites id and applicationId,
	/// getAuthServiceId may call that setter, and reading AuthSvcAdtId may overwrite
	/// auth_svc_adt_id.
	/// </summary>
	public class SsoSiteSimpleSupport : IXmlizeable
	{
		#region fields
		/// <summary>
		/// XPath relative to the sso_site node; site signatures and site_info/application_id are
		/// read beneath it.
		/// </summary>
		private static string strBaseLoc = "./storage_template_id_value_pair/value";
		private static string strSimpSsoLoc = strBaseLoc + "/sso_support/simple_sso_support";
		/// <summary>
		/// Nothing in this class sets either timestamp to anything but empty: the constructor
		/// writes "", and DeepClone copies the source's value. Both are still written into every
		/// generated element.
		/// </summary>
		private string creation_timestamp = "";
		private string update_timestamp = "";

		/// <summary>
		/// Values are explicit, 1 through 10. A new instance starts as at_unknown, which has no
		/// entry in the screen maps.
		/// </summary>
		public enum ApplicationType
		{
			at_windows = 1,
			at_web = 2,
			at_terminal = 3,
			at_mainframe = 4,
			at_owner_drawn = 5,
			at_unknown = 6,
			at_owner_drawn_web = 7,
			at_hllapi = 8,
			at_java_wnd = 9,
			at_java_web = 10
		}

		/**
		 * All HashTables are maintained only for future.  Since for now All Applications A have 
		 * two Login Screens each, and two Change Password Screens each, these hashtables are only 
		 * necessary for directed lookups in the short term and ignored in the long term. They will
		 * be resurrected should only one secret screen per app emerge in future.
		 * 
		 */
		private Hashtable m_htAppTypeContainerMap = new Hashtable();
		/// <summary>
		/// Inner maps go from WizardState.ScreenActionType to a screen list. Windows and web share
		/// one map, both owner-drawn types share one, and both Java types share one.
		/// </summary>
		private Hashtable m_htWndWebScreenMap = new Hashtable();
		private Hashtable m_htTrmScreenMap = new Hashtable();
		private Hashtable m_htMfScreenMap = new Hashtable();
		private Hashtable m_htOdScreenMap = new Hashtable();
		private Hashtable m_htHllScreenMap = new Hashtable();
        private Hashtable m_htJavaScreenMap = new Hashtable();

		/// <summary>
		/// maintained for the purpose of storing-reading back
		/// </summary>
		private string id = "";
		private ArrayList siteSignatures = new ArrayList();

		/// <summary>
		/// Selects which container toXml writes, which LoadFromXml fills and which screens
		/// GetAuthSvcAdtIdFromScreens inspects.
		/// </summary>
		private ApplicationType appType = ApplicationType.at_unknown;
		private MFScreens mf_screen_cont = new MFScreens();
		private TrmScreens trm_screen_cont = new TrmScreens();
		private OdScreens od_screen_cont = new OdScreens();
		private HLLScreens hll_screen_cont = new HLLScreens();
		private WndWebScreenCont wnd_web_screen_cont = new WndWebScreenCont();
        private JavaScreenCont java_screen_cont = new JavaScreenCont();

		private string applicationName = "";
		private string applicationId = "";	 // {new}
		/// <summary>
		/// stores only the last used authInfo.
		/// </summary>
		private AuthInfo lastUsedAuthInfo = new AuthInfo();
		#endregion

		public SsoSiteSimpleSupport()
			: base()
		{
			update_timestamp = creation_timestamp = "";

			// Outer map first, then the inner maps it points to. Terminal has only login and
			// change-password entries, and HLL and Java have only login, so other actions find no
			// list for those types.
			m_htAppTypeContainerMap.Add(ApplicationType.at_windows, m_htWndWebScreenMap);
			m_htAppTypeContainerMap.Add(ApplicationType.at_web, m_htWndWebScreenMap);
			m_htAppTypeContainerMap.Add(ApplicationType.at_terminal, m_htTrmScreenMap);
			m_htAppTypeContainerMap.Add(ApplicationType.at_mainframe, m_htMfScreenMap);
			m_htAppTypeContainerMap.Add(ApplicationType.at_owner_drawn, m_htOdScreenMap);
			m_htAppTypeContainerMap.Add(ApplicationType.at_owner_drawn_web, m_htOdScreenMap);
			m_htAppTypeContainerMap.Add(ApplicationType.at_hllapi, m_htHllScreenMap);
            m_htAppTypeContainerMap.Add(ApplicationType.at_java_wnd, m_htJavaScreenMap);
            m_htAppTypeContainerMap.Add(ApplicationType.at_java_web, m_htJavaScreenMap);

			// The maps store the list objects returned at this moment. If a container is later
			// replaced, the maps still point at the old container's lists.
			m_htWndWebScreenMap.Add(WizardState.ScreenActionType.sat_login, wnd_web_screen_cont.LoginScreens);
			m_htWndWebScreenMap.Add(WizardState.ScreenActionType.sat_logoff, wnd_web_screen_cont.LogoffScreens);
			m_htWndWebScreenMap.Add(WizardState.ScreenActionType.sat_change_pwd, wnd_web_screen_cont.ChangePwdScreens);
			m_htWndWebScreenMap.Add(WizardState.ScreenActionType.sat_other_tasks, wnd_web_screen_cont.AutomationScreens);

			m_htTrmScreenMap.Add(WizardState.ScreenActionType.sat_login, TerminalScreens.TrmLoginScreens);
			m_htTrmScreenMap.Add(WizardState.ScreenActionType.sat_change_pwd, TerminalScreens.TrmChangePwdScreens);

			m_htMfScreenMap.Add(WizardState.ScreenActionType.sat_login, MainFrameScreens.MfLoginScreens);
			m_htMfScreenMap.Add(WizardState.ScreenActionType.sat_logoff, MainFrameScreens.MFLogoffScreens);
			m_htMfScreenMap.Add(WizardState.ScreenActionType.sat_change_pwd, MainFrameScreens.MfChangePwdScreens);
			m_htMfScreenMap.Add(WizardState.ScreenActionType.sat_other_tasks, MainFrameScreens.MFAutomationScreens);

			m_htOdScreenMap.Add(WizardState.ScreenActionType.sat_login, OwnerDrawnScreens.ODLoginScreens);
			m_htOdScreenMap.Add(WizardState.ScreenActionType.sat_logoff, OwnerDrawnScreens.ODLogoffScreens);

			m_htHllScreenMap.Add(WizardState.ScreenActionType.sat_login, HllApiScreens.HLLLoginScreens);

			m_htJavaScreenMap.Add(WizardState.ScreenActionType.sat_login, java_screen_cont.LoginScreens);
		}
		/// <summary>
		/// Replacing a container through this setter, or the other container setters, leaves the
		/// screen maps on the earlier container's lists. DeepClone rebuilds the maps after it
		/// assigns cloned containers.
		/// </summary>
		public TrmScreens TerminalScreens
		{
			get
			{
				return trm_screen_cont;
			} //get
			set
			{
				trm_screen_cont = value;
			} //set
		} //TerminalScreens

		public MFScreens MainFrameScreens
		{
			get
			{
				return mf_screen_cont;
			} //get
			set
			{
				mf_screen_cont = value;
			} //set
		} //MainFrameScreens

		public HLLScreens HllApiScreens
		{
			get
			{
				return hll_screen_cont;
			}
			set
			{
				hll_screen_cont = value;
			}
		}

		public WndWebScreenCont WndWebScreens
		{
			get
			{
				return wnd_web_screen_cont;
			} //get
			set
			{
				wnd_web_screen_cont = value;
			} //set
		} //WndWebScreens

        public JavaScreenCont JavaScreens
        {
            get
            {
                return java_screen_cont;
            }
            set
            {
                java_screen_cont = value;
            }
        }

		public string CreationTimestamp
		{
			get
			{
				return creation_timestamp;
			}
		}

		/// <summary>
		/// Read-only here. It is set by the ApplicationName setter and by LoadCommonInfo.
		/// </summary>
		public string Id
		{
			get
			{
				return id;
			}
		}

		public ArrayList SiteSignatures
		{
			get
			{
				return siteSignatures;
			}
			set
			{
				siteSignatures = value;
			}
		}

		public ApplicationType AppType
		{
			get
			{
				return appType;
			}
			set
			{
				appType = value;
			}
		}

		public OdScreens OwnerDrawnScreens
		{
			get
			{
				return od_screen_cont;
			} //get
			set
			{
				od_screen_cont = value;
			} //set
		} //OwnerDrawnScreens

		public string ApplicationName
		{
			get
			{
				return applicationName;
			}
			set
			{
				applicationName = value;
				// "profile_" is 8 characters, so Substring(8) removes it. A null value throws at
				// StartsWith.
				string kernel = applicationName.StartsWith("profile_") ? //False => command has been sent manually to store a sso profile
					applicationName.Substring(8) : applicationName;

				// Example: "profile_Mail" and "Mail" both give the kernel "Mail", so id becomes
				// "profile_Mail" and applicationId becomes "app_Mail". Both are then replaced by
				// what GetUnloadedId returns for the "application" and "sso_site" kinds.
				id = "profile_" + kernel;
				applicationId = "app_" + kernel;
				applicationId = BaseTemplateForm.GetInstance().GetUnloadedId("application", applicationId, "");
				id = BaseTemplateForm.GetInstance().GetUnloadedId("sso_site", id, "");
			}
		}

		public string ApplicationId
		{
			get
			{
				return applicationId;
			}
			set
			{
				applicationId = value;
			}
		}

		/// <summary>
		/// To avoid stray collision issues, not used anywhere as of now.
		/// </summary>
		public void SetAppName(string appName, bool setDependentProperties)
		{
			// With true, the name goes through the property, so id and applicationId are derived
			// again. With false, only the name field changes.
			if (setDependentProperties)
			{
				ApplicationName = appName;
				return;
			}

			applicationName = appName;
			return;
		}

		/// <summary>
		/// Note: the only way to get authid is from authInfo
		/// </summary>
		public AuthInfo LastUsedAuthInfo
		{
			get
			{
				return lastUsedAuthInfo;
			} //get
			set
			{
				lastUsedAuthInfo = value;
			} //set
		} //LastUsedAuthInfo

		/// <summary>
		/// LoadCommonInfo resets this to false, and DeepClone copies it.
		/// </summary>
		private bool createNewAuthService;
		
		public bool CreateNewAuthService
		{
			get
			{
				return createNewAuthService;
			}
			set
			{
				createNewAuthService = value;
			}
		}
		/// <summary>
		/// Every read recomputes the id from the current screens and may overwrite the value that
		/// was loaded from XML.
		/// </summary>
		public string AuthSvcAdtId
		{
			get
			{
				return GetAuthSvcAdtIdFromScreens();
			}
		}

		public ArrayList GetScreensByAppTypeAndAction(SsoSiteSimpleSupport.ApplicationType appType, WizardState.ScreenActionType actType)
		{
			ArrayList scrCont = new ArrayList();

			try
			{
				// Both keys are enum values boxed as objects. When the action has no entry in the
				// type's map, for example sat_logoff for a terminal, the indexer yields null and
				// null is returned instead of the empty list.
				Hashtable htAppCont = (Hashtable)m_htAppTypeContainerMap[appType];
				//WndOrWeb app uses hashtables - that's what the comments are in the hashtable names

				scrCont = (ArrayList)((Hashtable)htAppCont)[actType];
			} //try
			catch (ArgumentNullException e)
			{
			} //catch

			return scrCont;
		} //GetScreensByAppTypeAndAction


		public ArrayList GetAllScreens(SsoSiteSimpleSupport.ApplicationType appType)
		{
			ArrayList scrCont = new ArrayList();

			// Joins the lists of every action for the type into one new list, in the map's
			// enumeration order. Because windows and web share a map, both types return the same
			// screens.
			Hashtable htAppCont = (Hashtable)m_htAppTypeContainerMap[appType];
			//WndOrWeb app uses hashtables - that's what the comments are in the hashtable names

			foreach (ArrayList arrScrCont in htAppCont.Values)
			{
				scrCont.AddRange(arrScrCont);
			} //foreach

			return scrCont;
		} //GetAllScreens


		public SsoSiteSimpleSupport DeepClone()
		{
			// The constructor here builds maps that point at the clone's initial containers. Those
			// containers are replaced below, so the maps are rebuilt at the end.
			SsoSiteSimpleSupport clonedObj = new SsoSiteSimpleSupport();

			// Assigning fields directly avoids the ApplicationName setter, which would run
			// GetUnloadedId and could change the ids.
			clonedObj.id = String.Copy(id);
			clonedObj.appType = appType;

			clonedObj.creation_timestamp = String.Copy(creation_timestamp);
			clonedObj.update_timestamp = String.Copy(update_timestamp);
			clonedObj.applicationName = String.Copy(applicationName);
			clonedObj.ApplicationId = String.Copy(ApplicationId);

			// A null AuthInfo stays null instead of being cloned.
			clonedObj.lastUsedAuthInfo = lastUsedAuthInfo == null ? null : this.lastUsedAuthInfo.DeepClone();
			clonedObj.CreateNewAuthService = CreateNewAuthService;

			//need to clone the siteSig array; not just to make a quick df it's needed
			//it's important for storing the temprorary profiles for schedule data screens
			clonedObj.siteSignatures = new ArrayList();

			// Each element is cast to string, so a non-string signature would throw
			// InvalidCastException.
			foreach (string strSiteSig in siteSignatures)
			{
				clonedObj.siteSignatures.Add(String.Copy(strSiteSig));
			} //foreach

			clonedObj.WndWebScreens = WndWebScreens.DeepClone();
			clonedObj.OwnerDrawnScreens = OwnerDrawnScreens.DeepClone();
			clonedObj.HllApiScreens = HllApiScreens.DeepClone();
			clonedObj.mf_screen_cont = mf_screen_cont.DeepClone();
			clonedObj.trm_screen_cont = trm_screen_cont.DeepClone();
            clonedObj.JavaScreens = JavaScreens.DeepClone();


			// New maps are built against the cloned containers so that the clone's lookups never
			// reach the source's lists.
			clonedObj.m_htAppTypeContainerMap = new Hashtable();
			clonedObj.m_htWndWebScreenMap = new Hashtable();
			clonedObj.m_htTrmScreenMap = new Hashtable();
			clonedObj.m_htMfScreenMap = new Hashtable();
			clonedObj.m_htOdScreenMap = new Hashtable();
			clonedObj.m_htHllScreenMap = new Hashtable();
            clonedObj.m_htJavaScreenMap = new Hashtable();


			clonedObj.m_htWndWebScreenMap.Add(WizardState.ScreenActionType.sat_login, clonedObj.wnd_web_screen_cont.LoginScreens);
			clonedObj.m_htWndWebScreenMap.Add(WizardState.ScreenActionType.sat_logoff, clonedObj.wnd_web_screen_cont.LogoffScreens);
			clonedObj.m_htWndWebScreenMap.Add(WizardState.ScreenActionType.sat_change_pwd, clonedObj.wnd_web_screen_cont.ChangePwdScreens);
			clonedObj.m_htWndWebScreenMap.Add(WizardState.ScreenActionType.sat_other_tasks, clonedObj.wnd_web_screen_cont.AutomationScreens);

			clonedObj.m_htTrmScreenMap.Add(WizardState.ScreenActionType.sat_login, clonedObj.TerminalScreens.TrmLoginScreens);
			clonedObj.m_htTrmScreenMap.Add(WizardState.ScreenActionType.sat_change_pwd, clonedObj.TerminalScreens.TrmChangePwdScreens);

			clonedObj.m_htMfScreenMap.Add(WizardState.ScreenActionType.sat_login, clonedObj.MainFrameScreens.MfLoginScreens);
			clonedObj.m_htMfScreenMap.Add(WizardState.ScreenActionType.sat_logoff, clonedObj.MainFrameScreens.MFLogoffScreens);
			clonedObj.m_htMfScreenMap.Add(WizardState.ScreenActionType.sat_change_pwd, clonedObj.MainFrameScreens.MfChangePwdScreens);
			clonedObj.m_htMfScreenMap.Add(WizardState.ScreenActionType.sat_other_tasks, clonedObj.MainFrameScreens.MFAutomationScreens);

			clonedObj.m_htOdScreenMap.Add(WizardState.ScreenActionType.sat_login, clonedObj.OwnerDrawnScreens.ODLoginScreens);
			clonedObj.m_htOdScreenMap.Add(WizardState.ScreenActionType.sat_logoff, clonedObj.OwnerDrawnScreens.ODLogoffScreens);			

			clonedObj.m_htHllScreenMap.Add(WizardState.ScreenActionType.sat_login, clonedObj.HllApiScreens.HLLLoginScreens);

			clonedObj.m_htJavaScreenMap.Add(WizardState.ScreenActionType.sat_login, clonedObj.JavaScreens.LoginScreens);

			clonedObj.m_htAppTypeContainerMap.Add(ApplicationType.at_windows, clonedObj.m_htWndWebScreenMap);
			clonedObj.m_htAppTypeContainerMap.Add(ApplicationType.at_web, clonedObj.m_htWndWebScreenMap);
			clonedObj.m_htAppTypeContainerMap.Add(ApplicationType.at_terminal, clonedObj.m_htTrmScreenMap);
			clonedObj.m_htAppTypeContainerMap.Add(ApplicationType.at_mainframe, clonedObj.m_htMfScreenMap);
			clonedObj.m_htAppTypeContainerMap.Add(ApplicationType.at_owner_drawn, clonedObj.m_htOdScreenMap);
			clonedObj.m_htAppTypeContainerMap.Add(ApplicationType.at_owner_drawn_web, clonedObj.m_htOdScreenMap);
			clonedObj.m_htAppTypeContainerMap.Add(ApplicationType.at_hllapi, clonedObj.m_htHllScreenMap);
            clonedObj.m_htAppTypeContainerMap.Add(ApplicationType.at_java_wnd, clonedObj.m_htJavaScreenMap);
            clonedObj.m_htAppTypeContainerMap.Add(ApplicationType.at_java_web, clonedObj.m_htJavaScreenMap);

			return clonedObj;
		} //DeepClone

		public string toXml()
		{
			string strToRet = "";
			string attr_strBegin = "<meta><as_meta><sso_wizard_info><is_wizard_gen>1</is_wizard_gen></sso_wizard_info></as_meta></meta>";
			// The sso_site element wraps storage_template_id_value_pair, which holds the
			// normalized Id, the fixed meta block and an open value element. That element is
			// closed in attr_strEnd.
			string attr_strSsoSite = "<sso_site creation_timestamp=\"" + creation_timestamp + "\" entity_id=\"scp-id-current-ims-017b02c7-7f23-4ca6-878c-16f8082208d8\" entity_type=\"scp_ims\" is_deleted=\"0\" update_timestamp=\"" + update_timestamp + "\" _origin=\"a_s\">";
            attr_strSsoSite = attr_strSsoSite + "<storage_template_id_value_pair><id>" + DataUtils.Normalize(Id) +  "</id>" + attr_strBegin + "<value>";

			string strSS, begStr, endStr;
            strSS = "<sso_support><simple_sso_support>";
			begStr = "";
			endStr = "";

			// The wrapper tags are chosen only for windows, web and the two Java types. The other
			// types write their container's XML without a wrapper.
			if (IsAppTypeWnd())
			{
				begStr = "<wnd_screens>";
				endStr = "</wnd_screens>";
			} //if
			else if (IsAppTypeWeb())
			{
				begStr = "<web_screens>";
				endStr = "</web_screens>";
			} //else if
			else if (IsAppTypeJavaWnd())
			{
				begStr = "<java_wnd_screens>";
				endStr = "</java_wnd_screens>";
			} //else if
			else if (IsAppTypeJavaWeb())
			{
				begStr = "<java_web_screens>";
				endStr = "</java_web_screens>";
			} //else if

			// Each type writes only its own container. Unknown types get an empty
			// simple_sso_support element plus a log entry.
			if (IsAppTypeWndWeb())
			{
                strSS = strSS + begStr;
                strSS = strSS + WndWebScreens.toXml();
                strSS = strSS + endStr;
			} //if	
            else if (IsAppTypeOD() || IsAppTypeWebOD())
            {
                strSS = strSS + OwnerDrawnScreens.toXml();
            } //else if
			else if (IsAppTypeMf())
            {
                strSS = strSS + MainFrameScreens.toXml();
            } //else if
			else if (IsAppTypeTty())
			{
                strSS = strSS + TerminalScreens.toXml();
			} //else if
			else if (IsAppTypeHllapi())
			{
                strSS = strSS + HllApiScreens.toXml();
			} //else if
			else if (IsAppTypeJavaWnd() || IsAppTypeJavaWeb())
			{
			    strSS = strSS + begStr;
			    strSS = strSS + JavaScreens.toXml();
			    strSS = strSS + endStr;
			} //else if
			else
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Unknown app type encountered");
			} //else

			strSS = strSS + "</simple_sso_support></sso_support>";

			// Signatures are written in list order. An empty list still yields an empty
			// site_signatures element.
			string siteSigStr = "<site_signatures>";
			foreach (string ss in siteSignatures)
			{
				siteSigStr = siteSigStr + "<site_signature>" + DataUtils.Normalize(ss) + "</site_signature>";
			} //foreach

			siteSigStr = siteSigStr + "</site_signatures>";

			// application_id and the optional session info are placed after the screens and
			// signatures, inside site_info.
			string attr_strEnd = "<site_info><application_id>" + DataUtils.Normalize(ApplicationId) + "</application_id>"
						+ GetOptionalSSOSupportInfoText() +"</site_info></value></storage_template_id_value_pair></sso_site>";

			strToRet = strToRet + attr_strSsoSite + strSS + siteSigStr + attr_strEnd;

			return strToRet;
		} //toXml

		public void LoadFromXml(XmlNode xnSsoSite)
		{
			// A null node leaves the object unchanged.
			if (xnSsoSite == null)
			{
				return;
			}

			// Must run first: it sets appType, which chooses the branch below. If the type is
			// unknown, no container is loaded.
			LoadCommonInfo(xnSsoSite);

			if (IsAppTypeWndWeb())
			{
				LoadWndWebScreenInfo(xnSsoSite);
			} //if
            else if (IsAppTypeOD() || IsAppTypeWebOD())
            {
                LoadODScreenInfo(xnSsoSite);
            } //else if
			else if (IsAppTypeHllapi())
			{
				LoadHllScreenInfo(xnSsoSite);
			} //else if
			else if (IsAppTypeMf())
			{
				LoadMfScreenInfo(xnSsoSite);
			} //else if
			else if (IsAppTypeTty())
			{
				LoadTrmScreenInfo(xnSsoSite);
			} //else if
            else if (IsAppTypeJavaWnd() || IsAppTypeJavaWeb())
            {
                LoadJavaScreenInfo(xnSsoSite);
            } //else if
		} //LoadFromXml

		private void LoadCommonInfo(XmlNode xnSsoSite)
		{
			id = XmlLoadUtils.GetTextFromNode(xnSsoSite, "./storage_template_id_value_pair/id");
			appType = XmlLoadUtils.GetApplicationType(xnSsoSite);
			// GetAuthInfo must run before LoadAuthSvcAdtId, because the lookup uses
			// lastUsedAuthInfo.Direct_auth_id.
			lastUsedAuthInfo = XmlLoadUtils.GetAuthInfo(xnSsoSite, appType);
			LoadAuthSvcAdtId(xnSsoSite);
			
			// Loaded profiles start with this flag cleared, whatever it held before.
			CreateNewAuthService = false;

			//Get site signatures
			XmlNode xnSiteSigConts = xnSsoSite.SelectSingleNode(strBaseLoc + "/site_signatures");

			// The existing signatures are cleared only when a site_signatures node is present.
			// Without the node, the earlier list is kept.
			if (xnSiteSigConts != null)
			{
				siteSignatures.Clear();

				XmlNodeList xnSiteSigs = xnSiteSigConts.SelectNodes("./child::site_signature");

				foreach (XmlNode xnSiteSig in xnSiteSigs)
				{
					siteSignatures.Add(XmlLoadUtils.GetTextFromNode(xnSiteSig, "."));
				} //foreach
			} //if

			// Only the application id is read back here. applicationName is not set by loading.
			applicationId = XmlLoadUtils.GetTextFromNode(xnSsoSite, strBaseLoc + "/site_info/application_id");
		} //LoadCommonInfo

		private void LoadWndWebScreenInfo(XmlNode xnSsoSite)
		{
			XmlNode xnWndWebScreens = xnSsoSite.SelectSingleNode(WizardUtils.GetXpathQuery(WizardUtils.XPathQueryType.xqt_wndweb_screens));

			// The missing node is only logged. The null is still handed on to the container's
			// LoadFromXml.
			if (xnWndWebScreens == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "No Wnd/Web screen nodes found");
			} //if

			wnd_web_screen_cont.LoadFromXml(xnWndWebScreens);
		} //LoadWndWebScreenInfo

		private void LoadODScreenInfo(XmlNode xnSsoSite)
		{
			XmlNode xnODWndWebScreens = xnSsoSite.SelectSingleNode(WizardUtils.GetXpathQuery(WizardUtils.XPathQueryType.xqt_odwndweb_screens));

			if (xnODWndWebScreens == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "No OD screen nodes found");
			} //if

			od_screen_cont.LoadFromXml(xnODWndWebScreens);
		} //LoadODScreenInfo

		private void LoadHllScreenInfo(XmlNode xnSsoSite)
		{
			XmlNode xnHllScreens = xnSsoSite.SelectSingleNode(WizardUtils.GetXpathQuery(WizardUtils.XPathQueryType.xqt_hllapi_screens));
			
			if (xnHllScreens == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "No HLL screen nodes found");
			}

			hll_screen_cont.LoadFromXml(xnHllScreens);

			// The DLL path and HLL application type are read from the site as a whole, not from
			// the screen node. The local appType here is that text, not the field.
			hll_screen_cont.DLLName = XmlLoadUtils.GetTextFromNode(xnSsoSite, WizardUtils.GetXpathQuery(WizardUtils.XPathQueryType.xqt_hll_dll_path));

			string appType = XmlLoadUtils.GetTextFromNode(xnSsoSite, WizardUtils.GetXpathQuery(WizardUtils.XPathQueryType.xqt_hll_app_type));

			hll_screen_cont.AppType = HllApiScreens.GetAppTypeFromString(appType);
		} //LoadHllScreenInfo

		private void LoadTrmScreenInfo(XmlNode xnSsoSite)
		{
			XmlNode xnTrmScreens = xnSsoSite.SelectSingleNode(WizardUtils.GetXpathQuery(WizardUtils.XPathQueryType.xqt_trm_screens));

			if (xnTrmScreens == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "No Trm screen nodes found");
			}

			trm_screen_cont.LoadFromXml(xnTrmScreens);
		} //LoadTrmScreenInfo

        private void LoadJavaScreenInfo(XmlNode xnSsoSite)
        {
            XmlNode xnJavaScreens = xnSsoSite.SelectSingleNode(WizardUtils.GetXpathQuery(WizardUtils.XPathQueryType.xqt_java_screens));

            if (xnJavaScreens == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "No Java screen nodes found");
            }

            java_screen_cont.LoadFromXml(xnJavaScreens);
        } //LoadJavaScreenInfo

		private void LoadMfScreenInfo(XmlNode xnSsoSite)
		{
			XmlNode xnMfScreens = xnSsoSite.SelectSingleNode(WizardUtils.GetXpathQuery(WizardUtils.XPathQueryType.xqt_mf_screens));

			if (xnMfScreens == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "No MF screen nodes found");
			}
			
			mf_screen_cont.LoadFromXml(xnMfScreens);
		} //LoadMfScreenInfo

		private string auth_svc_adt_id = "";
		
		private void LoadAuthSvcAdtId(XmlNode xnSsoSite)
		{
			//It has been assumed that an authenticator will NOT have multiple adts.  If it has, this method might return any of them
			auth_svc_adt_id = XmlLoadUtils.GetTextFromNode(xnSsoSite, "./ancestor::all_data/authenticator[descendant::id[text()=" + 
	            ToXPathLiteral(lastUsedAuthInfo.Direct_auth_id.Trim()) + "]]/storage_template_id_value_pair/value/account_data_template_id");
		}

		/// <summary>
		/// XPath 1.0 literals have no escape character. A value without double quotes is wrapped in
		/// them, and otherwise one without single quotes is wrapped in those. If it has both, it is
		/// split with concat: a"b'c becomes concat("a", '"', "b'c").
		/// </summary>
		private static string ToXPathLiteral(string value)
		{
			if (value.IndexOf('"') < 0)
			{
				return "\"" + value + "\"";
			}

			if (value.IndexOf('\'') < 0)
			{
				return "'" + value + "'";
			}

			return "concat(\"" + value.Replace("\"", "\", '\"', \"") + "\")";
		} //ToXPathLiteral

		/// <summary>
		/// Query: acl is not checked.. 
		/// <br>
		/// -- User must have the rights to execute them </br>
		/// </summary>
		public string GetOptionalSSOSupportInfoText()
		{
			//Load-wnd-title 
			string strBeg = "<sso_support_info><ses_info_items>";
			string strEnd = "</ses_info_items></sso_support_info>";

			// At most one of the terminal, Java and HLL parts is non-empty for a given type. The
			// web part can add to the Java part: at_java_web yields the Java item followed by the
			// web item.
			StringBuilder toAppend = GetTrmSesInfoXml();	//keep it above GetWebSesInfoXml(); Terminal and Web are the most volatile ones.
			toAppend.Append(GetJavaSesInfoXml());
			toAppend.Append(GetHllSesInfoXml());
			toAppend.Append(GetWebSesInfoXml());

			// When no item applies, as for windows, an empty string is returned and no
			// sso_support_info element is written at all.
			if (toAppend.Length > 0)
			{
				// Capacity is set to the exact final length, so the builder never grows.
				StringBuilder strToRet = new StringBuilder(strBeg, strBeg.Length + toAppend.Length + strEnd.Length);
				strToRet.Append(toAppend);
				strToRet.Append(strEnd);

				return strToRet.ToString();
			} //if

			return "";
		} //GetOptionalSSOSupportInfoText		

		public StringBuilder GetTrmSesInfoXml()
		{
			StringBuilder str = new StringBuilder("");
			if (IsAppTypeMf())
			{
				str.Append("<ses_info_item><trm_ses_info_item><trm_wnd_signature>");
				// For mainframes, the text output window signature is used, or the top-level
				// window signature when the first is empty.
				str.Append(DataUtils.Normalize((MainFrameScreens.TxtOutWndSig == "") ? MainFrameScreens.TopLevelWndSig : MainFrameScreens.TxtOutWndSig));
				str.Append("</trm_wnd_signature></trm_ses_info_item></ses_info_item>");
			} //if
			else if (IsAppTypeTty())
			{
				str.Append("<ses_info_item><trm_ses_info_item><trm_wnd_signature>");
				str.Append(DataUtils.Normalize(TerminalScreens.TopLevelWndSig));
				str.Append("</trm_wnd_signature></trm_ses_info_item></ses_info_item>");
			} //else if

			return str;
		} //GetTrmSesInfoXml

        public StringBuilder GetJavaSesInfoXml()
        {
            if (IsAppTypeJavaWnd())
            {
                return new StringBuilder("<ses_info_item><java_ses_info_item></java_ses_info_item></ses_info_item>");
            } //if
            else if (IsAppTypeJavaWeb())
            {
                return new StringBuilder("<ses_info_item><java_ses_info_item><apply_jvm_processfinder_heuristic>1</apply_jvm_processfinder_heuristic></java_ses_info_item></ses_info_item>");
            } //else if
            return new StringBuilder("");

        } //GetJavaSesInfoXml

		public StringBuilder GetWebSesInfoXml()
		{
			// Web, owner-drawn web and Java web all get the same web session item.
			if (IsAppTypeWeb() || IsAppTypeWebOD() || IsAppTypeJavaWeb())
			{
				return new StringBuilder("<ses_info_item><web_ses_info_item><fail_on_ambiguous_xpath>1</fail_on_ambiguous_xpath></web_ses_info_item></ses_info_item>");
			} //if

			return new StringBuilder("");
		} //GetWebSesInfoXml

		public StringBuilder GetHllSesInfoXml()
		{
			if (IsAppTypeHllapi())
			{
				StringBuilder strToRet = new StringBuilder("<ses_info_item><hll_ses_info_item><dll_rel_path>");
				strToRet.Append(DataUtils.Normalize(HllApiScreens.DLLName));
				strToRet.Append("</dll_rel_path><app_type>");
				// AppTypeVal is written without going through DataUtils.Normalize, unlike the DLL
				// name.
				strToRet.Append(HllApiScreens.AppTypeVal);
				strToRet.Append("</app_type></hll_ses_info_item></ses_info_item>");

				return strToRet;
			} //if

			return new StringBuilder("");
		} //GetHllSesInfoXml

		public string genApplicationXml()
		{
			// Emits the application entity with the normalized ApplicationId and ApplicationName
			// and an empty desc.
			string strToRet = "<application creation_timestamp=\"" + creation_timestamp
						+ "\" entity_id=\"scp-id-current-ims-017b02c7-7f23-4ca6-878c-16f8082208d8\" entity_type=\"scp_ims\" is_deleted=\"0\" update_timestamp=\""
						+ update_timestamp + "\" _origin=\"a_s\"><storage_template_id_value_pair><id>" + DataUtils.Normalize(ApplicationId)
						+ "</id><value><name>" + DataUtils.Normalize(ApplicationName) + "</name><desc></desc></value></storage_template_id_value_pair></application>";

			return strToRet;
		}

		public string genLogoffPolicyXml()
		{
			// Passes the normalized ApplicationId and the fixed argument "1" to the shared policy
			// helper.
			return PolicyDataUtils.PolicyOverrider.GetAppLogoffXML(DataUtils.Normalize(ApplicationId), "1");
		} //genLogoffPolicyXml

		/// <summary>
		/// {CAUTION} Important which calls what. lastUsedAdtId is nothing but auth_svc_adt_id from GetAuthSvcAdt
		/// </summary>
		public string genAuthServiceXml()
		{
			string strToRet = "";

			string authIDByPos = lastUsedAuthInfo.Direct_auth_id;

			// With a blank direct auth id, nothing is produced except a log entry, and an empty
			// string is returned.
			if (!authIDByPos.Equals(""))
			{
				string strAdtIdNode = "";
				//Guard against adtIdNav failures
				try
				{
					// Reading AuthSvcAdtId recomputes the id and may overwrite auth_svc_adt_id. If
					// it throws, the account_data_template_id element is left out and the
					// authenticator is still written.
					strAdtIdNode = strAdtIdNode + "<account_data_template_id>" + AuthSvcAdtId + "</account_data_template_id>";
				}
				catch (Exception x)
				{
					strAdtIdNode = "";
				} //catch

				// The display name is taken from the auth id itself when that id starts with
				// "auth_".
				strToRet = "<authenticator creation_timestamp=\"" + creation_timestamp
						+ "\" entity_id=\"scp-id-current-ims-017b02c7-7f23-4ca6-878c-16f8082208d8\" entity_type=\"scp_ims\" is_deleted=\"0\" update_timestamp=\""
						+ update_timestamp + "\" _origin=\"a_s\"><storage_template_id_value_pair><id>" + DataUtils.Normalize(authIDByPos)
						+ "</id><value><disp_name>" + DataUtils.Normalize(getAuthServiceDispName(authIDByPos)) + "</disp_name><description></description>" + "<monikers type=\"mt_injection\"></monikers><monikers type=\"mt_capture\"></monikers>" + strAdtIdNode
						+ "</value></storage_template_id_value_pair></authenticator>";
			} //if
			else
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "the direct auth id is blank.");
			} //else

			return strToRet;
		} //genAuthServiceXml

		public string getAuthServiceId()
		{
			// If WizardState.htAppIDToName holds a name for ApplicationId, that name goes through
			// the ApplicationName setter. This re-derives id and applicationId as a side effect.
			// Example: a map entry "app_Mail" to "Mail" returns "auth_Mail".
			if (WizardState.htAppIDToName[ApplicationId] != null)
			{
				ApplicationName = (string)WizardState.htAppIDToName[ApplicationId];
			} //if

			return "auth_" + applicationName;
		} //getAuthServiceId

		public string getAuthServiceId(bool getUnique)
		{
			string idToRet = getAuthServiceId();

			if (getUnique)
			{
				// GetUnloadedId is called with the "authenticator" kind and "_" as its third
				// argument; its result is returned.
				return BaseTemplateForm.GetInstance().GetUnloadedId("authenticator", idToRet, "_");
			} //if

			return idToRet;
		} //getAuthServiceId

		public string getAuthServiceDispName()
		{
			//---remove the password and send appname---
			return applicationName;
		} //getAuthServiceDispName

		public string getAuthServiceDispName(string authId)
		{
			// "auth_" is 5 characters. Example: "auth_Mail" gives "Mail", and any other id falls
			// back to applicationName.
			if (authId.StartsWith("auth_"))// {false} Authenticator was sent manually 
			{
				return authId.Remove(0, 5);
			}
			else
			{
				return getAuthServiceDispName();
			}
		} //getAuthServiceDispName

		public bool IsAppTypeWndWeb()
		{
			// True for at_web or at_windows only.
			return (IsAppTypeWeb() || IsAppTypeWnd());
		} //IsAppTypeWndWeb

		public bool IsAppTypeWnd()
		{
			return appType.Equals(ApplicationType.at_windows);
		} //IsAppTypeWnd

		public bool IsAppTypeWeb()
		{
			return appType.Equals(ApplicationType.at_web);
		} //IsAppTypeWeb

		public bool IsAppTypeMf()
		{
			return appType.Equals(ApplicationType.at_mainframe);
		} //IsAppTypeMf

		public bool IsAppTypeTty()
		{
			return appType.Equals(ApplicationType.at_terminal);
		} //IsAppTypeTty

		public bool IsAppTypeOD()
		{
			return appType.Equals(ApplicationType.at_owner_drawn);
		} //IsAppTypeOD

        public bool IsAppTypeJavaWnd()
        {
            return appType.Equals(ApplicationType.at_java_wnd);
        } //IsAppTypeJavaWnd

        public bool IsAppTypeJavaWeb()
        {
            return appType.Equals(ApplicationType.at_java_web);
        } //IsAppTypeJavaWeb

        public bool IsAppTypeWebOD()
        {
            return appType.Equals(ApplicationType.at_owner_drawn_web);
        } //IsAppTypeWebOD

		public bool IsAppTypeHllapi()
		{
			return appType.Equals(ApplicationType.at_hllapi);
		} //IsAppTypeHllapi

		public bool IsAppTypeUnknown()
		{
			return appType.Equals(ApplicationType.at_unknown);
		} //IsAppTypeUnknown
		
		protected string GetAuthSvcAdtIdFromScreens()
		{
			// This stored value is returned unchanged. Any other stored value is replaced by the
			// result derived below.
			if(auth_svc_adt_id.Equals("adt_ciuser_cisecondkey_cspwd"))	//Ideally multi screen adts other than that named one must not be present
			{
				return auth_svc_adt_id;
			}

			ArrayList scrConts = GetAllScreens(appType);

			scrConts.TrimToSize();

			bool hasUnameFld = false, hasPwdFld = false, hasSecKeyFld = false;

			// A type with exactly one screen, if that screen is an owner-drawn login screen, uses
			// the screen's own Adt_id.
			if (scrConts.Count == 1 && scrConts[0] is OdLoginScreen)
			{
				OdLoginScreen singleScr = (OdLoginScreen)scrConts[0];
				return singleScr.Adt_id;
			}

			// Every element is cast to SsoScreen. The loop stops early once all three field kinds
			// have been seen.
			foreach (SsoScreen scr in scrConts)
			{
				if (!hasUnameFld && scr.HasUnameFld)
				{
					hasUnameFld = true;
				} //if

				if (!hasPwdFld && scr.HasPwdFld)
				{
					hasPwdFld = true;
				} //if

				if (!hasSecKeyFld && scr.HasSecKeyFld)
				{
					hasSecKeyFld = true;
				} //if

				if (hasUnameFld && hasPwdFld && hasSecKeyFld)
				{
					break;
				} //if
			} //foreach

			// Suffixes are always added in the order user, second key, password. Example: screens
			// with a user name and a password but no second key give "adt_ciuser_cspwd". No
			// screens give just "adt".
			auth_svc_adt_id = "adt";

			if (hasUnameFld)
			{
				auth_svc_adt_id += "_ciuser";
			} //if

			if (hasSecKeyFld)
			{
				auth_svc_adt_id += "_cisecondkey";
			} //if

			if (hasPwdFld)
			{
				auth_svc_adt_id += "_cspwd";
			} //if

			return auth_svc_adt_id;
		} //GetAuthSvcAdtIdFromScreens
	} //class SsoSiteSimpleSupport
} //namespace GalmeTia.Wizard
