/*
 * Drives the Next, Previous and Reset moves of a multi-pane configuration wizard by rewriting the
 * CurrentPaneType of a WizardState. TransitionState is the only public entry. Reset and Previous
 * hand back a state held by the shared StateCaretaker. Next first handles the start and
 * application-name panes, then dispatches on the site's application type to one private routine
 * per family. Each routine mostly records the state with the caretaker and then picks the next
 * pane, either by explicit rules that read the chosen action, logoff method or multi-screen event
 * arguments, or by looking the current pane up in one of six static next-pane tables.
 * Authentication panes go through TransitionAuthSvcPane, and ending panes call
 * SetFinalWizardState, which clears UserInputPending and, for some application types, attaches the
 * last used authentication info to a captured screen.
 */
using System;
using GalmeTia.TemplateSupport.WndWeb;

namespace GalmeTia.Wizard
{
	/// <summary>
	/// This class implements the transition logic of the SSO+ Wizard. 
	/// It asks for the transition from the Statecaretaker and applies the 
	/// transition from the StateCaretaker on WizardState
	/// </summary>
	public class TransitionManager
	{
		/// <summary>
		/// Next is pinned to 1, so Previous is 2 and Reset is 3; any other value cast into this
		/// type fails every test in TransitionState, is logged and yields null.
		/// </summary>
		public enum TransitionType	{
										Next = 1,
										Previous,
										Reset
									};
		
		/// <summary>
		/// Obtained once from StateCaretaker.GetInstance and shared by every call; the Next
		/// routines push states into it and Reset and Previous read back from it.
		/// </summary>
		private static StateCaretaker caretaker;
		/// <summary>
		/// Terminal chain: the key is the pane just completed and the value is the pane shown next.
		/// Read only by TransitionTermWizard, in its default branch and its change-password
		/// fallback.
		/// </summary>
		private static System.Collections.Hashtable trmTransitionMap;
		/// <summary>
		/// Hllapi chain, which starts at the info screen and then reuses the mainframe logon panes,
		/// so its entries from pt_mf_txt_out onward repeat those in mfTransitionMap.
		/// </summary>
		private static System.Collections.Hashtable hllTransitionMap;
		private static System.Collections.Hashtable mfTransitionMap;
		/// <summary>
		/// Windows and web chain for panes without an explicit case in TransitionWinWebWizard; the
		/// multi-screen list panes have no entry here because their next pane depends on the event
		/// arguments.
		/// </summary>
		private static System.Collections.Hashtable wndWebTransitionMap;
		/// <summary>
		/// Each java table holds two entries: login screen to its multi-logon screen, and
		/// validation screen to its authentication-service screen.
		/// </summary>
		private static System.Collections.Hashtable javaWndTransitionMap;
		private static System.Collections.Hashtable javaWebTransitionMap;

		/// <summary>
		/// Runs once before the class is first used, so the tables are filled before any
		/// TransitionState call and are only read afterwards. A Hashtable lookup of a missing key
		/// returns null, and unboxing null to PaneTypes throws NullReferenceException, so every
		/// pane that can reach a default table branch needs an entry here.
		/// </summary>
		static TransitionManager() 
		{
			caretaker = StateCaretaker.GetInstance();

			trmTransitionMap = new System.Collections.Hashtable();
			hllTransitionMap = new System.Collections.Hashtable();
			mfTransitionMap = new System.Collections.Hashtable();
			wndWebTransitionMap = new System.Collections.Hashtable();
			javaWndTransitionMap = new System.Collections.Hashtable();
			javaWebTransitionMap = new System.Collections.Hashtable();
	
			// Terminal logon path: text output, injected items, success text, then the
			// authentication service pane; the change-password path below has the same shape.
			trmTransitionMap[BasePaneSupport.PaneTypes.pt_trm_txt_out] = BasePaneSupport.PaneTypes.pt_trm_inj_items;
			trmTransitionMap[BasePaneSupport.PaneTypes.pt_trm_inj_items] = BasePaneSupport.PaneTypes.pt_trm_success_txt;
			trmTransitionMap[BasePaneSupport.PaneTypes.pt_trm_success_txt] = BasePaneSupport.PaneTypes.pt_authentication_service;	

			trmTransitionMap[BasePaneSupport.PaneTypes.pt_trm_chpwd_txt_out] = BasePaneSupport.PaneTypes.pt_trm_chpwd_inj_items;
			trmTransitionMap[BasePaneSupport.PaneTypes.pt_trm_chpwd_inj_items] = BasePaneSupport.PaneTypes.pt_trm_chpwd_success_txt;
			trmTransitionMap[BasePaneSupport.PaneTypes.pt_trm_chpwd_success_txt] = BasePaneSupport.PaneTypes.pt_authentication_service;

			hllTransitionMap[BasePaneSupport.PaneTypes.pt_hll_info_screen] = BasePaneSupport.PaneTypes.pt_mf_txt_out;
			hllTransitionMap[BasePaneSupport.PaneTypes.pt_mf_txt_out] = BasePaneSupport.PaneTypes.pt_mf_match_text;
			hllTransitionMap[BasePaneSupport.PaneTypes.pt_mf_match_text] = BasePaneSupport.PaneTypes.pt_mf_inj_items;
			hllTransitionMap[BasePaneSupport.PaneTypes.pt_mf_inj_items] = BasePaneSupport.PaneTypes.pt_mf_success_text;
			hllTransitionMap[BasePaneSupport.PaneTypes.pt_mf_success_text] = BasePaneSupport.PaneTypes.pt_authentication_service;

			mfTransitionMap[BasePaneSupport.PaneTypes.pt_mf_txt_out] = BasePaneSupport.PaneTypes.pt_mf_match_text;
			mfTransitionMap[BasePaneSupport.PaneTypes.pt_mf_match_text] = BasePaneSupport.PaneTypes.pt_mf_inj_items;
			mfTransitionMap[BasePaneSupport.PaneTypes.pt_mf_inj_items] = BasePaneSupport.PaneTypes.pt_mf_success_text;
			mfTransitionMap[BasePaneSupport.PaneTypes.pt_mf_success_text] = BasePaneSupport.PaneTypes.pt_authentication_service;
	
			mfTransitionMap[BasePaneSupport.PaneTypes.pt_mf_chpwd_txt_out] = BasePaneSupport.PaneTypes.pt_mf_chpwd_match_text;
			mfTransitionMap[BasePaneSupport.PaneTypes.pt_mf_chpwd_match_text] = BasePaneSupport.PaneTypes.pt_mf_chpwd_inj_items;
			mfTransitionMap[BasePaneSupport.PaneTypes.pt_mf_chpwd_inj_items] = BasePaneSupport.PaneTypes.pt_mf_chpwd_success_text;
			mfTransitionMap[BasePaneSupport.PaneTypes.pt_mf_chpwd_success_text] = BasePaneSupport.PaneTypes.pt_authentication_service;

			// Logoff and automation each have one table step, from match text to actions; whether
			// match text is shown at all is decided in TransitionMFWizard by whether a popup was
			// shown.
			mfTransitionMap[BasePaneSupport.PaneTypes.pt_mf_logoff_match_text] = BasePaneSupport.PaneTypes.pt_mf_logoff_actions;
			mfTransitionMap[BasePaneSupport.PaneTypes.pt_mf_automation_match_text] = BasePaneSupport.PaneTypes.pt_mf_automation_actions;


			// After the login screen the user lands on the multi-logon list; validation leads only
			// to the authentication service, as does change-password validation below.
			wndWebTransitionMap[BasePaneSupport.PaneTypes.pt_wnd_login_screen] = BasePaneSupport.PaneTypes.pt_wnd_multi_logon_screens;
			wndWebTransitionMap[BasePaneSupport.PaneTypes.pt_validation] = BasePaneSupport.PaneTypes.pt_authentication_service;


			wndWebTransitionMap[BasePaneSupport.PaneTypes.pt_wnd_chpwd_validation] = BasePaneSupport.PaneTypes.pt_authentication_service;
			wndWebTransitionMap[BasePaneSupport.PaneTypes.pt_wnd_chpwd_screen] = BasePaneSupport.PaneTypes.pt_wnd_multi_chpwd_screens;

			// Logoff and automation captures go from screen to actions to the multi-screen list;
			// pt_identify_logoff_screen is also reached from the logoff list when editing a
			// non-generic screen.
			wndWebTransitionMap[BasePaneSupport.PaneTypes.pt_identify_logoff_screen] = BasePaneSupport.PaneTypes.pt_wnd_logoff_actions;
			wndWebTransitionMap[BasePaneSupport.PaneTypes.pt_wnd_logoff_actions] = BasePaneSupport.PaneTypes.pt_wnd_multi_logoff_screens;

			wndWebTransitionMap[BasePaneSupport.PaneTypes.pt_wnd_automation_screen] = BasePaneSupport.PaneTypes.pt_wnd_automation_actions;
			wndWebTransitionMap[BasePaneSupport.PaneTypes.pt_wnd_automation_actions] = BasePaneSupport.PaneTypes.pt_wnd_multi_atmn_screens;


			javaWndTransitionMap[BasePaneSupport.PaneTypes.pt_java_wnd_login_screen] = BasePaneSupport.PaneTypes.pt_java_wnd_multi_logon_screen;
			javaWndTransitionMap[BasePaneSupport.PaneTypes.pt_java_wnd_validation_screen] = BasePaneSupport.PaneTypes.pt_java_wnd_authsvc_screen;

			javaWebTransitionMap[BasePaneSupport.PaneTypes.pt_java_web_login_screen] = BasePaneSupport.PaneTypes.pt_java_web_multi_logon_screen;
			javaWebTransitionMap[BasePaneSupport.PaneTypes.pt_java_web_validation_screen] = BasePaneSupport.PaneTypes.pt_java_web_authsvc_screen;
	
		}

		/// <summary>
		/// Returns the state to show next, or null when ws is null, the transition type is unknown,
		/// or a routine does not recognise the application type or pane. Callers must use the
		/// returned object as the new current state, since Reset and Previous return whatever the
		/// caretaker holds rather than ws.
		/// </summary>
		public static WizardState TransitionState(WizardState ws, TransitionType tType, BaseTemplateForm.wizardType wType, System.EventArgs e)
		{
			if (ws == null)
			{
				return null;
			}

			// Set before branching, so Reset and Previous also stamp the wizard type on the
			// incoming ws even though they return the caretaker's state instead.
			ws.CurrentWizardType = wType;

			/* ---------------------------------------------------------------
			 * RESET STATE : The caretaker gives back the saved latest
			 * available state
			 -------------------------------------------------------------- */
			if (tType == TransitionType.Reset)
			{
				// Reset and Previous use the same key and differ only in the second argument to
				// GetState; neither adds anything to the caretaker or changes the pane of ws.
				return (WizardState)caretaker.GetState(StateCaretaker.StateKey.sp_latest_available, false);
			}
			
			/* ---------------------------------------------------------------
			 * PREVIOUS STATE : The caretaker gives back the state from which
			 * the present state has evolved. So it gives back the previous
			 * state
			 -------------------------------------------------------------- */
			if (tType == TransitionType.Previous)
			{
				return (WizardState)caretaker.GetState(StateCaretaker.StateKey.sp_latest_available, true);
			}
			
			/* ---------------------------------------------------------------
			 * NEXT STATE : This is the most common transition. This is used 
			 * when all the settings for the screen are saved and the user 
			 * desires to move to the next step and further continue the SSO+
			 * Configuration
			 -------------------------------------------------------------- */
			if (tType == TransitionType.Next)
			{
				if (ws.CurrentPaneType == BasePaneSupport.PaneTypes.pt_start)
				{
					// At the start pane the incoming state is not used: a fresh state with a new
					// SsoSiteSimpleSupport is built, given to the caretaker while its pane is
					// still pt_start, and only then moved to the application-name pane.
					WizardState nextState = new WizardState( BasePaneSupport.PaneTypes.pt_start,
									new SsoSiteSimpleSupport(),
									WizardState.ScreenActionType.sat_none,
									false,
									true,
									false,
									false,
									false,
									false);
					caretaker.AddState(nextState);
					nextState.CurrentPaneType = BasePaneSupport.PaneTypes.pt_application_name;
					return nextState;
				}
				else if (ws.CurrentPaneType == BasePaneSupport.PaneTypes.pt_application_name)
				{
					// is the application type something proper
					if (ws.CurrentSsoSite.AppType != SsoSiteSimpleSupport.ApplicationType.at_unknown)
					{
						// Only a known application type advances; with at_unknown the attempt is
						// logged, nothing is recorded, and ws comes back unchanged, so the
						// application-name pane is shown again.
						caretaker.AddState(ws);
						ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_screens;
					}
					else
					{
						LogUtils.Log.Write(LogUtils.Log.ll_low, "Unknown application type");
					}
					return ws;
				}

				// Every later pane is routed by application type; windows and web share one
				// routine, and any type without a case, at_unknown included, is logged and yields
				// null.
				switch (ws.CurrentSsoSite.AppType)
				{
					case SsoSiteSimpleSupport.ApplicationType.at_windows :
					case SsoSiteSimpleSupport.ApplicationType.at_web :
						return TransitionWinWebWizard(ws, e);
					
					case SsoSiteSimpleSupport.ApplicationType.at_mainframe :
						return TransitionMFWizard(ws);
					
					case SsoSiteSimpleSupport.ApplicationType.at_terminal :
						return TransitionTermWizard(ws);
					
					case SsoSiteSimpleSupport.ApplicationType.at_owner_drawn :
						return TransitionODWizard(ws);
					
					case SsoSiteSimpleSupport.ApplicationType.at_owner_drawn_web :
						return TransitionWebODWizard(ws);

					case SsoSiteSimpleSupport.ApplicationType.at_hllapi :
						return TransitionHllapiWizard(ws);

					case SsoSiteSimpleSupport.ApplicationType.at_java_wnd :
						return TransitionJavaWndWizard(ws, e);

					case SsoSiteSimpleSupport.ApplicationType.at_java_web :
						return TransitionJavaWebWizard(ws, e);

					default :
						LogUtils.Log.Write(LogUtils.Log.ll_low, "Application type is not known");
						return null;
				}
			}

			LogUtils.Log.Write(LogUtils.Log.ll_low, "Unknown transition type requested in the wizard");
			return null;
		}

		//decide which pane should be displayed next and how
		private static WizardState TransitionWinWebWizard(WizardState ws, System.EventArgs e)
		{
			// Recorded on entry for every pane, so on the authentication-service pane with direct
			// auth the state is recorded a second time inside TransitionAuthSvcPane.
			caretaker.AddState(ws);

			switch (ws.CurrentPaneType)
			{
				case BasePaneSupport.PaneTypes.pt_screens :
					// Picks the first capture pane for the chosen action; with no action, or an
					// action outside these four, the pane stays pt_screens and the same pane is
					// shown again.
					if (ws.IsActionLogon())
					{
						ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_wnd_login_screen;
					}
					else if (ws.IsActionChangePw())
					{
						ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_wnd_chpwd_screen;
					}
					else if (ws.IsActionLogoff())
					{
						ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_identify_logoff_signature;
					}
					else if (ws.IsActionAutomation())
					{
						ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_wnd_automation_screen;
					}
					else if(ws.IsActionNone())
					{
						LogUtils.Log.Write(LogUtils.Log.ll_low, "Invalid Action");
					}
					break;

				// The logoff signature pane always moves on to the common logoff pane, where the
				// logoff method is chosen.
				case BasePaneSupport.PaneTypes.pt_identify_logoff_signature :
					ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_common_logoff;
					break;

				case BasePaneSupport.PaneTypes.pt_authentication_service :
					return TransitionAuthSvcPane(ws);
					
																									
				case BasePaneSupport.PaneTypes.pt_wnd_multi_logon_screens :
				case BasePaneSupport.PaneTypes.pt_wnd_multi_chpwd_screens :
				case BasePaneSupport.PaneTypes.pt_wnd_multi_atmn_screens :
					// Add, or Edit inside an edit wizard, returns to the capture screen of the
					// current action to define another screen; Edit in a new wizard is ignored.
					// Example: logon with Add goes to pt_wnd_login_screen, while logon with
					// neither goes to pt_validation and then, by table, to
					// pt_authentication_service.
					bool bAdd =false, bEdit =false;
					try
					{
						if (e != null)
						{
							// If e is not a MultScreenEventArgs the cast throws, the empty catch
							// swallows it and both flags stay false, so the list is treated as
							// finished.
							MultScreenEventArgs ev = (MultScreenEventArgs)e;
							bAdd = ev.IsActionAdd();
							bEdit = (ev.IsActionEdit() && (ws.IsEditWizard()));
						}
					}
					catch (System.Exception)
					{
					}
					if (bAdd == true || bEdit == true)
					{
						if (ws.IsActionLogon())
						{
							ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_wnd_login_screen;
						}
						else if (ws.IsActionChangePw())
						{
							ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_wnd_chpwd_screen;
						}
						else if (ws.IsActionAutomation())
						{
							ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_wnd_automation_screen;
						}
					}

					else if (ws.IsActionLogon())
					{
						ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_validation;		// call authstub
					}
					else if (ws.IsActionChangePw())
					{
						ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_wnd_chpwd_validation;
					}
					else if (ws.IsActionAutomation())
					{
						// Automation has no validation step, so leaving its list finalises the
						// state and keeps the pane.
						SetFinalWizardState(ws);							// stop wizard
					}
					break;

				case BasePaneSupport.PaneTypes.pt_wnd_multi_logoff_screens :
					// Add goes to the graceful logoff pane; Edit inside an edit wizard reopens the
					// generic actions pane or the screen identification pane, depending on the
					// clicked screen. Delete, or Edit outside an edit wizard, leaves the pane
					// unchanged without finalising, so the list is shown again; the state is
					// finalised only when no flag is set.
					bool bLgOffAdd = false, bLgOffEdit =false, bLgOffDel = false;
					try
					{
						if (e != null)
						{
							MultScreenEventArgs ev = (MultScreenEventArgs)e;
							bLgOffAdd = ev.IsActionAdd();
							bLgOffDel = ev.IsActionDel() ;
							bLgOffEdit = ev.IsActionEdit();
						}

					}
					catch (System.Exception)
					{
					}
					if (bLgOffAdd == true)
					{
						ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_common_graceful_logoff;
					}
					else if (ws.IsEditWizard())
					{
						if (bLgOffEdit == true)
						{
							if (ws.EditClickArgs.IsGenericScreen)
							{
								ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_wnd_logoff_actions;
							}
							else
							{
								ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_identify_logoff_screen;
							}
						}
					}

					if ((bLgOffAdd == false) && (bLgOffEdit == false) && (bLgOffDel == false))
					{
						SetFinalWizardState(ws);
					}
					break;

				
				case BasePaneSupport.PaneTypes.pt_common_logoff :
					// Close-app finalises and returns at once; graceful moves to its own pane; any
					// other method leaves the pane unchanged.
					if (ws.CurrentLogoffMethod.Equals(WizardState.LogoffMethodType.lomt_closeapp))
					{
						SetFinalWizardState(ws);
						return ws;
					}
					// If graceful logoff selected
					// then set the next state as pt_common_graceful_logoff
					if (ws.CurrentLogoffMethod.Equals(WizardState.LogoffMethodType.lomt_graceful))
					{
						ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_common_graceful_logoff;
					}

					break;
				
				case BasePaneSupport.PaneTypes.pt_common_graceful_logoff :
					// From the graceful pane, generic-screen actions go straight to the actions
					// pane while multi-screen actions first identify the screen; any other method
					// keeps the pane.
					if (ws.CurrentLogoffMethod.Equals(WizardState.LogoffMethodType.lomt_genericscreen_actions))
					{
						ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_wnd_logoff_actions;
					}
					else if (ws.CurrentLogoffMethod.Equals(WizardState.LogoffMethodType.lomt_multiscreen_actions))
					{
						ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_identify_logoff_screen;
					}

					break;

			
				case BasePaneSupport.PaneTypes.pt_wnd_chpwd_validation:
					try 
					{
						bool doLogin = false;
						// The authentication service is reached only when at least one
						// change-password screen has a username; otherwise the state is finalised
						// here. Any exception, such as a null collection or an element of another
						// type, falls back to the table step, which maps this pane to
						// pt_authentication_service.
						for (int i=0; i<ws.CurrentSsoSite.WndWebScreens.ChangePwdScreens.Count; i++)
						{
							ChangePwdScreen screen = (ChangePwdScreen)ws.CurrentSsoSite.WndWebScreens.ChangePwdScreens[i];
							if (screen.usernamePresent())
							{
								doLogin = true;
								break;
							}
						}
						if (doLogin)
						{
							ws.CurrentPaneType = (BasePaneSupport.PaneTypes)wndWebTransitionMap[ws.CurrentPaneType];
						}
						else
						{
							SetFinalWizardState(ws);
						}
					}
					catch (System.Exception)
					{
						ws.CurrentPaneType = (BasePaneSupport.PaneTypes)wndWebTransitionMap[ws.CurrentPaneType];
					}
					break;

				default :
					// All remaining panes use wndWebTransitionMap; for example pt_wnd_login_screen
					// becomes pt_wnd_multi_logon_screens.
					ws.CurrentPaneType = (BasePaneSupport.PaneTypes)wndWebTransitionMap[ws.CurrentPaneType];
					break;
			}
			return ws;
		}
		
		// Mainframe transition
		private static WizardState TransitionMFWizard(WizardState ws)
		{
			// Recorded on entry like the windows routine; the pane choice mirrors it with
			// mainframe panes, and with no matching action pt_screens is kept.
			caretaker.AddState(ws);

			switch (ws.CurrentPaneType)
			{
				case BasePaneSupport.PaneTypes.pt_screens :
					if (ws.IsActionLogon())
					{
						ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_mf_txt_out;
					}
					else if (ws.IsActionChangePw())
					{
						ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_mf_chpwd_txt_out;
					}
					else if (ws.IsActionLogoff())
					{
						ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_mf_logoff_screen;
					}
					else if (ws.IsActionAutomation())
					{
						ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_mf_automation_screen;
					}
					break;

				case BasePaneSupport.PaneTypes.pt_authentication_service :
					return TransitionAuthSvcPane(ws);

				case BasePaneSupport.PaneTypes.pt_mf_logoff_screen :
					System.Collections.ArrayList alMFLogoffScreens = ws.CurrentSsoSite.MainFrameScreens.MFLogoffScreens;
					// Only the most recently added logoff screen is inspected, so the list must
					// hold at least one entry or index Count-1 is out of range. With a popup
					// shown, match text is skipped and actions come next; otherwise match text
					// comes first and the table then leads to actions.
					MFLogoffScreen logoffScreen = (MFLogoffScreen)alMFLogoffScreens[alMFLogoffScreens.Count-1];
					if (logoffScreen != null && logoffScreen.PopupShown)
					{
						ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_mf_logoff_actions;
					}
					else
					{
						ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_mf_logoff_match_text;
					}
					break;
				
				case BasePaneSupport.PaneTypes.pt_mf_automation_screen :
					System.Collections.ArrayList alMFAutomationScreens = ws.CurrentSsoSite.MainFrameScreens.MFAutomationScreens;
					// Same rule as logoff, applied to the last automation screen.
					MFAutomationScreen atmnScreen = (MFAutomationScreen)alMFAutomationScreens[alMFAutomationScreens.Count-1];
					if (atmnScreen != null && atmnScreen.PopupShown)
					{
						ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_mf_automation_actions;
					}
					else
					{
						ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_mf_automation_match_text;
					}
					break;

				case BasePaneSupport.PaneTypes.pt_mf_automation_actions :
				case BasePaneSupport.PaneTypes.pt_mf_logoff_actions :
					// Both action panes end their paths; the state is finalised and the pane left
					// as it is.
					SetFinalWizardState(ws);
					break;

				
				case BasePaneSupport.PaneTypes.pt_mf_chpwd_success_text:
					// For any action other than change password the pane is kept; otherwise the
					// same username test as in the windows routine chooses between the
					// authentication service and finalising.
					if (ws.IsActionChangePw() == true)
					{
						try 
						{
							bool doLogin = false;
							for (int i=0; i<ws.CurrentSsoSite.MainFrameScreens.MfChangePwdScreens.Count; i++)
							{
								MFChangePwdScreen screen = (MFChangePwdScreen)ws.CurrentSsoSite.MainFrameScreens.MfChangePwdScreens[i];
								if (screen.usernamePresent())
								{
									doLogin = true;
									break;
								}
							}
							if (doLogin)
							{
								ws.CurrentPaneType = (BasePaneSupport.PaneTypes)mfTransitionMap[ws.CurrentPaneType];
							}
							else
							{
								SetFinalWizardState(ws);
							}
						}
						catch (System.Exception)
						{
							ws.CurrentPaneType = (BasePaneSupport.PaneTypes)mfTransitionMap[ws.CurrentPaneType];
						}
					}
					break;
				
				default :
					// Covers the logon chain and the match-text panes of logoff and automation;
					// for example pt_mf_match_text becomes pt_mf_inj_items.
					ws.CurrentPaneType = (BasePaneSupport.PaneTypes)mfTransitionMap[ws.CurrentPaneType];
					break;
			}
			return ws;
		}

		// Terminal transition
		private static WizardState TransitionTermWizard(WizardState ws)
		{
			// Terminal offers only logon and change password at pt_screens; any other action keeps
			// pt_screens.
			caretaker.AddState(ws);

			switch (ws.CurrentPaneType)
			{
				case BasePaneSupport.PaneTypes.pt_screens :
					if (ws.IsActionLogon())
					{
						ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_trm_txt_out;
					}
					else if (ws.IsActionChangePw())
					{
						ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_trm_chpwd_txt_out;
					}
					break;

				case BasePaneSupport.PaneTypes.pt_authentication_service :
					return TransitionAuthSvcPane(ws);

				case BasePaneSupport.PaneTypes.pt_trm_chpwd_success_txt:
					// Same username test, over the terminal change-password screens; an action
					// other than change password keeps the pane.
					if (ws.IsActionChangePw() == true)
					{
						try 
						{
							bool doLogin = false;
							for (int i=0; i<ws.CurrentSsoSite.TerminalScreens.TrmChangePwdScreens.Count; i++)
							{
								TrmChangePwdScreen screen = (TrmChangePwdScreen)ws.CurrentSsoSite.TerminalScreens.TrmChangePwdScreens[i];
								if (screen.usernamePresent())
								{
									doLogin = true;
									break;
								}
							}
							if (doLogin)
							{
								ws.CurrentPaneType = (BasePaneSupport.PaneTypes)trmTransitionMap[ws.CurrentPaneType];
							}
							else
							{
								SetFinalWizardState(ws);
							}
						}
						catch (System.Exception)
						{
							ws.CurrentPaneType = (BasePaneSupport.PaneTypes)trmTransitionMap[ws.CurrentPaneType];
						}
					}
					break;
				
				default :
					// Example: pt_trm_inj_items becomes pt_trm_success_txt, and the success pane
					// then leads to pt_authentication_service.
					ws.CurrentPaneType = (BasePaneSupport.PaneTypes)trmTransitionMap[ws.CurrentPaneType];
					break;
			}
			return ws;
		}

		private static WizardState TransitionODWizard(WizardState inWizState)
		{
			// Unlike most routines, the state is recorded inside each known case rather than on
			// entry, so an unknown pane is logged and null returned without touching the
			// caretaker; the authentication case records only through TransitionAuthSvcPane.
			switch (inWizState.CurrentPaneType)
			{
				case BasePaneSupport.PaneTypes.pt_screens :
					caretaker.AddState(inWizState);
					// Only logon has an owner-drawn path, fixed in code as screen, injected items,
					// authentication service; other actions keep pt_screens.
					if (inWizState.IsActionLogon())
					{
						inWizState.CurrentPaneType = BasePaneSupport.PaneTypes.pt_od_screen;
					}
					return inWizState;

				case BasePaneSupport.PaneTypes.pt_od_screen :
					caretaker.AddState(inWizState);
					inWizState.CurrentPaneType = BasePaneSupport.PaneTypes.pt_od_inj_items;
					return inWizState;

				case BasePaneSupport.PaneTypes.pt_od_inj_items :
					caretaker.AddState(inWizState);
					inWizState.CurrentPaneType = BasePaneSupport.PaneTypes.pt_authentication_service;
					return inWizState;

				case BasePaneSupport.PaneTypes.pt_authentication_service :
					return TransitionAuthSvcPane(inWizState);

				default :
					LogUtils.Log.Write(LogUtils.Log.ll_low, "Pane of type " + inWizState.CurrentPaneType + " not found ");
					return null;
			}
		}

		private static WizardState TransitionWebODWizard(WizardState inWizState)
		{
			// Same per-case recording as TransitionODWizard; logon passes through the web logon
			// screen into the shared pt_od_inj_items pane, and logoff has its own branch.
			switch (inWizState.CurrentPaneType)
			{
				case BasePaneSupport.PaneTypes.pt_screens :
					caretaker.AddState(inWizState);

					if (inWizState.IsActionLogon())
					{
						inWizState.CurrentPaneType = BasePaneSupport.PaneTypes.pt_od_web_logon_screen;
					}
					else if (inWizState.IsActionLogoff())
					{
						inWizState.CurrentPaneType = BasePaneSupport.PaneTypes.pt_od_web_logoff_screen;
					}
					return inWizState;

				case BasePaneSupport.PaneTypes.pt_od_web_logon_screen :
					caretaker.AddState(inWizState);
					inWizState.CurrentPaneType = BasePaneSupport.PaneTypes.pt_od_inj_items;
					return inWizState;

				case BasePaneSupport.PaneTypes.pt_od_inj_items :
					caretaker.AddState(inWizState);
					inWizState.CurrentPaneType = BasePaneSupport.PaneTypes.pt_authentication_service;
					return inWizState;

				case BasePaneSupport.PaneTypes.pt_authentication_service :
					return TransitionAuthSvcPane(inWizState);

				case BasePaneSupport.PaneTypes.pt_od_web_logoff_screen:
				case BasePaneSupport.PaneTypes.pt_common_graceful_logoff:
					// Shared by the logoff screen and the graceful pane: close-app finalises at
					// once, generic-screen actions go to the actions pane, and graceful goes to,
					// or stays on, the graceful pane; any other method keeps the current pane.
					caretaker.AddState(inWizState);

					if (inWizState.CurrentLogoffMethod.Equals(WizardState.LogoffMethodType.lomt_closeapp))
					{
						SetFinalWizardState(inWizState);
						return inWizState;
					}
					else if (inWizState.CurrentLogoffMethod.Equals(WizardState.LogoffMethodType.lomt_genericscreen_actions))
					{
						inWizState.CurrentPaneType = BasePaneSupport.PaneTypes.pt_od_web_logoff_actions;
					}
					else if (inWizState.CurrentLogoffMethod.Equals(WizardState.LogoffMethodType.lomt_graceful))
					{
						inWizState.CurrentPaneType = BasePaneSupport.PaneTypes.pt_common_graceful_logoff;
					}
					return inWizState;

				case BasePaneSupport.PaneTypes.pt_od_web_logoff_actions:
					caretaker.AddState(inWizState);
					// The actions pane ends the web logoff path, so the state is recorded and
					// finalised.
					SetFinalWizardState(inWizState);
					return inWizState;

				default :
					LogUtils.Log.Write(LogUtils.Log.ll_low, "Pane of type " + inWizState.CurrentPaneType + " not found ");
					return null;
			}
		}

		// Java Application Type WND transition
		private static WizardState TransitionJavaWndWizard(WizardState inWizState, System.EventArgs e)
		{
			// Logon path: pt_screens, pt_java_wnd_screen, the login screen, then by table the
			// multi-logon list; leaving the list goes to validation and by table to the
			// authentication-service screen. Any other action keeps the current pane in the
			// explicit cases.
			caretaker.AddState(inWizState);

			switch (inWizState.CurrentPaneType)
			{
				case BasePaneSupport.PaneTypes.pt_screens :
					if (inWizState.IsActionLogon())
					{
						inWizState.CurrentPaneType = BasePaneSupport.PaneTypes.pt_java_wnd_screen;
					}
					return inWizState;

				case BasePaneSupport.PaneTypes.pt_java_wnd_screen :
					if (inWizState.IsActionLogon())
					{
						inWizState.CurrentPaneType = BasePaneSupport.PaneTypes.pt_java_wnd_login_screen;
					}
					return inWizState;

				case BasePaneSupport.PaneTypes.pt_java_wnd_multi_logon_screen :
					// Add, or Edit inside an edit wizard, returns to pt_java_wnd_screen to capture
					// another screen; a failed cast of e leaves both flags false and moves on to
					// validation.
					bool bAdd =false, bEdit =false;
					try
					{
						if (e != null)
						{
							MultScreenEventArgs ev = (MultScreenEventArgs)e;
							bAdd = ev.IsActionAdd();
							bEdit = (ev.IsActionEdit() && (inWizState.IsEditWizard()));
						}
					}
					catch (System.Exception)
					{
					}
					if (bAdd == true || bEdit == true)
					{
						if (inWizState.IsActionLogon())
						{
							inWizState.CurrentPaneType = BasePaneSupport.PaneTypes.pt_java_wnd_screen;
						}
					}
					else if (inWizState.IsActionLogon())
					{
						inWizState.CurrentPaneType = BasePaneSupport.PaneTypes.pt_java_wnd_validation_screen;		// call authstub
					}
					return inWizState;

				case BasePaneSupport.PaneTypes.pt_java_wnd_authsvc_screen :
					return TransitionAuthSvcPane(inWizState);

				default :
					// Only the login and validation screens have table entries, so only those two
					// panes may reach this branch.
					inWizState.CurrentPaneType = (BasePaneSupport.PaneTypes)javaWndTransitionMap[inWizState.CurrentPaneType];
					return inWizState;
			}
		}

		// Java Application Type Java Web transition
		private static WizardState TransitionJavaWebWizard(WizardState inWizState, System.EventArgs e)
		{
			// Mirrors TransitionJavaWndWizard with the java web panes and javaWebTransitionMap.
			caretaker.AddState(inWizState);

			switch (inWizState.CurrentPaneType)
			{
				case BasePaneSupport.PaneTypes.pt_screens :
					if (inWizState.IsActionLogon())
					{
						inWizState.CurrentPaneType = BasePaneSupport.PaneTypes.pt_java_web_screen;
					}
					return inWizState;

				case BasePaneSupport.PaneTypes.pt_java_web_screen :
					if (inWizState.IsActionLogon())
					{
						inWizState.CurrentPaneType = BasePaneSupport.PaneTypes.pt_java_web_login_screen;
					}
					return inWizState;

				case BasePaneSupport.PaneTypes.pt_java_web_multi_logon_screen :
					bool bAdd =false, bEdit =false;
					try
					{
						if (e != null)
						{
							MultScreenEventArgs ev = (MultScreenEventArgs)e;
							bAdd = ev.IsActionAdd();
							bEdit = (ev.IsActionEdit() && (inWizState.IsEditWizard()));
						}
					}
					catch (System.Exception)
					{
					}
					if (bAdd == true || bEdit == true)
					{
						if (inWizState.IsActionLogon())
						{
							inWizState.CurrentPaneType = BasePaneSupport.PaneTypes.pt_java_web_screen;
						}
					}
					else if (inWizState.IsActionLogon())
					{
						inWizState.CurrentPaneType = BasePaneSupport.PaneTypes.pt_java_web_validation_screen;		// call authstub
					}
					return inWizState;

				case BasePaneSupport.PaneTypes.pt_java_web_authsvc_screen :
					return TransitionAuthSvcPane(inWizState);

				default :
					inWizState.CurrentPaneType = (BasePaneSupport.PaneTypes)javaWebTransitionMap[inWizState.CurrentPaneType];
					return inWizState;
			}
		}

		private static WizardState TransitionHllapiWizard(WizardState ws)
		{
			// Logon only: pt_screens leads to the info screen, after which hllTransitionMap walks
			// the mainframe logon panes to the authentication service; other actions keep
			// pt_screens.
			caretaker.AddState(ws);
			if (ws.CurrentPaneType == BasePaneSupport.PaneTypes.pt_screens)
			{
				if (ws.IsActionLogon())
				{
					ws.CurrentPaneType = BasePaneSupport.PaneTypes.pt_hll_info_screen;
				}
			}
			else if (ws.CurrentPaneType == BasePaneSupport.PaneTypes.pt_authentication_service)
			{
				return TransitionAuthSvcPane(ws);
			}
			else
			{
				ws.CurrentPaneType = (BasePaneSupport.PaneTypes)hllTransitionMap[ws.CurrentPaneType];
			}
			return ws;
		}

		/// <summary>
		/// Finalises only for direct authentication, recording the state first; otherwise the state
		/// comes back unchanged and the authentication pane is shown again.
		/// </summary>
		private static WizardState TransitionAuthSvcPane(WizardState inWizState)
		{
					// If the authentication service is direct auth then stop at this point
			if (inWizState.CurrentSsoSite.LastUsedAuthInfo.Is_direct_auth)
			{
				caretaker.AddState(inWizState);
				SetFinalWizardState(inWizState);
			}
			return inWizState;
		}
		private static void SetFinalWizardState(WizardState ws)
		{
			// Cleared before any type check, so every path clears the flag, including mainframe
			// and terminal, which then return without attaching authentication info.
			ws.UserInputPending = false;

			// Mainframe
			if (ws.CurrentSsoSite.IsAppTypeMf())
			{
				return;
			}

			// Terminal
			if (ws.CurrentSsoSite.IsAppTypeTty())
			{
				return;
			}
	
			// OwnerDrawn
			if (ws.CurrentSsoSite.IsAppTypeOD() || ws.CurrentSsoSite.IsAppTypeWebOD())
			{
				if (ws.IsActionLogon())
				{
					// The owner-drawn case writes to the last login screen at Count-1, while the
					// windows, web and java cases below write to the first at index 0; each list
					// must be non-empty. Logoff returns with nothing attached.
					System.Collections.ArrayList al = ws.CurrentSsoSite.OwnerDrawnScreens.ODLoginScreens;
					((OdLoginScreen)al[al.Count-1]).AuthenInfo = ws.CurrentSsoSite.LastUsedAuthInfo.DeepClone();
				} 
				else if (ws.IsActionLogoff())
				{
					return;
				}
			}
			// WindowsWeb
			else if (ws.CurrentSsoSite.IsAppTypeWndWeb())
			{
				if (ws.IsActionLogon())
				{
					// Only logon and change password attach a DeepClone of LastUsedAuthInfo; for
					// automation or logoff only the flag is cleared.
					System.Collections.ArrayList al = ws.CurrentSsoSite.WndWebScreens.LoginScreens;
					((LoginScreen)al[0]).AuthenInfo = ws.CurrentSsoSite.LastUsedAuthInfo.DeepClone();
				} 
				else if (ws.IsActionChangePw())
				{
					System.Collections.ArrayList al = ws.CurrentSsoSite.WndWebScreens.ChangePwdScreens;
					((ChangePwdScreen)al[0]).AuthenInfo = ws.CurrentSsoSite.LastUsedAuthInfo.DeepClone();
				}
			}
			// Java
			else if (ws.CurrentSsoSite.IsAppTypeJavaWnd() || ws.CurrentSsoSite.IsAppTypeJavaWeb())
			{
				if (ws.IsActionLogon())
				{
					// Java attaches authentication info only for logon, to the first captured
					// login screen.
					System.Collections.ArrayList al = ws.CurrentSsoSite.JavaScreens.LoginScreens;
					((JavaLoginScreen)al[0]).AuthenInfo = ws.CurrentSsoSite.LastUsedAuthInfo.DeepClone();
				}
			}
		}
	}
}
