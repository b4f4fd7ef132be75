/*
 * Groups a script's screens into four lists by kind (login, change-password, logoff and
 * automation) and turns them to and from XML. LoadFromXml picks each kind out of the screen
 * children of one node and appends a newly loaded object to the matching list. toXml writes the
 * lists back in that same kind order, and each screen emits its own screen wrapper, so the output
 * can be loaded again. DeepClone copies the four lists but not the screens in them.
 */
using System.Xml;
using System.Collections;

namespace GalmeTia.Wizard
{
	/// <summary>
	/// Container for all Windows Web screen types
	/// </summary>
	public class WndWebScreenCont : IXmlizeable
	{
		#region Private variables and Public properties

		/// <summary>
		/// Each list is filled by its own loader and read back through the matching property, which
		/// returns the live list, so callers can add or remove screens directly.
		/// </summary>
		private ArrayList arl_wwLoginScrns		= new ArrayList();
		private ArrayList arl_wwChangePwdScrns	= new ArrayList();
		private ArrayList arl_wwLogoffScrns		= new ArrayList();
		private ArrayList arl_wwAutomationScrns = new ArrayList();

		public ArrayList LoginScreens
		{
			get 
			{
				return arl_wwLoginScrns; 
			}
		}
		public ArrayList ChangePwdScreens
		{
			get 
			{
				return arl_wwChangePwdScrns; 
			}
		}
		public ArrayList LogoffScreens
		{
			get 
			{
				return arl_wwLogoffScrns; 
			}
		}
		public ArrayList AutomationScreens
		{
			get 
			{
				return arl_wwAutomationScrns; 
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Items are cast to the loop variable's type, so each list must hold only screens of its
		/// kind; an empty container yields an empty string.
		/// </summary>
		public string toXml()
		{
			string xml = "";

			foreach (LoginScreen loginScr in this.LoginScreens)
			{
				xml = xml + loginScr.toXml();
			}

			foreach (ChangePwdScreen chngPwdScr in this.ChangePwdScreens)
			{
				xml = xml + chngPwdScr.toXml();
			}

			foreach (WndWebLogoffScreen logoffScr in this.LogoffScreens)
			{
				xml = xml + logoffScr.toXml();
			}

			foreach (WndWebAutomationScreen automationScr in this.AutomationScreens)
			{
				xml = xml + automationScr.toXml();
			}
			
			return xml;

		}


		/// <summary>
		/// The new lists hold the same screen objects, so a change made to a screen through the
		/// clone is also seen here.
		/// </summary>
		public WndWebScreenCont DeepClone()
		{

			WndWebScreenCont wwsc = new WndWebScreenCont();

			wwsc.arl_wwLoginScrns = new ArrayList(this.LoginScreens);
			wwsc.arl_wwChangePwdScrns = new ArrayList(this.ChangePwdScreens);
			wwsc.arl_wwLogoffScrns = new ArrayList(this.LogoffScreens);
			wwsc.arl_wwAutomationScrns = new ArrayList(this.AutomationScreens);

			return wwsc;
		}


		/// <summary>
		/// The lists are not cleared first, so loading twice into one container appends the screens
		/// again.
		/// </summary>
		public void LoadFromXml(XmlNode xnScreens)
		{
			if (xnScreens == null)
				return;

			LoadLoginScreenInfo(xnScreens);
			LoadChangePwdScreenInfo(xnScreens);
			LoadLogoffScreenInfo(xnScreens);
			LoadAutomationScreenInfo(xnScreens);
		}


		#endregion
		
		#region Private methods


		private void LoadLoginScreenInfo(XmlNode xnScreens)
		{
			XmlNodeList xnlScrns;
			LoginScreen loginscrn;

			if (xnScreens == null)
				return;

			xnlScrns = xnScreens.SelectNodes("./child::screen/child::login_screen");

			foreach (XmlNode xnScrn in xnlScrns)
			{
				loginscrn = new LoginScreen();
				loginscrn.LoadFromXml(xnScrn);
				this.arl_wwLoginScrns.Add(loginscrn);
			}
		}


		private void LoadChangePwdScreenInfo(XmlNode xnScreens)
		{
			XmlNodeList xnlScrns;
			ChangePwdScreen chngPwsdrscrn;

			if (xnScreens == null)
				return;

			xnlScrns = xnScreens.SelectNodes("./child::screen/child::change_pwd_screen");

			foreach (XmlNode xnScrn in xnlScrns)
			{
				chngPwsdrscrn = new ChangePwdScreen();
				chngPwsdrscrn.LoadFromXml(xnScrn);
				this.arl_wwChangePwdScrns.Add(chngPwsdrscrn);
			}
		}


		/// <summary>
		/// No null check here, because LoadFromXml has already returned on a null node.
		/// </summary>
		private void LoadLogoffScreenInfo(XmlNode xnScreens)
		{
			XmlNodeList xnlScrns = xnScreens.SelectNodes("./child::screen/child::logoff_screen");
			WndWebLogoffScreen logoffscrn;

			foreach (XmlNode xnScrn in xnlScrns)
			{
				logoffscrn = new WndWebLogoffScreen();
				logoffscrn.LoadFromXml(xnScrn);
				this.arl_wwLogoffScrns.Add(logoffscrn);
			}
		}

		private void LoadAutomationScreenInfo(XmlNode xnScreens)
		{
			// Only automation_screen elements match, so these never land in the logoff list even
			// though the type derives from the logoff screen.
			XmlNodeList xnlScrns = xnScreens.SelectNodes("./child::screen/child::automation_screen");
			WndWebAutomationScreen automationscrn;

			foreach (XmlNode xnScrn in xnlScrns)
			{
				automationscrn = new WndWebAutomationScreen();
				automationscrn.LoadFromXml(xnScrn);
				this.arl_wwAutomationScrns.Add(automationscrn);
			}
		}
		#endregion

	}
}
