using System.Text.RegularExpressions;
using UIElementFinder.ElementFinder;
using CXPathGenDriver = global::XPathGenDriver.CXPathGenDriver;

namespace ObsXPath.XPathGenDriver
{
	/// <summary>
	/// Makes the signature of a found element with the settings of the signature dialog: the
	/// element's own path, or the path of its site (the executable or the web page).
	/// </summary>
	public class CXPathGeneratorComponent
	{
		private bool m_bGenerateSiteXPath;
		private bool m_bGenerateSiteExe;
		private bool m_bUseUrlFilter;
		private bool m_bVersionCheck;
		private bool m_bCompanyCheck;

		/// <summary>
		/// Generate the path of the element's site instead of the element's own.
		/// </summary>
		public bool GenerateSiteXPath
		{
			get { return m_bGenerateSiteXPath; }
			set { m_bGenerateSiteXPath = value; }
		}

		/// <summary>
		/// The site is the executable; otherwise it is the web page.
		/// </summary>
		public bool GenerateSiteExe
		{
			get { return m_bGenerateSiteExe; }
			set { m_bGenerateSiteExe = value; }
		}

		/// <summary>
		/// UseUrlFilterSetting: an HTML element's path also names its document's URL.
		/// VersionCheckSetting, CompanyCheckSetting: an executable's path keeps its file version,
		/// its company name. Other names are logged and ignored.
		/// </summary>
		public void ApplySetting(string strSetting, bool bValue)
		{
			switch (strSetting)
			{
				case "UseUrlFilterSetting":
					m_bUseUrlFilter = bValue;
					break;
				case "VersionCheckSetting":
					m_bVersionCheck = bValue;
					break;
				case "CompanyCheckSetting":
					m_bCompanyCheck = bValue;
					break;
				default:
					LogUtils.Log.Write(LogUtils.Log.ll_low, "Unknown path generator setting " + strSetting);
					break;
			}
		}

		/// <summary>
		/// Returns null when no path can be made for the element.
		/// </summary>
		public string GenerateXPath(CElement oElem)
		{
			CXPathGenDriver.ESites eSite;
			if (m_bGenerateSiteXPath)
				eSite = m_bGenerateSiteExe ? CXPathGenDriver.ESites.Exe : CXPathGenDriver.ESites.WebPage;
			else
				eSite = m_bUseUrlFilter ? CXPathGenDriver.ESites.HTMLElementWithDocumentUrl : CXPathGenDriver.ESites.NoSite;

			string strXPath = new CXPathGenDriver().GenXPathToElement(oElem, eSite);
			if (strXPath != null && eSite == CXPathGenDriver.ESites.Exe)
			{
				// The driver names both whenever the executable has them.
				if (!m_bCompanyCheck)
					strXPath = Regex.Replace(strXPath, " and @company_name=\"[^\"]*\"", "");
				if (!m_bVersionCheck)
					strXPath = Regex.Replace(strXPath, " and @file_version=\"[^\"]*\"", "");
			}
			return strXPath;
		}
	}
}
