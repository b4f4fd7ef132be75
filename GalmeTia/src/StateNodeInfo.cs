using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Tree node for one state of the state engine: &lt;state id=".."&gt; with its state_name,
	/// triggers, comment, pinned_states and the as_info flags the editor keeps (faded on the state,
	/// collapsed on its triggers).
	/// </summary>
	public class StateNodeInfo : NormalNodeInfo, ICommentProvider, ISelectionCycleSupport
	{
		string m_csFade;
		string m_csCollapseTriggers;
		string m_csExpandTriggers;

		public StateNodeInfo()
		{
		}

		protected override void InitGlobalizedStrings()
		{
			base.InitGlobalizedStrings();
			m_csFade = ASResourceProvider.GetInstance().GetString("AS_RES_Fade");
			m_csCollapseTriggers = ASResourceProvider.GetInstance().GetString("AS_RES_CollapseTriggers");
			m_csExpandTriggers = ASResourceProvider.GetInstance().GetString("AS_RES_ExpandTriggers");
		}

		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "state";
			return 1;
		}

		/// <summary>
		/// The state's id attribute, "" when missing.
		/// </summary>
		public String StateId
		{
			get
			{
				if (AttachedXmlNode == null)
				{
					return "";
				}
				XmlNode xnId = AttachedXmlNode.SelectSingleNode("@id");
				return (xnId == null) ? "" : xnId.Value;
			}
		}

		public override string DistinctId
		{
			get { return StateId; }
		}

		/// <summary>
		/// The triggers come through the prototype factory; the pinned states, which it does not
		/// know, are added here.
		/// </summary>
		protected override int InitDescendents()
		{
			int nRet = base.InitDescendents();
			if (nRet != 1)
			{
				return nRet;
			}

			foreach (XmlNode xnPinned in AttachedXmlNode.SelectNodes("pinned_states/pinned_state"))
			{
				PinnedStateNodeInfo niPinned = new PinnedStateNodeInfo();
				niPinned.Init(this, xnPinned, m_oSubject, m_oObserver);
			}
			return 1;
		}

		#region Paste

		/// <summary>
		/// A trigger, or a whole triggers list, can be pasted on a state; the list's triggers join
		/// the existing ones.
		/// </summary>
		public override bool IsPasteAllowed(String sSig, ref XmlNode xnAppendUnder)
		{
			if (sSig.StartsWith("trigger/"))
			{
				return true;
			}
			if (sSig == "triggers")
			{
				xnAppendUnder = AttachedXmlNode.SelectSingleNode("triggers");
				return xnAppendUnder != null;
			}
			return false;
		}

		protected override int GetParentNodeForPaste(String sSig, out XmlNode xnParent)
		{
			xnParent = AttachedXmlNode.SelectSingleNode("triggers");
			return (xnParent == null) ? 0 : 1;
		}

		#endregion

		#region Context menu

		public override void GetPrependMenuItems(out ArrayList alItems)
		{
			MenuItem miFade = new MenuItem(m_csFade, new EventHandler(ConFadeHandler));
			miFade.Checked = IsFaded();

			alItems = new ArrayList();

			// The add-trigger menu of the state's triggers comes first, so a trigger is added to a
			// state from the state's own menu.
			TriggersNodeInfo niTriggers = GetFirstDescendentNodeOfType("TriggersNodeInfo") as TriggersNodeInfo;
			if (niTriggers != null)
			{
				ArrayList alAddItems;
				niTriggers.GetPrependMenuItems(out alAddItems);
				alItems.AddRange(alAddItems);
			}

			alItems.Add(miFade);
			alItems.Add(new MenuItem(m_csCollapseTriggers, new EventHandler(ConCollapseTriggersHandler)));
			alItems.Add(new MenuItem(m_csExpandTriggers, new EventHandler(ConExpandTriggersHandler)));
			alItems.Add(new MenuItem(m_csSep));
		}

		public override void ConMenuDeleteHandler(Object sender, EventArgs e)
		{
			base.ConMenuDeleteHandler(sender, e);
			InformStateEngineOfSelection(NodeRepType.nrt_none, "");
		}

		/// <summary>
		/// Fades the state, or shows it normally again when it is faded.
		/// </summary>
		public void ConFadeHandler(Object sender, EventArgs e)
		{
			if (IsFaded())
			{
				RemoveFadedNode(AttachedXmlNode);
			}
			else
			{
				AddFadedNode(AttachedXmlNode);
			}
			NotifyChange();
		}

		public void ConCollapseTriggersHandler(Object sender, EventArgs e)
		{
			CollapseAllTriggers();
			NotifyChange();
		}

		public void ConExpandTriggersHandler(Object sender, EventArgs e)
		{
			ExpandAllTriggers();
			NotifyChange();
		}

		#endregion

		#region Faded and collapsed flags

		private bool IsFaded()
		{
			return AttachedXmlNode != null && AttachedXmlNode.SelectSingleNode("as_info/faded") != null;
		}

		public void AddFadedNode(XmlNode xnState)
		{
			SetAsInfoFlag(xnState, "faded", true);
		}

		public void RemoveFadedNode(XmlNode xnState)
		{
			SetAsInfoFlag(xnState, "faded", false);
		}

		/// <summary>
		/// Marks every trigger of this state collapsed. The caller refreshes the view.
		/// </summary>
		public void CollapseAllTriggers()
		{
			foreach (XmlNode xnTrigger in AttachedXmlNode.SelectNodes("triggers/trigger/child::*[1]"))
			{
				SetAsInfoFlag(xnTrigger, "collapsed", true);
			}
		}

		/// <summary>
		/// Clears the collapsed mark of every trigger of this state. The caller refreshes the view.
		/// </summary>
		public void ExpandAllTriggers()
		{
			foreach (XmlNode xnTrigger in AttachedXmlNode.SelectNodes("triggers/trigger/child::*[1]"))
			{
				SetAsInfoFlag(xnTrigger, "collapsed", false);
			}
		}

		/// <summary>
		/// Expands the collapsed triggers of this state that lead to sNextStateId and refreshes the
		/// view.
		/// </summary>
		public void ExpandAllTriggersToState(String sNextStateId)
		{
			foreach (XmlNode xnTrigger in AttachedXmlNode.SelectNodes("triggers/trigger/child::*[1][next_state_id='" + sNextStateId + "']"))
			{
				SetAsInfoFlag(xnTrigger, "collapsed", false);
			}
			NotifyChange();
		}

		/// <summary>
		/// Adds the empty element as_info/sFlag under xn, or removes it (and an as_info left
		/// empty). The flag's presence is what counts, as for a widget's as_info/expanded.
		/// </summary>
		internal static void SetAsInfoFlag(XmlNode xn, String sFlag, bool bSet)
		{
			if (xn == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed xml node is null");
				return;
			}
			XmlNode xnFlag = xn.SelectSingleNode("as_info/" + sFlag);
			if (bSet && xnFlag == null)
			{
				XmlNode xnAsInfo;
				DataUtils.CheckAndAppendElement(xn, "as_info", out xnAsInfo);
				DataUtils.CheckAndAppendElement(xnAsInfo, sFlag, out xnFlag);
			}
			else if (!bSet && xnFlag != null)
			{
				XmlNode xnAsInfo = xnFlag.ParentNode;
				xnAsInfo.RemoveChild(xnFlag);
				if (xnAsInfo.ChildNodes.Count == 0)
				{
					xnAsInfo.ParentNode.RemoveChild(xnAsInfo);
				}
			}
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
				XmlNode xnComment = AttachedXmlNode.SelectSingleNode("comment");
				return (xnComment == null) ? "" : xnComment.InnerText;
			}
		}

		public string Summary
		{
			get { return ""; }
		}

		#endregion

		#region ISelectionCycleSupport Members

		/// <summary>
		/// All states are of one type, so "of the same type" steps through them all.
		/// </summary>
		public void SelectPreviousItemOfSameType()
		{
			SelectPreviousItem();
		}

		public void SelectNextItemOfSameType()
		{
			SelectNextItem();
		}

		public void SelectNextItem()
		{
			StatesNodeInfo niStates = m_niParent as StatesNodeInfo;
			if (niStates != null)
			{
				niStates.SelectNextItemOfState(StateId);
			}
		}

		public void SelectPreviousItem()
		{
			StatesNodeInfo niStates = m_niParent as StatesNodeInfo;
			if (niStates != null)
			{
				niStates.SelectPreviousItemOfState(StateId);
			}
		}

		#endregion
	}
}
