using System;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Base of the action nodes (and of the items nested in them). An action element is
	/// &lt;action&gt; with one child named after the kind; its id is that child's action_id and its
	/// comment that child's comment. Actions run in document order, so they can be moved.
	/// </summary>
	public abstract class BaseActionNodeInfo : BaseMoveSupportNodeInfo, ICommentProvider, ISelectionCycleSupport
	{
		public BaseActionNodeInfo()
		{
		}

		protected override String MoveUpText
		{
			get { return ASResourceProvider.GetInstance().GetString("AS_RES_ExecuteEarlier"); }
		}

		protected override String MoveDownText
		{
			get { return ASResourceProvider.GetInstance().GetString("AS_RES_ExecuteLater"); }
		}

		/// <summary>
		/// The action_id of the action, "" for nodes that have none.
		/// </summary>
		public override string DistinctId
		{
			get
			{
				if (AttachedXmlNode == null)
				{
					return "";
				}
				XmlNode xnId = AttachedXmlNode.SelectSingleNode("child::*[1]/action_id");
				return (xnId == null) ? "" : xnId.InnerText;
			}
		}

		/// <summary>
		/// A new action gets its id as action_id, appended to the kind element as ids are
		/// everywhere else (DataUtils.InsertIdsInStateSupport).
		/// </summary>
		protected override void InsertIdInNode(XmlDocumentFragment xdf, String sNewId)
		{
			if (sNewId == null || sNewId.Length == 0)
			{
				return;
			}
			XmlNode xnKind = xdf.SelectSingleNode("action/child::*[1]");
			if (xnKind == null)
			{
				return;
			}
			XmlNode xnId;
			DataUtils.CheckAndAppendElement(xnKind, "action_id", out xnId);
			xnId.InnerText = sNewId;
		}

		#region ICommentProvider Members

		public string Comment
		{
			get
			{
				if (AttachedXmlNode == null)
				{
					return "";
				}
				XmlNode xnComment = AttachedXmlNode.SelectSingleNode("child::*[1]/comment");
				return (xnComment == null) ? "" : xnComment.InnerText;
			}
		}

		/// <summary>
		/// What the action does, shown with the comment; each kind of action says it its own way.
		/// </summary>
		public virtual string Summary
		{
			get { return ""; }
		}

		#endregion

		#region ISelectionCycleSupport Members

		private StatesNodeInfo GetStatesNodeInfo()
		{
			return GetAncestorNodeOfType("StatesNodeInfo") as StatesNodeInfo;
		}

		private string GetKindName()
		{
			XmlNode xnKind = (AttachedXmlNode == null) ? null : AttachedXmlNode.SelectSingleNode("child::*[1]");
			return (xnKind == null) ? "" : xnKind.Name;
		}

		public void SelectPreviousItemOfSameType()
		{
			StatesNodeInfo niStates = GetStatesNodeInfo();
			if (niStates != null)
			{
				niStates.SelectPreviousItemOfSameTypeForAction(GetKindName(), DistinctId);
			}
		}

		public void SelectNextItemOfSameType()
		{
			StatesNodeInfo niStates = GetStatesNodeInfo();
			if (niStates != null)
			{
				niStates.SelectNextItemOfSameTypeForAction(GetKindName(), DistinctId);
			}
		}

		public void SelectNextItem()
		{
			StatesNodeInfo niStates = GetStatesNodeInfo();
			if (niStates != null)
			{
				niStates.SelectNextItemOfAction(DistinctId);
			}
		}

		public void SelectPreviousItem()
		{
			StatesNodeInfo niStates = GetStatesNodeInfo();
			if (niStates != null)
			{
				niStates.SelectPreviousItemOfAction(DistinctId);
			}
		}

		#endregion
	}
}
