using System;
using System.Collections.Generic;
using System.Text;

namespace ElementFinder
{
	/// <summary>
	/// Writes the path of a tree node: one step per node from the top node down, each step with
	/// the predicates that the NodeEnteredEvent handlers add for its node, joined with "and".
	/// For example /child::wnd[@title="Login" and @class_name="#32770"]/child::wnd[@ctrl_id=1].
	/// </summary>
	public class XPathBuilder
	{
		public delegate void OnNodeEntered(XPathBuilder oSender, CTreeNodeElement oNode);

		/// <summary>
		/// Raised once for every node a step is written for, top node first. A handler adds its
		/// predicate with AddFilter.
		/// </summary>
		public event OnNodeEntered NodeEnteredEvent;

		private const uint AXIS_CHILD = 1u;

		private uint m_nAxis;
		private List<string> m_lstFilters;

		/// <param name="nAxis">1 writes every step on the child axis (/child::wnd), any other value
		/// on the descendent axis (/descendent::wnd) as the evaluator's own paths do.</param>
		public XPathBuilder(uint nAxis)
		{
			m_nAxis = nAxis;
		}

		/// <summary>
		/// Adds a predicate to the step being written. Empty predicates are left out. Outside a
		/// NodeEnteredEvent handler there is no step, and the predicate is dropped.
		/// </summary>
		public void AddFilter(string strFilter)
		{
			if (m_lstFilters == null || string.IsNullOrEmpty(strFilter))
				return;
			m_lstFilters.Add(strFilter);
		}

		public string BuildXPath(CTreeNodeElement oNode, CTreeNodeElement oRoot)
		{
			return BuildXPath(oNode, oRoot, false);
		}

		/// <summary>
		/// The path runs from the top node, or from the node below oRoot when oRoot is one of
		/// oNode's ancestors, down to oNode. With bWithChildXPath the path of the node's child path
		/// element follows. Returns null for a null node.
		/// </summary>
		public string BuildXPath(CTreeNodeElement oNode, CTreeNodeElement oRoot, bool bWithChildXPath)
		{
			if (oNode == null)
				return null;

			List<CTreeNodeElement> lstPath = new List<CTreeNodeElement>();
			for (CTreeNodeElement oCur = oNode; oCur != null && !oCur.Equals(oRoot); oCur = oCur.GetParent())
			{
				lstPath.Insert(0, oCur);
			}

			StringBuilder sb = new StringBuilder();
			foreach (CTreeNodeElement oStep in lstPath)
			{
				AppendStep(sb, oStep);
			}

			if (bWithChildXPath && oNode.GetChildPathElement() != null)
			{
				sb.Append(BuildXPath(oNode.GetChildPathElement(), null, false));
			}
			return sb.ToString();
		}

		private void AppendStep(StringBuilder sb, CTreeNodeElement oNode)
		{
			m_lstFilters = new List<string>();
			if (NodeEnteredEvent != null)
			{
				// Each handler runs on its own: one that throws (a page with an unreadable URL, say)
				// only loses its own predicate.
				foreach (OnNodeEntered oHandler in NodeEnteredEvent.GetInvocationList())
				{
					try
					{
						oHandler(this, oNode);
					}
					catch (Exception ex)
					{
						LogUtils.Log.Write(LogUtils.Log.ll_low, "Path filter failed: " + ex.Message);
					}
				}
			}

			sb.Append(m_nAxis == AXIS_CHILD ? "/child::" : "/descendent::");
			sb.Append(oNode.GetNodeName());
			if (m_lstFilters.Count > 0)
			{
				sb.Append("[");
				sb.Append(string.Join(" and ", m_lstFilters.ToArray()));
				sb.Append("]");
			}
			m_lstFilters = null;
		}
	}
}
