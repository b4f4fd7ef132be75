using System;
using System.Xml;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

namespace GalmeTia
{
	/// <summary>
	/// Tree node for the states container; each child state element gets its own StateNodeInfo, and
	/// edits here rebuild the whole subtree and notify observers.
	/// </summary>
	public class StatesNodeInfo : NormalNodeInfo
	{
		/// <summary>
		/// Only GetNextGenSerialNo touches this counter; it starts at zero, so the first number
		/// returned is 1.
		/// </summary>
		private int ms_nStateSerialNo;
		#region Public Methods

		// Constructor
		public StatesNodeInfo()
		{

		}

		/// <summary>
		/// The display text is the literal element name rather than a localized resource string.
		/// </summary>
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "states";

			return 1;
		}

		/// <summary>
		/// Accepts a single state or a whole states block; anything else is refused so the paste
		/// menu stays disabled.
		/// </summary>
		public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
		{
			if (sSig == "state")
			{
				return true;
			}

			if (sSig == "states")
			{
				return true;
			}

			return false;
		}

        /// <summary>
        /// Pastes a state or a set of states under this node.
        /// </summary>
        /// <param name="sNodeXml"></param>
        /// <param name="bChangeIds"> Should the Ids be changed while pasting it. When treeview directly does the pasting to file, 
        ///		the ids are changed automatically as they call ReplaceIdsWithNewValues before pasting.	</param>
        public void PasteToNode(string sNodeXml, bool bChangeIds)
        {
            // Both null checks come before CreateDocumentFragment, which needs an owner document.
            if (AttachedXmlNode == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "AttachedXmlNode is null");
                return;
            }

            if (AttachedXmlNode.OwnerDocument == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "AttachedXmlNode.OwnerDocument is null");
                return;
            }

            XmlDocumentFragment xdfFrag = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();

            try
            {
                // Malformed clipboard XML is logged and dropped, so a bad paste leaves the
                // document untouched.
                xdfFrag.InnerXml = sNodeXml;
            }
            catch (XmlException e)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught xml exception while loading the pasted data as XML. Exception = " + e.ToString());
                return;
            }

            // Only the first child decides the kind of paste; any further siblings in the fragment
            // are ignored in the single-state branch.
            String sSig = DataUtils.GetSignature(xdfFrag.FirstChild);
            if (sSig == "state")
            {
                XmlNode xnStateId = xdfFrag.SelectSingleNode("state/@id");
                // A state without a usable id is refused, because the id is what the next-state
                // rewrite below is keyed on.
                if (xnStateId == null || xnStateId.Value == null || xnStateId.Value.ToString().Length == 0)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Invalid state-id, not pasting");
                    return;
                }

                if (bChangeIds)
                {
                    // Order matters: next-state references are pointed at the old id before the
                    // ids are renumbered, so a self-referencing trigger stays on the pasted copy.
                    DataUtils.SetNextStateId(xdfFrag, xnStateId.Value.ToString());
                    DataUtils.ReplaceFragmentStateIdsWithNewValues(xdfFrag);
                    base.PasteToNode(xdfFrag.OuterXml);
                }
                else
                    base.PasteToNode(sNodeXml);

            }
            else if (sSig == "states")
            {
                // A states block is always renumbered, whatever bChangeIds says, before it is
                // split into single states.
                DataUtils.ReplaceFragmentStateIdsWithNewValues(xdfFrag);

                // The descendant search also finds nested state elements; each is pasted on its
                // own under this node.
                XmlNodeList xnlStates = xdfFrag.SelectNodes("//state");
                foreach (XmlNode xn in xnlStates)
                {
                    base.PasteToNode(xn.OuterXml);
                }
            }
        }

		/// <summary>
		/// The tree's generic paste always renumbers ids and always reports success, even when the
		/// paste was refused above.
		/// </summary>
		public override bool PasteToNode(string sNodeXml)
		{
            PasteToNode(sNodeXml, true);
			return true;
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// The StateNodeInfo objects are not stored here; Init with this node as parent is what
		/// attaches them.
		/// </summary>
		protected override int InitDescendents()
		{
			XmlNodeList iLenodlStatesList = AttachedXmlNode.SelectNodes("./state");

			foreach (XmlNode iLexnStateN in iLenodlStatesList)
			{
				StateNodeInfo iLenodStateNodeInfoN = new StateNodeInfo();

				iLenodStateNodeInfoN.Init(this, iLexnStateN, m_oSubject, m_oObserver);
			}

			return 1;
		}

		#region Context Menus

		/// <summary>
		/// Adds "Add State" and a separator at the top of the context menu.
		/// </summary>
		public override void GetPrependMenuItems(out ArrayList alItems)
		{
			MenuItem m1 = new MenuItem();
			m1.Index = 0;
			m1.Text = ASResourceProvider.GetInstance().GetString("AS_RES_AddState");
			m1.Click += new System.EventHandler(ConMenuAddStateHandler);
			MenuItem m2 = new MenuItem();
			m2.Index = 0;
			m2.Text = "-";

			alItems = new ArrayList();
			alItems.Add(m1);
			alItems.Add(m2);
		}

		/// <summary>
		/// Delete and Cut are removed because the states container itself cannot be removed.
		/// </summary>
		protected override void OnBeforeShowMenu()
		{
			base.OnBeforeShowMenu();

			// Remove Redundant Menus
			RemoveMenuWithText(m_csDelete, 1);
			RemoveMenuWithText(m_csCut, 1);
			// The count of 2 removes two separators, so the menu does not show doubled or stray
			// dividers once Delete and Cut are gone.
			RemoveMenuWithText("-", 2);
		}

		#endregion

		/// <summary>
		/// Moves or copies one action so it sits directly after another action, anywhere under
		/// these states.
		/// </summary>
		public void TransferActionAfterAction(bool bMove, String sToMoveActionId, String sAfterActionId)
		{
			if (AttachedXmlNode == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Current Xml is null");
				return;
			}

			// Equal ids are refused because the node would have to be inserted after itself after
			// being removed.
			if (sToMoveActionId == sAfterActionId)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_medium, "Action is moved/copied on top of the same action, this is not allowed");
				return;
			}

			// Get action node to move
			XmlNode xnActionToMove = AttachedXmlNode.SelectSingleNode(".//action_id[.='" + sToMoveActionId + "']/parent::*/parent::*");
			if (xnActionToMove == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Didn't find the action to move with id = " + sToMoveActionId);
				return;
			}

			// Get action after which it is to be moved
			XmlNode xnActionNodeAfter = AttachedXmlNode.SelectSingleNode(".//action_id[.='" + sAfterActionId + "']/parent::*/parent::*");
			if (xnActionNodeAfter == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Didn't find the action to move with id = " + sAfterActionId);
				return;
			}

			if (bMove)
			{
				//Move

				// Clone and delete the action node
				XmlNode xnActionNodeAfterMove = xnActionToMove.Clone();
                if (xnActionToMove.ParentNode != null)
                    xnActionToMove.ParentNode.RemoveChild(xnActionToMove);

				// Import the cloned action node
				xnActionNodeAfterMove = AttachedXmlNode.OwnerDocument.ImportNode(xnActionNodeAfterMove, true);

				// Add the cloned action node after the After Node
                if (xnActionNodeAfter.ParentNode != null)
                    xnActionNodeAfter.ParentNode.InsertAfter(xnActionNodeAfterMove, xnActionNodeAfter);
			}
			else
			{
				//Copy

				// Clone and change the action id.
                XmlDocumentFragment xnActionNodeAfterCopy = DataUtils.ReplaceIdsWithNewValues(AttachedXmlNode.OwnerDocument, xnActionToMove.OuterXml);

				// Add the cloned action node after the After Node
                if (xnActionNodeAfter.ParentNode != null)
                {
                    XmlNode xn = AttachedXmlNode.OwnerDocument.ImportNode(xnActionNodeAfterCopy, true);
                    xnActionNodeAfter.ParentNode.InsertAfter(xn, xnActionNodeAfter);
                }
			}

			// Reinit the view.
			Init(m_niParent, AttachedXmlNode, m_oSubject, m_oObserver);

			// Notay all other observers that the XML is modified.
			m_oObserver.Notify(AttachedXmlNode, false, m_nCookie, new List<DataUtils.ModifiedDataHints>());
		}

		/// <summary>
		/// TransferCollapsedTriggersToState
		/// </summary>
		/// <param name="bMove"></param>
		/// <param name="sBaseId"></param>
		/// <param name="sNextId"></param>
		/// <param name="sStateId"></param>
		public void TransferCollapsedTriggersToState(bool bMove, String sBaseId, String sNextId, String sStateId)
		{
			if (AttachedXmlNode == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Current Xml is null");
				return;
			}

			// Get node(s) to move in one collection
			XmlNodeList tempXmlNodeList = AttachedXmlNode.SelectNodes("state[@id = '" + sBaseId + "']/triggers/trigger/child::*[1][next_state_id = '" + sNextId + "' and as_info/collapsed]/trigger_id");

			foreach (XmlNode xn in tempXmlNodeList)
			{
				if (xn.InnerXml != null)
				{
					// InnerXml is used as the id, so an id containing escaped characters would not
					// match the text search in TransferTriggerToState.
					TransferTriggerToState(bMove, xn.InnerXml, sStateId);
				}
			}
		}

		/// <summary>
        /// TransferTriggerToState
        /// </summary>
        /// <param name="bMove"></param>
        /// <param name="sTriggerId"></param>
        /// <param name="sStateId"></param>
        public void TransferTriggerToState(bool bMove, String sTriggerId, String sStateId)
		{
			if (AttachedXmlNode == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Current Xml is null");
				return;
			}

			// Get node to move
			XmlNode xnNodeToMove = AttachedXmlNode.SelectSingleNode(".//trigger_id[.='" + sTriggerId + "']/parent::*/parent::*");
			if (xnNodeToMove == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Didn't find the trigger with id = " + sTriggerId);
				return;
			}

			// Get node to copy to
			XmlNode xnNodeToCopyTo = AttachedXmlNode.SelectSingleNode(".//state[@id = '" + sStateId + "']/triggers");
			if (xnNodeToCopyTo == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Didn't find the triggers node for state id = " + sStateId);
				return;
			}

			if (bMove)
			{
				//Move

				// Delete the trigger node
                if (xnNodeToMove.ParentNode != null)
                    xnNodeToMove.ParentNode.RemoveChild(xnNodeToMove);

				// Get the clone of the node for future use
				XmlNode xnCopyOfMovedNode = xnNodeToMove.Clone();

				// Change the next state id of the cloned node
				DataUtils.SetNextStateId(xnCopyOfMovedNode, sStateId);

				// Add the copy to the triggers node
				xnNodeToCopyTo.InnerXml = xnCopyOfMovedNode.OuterXml + xnNodeToCopyTo.InnerXml;
			}
			else
			{
				//Copy

				// Clone node and change IDs
                XmlDocumentFragment xnCopyOfMovedNode = DataUtils.ReplaceIdsWithNewValues(AttachedXmlNode.OwnerDocument, xnNodeToMove.OuterXml);

				// Change the next state id of the cloned node
				DataUtils.SetNextStateId(xnCopyOfMovedNode, sStateId);

				// Add the copy to the triggers node
				xnNodeToCopyTo.InnerXml = xnCopyOfMovedNode.OuterXml + xnNodeToCopyTo.InnerXml;
			}

			// Reinit the view.
			Init(m_niParent, AttachedXmlNode, m_oSubject, m_oObserver);

			// Notay all other observers that the XML is modified.
			m_oObserver.Notify(AttachedXmlNode, false, m_nCookie, new List<DataUtils.ModifiedDataHints>());
		}

		/// <summary>
		/// Puts the action at the start of the trigger's actions list; a move keeps its ids, a copy
		/// gets new ones.
		/// </summary>
		public void TransferActionToTrigger(bool bMove, String sActionId, String sTriggerId)
		{
			if (AttachedXmlNode == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Current Xml is null");
				return;
			}

			// Get action node to move
			XmlNode xnActionToMove = AttachedXmlNode.SelectSingleNode(".//action_id[.='" + sActionId + "']/parent::*/parent::*");
			if (xnActionToMove == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Didn't find the action with id = " + sActionId);
				return;
			}

			// Get node to copy to
            XmlNode xnNodeToCopyTo = AttachedXmlNode.SelectSingleNode(".//trigger_id[.='" + sTriggerId + "']/parent::*/actions");
			if (xnNodeToCopyTo == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Didn't find the actions node for trigger id = " + sTriggerId);
				return;
			}

			if (bMove)
			{
				//Move

				// Delete the action node
                if (xnActionToMove.ParentNode != null)
                    xnActionToMove.ParentNode.RemoveChild(xnActionToMove);

				// Add it to the actions node
				xnNodeToCopyTo.InnerXml = xnActionToMove.OuterXml + xnNodeToCopyTo.InnerXml;
			}
			else
			{
				//Copy

				// Clone node and change IDs
                XmlDocumentFragment xnCopyOfMovedNode = DataUtils.ReplaceIdsWithNewValues(AttachedXmlNode.OwnerDocument, xnActionToMove.OuterXml);

				// Add the copy to the actions node
				xnNodeToCopyTo.InnerXml = xnCopyOfMovedNode.OuterXml + xnNodeToCopyTo.InnerXml;
			}

			// Reinit the view.
			Init(m_niParent, AttachedXmlNode, m_oSubject, m_oObserver);

			// Notay all other observers that the XML is modified.
			m_oObserver.Notify(AttachedXmlNode, false, m_nCookie, new List<DataUtils.ModifiedDataHints>());
		}

		/// <summary>
		/// MoveCollapsedTriggersToState
		/// </summary>
		/// <param name="sBaseId"></param>
		/// <param name="sNextId"></param>
		/// <param name="sStateId"></param>
		public void MoveCollapsedTriggersToState(String sBaseId, String sNextId, String sStateId)
		{
			if (AttachedXmlNode == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Current Xml is null");
				return;
			}

			// Get node(s) to move in one collection
			XmlNodeList tempXmlNodeList = AttachedXmlNode.SelectNodes("state[@id = '" + sBaseId + "']/triggers/trigger/child::*[1][next_state_id = '" + sNextId + "' and as_info/collapsed]/trigger_id");

			foreach (XmlNode xn in tempXmlNodeList)
			{
				if (xn.InnerText != null)
				{
					MoveTriggerToState(xn.InnerText, sStateId);
				}
			}
		}

		/// <summary>
		/// Retargets one trigger; when no trigger matches, the view is still rebuilt and observers
		/// are still notified.
		/// </summary>
		public void SetNextStateOfTrigger(String sTriggerId, String sStateId)
		{
			// Only triggers directly under a top-level state are searched, unlike the descendant
			// searches used elsewhere.
			XmlNode xnNextState = AttachedXmlNode.SelectSingleNode("state/triggers/trigger/child::*[1][trigger_id = '" + sTriggerId + "']/next_state_id");

			if (xnNextState != null)
			{
				xnNextState.InnerText = sStateId;
			}

			// Reinit the view.
			Init(m_niParent, AttachedXmlNode, m_oSubject, m_oObserver);

			// Notay all other observers that the XML is modified.
			m_oObserver.Notify(AttachedXmlNode, false, m_nCookie, new List<DataUtils.ModifiedDataHints>());
		}

		/// <summary>
		/// Set Next State on all collapsed triggers
		/// </summary>
		/// <param name="sBaseId"></param>
		/// <param name="sNextId"></param>
		/// <param name="sStateId"></param>
		public void SetNextStateOfCollapsedTriggers(String sBaseId, String sNextId, String sStateId)
		{
			if (AttachedXmlNode == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Current Xml is null");
				return;
			}

			// Get node(s) collection
			XmlNodeList tempXmlNodeList = AttachedXmlNode.SelectNodes("state[@id = '" + sBaseId + "']/triggers/trigger/child::*[1][next_state_id = '" + sNextId + "' and as_info/collapsed]/next_state_id");

			foreach (XmlNode xn in tempXmlNodeList)
			{
				xn.InnerText = sStateId;
			}

			// Reinit the view.
			Init(m_niParent, AttachedXmlNode, m_oSubject, m_oObserver);

			// Notay all other observers that the XML is modified.
			m_oObserver.Notify(AttachedXmlNode, false, m_nCookie, new List<DataUtils.ModifiedDataHints>());
		}

		/// <summary>
		/// MoveTriggerToState
		/// </summary>
		/// <param name="sTriggerId"></param>
		/// <param name="sStateId"></param>
		public void MoveTriggerToState(String sTriggerId, String sStateId)
		{
			if (AttachedXmlNode == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Current Xml is null");
				return;
			}

			// Get node to move
			XmlNode xnNodeToMove = AttachedXmlNode.SelectSingleNode(".//trigger_id[.='" + sTriggerId + "']/parent::*/parent::*");
			if (xnNodeToMove == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Didn't find the trigger with id = " + sTriggerId);
				return;
			}

			// Get the clone of the node for future use
			XmlNode xnCopyOfMovedNode = xnNodeToMove.Clone();

			// Get node to move to
			XmlNode xnNodeToMoveTo = AttachedXmlNode.SelectSingleNode(".//state[@id = '" + sStateId + "']/triggers");
			if (xnNodeToMoveTo == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Didn't find the state with id = " + sStateId);
				return;
			}

			// Add the copy to the triggers node
			xnNodeToMoveTo.AppendChild(xnCopyOfMovedNode);

			// Delete the trigger node
            if (xnNodeToMove.ParentNode != null)
                xnNodeToMove.ParentNode.RemoveChild(xnNodeToMove);

			// Now that topmost trigger has been removed,
			// we need to redo all the nodes for consistency.
			// Reinit the view.
			Init(m_niParent, AttachedXmlNode, m_oSubject, m_oObserver);

			// Notay all other observers that the XML is modified.
			m_oObserver.Notify(AttachedXmlNode, false, m_nCookie, new List<DataUtils.ModifiedDataHints>());
		}

		/// <summary>
		/// Returns the new state's id so the caller can select it.
		/// </summary>
		public String AddState()
		{
			StateNodeInfo iLenodStateNodeInfoN = new StateNodeInfo();
			XmlDocumentFragment d = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
			XmlNode xnStateN;
			String sXml;

			// Add begin trigger flag for the first state so next time when the project is loaded first state will
			// be treated as begin state
			if (AttachedXmlNode.SelectSingleNode("state") != null)
				GetDefaultNodeXML(out sXml);
			else
				GetDefaultNodeXmlWithBeginState(out sXml);

			d.InnerXml = sXml;		
			// AppendChild on a fragment returns the first node it moved, the inserted state
			// element.
			xnStateN = AttachedXmlNode.AppendChild(d); 

			iLenodStateNodeInfoN.Init(this, xnStateN, m_oSubject, m_oObserver);

			// Notify observer about add
			m_oObserver.Notify(AttachedXmlNode, false, m_nCookie, null);

			return iLenodStateNodeInfoN.StateId;
		}

		public void ConMenuAddStateHandler(object sender, System.EventArgs e)
		{
			String sId = AddState();

			InformStateEngineOfSelection(NodeRepType.nrt_state, sId);
		}

		/// <summary>
		/// Builds a new state with a unique id, the next free default name and an empty triggers
		/// list.
		/// </summary>
		protected void GetDefaultNodeXML(out string sXml)
		{
			String sDefaultStateName = GetDefaultNodeId();

			sXml = "<state id=\"";

			//Generate unique ID for state
			sXml += DataUtils.GetUniqueId();	

			sXml = sXml + "\"><state_name>"
				+ sDefaultStateName
				+ "</state_name><triggers/>";

			sXml += "</state>";
		}

		/// <summary>
		/// Same as GetDefaultNodeXML, but adds is_begin_state="1" and an explanatory comment.
		/// </summary>
		protected void GetDefaultNodeXmlWithBeginState(out string sXml)
		{
			String sDefaultStateName = GetDefaultNodeId();

			sXml = "<state id=\"";

			//Generate unique ID for state
			sXml += DataUtils.GetUniqueId();	

			sXml = sXml + "\" is_begin_state=\"1\"><state_name>"
				+ sDefaultStateName
                + "</state_name><triggers/>";

			sXml = sXml +
				"<comment><![CDATA["
				+ "The state-machine starts running from this state."
				+ "]]></comment>";
			sXml += "</state>";
		}

		/// <summary>
		/// Returns the first free localized name "&lt;NewState&gt; n" counting from 1; for example,
		/// with "n 1" and "n 2" taken it returns "n 3". The loop always ends because the number of
		/// states is finite.
		/// </summary>
		protected string GetDefaultNodeId()
		{
			int i = 1;

			while (true)
			{
				// The resource text goes into a double-quoted XPath literal, so a double quote in
				// the translation breaks the query.
				XmlNode iLexnCommandN = AttachedXmlNode.SelectSingleNode("state/state_name[.=\"" + ASResourceProvider.GetInstance().GetString("AS_RES_NewState") + " " + i.ToString() + "\"]");

				if (iLexnCommandN == null)
				{
					return ASResourceProvider.GetInstance().GetString("AS_RES_NewState") + " " + i.ToString();
				}
				else
					i++;
			}
		}

		private int GetNextGenSerialNo()
		{
			ms_nStateSerialNo++;
			return ms_nStateSerialNo;
		}

		/// <summary>
		/// Collapses the triggers of every child state, then refreshes both the view and the
		/// observers once.
		/// </summary>
		public void CollapseAll()
		{
			List<NormalNodeInfo> iLenodlStatesList = GetChildNodes();

			if (iLenodlStatesList == null)
				return;

			foreach (NormalNodeInfo nniStateNodeN in iLenodlStatesList)
			{
				StateNodeInfo iLenodStateNodeInfoN = nniStateNodeN as StateNodeInfo;

				if (iLenodStateNodeInfoN != null)
					iLenodStateNodeInfoN.CollapseAllTriggers();
			}

			// Reinit the view.
			Init(m_niParent, AttachedXmlNode, m_oSubject, m_oObserver);

			// Notay all other observers that the XML is modified.
			m_oObserver.Notify(AttachedXmlNode, false, m_nCookie, new List<DataUtils.ModifiedDataHints>());

			// Update all observers that the XML is modified
			m_oSubject.Update(AttachedXmlNode, new List<DataUtils.ModifiedDataHints>());
		}

		public void ExpandAll()
		{
			List<NormalNodeInfo> iLenodlStatesList = GetChildNodes();

			if (iLenodlStatesList == null)
				return;

			foreach (NormalNodeInfo nniStateNodeN in iLenodlStatesList)
			{
				StateNodeInfo iLenodStateNodeInfoN = nniStateNodeN as StateNodeInfo;

				if (iLenodStateNodeInfoN != null)
					iLenodStateNodeInfoN.ExpandAllTriggers();
			}

			// Reinit the view.
			Init(m_niParent, AttachedXmlNode, m_oSubject, m_oObserver);

			// Notay all other observers that the XML is modified.
			m_oObserver.Notify(AttachedXmlNode, false, m_nCookie, new List<DataUtils.ModifiedDataHints>());

			// Update all observers that the XML is modified
			m_oSubject.Update(AttachedXmlNode, new List<DataUtils.ModifiedDataHints>());
		}

		/// <summary>
		/// Fading is recorded on each state's own XML node.
		/// </summary>
		public void FadeAll()
		{
			List<NormalNodeInfo> iLenodlStatesList = GetChildNodes();

			if (iLenodlStatesList == null)
				return;

			foreach (NormalNodeInfo nniStateNodeN in iLenodlStatesList)
			{
				StateNodeInfo iLenodStateNodeInfoN = nniStateNodeN as StateNodeInfo;

				if (iLenodStateNodeInfoN != null)
					iLenodStateNodeInfoN.AddFadedNode(iLenodStateNodeInfoN.AttachedXmlNode);
			}

			// Reinit the view.
			Init(m_niParent, AttachedXmlNode, m_oSubject, m_oObserver);

			// Notay all other observers that the XML is modified.
			m_oObserver.Notify(AttachedXmlNode, false, m_nCookie, new List<DataUtils.ModifiedDataHints>());

			// Update all observers that the XML is modified
			m_oSubject.Update(AttachedXmlNode, new List<DataUtils.ModifiedDataHints>());
		}

		public void DarkenAll()
		{
			List<NormalNodeInfo> iLenodlStatesList = GetChildNodes();

			if (iLenodlStatesList == null)
				return;

			foreach (NormalNodeInfo nniStateNodeN in iLenodlStatesList)
			{
				StateNodeInfo iLenodStateNodeInfoN = nniStateNodeN as StateNodeInfo;

				if (iLenodStateNodeInfoN != null)
					iLenodStateNodeInfoN.RemoveFadedNode(iLenodStateNodeInfoN.AttachedXmlNode);
			}

			// Reinit the view.
			Init(m_niParent, AttachedXmlNode, m_oSubject, m_oObserver);

			// Notay all other observers that the XML is modified.
			m_oObserver.Notify(AttachedXmlNode, false, m_nCookie, new List<DataUtils.ModifiedDataHints>());

			// Update all observers that the XML is modified
			m_oSubject.Update(AttachedXmlNode, new List<DataUtils.ModifiedDataHints>());
		}

		internal void CollapseFaded()
		{
			List<NormalNodeInfo> iLenodlStatesList = GetChildNodes();

			if (iLenodlStatesList == null)
				return;

			bool bOneModified = false;

			foreach (NormalNodeInfo nniStateNodeN in iLenodlStatesList)
			{
				StateNodeInfo iLenodStateNodeInfoN = nniStateNodeN as StateNodeInfo;

				if (iLenodStateNodeInfoN != null)
				{
					// A state without XML ends the whole pass early, and the refresh below is then
					// skipped even if earlier states were changed.
					if (iLenodStateNodeInfoN.AttachedXmlNode == null)
						return;

					if (iLenodStateNodeInfoN.AttachedXmlNode.SelectSingleNode("as_info/faded") != null)
					{
						iLenodStateNodeInfoN.CollapseAllTriggers();

						bOneModified = true;
					}
				}
			}

			// The refresh runs only when at least one state changed, so no-op calls do not trigger
			// rebuilds.
			if (bOneModified)
			{
				// Reinit the view.
				Init(m_niParent, AttachedXmlNode, m_oSubject, m_oObserver);

				// Notay all other observers that the XML is modified.
				m_oObserver.Notify(AttachedXmlNode, false, m_nCookie, new List<DataUtils.ModifiedDataHints>());

				// Update all observers that the XML is modified
				m_oSubject.Update(AttachedXmlNode, new List<DataUtils.ModifiedDataHints>());
			}
		}

		internal void ExpandDarkened()
		{
			List<NormalNodeInfo> iLenodlStatesList = GetChildNodes();

			if (iLenodlStatesList == null)
				return;


			bool bOneModified = false;

			foreach (NormalNodeInfo nniStateNodeN in iLenodlStatesList)
			{
				StateNodeInfo iLenodStateNodeInfoN = nniStateNodeN as StateNodeInfo;

				if (iLenodStateNodeInfoN != null)
				{
					if (iLenodStateNodeInfoN.AttachedXmlNode == null)
						return;

					if (iLenodStateNodeInfoN.AttachedXmlNode.SelectSingleNode("as_info/faded") == null)
					{
						iLenodStateNodeInfoN.ExpandAllTriggers();

						bOneModified = true;
					}
				}
			}

			if (bOneModified)
			{
				// Reinit the view.
				Init(m_niParent, AttachedXmlNode, m_oSubject, m_oObserver);

				// Notay all other observers that the XML is modified.
				m_oObserver.Notify(AttachedXmlNode, false, m_nCookie, new List<DataUtils.ModifiedDataHints>());

				// Update all observers that the XML is modified
				m_oSubject.Update(AttachedXmlNode, new List<DataUtils.ModifiedDataHints>());
			}
		}

		/// <summary>
		/// The id goes into an XPath predicate, so the next and previous navigation below requires
		/// ids without quote characters.
		/// </summary>
		internal void SelectNextItemOfState(String sStateId)
		{
			SelectItemWithXPath("state", "@id", sStateId, true, NodeRepType.nrt_state);
		}

		internal void SelectPreviousItemOfState(String sStateId)
		{
			SelectItemWithXPath("state", "@id", sStateId, false, NodeRepType.nrt_state);
		}

		internal void SelectNextItemOfTrigger(String sTriggerId)
		{
			SelectItemWithXPath("state/triggers/trigger/child::*[1]", "trigger_id", sTriggerId, true, NodeRepType.nrt_trigger);
		}

		internal void SelectPreviousItemOfTrigger(String sTriggerId)
		{
			SelectItemWithXPath("state/triggers/trigger/child::*[1]", "trigger_id", sTriggerId, false, NodeRepType.nrt_trigger);
		}

		internal void SelectNextItemOfAction(String sActionId)
		{
			SelectItemWithXPath("state/triggers/trigger/child::*[1]/actions/action/child::*[1]", "action_id", sActionId, true, NodeRepType.nrt_action);
		}

		internal void SelectPreviousItemOfAction(String sActionId)
		{
			SelectItemWithXPath("state/triggers/trigger/child::*[1]/actions/action/child::*[1]", "action_id", sActionId, false, NodeRepType.nrt_action);
		}

		/// <summary>
		/// sType is the element name of the typed trigger; stepping only visits triggers of that
		/// same type.
		/// </summary>
		internal void SelectNextItemOfSameTypeForTrigger(String sType, String sTriggerId)
		{
			SelectItemWithXPath("state/triggers/trigger/child::*[1]" + "[name() ='" + sType + "']", "trigger_id", sTriggerId, true, NodeRepType.nrt_trigger);
		}

		internal void SelectPreviousItemOfSameTypeForTrigger(String sType, String sTriggerId)
		{
			SelectItemWithXPath("state/triggers/trigger/child::*[1]" + "[name() ='" + sType + "']", "trigger_id", sTriggerId, false, NodeRepType.nrt_trigger);
		}

		internal void SelectNextItemOfSameTypeForAction(String sType, String sActionId)
		{
			// Unlike the action navigation above, this path does not restrict to the first child
			// of trigger.
			SelectItemWithXPath("state/triggers/trigger/child::*/actions/action/child::*[1]" + "[name() ='" + sType + "']", "action_id", sActionId, true, NodeRepType.nrt_action);
		}

		internal void SelectPreviousItemOfSameTypeForAction(String sType, String sActionId)
		{
			SelectItemWithXPath("state/triggers/trigger/child::*/actions/action/child::*[1]" + "[name() ='" + sType + "']", "action_id", sActionId, false, NodeRepType.nrt_action);
		}

		#endregion
	}
}
