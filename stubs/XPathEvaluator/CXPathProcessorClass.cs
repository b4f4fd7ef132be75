// Stand-in for the SSO agent's XPath evaluation component (COM library XPathEvaluator: coclass
// CXPathProcessorClass and its return codes XPathEvaluationRetCode), with which the studio finds
// the windows and web elements a signature selects (A/XPathGenDriver/CXPathGenDriver.cs,
// A/Signatures.cs). The agent cannot be had.
//
// Window paths are evaluated against the windows of this desktop, read through user32 (under
// Mono the Windows stand-in stubs/win32, where no window exists). A path is a list of steps
// /axis::name[predicates]: axes child, descendent (or descendant) and ancestor; a step selects
// windows whatever its name; predicates are @attribute=value terms joined with "and", value a
// quoted text or a number, or @attribute#"regular expression"; the attributes are class_name,
// title, ctrl_id, is_visible (1 or 0) and parent_hwnd ("desktop" for a top-level window). A term on
// any other attribute selects nothing.
//
// Web paths are evaluated in the documents handed in. There is no Internet Explorer here, so no
// document ever reaches the evaluator: it selects no element.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace XPathEvaluator
{
	public enum XPathEvaluationRetCode
	{
		XPE_SUCCESS = 0,
		XPE_SYNTAX_ERROR = 1,
	}

	public class CXPathProcessorClass
	{
		/// <summary>
		/// The windows the path selects, as handles (Int32), starting from the desktop when
		/// hWndContext is 0 or from that window. A path that cannot be read selects nothing and
		/// sets XPE_SYNTAX_ERROR.
		/// </summary>
		public Array EvaluteWinXPath(string strXPath, int hWndContext, ref XPathEvaluationRetCode eRet)
		{
			List<IntPtr> lstNodes = new List<IntPtr>();
			lstNodes.Add(hWndContext == 0 ? GetDesktopWindow() : new IntPtr(hWndContext));
			eRet = XPathEvaluationRetCode.XPE_SUCCESS;
			try
			{
				foreach (Step oStep in ParseSteps(strXPath))
				{
					List<IntPtr> lstNext = new List<IntPtr>();
					foreach (IntPtr hNode in lstNodes)
					{
						foreach (IntPtr hWnd in oStep.Candidates(hNode))
						{
							if (!lstNext.Contains(hWnd) && oStep.Matches(hWnd))
								lstNext.Add(hWnd);
						}
					}
					lstNodes = lstNext;
				}
			}
			catch (FormatException)
			{
				eRet = XPathEvaluationRetCode.XPE_SYNTAX_ERROR;
				lstNodes.Clear();
			}

			int[] arHandles = new int[lstNodes.Count];
			for (int i = 0; i < arHandles.Length; i++)
				arHandles[i] = lstNodes[i].ToInt32();
			return arHandles;
		}

		/// <summary>
		/// The HTML elements the path selects in the documents (IDispatch wrappers of
		/// IHTMLDocument2). No document reaches it here; it selects none.
		/// </summary>
		public Array EvaluateWebXPath(string strXPath, Array arDocuments, ref XPathEvaluationRetCode eRet)
		{
			eRet = XPathEvaluationRetCode.XPE_SUCCESS;
			return new object[0];
		}

		private class Step
		{
			public string m_strAxis;
			public List<string[]> m_lstTerms = new List<string[]>();   // attribute, operator, value

			public IEnumerable<IntPtr> Candidates(IntPtr hNode)
			{
				List<IntPtr> lst = new List<IntPtr>();
				if (m_strAxis == "ancestor")
				{
					for (IntPtr h = Parent(hNode); h != IntPtr.Zero && h != GetDesktopWindow(); h = Parent(h))
						lst.Add(h);
					return lst;
				}
				EnumChildWindows(hNode, delegate(IntPtr hChild, IntPtr pArg)
				{
					if (m_strAxis != "child" || Parent(hChild) == hNode || (hNode == GetDesktopWindow() && Parent(hChild) == IntPtr.Zero))
						lst.Add(hChild);
					return 1;
				}, IntPtr.Zero);
				return lst;
			}

			public bool Matches(IntPtr hWnd)
			{
				foreach (string[] arTerm in m_lstTerms)
				{
					string strActual = Attribute(hWnd, arTerm[0]);
					if (strActual == null)
						return false;
					bool bMatch = arTerm[1] == "#" ? Regex.IsMatch(strActual, arTerm[2]) : strActual == arTerm[2];
					if (!bMatch)
						return false;
				}
				return true;
			}
		}

		private static string Attribute(IntPtr hWnd, string strName)
		{
			StringBuilder sb = new StringBuilder(256);
			switch (strName)
			{
				case "class_name":
					GetClassNameW(hWnd, sb, sb.Capacity);
					return sb.ToString();
				case "title":
					GetWindowTextW(hWnd, sb, sb.Capacity);
					return sb.ToString();
				case "ctrl_id":
					return GetWindowLong(hWnd, GWL_ID).ToString();
				case "is_visible":
					return (GetWindowLong(hWnd, GWL_STYLE) & WS_VISIBLE) != 0 ? "1" : "0";
				case "parent_hwnd":
					IntPtr hParent = Parent(hWnd);
					return (hParent == IntPtr.Zero || hParent == GetDesktopWindow()) ? "desktop" : hParent.ToInt32().ToString();
				default:
					return null;
			}
		}

		private static IntPtr Parent(IntPtr hWnd)
		{
			return GetAncestor(hWnd, GA_PARENT);
		}

		/// <summary>
		/// Splits /axis::name[terms]/... into steps; quotes may hold any character.
		/// </summary>
		private static List<Step> ParseSteps(string strXPath)
		{
			List<Step> lstSteps = new List<Step>();
			int i = 0;
			while (i < strXPath.Length)
			{
				Match m = Regex.Match(strXPath.Substring(i), "^/(child|descendent|descendant|ancestor)::[A-Za-z_*]+");
				if (!m.Success)
					throw new FormatException("Unreadable step at " + i);
				Step oStep = new Step();
				oStep.m_strAxis = m.Groups[1].Value == "descendant" ? "descendent" : m.Groups[1].Value;
				i += m.Length;
				if (i < strXPath.Length && strXPath[i] == '[')
				{
					int nEnd = i + 1;
					bool bInQuote = false;
					while (nEnd < strXPath.Length && (bInQuote || strXPath[nEnd] != ']'))
					{
						if (strXPath[nEnd] == '"')
							bInQuote = !bInQuote;
						nEnd++;
					}
					if (nEnd >= strXPath.Length)
						throw new FormatException("Unclosed predicate");
					ParseTerms(strXPath.Substring(i + 1, nEnd - i - 1), oStep);
					i = nEnd + 1;
				}
				lstSteps.Add(oStep);
			}
			return lstSteps;
		}

		private static void ParseTerms(string strTerms, Step oStep)
		{
			Regex reTerm = new Regex("\\s*@([A-Za-z_]+)\\s*([=#])\\s*(\"([^\"]*)\"|(-?[0-9]+))\\s*(and|$)");
			int i = 0;
			while (i < strTerms.Length)
			{
				Match m = reTerm.Match(strTerms, i);
				if (!m.Success || m.Index != i)
					throw new FormatException("Unreadable predicate " + strTerms);
				string strValue = m.Groups[4].Success ? m.Groups[4].Value : m.Groups[5].Value;
				oStep.m_lstTerms.Add(new string[] { m.Groups[1].Value, m.Groups[2].Value, strValue });
				i += m.Length;
			}
		}

		private const int GWL_ID = -12;
		private const int GWL_STYLE = -16;
		private const int WS_VISIBLE = 0x10000000;
		private const uint GA_PARENT = 1;

		private delegate int EnumChildProc(IntPtr hWndChild, IntPtr pArg);

		[DllImport("user32.dll")]
		private static extern IntPtr GetDesktopWindow();

		[DllImport("user32.dll")]
		private static extern IntPtr GetAncestor(IntPtr hWnd, uint nFlags);

		[DllImport("user32.dll")]
		private static extern int EnumChildWindows(IntPtr hWndParent, EnumChildProc proc, IntPtr pArg);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern int GetClassNameW(IntPtr hWnd, StringBuilder sbClass, int nMax);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern int GetWindowTextW(IntPtr hWnd, StringBuilder sbText, int nMax);

		[DllImport("user32.dll")]
		private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
	}
}
