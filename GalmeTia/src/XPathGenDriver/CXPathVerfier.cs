using UIElementFinder.ElementFinder;
using UIElementFinder.HTMLElementFinder;
using UIElementFinder.WindowFinder;

namespace ObsXPath.XPathGenDriver
{
	/// <summary>
	/// Tells whether a signature selects a given element, alone or with others.
	/// </summary>
	public class CXPathVerfier
	{
		private CXPathEvaluator.XPathValidationResult m_eResult = CXPathEvaluator.XPathValidationResult.Invalid;

		public CXPathEvaluator.XPathValidationResult Result
		{
			get { return m_eResult; }
		}

		/// <summary>
		/// A null element, or one that is neither a window nor an HTML element, gives Invalid.
		/// </summary>
		public void VerifyXPath(string strXPath, CElement oElem)
		{
			global::XPathGenDriver.CXPathGenDriver oDrv = new global::XPathGenDriver.CXPathGenDriver();
			m_eResult = CXPathEvaluator.XPathValidationResult.Invalid;
			if (oElem is CHTMLElement)
			{
				oDrv.DetermineCorrectness(strXPath, (CHTMLElement)oElem);
			}
			else if (oElem is CWindowElement)
			{
				oDrv.DetermineCorrectness(strXPath, (CWindowElement)oElem);
			}
			else
			{
				return;
			}
			m_eResult = (CXPathEvaluator.XPathValidationResult)oDrv.ValidationResult;
		}
	}
}
