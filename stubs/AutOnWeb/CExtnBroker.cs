// Stand-in for the SSO agent's broker to its browser extensions (UIElementFinder.AutOnWeb), through
// which the studio's element finder (A/UCElemFinder.cs) works in Chrome, Edge, Firefox and Edge
// Chromium pages: it asks whether a browser's extension runs, asks the extension to highlight the
// elements a path selects, and reads the paths of the element the user last picked in the page.
// The agent, its broker and the browsers cannot be had; no extension runs on this machine, so
// the broker reports none, delivers no message and has no picked element.
namespace UIElementFinder.AutOnWeb
{
	public class CExtnBroker
	{
		private CExtnBroker()
		{
		}

		/// <param name="strBrowser">chrome, edge, firefox or edgechromium</param>
		public static bool IsExtensionRunning(string strBrowser)
		{
			return false;
		}

		/// <summary>
		/// Hands a JSON message to the browser's extension; false when it is not delivered.
		/// </summary>
		public static bool SendMessage(string strBrowser, string strPayload)
		{
			return false;
		}

		/// <summary>
		/// The paths of the element last picked in the browser's page: the element's own, the
		/// element with its document's URL, and the page's URL. False, with empty paths, when no
		/// element was picked.
		/// </summary>
		public static bool GetPickedElementXPaths(string strBrowser, out string strWebControlXPath, out string strHyperLinkXPath, out string strUrlXPath)
		{
			strWebControlXPath = "";
			strHyperLinkXPath = "";
			strUrlXPath = "";
			return false;
		}
	}
}
