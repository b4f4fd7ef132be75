using System;
using UIElementFinder.ElementFinder;
using UIElementFinder.JavaAwtComponentFinder;

namespace ObsXPath.XPathGenDriver
{
	/// <summary>
	/// Finds the elements a signature selects on screen, through the path generator's evaluation
	/// (CXPathGenDriver).
	/// </summary>
	public class CXPathEvaluator
	{
		/// <summary>
		/// How a signature relates to the element it was made for: it does not select it, selects
		/// only it, or selects it among others. The values are CXPathGenDriver's.
		/// </summary>
		public enum XPathValidationResult
		{
			Invalid = 0,
			ExactlyValid = 1,
			SelectsMoreThanOne = 2,
		}

		private CXPathEvaluator()
		{
		}

		/// <summary>
		/// The windows the path selects (CWindowElement), or null when it cannot be evaluated.
		/// </summary>
		public static Array FindWindowElement(string strXPath)
		{
			return new global::XPathGenDriver.CXPathGenDriver().FindWindowElement(strXPath);
		}

		/// <summary>
		/// The HTML elements (CHTMLElement) the path selects in the pages of one Internet Explorer
		/// server window, or null.
		/// </summary>
		public static Array FindAllHtmlElements(string strXPath, IntPtr hIEServer)
		{
			return new global::XPathGenDriver.CXPathGenDriver().FindAllHtmlElements(strXPath, hIEServer);
		}

		/// <summary>
		/// The Java AWT components (CJAwtElement) the path selects, or null. AWT components are
		/// windows, so the path is evaluated as a window path.
		/// </summary>
		public static Array FindJavaElement(string strXPath)
		{
			Array arWindows = FindWindowElement(strXPath);
			if (arWindows == null)
				return null;
			Array arJava = Array.CreateInstance(typeof(CJAwtElement), arWindows.Length);
			for (int i = 0; i < arWindows.Length; i++)
			{
				arJava.SetValue(new CJAwtElement(((CElement)arWindows.GetValue(i)).GetHandle()), i);
			}
			return arJava;
		}
	}
}
