using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Base of the trigger nodes. A trigger element is &lt;trigger&gt; with one child named after
	/// the kind, holding trigger_id, next_state_id, actions, optional conditions, comment and
	/// as_info/collapsed. Triggers of a state are evaluated in document order, so they can be
	/// moved.
	/// </summary>
	public abstract class BaseTriggerNodeInfo : BaseMoveSupportNodeInfo, ICommentProvider, ISelectionCycleSupport
	{
		string m_csConvertTo;
		string m_csAddConditions;
		string m_csManageActions;
		string m_csCopyAllActions;
		string m_csDeleteAllActions;
		string m_csManageConditions;
		string m_csCopyAllConditions;
		string m_csDeleteAllConditions;
		string m_csCollapse;
		string m_csExpand;

		public BaseTriggerNodeInfo()
		{
		}

		protected override void InitGlobalizedStrings()
		{
			base.InitGlobalizedStrings();
			m_csConvertTo = ASResourceProvider.GetInstance().GetString("AS_RES_ConvertTo");
			m_csAddConditions = ASResourceProvider.GetInstance().GetString("AS_RES_AddConditions");
			m_csManageActions = ASResourceProvider.GetInstance().GetString("AS_RES_ManageActions");
			m_csCopyAllActions = ASResourceProvider.GetInstance().GetString("AS_RES_CopyAllActions");
			m_csDeleteAllActions = ASResourceProvider.GetInstance().GetString("AS_RES_DeleteAllActions");
			m_csManageConditions = ASResourceProvider.GetInstance().GetString("AS_RES_ManageConditions");
			m_csCopyAllConditions = ASResourceProvider.GetInstance().GetString("AS_RES_CopyAllConditions");
			m_csDeleteAllConditions = ASResourceProvider.GetInstance().GetString("AS_RES_DeleteAllConditions");
			m_csCollapse = ASResourceProvider.GetInstance().GetString("AS_RES_Collapse");
			m_csExpand = ASResourceProvider.GetInstance().GetString("AS_RES_ExpandTrigger");
		}

		protected override String MoveUpText
		{
			get { return ASResourceProvider.GetInstance().GetString("AS_RES_EvaluateEarlier"); }
		}

		protected override String MoveDownText
		{
			get { return ASResourceProvider.GetInstance().GetString("AS_RES_EvaluateLater"); }
		}

		/// <summary>
		/// The trigger_id of the trigger, "" when missing.
		/// </summary>
		public override string DistinctId
		{
			get
			{
				if (AttachedXmlNode == null)
				{
					return "";
				}
				XmlNode xnId = AttachedXmlNode.SelectSingleNode("child::*[1]/trigger_id");
				return (xnId == null) ? "" : xnId.InnerText;
			}
		}

		protected override void InsertIdInNode(XmlDocumentFragment xdf, String sNewId)
		{
			if (sNewId == null || sNewId.Length == 0)
			{
				return;
			}
			XmlNode xnKind = xdf.SelectSingleNode("trigger/child::*[1]");
			if (xnKind == null)
			{
				return;
			}
			XmlNode xnId;
			DataUtils.CheckAndAppendElement(xnKind, "trigger_id", out xnId);
			xnId.InnerText = sNewId;
		}

		#region Children

		/// <summary>
		/// Builds the actions and conditions of the trigger, then whatever the kind adds in
		/// InitDescendentsTrigger.
		/// </summary>
		protected override int InitDescendents()
		{
			if (AttachedXmlNode == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Current xml node is null");
				return 0;
			}

			XmlNode xnActions = AttachedXmlNode.SelectSingleNode("./child::*/actions");
			if (xnActions == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_medium, "No actions node found");
			}
			else
			{
				ActionsNodeInfo niActions = new ActionsNodeInfo();
				niActions.Init(this, xnActions, m_oSubject, m_oObserver);
				niActions.SetObserver(m_oObserver);
			}

			XmlNode xnConditions = AttachedXmlNode.SelectSingleNode("./child::*/conditions");
			if (xnConditions != null)
			{
				ConditionsNodeInfo niConditions = new ConditionsNodeInfo();
				niConditions.Init(this, xnConditions, m_oSubject, m_oObserver);
				niConditions.SetObserver(m_oObserver);
			}

			int nRet = InitDescendentsTrigger();
			if (nRet != 1)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "InitDescendentsTrigger failed with nRet=" + nRet);
				return 0;
			}
			return 1;
		}

		/// <summary>
		/// Children particular to a kind of trigger (sections, document signatures ...).
		/// </summary>
		protected virtual int InitDescendentsTrigger()
		{
			return 1;
		}

		#endregion

		#region Paste

		/// <summary>
		/// Actions and conditions can be pasted on a trigger: a single one goes into the list, a
		/// whole list joins the existing one (or is added when there is none).
		/// </summary>
		public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
		{
			if (sSig == "actions" || sSig == "conditions")
			{
				xnAppendUnder = AttachedXmlNode.SelectSingleNode("./child::*/" + sSig);
				return true;
			}
			if (sSig.StartsWith("action/"))
			{
				return AttachedXmlNode.SelectSingleNode("./child::*/actions") != null;
			}
			if (sSig.StartsWith("condition/"))
			{
				return AttachedXmlNode.SelectSingleNode("./child::*/conditions") != null;
			}
			return false;
		}

		protected override int GetParentNodeForPaste(string sSig, out XmlNode xnParent)
		{
			if (sSig.StartsWith("action/"))
			{
				xnParent = AttachedXmlNode.SelectSingleNode("./child::*/actions");
			}
			else if (sSig.StartsWith("condition/"))
			{
				xnParent = AttachedXmlNode.SelectSingleNode("./child::*/conditions");
			}
			else
			{
				xnParent = AttachedXmlNode.SelectSingleNode("./child::*");
			}
			return (xnParent == null) ? 0 : 1;
		}

		#endregion

		#region Context menu

		public override void GetPrependMenuItems(out ArrayList alItems)
		{
			alItems = new ArrayList();

			bool bHasActions = AttachedXmlNode != null && AttachedXmlNode.SelectSingleNode("./child::*/actions/action") != null;
			bool bHasConditions = AttachedXmlNode != null && AttachedXmlNode.SelectSingleNode("./child::*/conditions") != null;

			// The add-action menu of the trigger's actions comes first, so an action is added to a
			// trigger from the trigger's own menu.
			ActionsNodeInfo niActions = GetFirstDescendentNodeOfType("ActionsNodeInfo") as ActionsNodeInfo;
			if (niActions != null)
			{
				ArrayList alAddItems;
				niActions.GetPrependMenuItems(out alAddItems);
				alItems.AddRange(alAddItems);
			}

			TriggersNodeInfo niTriggers = ParentNodeInfo as TriggersNodeInfo;
			if (niTriggers != null)
			{
				alItems.Add(GetConvertToMenuItem(niTriggers));
			}

			MenuItem miAddConditions = new MenuItem(m_csAddConditions, new EventHandler(ConAddConditionsHandler));
			miAddConditions.Enabled = !bHasConditions;
			alItems.Add(miAddConditions);

			MenuItem miManageActions = new MenuItem(m_csManageActions);
			miManageActions.MenuItems.Add(new MenuItem(m_csCopyAllActions, new EventHandler(ConCopyActionsHandler)));
			miManageActions.MenuItems.Add(new MenuItem(m_csDeleteAllActions, new EventHandler(ConDeleteActionsHandler)));
			miManageActions.Enabled = bHasActions;
			alItems.Add(miManageActions);

			MenuItem miManageConditions = new MenuItem(m_csManageConditions);
			miManageConditions.MenuItems.Add(new MenuItem(m_csCopyAllConditions, new EventHandler(ConCopyConditionsHandler)));
			miManageConditions.MenuItems.Add(new MenuItem(m_csDeleteAllConditions, new EventHandler(ConDeleteConditionsHandler)));
			miManageConditions.Enabled = bHasConditions;
			alItems.Add(miManageConditions);

			if (IsCollapsed())
			{
				alItems.Add(new MenuItem(m_csExpand, new EventHandler(ConMenuExpandHandler)));
			}
			else
			{
				alItems.Add(new MenuItem(m_csCollapse, new EventHandler(ConMenuCollapseHandler)));
			}
			alItems.Add(new MenuItem(m_csSep));

			ArrayList alMoveItems;
			base.GetPrependMenuItems(out alMoveItems);
			alItems.AddRange(alMoveItems);
		}

		/// <summary>
		/// One entry per kind of trigger the triggers list offers, in its order and grouping; the
		/// chosen kind replaces this trigger, keeping its actions, conditions and next state.
		/// </summary>
		private MenuItem GetConvertToMenuItem(TriggersNodeInfo niTriggers)
		{
			MenuItem miConvertTo = new MenuItem(m_csConvertTo);

			ArrayList alFirstLevel;
			ArrayList alSecondLevel;
			niTriggers.GetNodeInfosForMenu(out alFirstLevel, out alSecondLevel);
			alFirstLevel.Add(new DummyItemForMenuBreakNodeInfo());
			alFirstLevel.AddRange(alSecondLevel);

			string sOwnText;
			GetNodeText(out sOwnText);
			foreach (NormalNodeInfo ni in alFirstLevel)
			{
				string sDisplayText;
				ni.GetNodeText(out sDisplayText);
				if (sDisplayText == sOwnText)
				{
					continue;
				}

				MenuItemWithNodeInfo mi = new MenuItemWithNodeInfo();
				mi.Text = sDisplayText;
				if (sDisplayText != m_csSep)
				{
					string sSimpleName = ni.SimpleName;
					if (sSimpleName.Length > 0)
					{
						mi.Text = sSimpleName;
					}
					mi.AttachedNodeInfo = ni;
					mi.Click += new EventHandler(ConConvertToHandler);
				}
				miConvertTo.MenuItems.Add(mi);
			}
			return miConvertTo;
		}

		private void ConConvertToHandler(object sender, EventArgs e)
		{
			TriggersNodeInfo niTriggers = ParentNodeInfo as TriggersNodeInfo;
			MenuItemWithNodeInfo mi = sender as MenuItemWithNodeInfo;
			if (niTriggers == null || mi == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Trigger is not under a triggers list or the sender is not a node menu item");
				return;
			}
			niTriggers.ConvertTrigger(this, mi);
		}

		/// <summary>
		/// Adds an empty conditions list to the trigger.
		/// </summary>
		private void ConAddConditionsHandler(object sender, EventArgs e)
		{
			XmlNode xnKind = AttachedXmlNode.SelectSingleNode("./child::*");
			if (xnKind == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Failed to get the child node of the 'trigger'");
				return;
			}
			XmlNode xnConditions;
			DataUtils.CheckAndAppendElement(xnKind, "conditions", out xnConditions);
			NotifyChange();
		}

		public void ConCopyActionsHandler(object sender, EventArgs e)
		{
			XmlNode xnActions = AttachedXmlNode.SelectSingleNode("./child::*/actions");
			if (xnActions != null)
			{
				Clipboard.SetDataObject(xnActions.OuterXml, false);
			}
		}

		public void ConCopyConditionsHandler(object sender, EventArgs e)
		{
			XmlNode xnConditions = AttachedXmlNode.SelectSingleNode("./child::*/conditions");
			if (xnConditions != null)
			{
				Clipboard.SetDataObject(xnConditions.OuterXml, false);
			}
		}

		/// <summary>
		/// Removes every action; the (now empty) actions list stays.
		/// </summary>
		private void ConDeleteActionsHandler(object sender, EventArgs e)
		{
			foreach (XmlNode xnAction in AttachedXmlNode.SelectNodes("./child::*/actions/action"))
			{
				xnAction.ParentNode.RemoveChild(xnAction);
			}
			NotifyChange();
		}

		private void ConDeleteConditionsHandler(object sender, EventArgs e)
		{
			XmlNode xnConditions = AttachedXmlNode.SelectSingleNode("./child::*/conditions");
			if (xnConditions != null)
			{
				DeleteDescendantNode(xnConditions);
			}
		}

		#endregion

		#region Next state and collapsing

		/// <summary>
		/// The id of the state the trigger leads to, "" when it has none.
		/// </summary>
		public string GetNextStateId()
		{
			XmlNode xnNext = (AttachedXmlNode == null) ? null : AttachedXmlNode.SelectSingleNode("child::*[1]/next_state_id");
			return (xnNext == null) ? "" : xnNext.InnerText;
		}

		public void SetNextStateId(string sStateId)
		{
			XmlNode xnKind = AttachedXmlNode.SelectSingleNode("child::*[1]");
			if (xnKind == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Failed to get the child node of the 'trigger'");
				return;
			}
			XmlNode xnNext;
			DataUtils.CheckAndAppendElement(xnKind, "next_state_id", out xnNext);
			xnNext.InnerText = sStateId;
			NotifyChange();
		}

		/// <summary>
		/// Adds a new state and makes the trigger lead to it; the new state is then selected.
		/// </summary>
		public void MoveHeadToNewState()
		{
			StatesNodeInfo niStates = GetAncestorNodeOfType("StatesNodeInfo") as StatesNodeInfo;
			if (niStates == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Could not get the ancestor StatesNodeInfo");
				return;
			}
			string sNewStateId = niStates.AddState();
			if (sNewStateId.Length == 0)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Adding a state failed");
				return;
			}
			SetNextStateId(sNewStateId);
			InformStateEngineOfSelection(NodeRepType.nrt_state, sNewStateId);
		}

		private bool IsCollapsed()
		{
			return AttachedXmlNode != null && AttachedXmlNode.SelectSingleNode("child::*[1]/as_info/collapsed") != null;
		}

		/// <summary>
		/// Shows a collapsed trigger on its own again, without changing the editor's selection
		/// (the editor calls this while it selects the trigger).
		/// </summary>
		public void ExpandWithoutInformingStateEngine()
		{
			if (!IsCollapsed())
			{
				return;
			}
			StateNodeInfo.SetAsInfoFlag(AttachedXmlNode.SelectSingleNode("child::*[1]"), "collapsed", false);
			m_oObserver.Notify(AttachedXmlNode, false, m_nCookie, null);
		}

		public void ConMenuExpandHandler(object sender, EventArgs e)
		{
			ExpandWithoutInformingStateEngine();
			InformStateEngineOfSelection(NodeRepType.nrt_trigger, DistinctId);
		}

		/// <summary>
		/// Draws the trigger as part of the one link shown for all collapsed triggers between the
		/// same two states; it is no longer selectable on its own.
		/// </summary>
		public void ConMenuCollapseHandler(object sender, EventArgs e)
		{
			StateNodeInfo.SetAsInfoFlag(AttachedXmlNode.SelectSingleNode("child::*[1]"), "collapsed", true);
			m_oObserver.Notify(AttachedXmlNode, false, m_nCookie, null);
			InformStateEngineOfSelection(NodeRepType.nrt_none, "");
		}

		/// <summary>
		/// Rebuilds the child nodes from the changed XML, then tells the observer and the subject.
		/// </summary>
		private void NotifyChange()
		{
			Init(m_niParent, AttachedXmlNode, m_oSubject, m_oObserver);
			m_oObserver.Notify(AttachedXmlNode, false, m_nCookie, new List<DataUtils.ModifiedDataHints>());
			m_oSubject.Update(AttachedXmlNode, new List<DataUtils.ModifiedDataHints>());
		}

		#endregion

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
		/// What the trigger waits for, shown with the comment; each kind says it its own way.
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
				niStates.SelectPreviousItemOfSameTypeForTrigger(GetKindName(), DistinctId);
			}
		}

		public void SelectNextItemOfSameType()
		{
			StatesNodeInfo niStates = GetStatesNodeInfo();
			if (niStates != null)
			{
				niStates.SelectNextItemOfSameTypeForTrigger(GetKindName(), DistinctId);
			}
		}

		public void SelectNextItem()
		{
			StatesNodeInfo niStates = GetStatesNodeInfo();
			if (niStates != null)
			{
				niStates.SelectNextItemOfTrigger(DistinctId);
			}
		}

		public void SelectPreviousItem()
		{
			StatesNodeInfo niStates = GetStatesNodeInfo();
			if (niStates != null)
			{
				niStates.SelectPreviousItemOfTrigger(DistinctId);
			}
		}

		#endregion
	}
}
