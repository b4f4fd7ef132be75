/*
 * Holds the screen definitions of a wizard and writes and reads them as XML. MFScreens keeps three
 * window signatures, one advanced-signature flag and four typed lists of screens. Its toXml emits
 * an mf_screens element holding the signatures and then each screen's own toXml output.
 * LoadFromXml walks the same element, creating one screen object per matching mf_screen child and
 * letting that object load itself. Login and change-password screens carry match text, injection
 * items, success text and a condition; automation screens carry tasks and an indicator, and logoff
 * screens add a last-screen flag on top. Each DeepClone builds a new object with fresh lists.
 */
using System;
using System.Collections;
using System.Xml;



namespace GalmeTia.Wizard
{
	public class MFScreens: IXmlizeable
	{
		#region Members
		/// <summary>
		/// When true, WndSigsToXml marks all three window signature elements with
		/// meta_advanced="1"; LoadCommonInfo sets it from those attributes.
		/// </summary>
		protected bool m_bIsAdvSig = false;

		private string top_lvl_wnd_sig = "";
		private string kb_input_wnd_sig = "";
		/// <summary>
		/// The four lists hold MFLoginScreen, MFChangePwdScreen, MFAutomationScreen and
		/// MFLogoffScreen objects respectively. The foreach loops below cast to those types, so any
		/// other element throws InvalidCastException when cloning or serializing.
		/// </summary>
		private ArrayList arlMfLoginScreens = new ArrayList();
		private ArrayList arlMfChangePwdScreens = new ArrayList();
		private ArrayList arl_mfAutomationScreens = new ArrayList();
		private ArrayList arl_mfLogoffScreens = new ArrayList();
		#endregion
		#region properties
		public string TopLevelWndSig
		{
			get{return top_lvl_wnd_sig;}
			set{top_lvl_wnd_sig = value;}
		}
		public	string KbInputWndSig
		{
			get{return kb_input_wnd_sig;}
			set{kb_input_wnd_sig = value;}
		}
		
		public string TxtOutWndSig
		{
			get{return kb_input_wnd_sig;}
			set{kb_input_wnd_sig = value;}
		}

		/// <summary>
		/// Returns the live list, not a copy, so callers add and remove screens on this object
		/// directly.
		/// </summary>
		public	ArrayList MfLoginScreens
		{
			get{return arlMfLoginScreens;}
		}
		
		public	ArrayList MfChangePwdScreens
		{
			get{return arlMfChangePwdScreens;}
		}

		public	ArrayList MFAutomationScreens
		{ 
			get{return arl_mfAutomationScreens;}
		}

		public	ArrayList MFLogoffScreens
		{ 
			get{return arl_mfLogoffScreens;}
		}

		public bool IsAdvSig
		{
			get{return m_bIsAdvSig;}
			set{m_bIsAdvSig = value;}

		}

		#endregion

		#region methods 
		/// <summary>
		/// Strings are copied, and each screen is replaced by the result of its own DeepClone, so
		/// the clone holds different screen objects. The automation and logoff lists are the new
		/// object's own initialized lists, filled in place.
		/// </summary>
		public MFScreens DeepClone()
		{
			MFScreens mfscrns = new MFScreens();
			mfscrns.IsAdvSig = IsAdvSig;
			mfscrns.top_lvl_wnd_sig =string.Copy(top_lvl_wnd_sig);
			mfscrns.kb_input_wnd_sig = string.Copy(kb_input_wnd_sig);
			mfscrns.arlMfLoginScreens = new ArrayList();
			foreach (MFLoginScreen m in arlMfLoginScreens)
			{
				mfscrns.arlMfLoginScreens.Add(m.DeepClone());
			}
			mfscrns.arlMfChangePwdScreens = new ArrayList();
			foreach (MFChangePwdScreen m in arlMfChangePwdScreens)
			{
				mfscrns.arlMfChangePwdScreens.Add(m.DeepClone());
			}
			foreach(MFAutomationScreen m in arl_mfAutomationScreens)
				mfscrns.arl_mfAutomationScreens.Add(m.DeepClone());
			
			foreach(MFLogoffScreen m in arl_mfLogoffScreens)
				mfscrns.arl_mfLogoffScreens.Add(m.DeepClone());

			return mfscrns;
		}
		/// <summary>
		/// Output order is all login screens, then change-password, automation and logoff screens,
		/// each list in its stored order. An object with no screens still yields mf_screens with
		/// the three signature elements.
		/// </summary>
		public string toXml()
		{
			string returnValue = "";
			string mfscrn = "<mf_screens>" + WndSigsToXml();
			string mfscrnels = "";
			foreach (MFLoginScreen m in arlMfLoginScreens)
			{
				mfscrnels += m.toXml();
			}
			foreach (MFChangePwdScreen m in arlMfChangePwdScreens)
			{
				mfscrnels += m.toXml();
			}
			foreach(MFAutomationScreen m in arl_mfAutomationScreens)
				mfscrnels += m.toXml();
			
			foreach(MFLogoffScreen m in arl_mfLogoffScreens)
				mfscrnels += m.toXml();
			string mfscrnlast = "</mf_screens>";
			returnValue = mfscrn + mfscrnels + mfscrnlast;
			return returnValue;
		}

		/// <summary>
		/// A single flag governs all three elements: with IsAdvSig true each one gets
		/// meta_advanced="1", otherwise none does. Values pass through DataUtils.Normalize before
		/// they are embedded.
		/// </summary>
		public string WndSigsToXml()
		{
			string strOut = "";
			if(IsAdvSig)
			{
				strOut = "<top_lvl_wnd_signature meta_advanced=\"1\">" + DataUtils.Normalize(TopLevelWndSig) + 
					"</top_lvl_wnd_signature>" +
					"<keyboard_input_wnd_signature meta_advanced=\"1\">" + DataUtils.Normalize(KbInputWndSig) + 
					"</keyboard_input_wnd_signature>" +
					"<text_out_wnd_signature meta_advanced=\"1\">" + DataUtils.Normalize(TxtOutWndSig) + 
					"</text_out_wnd_signature>";
			}
			else
			{
				strOut = "<top_lvl_wnd_signature>" + DataUtils.Normalize(TopLevelWndSig) + 
						"</top_lvl_wnd_signature>" +
						"<keyboard_input_wnd_signature>" + DataUtils.Normalize(KbInputWndSig) + 
						"</keyboard_input_wnd_signature>" +
						"<text_out_wnd_signature>" + DataUtils.Normalize(TxtOutWndSig) + 
						"</text_out_wnd_signature>";
			}
			return strOut;
		}

		/// <summary>
		/// Loads the signatures first, then each kind of screen. The screen lists are appended to,
		/// not cleared, so loading into an object that already holds screens adds to them. A null
		/// node leaves the object unchanged.
		/// </summary>
		public void LoadFromXml(XmlNode xnMfScreens)
		{
			if (xnMfScreens == null)
				return;
			LoadCommonInfo(xnMfScreens);
			LoadLoginScreenInfo(xnMfScreens);
			LoadChangePwdScreenInfo(xnMfScreens);
			LoadLogoffScreenInfo(xnMfScreens);
			LoadAutomationScreenInfo(xnMfScreens);
		}
		private void LoadCommonInfo(XmlNode xnMfScreens)
		{
			if (xnMfScreens == null)
				return;
			//Get the major signatures
			XmlNode xn =  xnMfScreens.SelectSingleNode("./child::top_lvl_wnd_signature/@meta_advanced");
			// The first meta_advanced attribute found decides the flag, and once it is true the
			// later ones are skipped. Example: top-level "0" and keyboard "1" gives true. If no
			// signature has the attribute, IsAdvSig keeps whatever value it already had.
			if (xn != null)
				IsAdvSig = (xn.Value.Equals("1") == true) ?  true : false;
			xn =  xnMfScreens.SelectSingleNode("./child::keyboard_input_wnd_signature/@meta_advanced");
			if (xn != null && IsAdvSig == false)
				IsAdvSig = (xn.Value.Equals("1") == true)? true : false; 
			xn =  xnMfScreens.SelectSingleNode("./child::text_out_wnd_signature/@meta_advanced");
			if (xn != null && IsAdvSig == false)
				IsAdvSig = (xn.Value.Equals("1") == true)? true : false;

			this.top_lvl_wnd_sig = XmlLoadUtils.GetTextFromNode(xnMfScreens,"./child::top_lvl_wnd_signature");
			this.kb_input_wnd_sig = XmlLoadUtils.GetTextFromNode(xnMfScreens,"./child::keyboard_input_wnd_signature");
			this.TxtOutWndSig = XmlLoadUtils.GetTextFromNode(xnMfScreens,"./child::text_out_wnd_signature");
		}

		private void LoadLoginScreenInfo(XmlNode xnMfScreens)
		{
			if (xnMfScreens == null)
				return;
			//screens login

			XmlNodeList screens = xnMfScreens.SelectNodes("./mf_screen/mf_login_screen");
			// Only mf_login_screen elements directly inside an mf_screen child are picked up,
			// which is the wrapping MFLoginScreen.toXml writes. Document order becomes list order.
			foreach (XmlNode screen in screens)
			{
				MFLoginScreen mfs = new MFLoginScreen();
				mfs.LoadFromXml(screen);
				arlMfLoginScreens.Add(mfs);
			}
		}
		private void LoadChangePwdScreenInfo(XmlNode xnMfScreens)
		{
			if (xnMfScreens == null)
				return;
			//Screens chgpwd
			XmlNodeList screens = xnMfScreens.SelectNodes("./mf_screen/mf_change_pwd_screen");
			foreach (XmlNode screen in screens)
			{
				MFChangePwdScreen mfs = new MFChangePwdScreen();
				mfs.LoadFromXml(screen);
				arlMfChangePwdScreens.Add(mfs);
			}
		}
		private void LoadLogoffScreenInfo(XmlNode xnMfScreens)
		{
			if (xnMfScreens == null)
				return;
			XmlNodeList screens = xnMfScreens.SelectNodes("./mf_screen/mf_logoff_screen");
			foreach (XmlNode screen in screens)
			{
				MFLogoffScreen mfs = new MFLogoffScreen();
				mfs.LoadFromXml(screen);
				arl_mfLogoffScreens.Add(mfs);
			}
		}

		private void LoadAutomationScreenInfo(XmlNode xnMfScreens)
		{
			if (xnMfScreens == null)
				return;
			
			// Each kind of screen goes to its own list, so loading automation screens after logoff
			// screens in LoadFromXml does not change any list's contents.
			XmlNodeList screens = xnMfScreens.SelectNodes("./mf_screen/mf_automation_screen");
			foreach (XmlNode screen in screens)
			{
				MFAutomationScreen mfs = new MFAutomationScreen();
				mfs.LoadFromXml(screen);
				arl_mfAutomationScreens.Add(mfs);
			}
		}
		#endregion
	}
	public class MFLoginScreen : MFHostBasedScreen
	{
		/// <summary>
		/// Copies into fresh lists. Injection items are added as the same AsListBoxItem references,
		/// while match and success texts are strings. authenInfo is cloned only when present and
		/// stays null otherwise.
		/// </summary>
		public override HostBasedScreen DeepClone()
		{
			MFLoginScreen mflscrn = new MFLoginScreen();
			mflscrn.authenInfo = this.authenInfo == null ? null : this.authenInfo.DeepClone();
			mflscrn.screenName = string.Copy(screenName);
			mflscrn.injectionItems = new ArrayList();
			foreach (AsListBoxItem lbi in injectionItems)
				mflscrn.injectionItems.Add(lbi);
			mflscrn.matchTextList = new ArrayList();
			foreach (string s in matchTextList)
				mflscrn.matchTextList.Add(s); 
			mflscrn.successTextList = new ArrayList();
			foreach (string s in successTextList)
				mflscrn.successTextList.Add(s);
			mflscrn.ConditionPlugin = cond_plugin.DeepClone();
			return mflscrn;
		}

		#region Implementation of IXmlizeable
		/// <summary>
		/// Emits mf_screen wrapping mf_login_screen with the normalized name attribute, followed by
		/// authentication info, match sections, injection items, success text and condition, in
		/// that order.
		/// </summary>
		public override string toXml()
		{
			string returnValue = "";
			string presXML = @"<mf_screen><mf_login_screen name=""" 
				+ DataUtils.Normalize(ScreenName) + @""">";
			string authNSection = authenInfo.toXml();
			string lastSecton = @"</mf_login_screen></mf_screen>";
			returnValue = presXML + authNSection + GetMatchSectionsXml() + GetInjItemsXml() + GetSuccessXml()
				+ GetConditionXml() + lastSecton;
			return returnValue;

		}
		public override void LoadFromXml(XmlNode xnScreen)
		{
			screenName = DataUtils.GetAttribValue(xnScreen,".","name", "");
			XmlNode xn = xnScreen.SelectSingleNode("./child::match_sections");
			// Without a match_sections child nothing after the name is loaded, so auth info,
			// injection items, success text and condition keep their current values.
			if (xn == null) return;
			LoadMatchTextFromXml(xn);
			//authNInfo
			xn = xnScreen.SelectSingleNode("./child::auth_info");
			if (xn != null)
				authenInfo.LoadFromXml(xn);

			//injectionItems
			xn = xnScreen.SelectSingleNode("./child::mf_injection_items");
			if (xn != null)
				LoadInjItemsFromXml(xn);
			//success screens
			xn = xnScreen.SelectSingleNode("./success_indicator_screens/indicator_screen");
			// SelectSingleNode returns the first indicator_screen, so only that one's text is
			// read.
			if (xn != null)
				LoadSuccTextFromXml(xn);

			LoadConditionFromXmlScreen(xnScreen);
		}
		#endregion 

		#region static methods
		/// <summary>
		/// Maps an injection item to its XML by type, and unknown types give an empty string.
		/// Example: a CtrlChar item with value "Enter" gives
		/// &lt;mf_injection_item&gt;&lt;control_char&gt;&lt;enter/&gt;&lt;/control_char&gt;&lt;/mf_injection_item&gt;,
		/// and a Delay of "1.0" gives &lt;delay&gt;1.0&lt;/delay&gt; inside mf_injection_item.
		/// </summary>
		public static string GetXmlRepOfInjectionItem(AsListBoxItem asLbi)
		{
			switch (asLbi.Type)
			{
				case AsListBoxItem.ItemType.AditID:
					return @"<mf_injection_item><acc_data_item><id>" + asLbi.ValueString + @"</id></acc_data_item></mf_injection_item>";
				case AsListBoxItem.ItemType.RndAditID:
					return @"<mf_injection_item><random_acc_data_item><id>" + asLbi.ValueString + @"</id></random_acc_data_item></mf_injection_item>";
				case AsListBoxItem.ItemType.Delay:
					return @"<mf_injection_item><delay>" + asLbi.ValueString + @"</delay></mf_injection_item>";
				case AsListBoxItem.ItemType.CtrlChar:
					return @"<mf_injection_item><control_char><" + asLbi.ValueString.ToLower() + @"/></control_char></mf_injection_item>";
				default:
					return "";

			}
		}
		#endregion
	}
	public class MFChangePwdScreen: MFHostBasedScreen
	{
		/// <summary>
		/// Same copying rules as MFLoginScreen.DeepClone: fresh lists, shared injection item
		/// objects, and authenInfo cloned only if present.
		/// </summary>
		public override HostBasedScreen DeepClone()
		{
			MFChangePwdScreen mfchscrn = new MFChangePwdScreen();
				
			mfchscrn.authenInfo = this.authenInfo ==null? null : this.authenInfo.DeepClone();
			mfchscrn.screenName = string.Copy(screenName);
			mfchscrn.injectionItems = new ArrayList();
			foreach (AsListBoxItem lbi in injectionItems)
				mfchscrn.injectionItems.Add(lbi);
			mfchscrn.matchTextList = new ArrayList();
			foreach (string s in matchTextList)
				mfchscrn.matchTextList.Add(s); 
			mfchscrn.successTextList = new ArrayList();
			foreach (string s in successTextList)
				mfchscrn.successTextList.Add(s);
			mfchscrn.ConditionPlugin = cond_plugin.DeepClone();

			return mfchscrn;
		}
		#region Implementation of IXmlizeable
		public override string toXml()
		{
			string returnValue = "";
			string presXML = @"<mf_screen><mf_change_pwd_screen name=""" 
				+ DataUtils.Normalize(ScreenName) + @""">";
			// Authentication info is written only when an injection item refers to the user name,
			// and it is then wrapped in mf_refresh_auth_info. LoadFromXml reads it back from
			// inside that wrapper.
			string authNSection = usernamePresent()
				? "<mf_refresh_auth_info>" + authenInfo.toXml() + "</mf_refresh_auth_info>"
				: "";
			
			string lastSecton = @"</mf_change_pwd_screen></mf_screen>";
			returnValue = presXML + authNSection + GetMatchSectionsXml() + GetInjItemsXml() +
				GetSuccessXml() + GetConditionXml() + lastSecton;
			return returnValue;
		}
		public override void LoadFromXml(XmlNode xnScreen)
		{
			screenName = DataUtils.GetAttribValue(xnScreen,".","name", "");
			XmlNode xn = xnScreen.SelectSingleNode("./child::match_sections");
			// As in the login screen, a missing match_sections child ends loading right after the
			// name.
			if (xn == null) return;
			LoadMatchTextFromXml(xn);
			xn = xnScreen.SelectSingleNode("./mf_refresh_auth_info/auth_info");
			//authNInfo
			if (xn != null)
				authenInfo.LoadFromXml(xn);

			//injectionItems
			xn = xnScreen.SelectSingleNode("./child::mf_injection_items");
			if (xn != null)
				LoadInjItemsFromXml(xn);

			xn = xnScreen.SelectSingleNode("./child::success_indicator_screens/indicator_screen");
			if (xn != null)
				LoadSuccTextFromXml(xn);
			LoadConditionFromXmlScreen(xnScreen);


		}
		#endregion 
		/// <summary>
		/// True when some injection item is an AditID whose value ends with "user". Example: the
		/// selectors add AditID "aditi_ciuser", which matches, while "aditi_cspwd" does not. Delays
		/// and control characters are ignored.
		/// </summary>
		public bool usernamePresent()
		{
			foreach (AsListBoxItem lbi in injectionItems)
			{
				if ((AsListBoxItem.ItemType.AditID == lbi.Type) && lbi.ValueString.EndsWith("user"))
					return true;
			}
			return false;

		}
	}
	public class MFAutomationScreen: MFHostBasedScreen
	{
		#region members
		/// <summary>
		/// Task items; GetTasksXml writes each one as mf_task through AsListBoxItem.ToXml.
		/// </summary>
		protected ArrayList tasks = new ArrayList();
		/// <summary>
		/// When PopupShown is true, GetIndicatorXml writes this signature instead of the match
		/// sections.
		/// </summary>
		protected string popupSignature = "";
		protected bool popupShown = false; 
		/// <summary>
		/// Saved as an execute_tasks_once element only when true. On load, the element's presence
		/// alone sets it, whatever its text.
		/// </summary>
		protected bool exec_actions_once = false; 
		#endregion
		#region properties
		public ArrayList Tasks
		{
			get{return tasks;}
			set{tasks = value;}
		}
		public string PopupSignature
		{
			set{popupSignature = value;}
			get{return popupSignature;}
		}
		public bool PopupShown
		{
			set{popupShown = value;}
			get{return popupShown;}
		}
		public bool ExecActionsOnce
		{
			set{exec_actions_once = value;}
			get{return exec_actions_once;}
		}

		#endregion

		#region Implementation: ICloneable
		/// <summary>
		/// Tasks get a new list holding the same item objects. The popup state, ExecActionsOnce,
		/// IsAdvSig and the condition are carried over.
		/// </summary>
		public override HostBasedScreen DeepClone()
		{
			MFAutomationScreen mfauto = new MFAutomationScreen();
			mfauto.ScreenName = string.Copy(ScreenName);
			mfauto.MatchTextList = new ArrayList();
			foreach (string s in matchTextList)
				mfauto.matchTextList.Add(s);
			mfauto.Tasks = new ArrayList(tasks);
			mfauto.PopupSignature = string.Copy(popupSignature);
			mfauto.popupShown = popupShown;
			mfauto.ExecActionsOnce = this.ExecActionsOnce;
			mfauto.ConditionPlugin = cond_plugin.DeepClone();
			mfauto.IsAdvSig = this.IsAdvSig;
			return mfauto;
		}
		#endregion

		#region Implementation: IXmlizeable

		/// <summary>
		/// Element order is indicator, tasks, the optional execute_tasks_once, then condition;
		/// there is no auth or injection section here.
		/// </summary>
		public override string toXml()
		{
			string returnValue = "";
			string presXML = "<mf_screen>";
			presXML += @"<mf_automation_screen name=""" 
				+ DataUtils.Normalize(ScreenName) + @""">";
			string lastSecton = "</mf_automation_screen></mf_screen>";
			returnValue = presXML + GetIndicatorXml() + GetTasksXml() + GetExecOnceXml() +
				GetConditionXml() +lastSecton;
			return returnValue;

		}
		public override void LoadFromXml(XmlNode xnScreen)
		{
			screenName = DataUtils.GetAttribValue(xnScreen,".","name", "");
			popupSignature=XmlLoadUtils.GetTextFromNode(xnScreen,"./indicator/screen_shown/signature");
			// PopupShown is only ever switched on here, from a non-empty signature; an empty
			// signature leaves its current value.
			if(this.PopupSignature.Length > 0)
				this.PopupShown = true;
			XmlNode xn = xnScreen.SelectSingleNode("./indicator/screen_shown/signature/@meta_advanced");
			// Here IsAdvSig is per screen and comes only from the popup signature's meta_advanced
			// attribute. With no attribute it keeps its value.
			if (xn != null)
				this.IsAdvSig = (xn.Value.Equals("1") == true) ?  true : false;
			// Match text is read from inside indicator, which is where GetIndicatorXml writes it.
			xn = xnScreen.SelectSingleNode("./indicator/match_sections");
			if (xn != null)
				LoadMatchTextFromXml(xn);
			xn = xnScreen.SelectSingleNode("./child::mf_tasks");
			if (xn != null)
				tasks=XmlLoadUtils.LoadTasksFromXml(xn);
			exec_actions_once =(xnScreen.SelectSingleNode("./execute_tasks_once") == null ? false : true);
			LoadConditionFromXmlScreen(xnScreen);

		}
		#endregion

		#region xml generation helpers
		protected string GetExecOnceXml()
		{
			string returnValue = "";
			if (this.ExecActionsOnce)
			{
				returnValue += @"<execute_tasks_once>1</execute_tasks_once>";
			}
			return returnValue;
		}
		/// <summary>
		/// The indicator holds either the popup signature or the match sections, never both.
		/// Example: PopupShown true and IsAdvSig true give
		/// &lt;indicator&gt;&lt;screen_shown&gt;&lt;signature
		/// meta_advanced="1"&gt;…&lt;/signature&gt;&lt;/screen_shown&gt;&lt;/indicator&gt;.
		/// </summary>
		protected string GetIndicatorXml()
		{
			string returnValue = "<indicator>";
			
			if (this.PopupShown)
			{
				if(this.IsAdvSig)
				{
					returnValue += @"<screen_shown><signature meta_advanced=""1"">" 
						+ DataUtils.Normalize(PopupSignature)
						+ @"</signature></screen_shown>";
				}
				else
				{
					returnValue += @"<screen_shown><signature>" 
						+ DataUtils.Normalize(PopupSignature)
						+ @"</signature></screen_shown>";
				}
			}
			else
			{
				returnValue += this.GetMatchSectionsXml(); 
			}
			returnValue += "</indicator>";
			return returnValue;
		}
		/// <summary>
		/// An empty task list still yields &lt;mf_tasks&gt;&lt;/mf_tasks&gt;. Each item is cast to
		/// AsListBoxItem.
		/// </summary>
		protected string GetTasksXml()
		{
			string returnValue = @"<mf_tasks>";
			
			foreach (AsListBoxItem lbi in Tasks)
			{
				returnValue += @"<mf_task>" + lbi.ToXml()+ @"</mf_task>";
			}
			returnValue += @"</mf_tasks>";
			return returnValue;
		}
		#endregion
	}
	//this one has extra vars 
	public class MFLogoffScreen: MFAutomationScreen
	{
		/// <summary>
		/// Written as is_last_screen with text 1 or 0, and read back as true only for the exact
		/// text "1".
		/// </summary>
		private bool is_last_screen_for_logoff;

		#region properties
		//tells which is the last screen that gets reached 
		//for initiating logoff

		public bool IsLastScreenForLogoff
		{
			set{is_last_screen_for_logoff = value;}
			get{return is_last_screen_for_logoff;}
		}

		#endregion

		#region Implementation: ICloneable
		/// <summary>
		/// Copies the name, popup state, match text, tasks as a new list of the same items, the
		/// last-screen flag and the condition.
		/// </summary>
		public override HostBasedScreen DeepClone()
		{
			MFLogoffScreen mflogoffscrn = new MFLogoffScreen();
			mflogoffscrn.ScreenName = string.Copy(ScreenName);
			mflogoffscrn.PopupSignature = string.Copy(popupSignature);
			mflogoffscrn.popupShown = popupShown;
			mflogoffscrn.MatchTextList = new ArrayList();
			foreach (string s in matchTextList)
				mflogoffscrn.matchTextList.Add(s);
			mflogoffscrn.Tasks = new ArrayList(tasks);
			mflogoffscrn.IsLastScreenForLogoff = this.IsLastScreenForLogoff;
			mflogoffscrn.ConditionPlugin = cond_plugin.DeepClone();
			return mflogoffscrn;
		}
		#endregion

		#region Implementation: IXmlizeable 
		/// <summary>
		/// Same layout as an automation screen, but with is_last_screen, always present, where
		/// execute_tasks_once would go.
		/// </summary>
		public override string toXml()
		{
			string returnValue = "";
			string presXML = "<mf_screen>";
			presXML += @"<mf_logoff_screen name=""" 
				+ DataUtils.Normalize(ScreenName) + @""">";
			string lastSecton = "</mf_logoff_screen></mf_screen>";
			string tmpLastScreenXml = @"<is_last_screen>";
			if (IsLastScreenForLogoff)
				tmpLastScreenXml += "1";
			else
				tmpLastScreenXml += "0";
			tmpLastScreenXml += @"</is_last_screen>";
			returnValue = presXML + GetIndicatorXml() + GetTasksXml() + tmpLastScreenXml + GetConditionXml() 
				+ lastSecton;
			return returnValue;
		}
		/// <summary>
		/// Returns at once on a null node. Otherwise it reads the name, popup signature, match
		/// sections and tasks as the automation load does, then reads is_last_screen.
		/// </summary>
		public override void LoadFromXml(XmlNode xnScreen)
		{
			if (xnScreen == null)
				return;
			screenName = DataUtils.GetAttribValue(xnScreen,".","name", "");
			popupSignature=XmlLoadUtils.GetTextFromNode(xnScreen,"./indicator/screen_shown/signature");
			if(this.PopupSignature.Length > 0)
				this.PopupShown = true;
			XmlNode xn = xnScreen.SelectSingleNode("./indicator/match_sections");
			if (xn != null)
				LoadMatchTextFromXml(xn);
			xn = xnScreen.SelectSingleNode("./child::mf_tasks");
			if (xn != null)
				tasks=XmlLoadUtils.LoadTasksFromXml(xn);
			string s = XmlLoadUtils.GetTextFromNode(xnScreen,"./is_last_screen");
			IsLastScreenForLogoff = s.Equals("1");
			LoadConditionFromXmlScreen(xnScreen);
		}
		#endregion
	}
}
