/*
 * Collects the login and logoff screens of one container, plus two browser window signatures, and
 * writes or reads them as a single od_web_screens or od_wnd_screens element. HasWebScreen decides
 * which root toXml uses and whether the signatures are written, while each screen still picks its
 * own wrapper from its own IsWebScreen. Loading reads the signatures first, then appends every
 * screen found one level below any child of the root, login screens before logoff screens.
 */
using System;
using System.Xml;
using System.Collections;

namespace GalmeTia.Wizard
{
	public class OdScreens : IXmlizeable
	{
		private bool isWebContainer;

		private ArrayList arl_od_login_screens = new ArrayList();
		public  ArrayList ODLoginScreens
		{
			get { return this.arl_od_login_screens; }
		}

		private ArrayList arl_od_logoff_screens = new ArrayList();
		public  ArrayList ODLogoffScreens
		{
			get { return this.arl_od_logoff_screens; }
		}

		public bool IsWebContainer
		{
			get { return this.isWebContainer;}
			set { this.isWebContainer = value;}
		}

		/// <summary>
		/// Example: BrowserWndSig "w" with an empty BrowserOdWndSig on a non-container gives false;
		/// both signatures non-empty, or IsWebContainer set, gives true.
		/// </summary>
		public bool HasWebScreen()
		{
			bool ret;
			ret = !this.browserWndSig.Equals("") && !this.browserOdWndSig.Equals("");
			ret = ret || this.IsWebContainer;
			return ret;
		}

		protected string browserWndSig = "";
		public string BrowserWndSig
		{
			get { return this.browserWndSig;	}
			set { this.browserWndSig = value;	}
		}
		protected string browserOdWndSig = "";
		public string BrowserOdWndSig
		{
			get { return this.browserOdWndSig;	}
			set { this.browserOdWndSig = value;	}
		}

		public OdScreens DeepClone()
		{
			OdScreens od = new OdScreens();
			// Each foreach casts its entries, so each list must hold only its own screen type or
			// the clone throws InvalidCastException.
			foreach (OdLoginScreen ods in this.ODLoginScreens)
				od.ODLoginScreens.Add(ods.DeepClone());
			foreach (OdLogoffScreen ods in this.ODLogoffScreens)
				od.ODLogoffScreens.Add(ods.DeepClone());
			
			// The browser signatures are copied only when HasWebScreen holds, so a web container
			// with empty signatures still clones to empty ones; IsWebContainer itself is
			// carried over.
			od.IsWebContainer = this.IsWebContainer;
			if (this.HasWebScreen())
			{
				od.BrowserOdWndSig = string.Copy(this.BrowserOdWndSig);
				od.BrowserWndSig = string.Copy(this.BrowserWndSig);
			}
			return od;
		}

		#region Serialization

		/// <summary>
		/// Login screens are written before logoff screens, each in list order.
		/// </summary>
		public string toXml()
		{
			string res = "";
			string odsStart = "<od_wnd_screens>";
			string odsEnd = "</od_wnd_screens>";

			if (this.HasWebScreen())
			{
				odsStart = "<od_web_screens>";
				odsStart += this.WndSigsToXml();
				odsEnd = "</od_web_screens>";
			}
			string odScreens = "";
			foreach (OdLoginScreen od in this.ODLoginScreens)
				odScreens += od.toXml();
			foreach (OdLogoffScreen od in this.ODLogoffScreens)
				odScreens += od.toXml();

			res = odsStart + odScreens + odsEnd;
			return res;
		}

		public string WndSigsToXml()
		{
			string s = "<browser_wnd_signature>" + 
				DataUtils.Normalize(this.BrowserWndSig) + 
				"</browser_wnd_signature><browser_od_wnd_signature>" + 
				DataUtils.Normalize(this.BrowserOdWndSig) + 
				"</browser_od_wnd_signature>";
			return s;
		}

		/// <summary>
		/// A null node leaves the object untouched; otherwise screens are appended to the existing
		/// lists, so loading twice holds each screen twice.
		/// </summary>
		public void LoadFromXml(XmlNode xnOdScreens)
		{
			if (xnOdScreens == null)
				return;
			LoadOdWebCommonInfo(xnOdScreens);
			LoadLoginScreenInfo(xnOdScreens);
			LoadLogoffScreenInfo(xnOdScreens);
		}
		private void LoadOdWebCommonInfo(XmlNode xnOdScreens)
		{
			this.browserWndSig = 
				XmlLoadUtils.GetTextFromNode(xnOdScreens,"./child::browser_wnd_signature");
			this.browserOdWndSig = 
				XmlLoadUtils.GetTextFromNode(xnOdScreens,"./child::browser_od_wnd_signature");
		}
		private void LoadLoginScreenInfo(XmlNode xnOdScreens)
		{
			if (xnOdScreens == null)
				return;
			// The XPath matches od_login_screen elements that are grandchildren of the root, that
			// is, inside the per-screen wrapper elements written by each screen's toXml.
			XmlNodeList xnlOdLoginScreens = 
				xnOdScreens.SelectNodes("./child::*/child::od_login_screen");
			foreach (XmlNode xnODScreen in xnlOdLoginScreens)
			{
				OdLoginScreen od1 = new OdLoginScreen();
				od1.LoadFromXml(xnODScreen);
				this.arl_od_login_screens.Add(od1);
			}
		}
		private void LoadLogoffScreenInfo(XmlNode xnOdScreens)
		{
			if (xnOdScreens == null)
				return;
			XmlNodeList xnlOdLogoffScreens = 
				xnOdScreens.SelectNodes("./child::*/child::od_logoff_screen");

			foreach (XmlNode xnODScreen in xnlOdLogoffScreens)
			{
				OdLogoffScreen od1 = new OdLogoffScreen();
				od1.LoadFromXml(xnODScreen);
				this.arl_od_logoff_screens.Add(od1);
			}
		}
		#endregion


	}
}
