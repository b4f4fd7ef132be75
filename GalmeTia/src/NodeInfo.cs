/*
 * Models a tree of nodes in which each node points at an XML DOM node and keeps a parent link and
 * an ordered list of children. The abstract base finds nodes in that tree by runtime class name
 * and by distinct id, shows a context menu, and handles the observer and subject wiring: selecting
 * a node makes it the subject's observer and pushes its XML node through. When a node refreshes
 * the task pane, it collects its task items and a help item looked up from its XML node's
 * signature. It then passes them, together with its DoTaskHandler as the callback, to the
 * TaskListWnd singleton. Site-part nodes choose their tasks from what lies under their
 * SSOSiteNodeInfo ancestor and route each clicked task number back to the node that handles it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;


namespace GalmeTia
{
	#region NodeInfo hierarchy
	/// <summary>
	/// Each instance acts both as an observer, through ObserverImpl, and as a subject. m_niParent
	/// and m_lstChildren form the tree that every search below walks.
	/// </summary>
	public abstract class NodeInfo : ObserverImpl, ISubject
	{
		/// <summary>
		/// Children in insertion order. Every search visits them in this order, so which match is
		/// found first depends on it.
		/// </summary>
		protected List<NodeInfo> m_lstChildren = new List<NodeInfo>();
		/// <summary>
		/// Subclasses fill this menu; HandleMenuRequest shows it only when it has at least one
		/// item.
		/// </summary>
		protected ContextMenu m_cmNode = new ContextMenu();

		public XmlNode	m_xnCur;     //XML node DOM tree to which this NodeInfo object points (is the XML view of the node)
		protected NodeInfo		m_niParent;

		/// <summary>
		/// Stores the observer handed in through SetObserver.
		/// </summary>
		protected IObserver	m_oObserver;
		/// <summary>
		/// Receives this node's XML when the node is selected; while null, SelectNode and
		/// SyncWithObserver do nothing with it.
		/// </summary>
		protected ISubject	m_oSubject;

		protected string	  m_sDistinctId;

		public abstract XmlNode AttachedXmlNode	{ get; }

		public abstract int Init(NodeInfo niParent, XmlNode xn, ISubject oSubject,
																	 IObserver oObserver);
		public abstract int GetNodeDisplayText(out string sDisplayText);

		#region Task List support code
		/// <summary>
		/// The default returns an empty list and subclasses override it per node type. Items with
		/// positive task numbers become clickable links in the task pane.
		/// </summary>
		protected virtual void GetTaskItemsListPerNodeInfo(out ArrayList arlTaskItems)
		{
			arlTaskItems = new ArrayList();
		}

		/// <summary>
		/// UpdateTasksPane calls this wrapper rather than the per-node method, so a subclass can
		/// extend the list around it.
		/// </summary>
		protected virtual void GetTaskItemsList(out ArrayList arlTaskItems)
		{
			GetTaskItemsListPerNodeInfo(out arlTaskItems);
		}
		#endregion

		#region Virtual event handlers
		public virtual void AfterLabelEditHandler(object sender, NodeLabelEditEventArgs e)
		{
		}

		/// <summary>
		/// By default every drag and drop is refused; subclasses override this to accept particular
		/// dragged nodes.
		/// </summary>
		public virtual NodeDragDropResult NodeDraggedOver(NodeInfo ndDragged,
															bool bDropped, bool bIsMove)
		{
			return NodeDragDropResult.nddr_not_allowed;
		}

		#endregion

		#region Virtual Methods
		/// <summary>
		/// Returns 1, the success code used throughout these methods.
		/// </summary>
		protected virtual int InitDescendents()
		{
			return 1;
		}

		/// <summary>
		/// Called with the task number of a link clicked in the task pane, because UpdateTasksPane
		/// registers it as the pane's callback. The base ignores it.
		/// </summary>
		public virtual void DoTaskHandler(object sender, int nTaskNum)
		{
		}

		/// <summary>
		/// Returns 1 when the menu was shown and 0 when it has no items, so the caller can tell
		/// whether anything happened. The hook runs just before display so a subclass can adjust
		/// items first.
		/// </summary>
		public virtual int HandleMenuRequest(Control ctrlBase, Point pos)
		{
			if(m_cmNode.MenuItems.Count > 0)
			{
				OnBeforeShowMenuInner();
				m_cmNode.Show(ctrlBase, pos);
				return 1;
			}
			return 0;
		}

		protected virtual void OnBeforeShowMenuInner()
		{
		}

		protected virtual void OnAfterShowMenu()
		{
		}
		#endregion

		/// <summary>
		/// Compares the exact runtime class name without its namespace, so an instance of a
		/// subclass of the named type does not match.
		/// </summary>
		public bool IsNodeOfType(string sNodeType)
		{
			if (GetType().Name == sNodeType)
				return true;
			return false;
		}
		public NodeInfo GetParentNode()
		{
			return m_niParent;
		}

		/// <summary>
		/// Starts at the parent, so this node itself is never returned, and walks up to the nearest
		/// ancestor whose class name matches, or returns null past the root. For a chain A → B → C
		/// called on C, it checks B, then A.
		/// </summary>
		public NodeInfo GetAncestorNodeOfType(string sNodeType)
		{
			NodeInfo niAncestor = this;
			NodeInfo niTmp;
			while (niAncestor != null)
			{
				niTmp = niAncestor.GetParentNode();
				niAncestor = niTmp;
				if (niAncestor != null)
				{
					if (niAncestor.GetType().Name == sNodeType)
						return niAncestor;
				}
			}
			return null;
		}

		public virtual string  DistinctId
		{
			get { return ""; }
		}

		/// <summary>
		/// The order matters: the subject is synced with its current observer, then this node
		/// becomes the observer, and only then is m_xnCur pushed with an empty hint list.
		/// </summary>
		public void SelectNode()
		{
			if (m_oSubject != null)
			{
				m_oSubject.SyncWithObserver();
				m_oSubject.SetObserver(this);
				m_oSubject.Update(m_xnCur, new List<DataUtils.ModifiedDataHints>());
			}
		}

		public void AddChildNode(NodeInfo ni)
		{
			m_lstChildren.Add(ni);
		}

		/// <summary>
		/// Returns right after the removal so the foreach does not advance over the list it just
		/// changed, which would throw. Only the first occurrence is removed; a node not in the list
		/// is ignored.
		/// </summary>
		public void RemoveChildNode(NodeInfo ni)
		{
			foreach (NodeInfo niTmp in m_lstChildren)
			{
				if (niTmp == ni)
				{
					m_lstChildren.Remove(ni);
					return;
				}
			}
		}

		/// <summary>
		/// Performs the same test as GetDescendentNodeWithTypeAndId and delegates to that method
		/// for deeper levels.
		/// </summary>
		public NodeInfo GetDescendentNodeWithId(string sType, string sId)
		{
			foreach (NodeInfo ni in m_lstChildren)
			{
				if (ni.GetType().Name == sType)
				{
					string sNiId = ni.DistinctId;
					if ((sNiId != "") && (sNiId == sId))
					{
						return ni;
					}
				}
				else
				{
					NodeInfo niFound = ni.GetDescendentNodeWithTypeAndId(sType, sId);
					if (niFound != null)
						return niFound;
				}
			}
			return null;
		}

		/// <summary>
		/// Depth-first over the children. A child whose class name matches is returned only if its
		/// DistinctId is non-empty and equals sId. Such a child with another id is not searched
		/// further down, while children of other types are recursed into. The base DistinctId is
		/// empty, so only subclasses that override it can be found.
		/// </summary>
		public NodeInfo GetDescendentNodeWithTypeAndId(string sType, string sId)
		{
			foreach (NodeInfo ni in m_lstChildren)
			{
				if (ni.GetType().Name == sType)
				{
					string sNiId = ni.DistinctId;
					if ((sNiId != "") && (sNiId == sId))
					{
						return ni;
					}
				}
				else
				{
					NodeInfo niFound = ni.GetDescendentNodeWithTypeAndId(sType, sId);
					if (niFound != null)
						return niFound;
				}
			}
			return null;
		}

		/// <summary>
		/// Appends to arlNodes without clearing it. Recursion stops at a match: with children X of
		/// type T and Y, where Y has a child Z of type T, X and Z are added and nothing under X is
		/// visited.
		/// </summary>
		public void GetDescendentNodesOfType(string sNodeType,
											  ref ArrayList arlNodes)
		{
			foreach (NodeInfo ni in m_lstChildren)
			{
				if (ni.GetType().Name == sNodeType)
					arlNodes.Add(ni);
				else
					ni.GetDescendentNodesOfType(sNodeType, ref arlNodes);
			}
		}

		/// <summary>
		/// Pre-order depth-first: each child is tested and then its whole subtree before the next
		/// sibling, so a deep descendant of an earlier sibling wins over a later direct child.
		/// </summary>
		public NodeInfo GetFirstDescendentNodeOfType(string sNodeType)
		{
			foreach (NodeInfo ni in m_lstChildren)
			{
				if (ni.GetType().Name == sNodeType)
					return ni;
				else
				{
					NodeInfo niMatch = ni.GetFirstDescendentNodeOfType(sNodeType);
					if (niMatch != null)
						return niMatch;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the node's own list rather than a copy, so changes made by a caller change this
		/// node's children.
		/// </summary>
		public List<NodeInfo> GetChildNodes()
		{
			return m_lstChildren;
		}

		/// <summary>
		/// Checks direct children only and compares ids directly, with no non-empty test on them.
		/// </summary>
		public NodeInfo GetChildNodeOfId(string sId)
		{
			foreach (NodeInfo ni in m_lstChildren)
			{
				if (ni.DistinctId == sId)
					return ni;
			}
			return null;
		}

		protected NodeInfo GetDescendentOrSelfNodeOfType(string sNodeType)
		{
			if (IsNodeOfType(sNodeType))
				return this;
			return GetFirstDescendentNodeOfType(sNodeType);
		}

		/// <summary>
		/// Forwards the XML node and hints to each subject held in the base class's m_dSubjects;
		/// always reports 1.
		/// </summary>
		public int Update(XmlNode xn, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
		{
			foreach (ISubject ssubj in m_dSubjects.Values)
			{
				ssubj.Update(xn, lstModifiedDataHint);
			}
			return 1;
		}

		/// <summary>
		/// Reduces the base result to 1 when it is 1 and to 0 for any other value.
		/// </summary>
		public override int Notify(XmlNode xn, bool bNodeRequiresMerge,
												int nCookie, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
		{
			int nRes = base.Notify(xn, bNodeRequiresMerge, nCookie, lstModifiedDataHint);
			if (nRes == 1)
				return 1;
			return 0;
		}

		/// <summary>
		/// Looks up a help title and description by the signature of the attached XML node. On
		/// failure it logs, returns 0 and leaves ti as a default TaskItem. On success ti gets task
		/// number -1, the number the task pane uses for its per-node help row.
		/// </summary>
		private int GetPerNodeHelpTask(out TaskItem ti)
		{
			ti = new TaskItem();

			XmlNode xnObjOfInterest = AttachedXmlNode ;

			int ndRes;
			string sSignature = DataUtils.GetSignature(xnObjOfInterest);

			string sTitle, sDesc;
			ndRes = DataUtils.GetNodeHelpDescAndTaskTitle(sSignature, out sDesc, out sTitle);
			if (ndRes != 1)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_medium, "Error getting per node help and description for node " + sSignature);
				return 0;
			}

			ti = new TaskItem(-1, false, sTitle, sDesc);
			return 1;
		}

		public virtual void UpdateTabContainer() { }

		/// <summary>
		/// Gathers the task list and the help item, then passes both to the pane with DoTaskHandler
		/// as the callback the pane calls with a clicked task's number.
		/// </summary>
		public void UpdateTasksPane()
		{
			ArrayList arlItems;
			GetTaskItemsList(out arlItems);

			TaskItem ti;
			int ndRes = GetPerNodeHelpTask(out ti);
			// Falls back to an item with an empty title, which the pane hides, so no help row is
			// shown.
			if (ndRes != 1)
				ti = new TaskItem(-1, false, "", "");

			TaskItemsWithFeedback tif = new TaskItemsWithFeedback();
			tif.TaskItems = arlItems;
			tif.m_doTask = new DoTask(this.DoTaskHandler);
			TaskListWnd.GetInstance().SetPerNodeTaskItems(ti,tif);
		}

		public void SetObserver(IObserver oObs)
		{
			m_oObserver = oObs;
		}

		/// <summary>
		/// Passes the sync on to the subject when one is set; always returns 1.
		/// </summary>
		public virtual int SyncWithObserver()
		{
			if (m_oSubject != null)
				m_oSubject.SyncWithObserver();
			return 1;
		}
	}

	/// <summary>
	/// Site parts look up their SSOSiteNodeInfo ancestor both to decide which tasks to offer and to
	/// find the node that carries out a clicked task.
	/// </summary>
	public abstract class SSOSitePartNodeInfo : NormalNodeInfo
	{
		#region Task List related.
		/// <summary>
		/// Every task number added here has a case in DoTaskHandler, so changing a number on one
		/// side means changing the other. Without an SSOSiteNodeInfo ancestor the list stays empty.
		/// </summary>
		protected override void GetTaskItemsListPerNodeInfo(out ArrayList arlTaskItems)
		{
			arlTaskItems = new ArrayList();

			TaskItem citem;
			SSOSiteNodeInfo niSite = (SSOSiteNodeInfo)GetAncestorNodeOfType("SSOSiteNodeInfo");
			if (niSite == null)
				return;

			// Default view
			if (!niSite.DoesSupportExist())
			{
				// Tasks 4 and 5, which create a standard or advanced profile, are offered only
				// while niSite.DoesSupportExist() returns false.
				citem = new TaskItem(4, true,
					   "Create a standard AccessProfile by specifying information about the User Interface of the application.",
					   "Use this method if the application for which you want to create an AccessProfile captures the logon or change password information on a single screen. A standard AccessProfile enables logon automation for an application using information about the specific screens and controls that capture logon or change password information.");
				arlTaskItems.Add(citem);
				citem = new TaskItem(5, true,
					   "Create an advanced AccessProfile by defining state-based actions to be performed on the application.",
					   "Use this method if the application for which you want to create an AccessProfile requires automation of complex workflow, like capturing of logon or change password information from multiple screens. An advanced AccessProfile enables logon automation for an application based on a state-engine. You must model the behavior of the application as a state-engine using states, triggers, and actions. States represent the condition of the application at a given moment. Triggers represent events in a given state that lead to certain 'actions' being performed for the application, or simply a transition to another state. Refer to TAM E-SSO AccessStudio Guide for an in-depth understanding of the state-engine.");
				arlTaskItems.Add(citem);
			}

			// States
			StateEngineSupportNodeInfo niState = (StateEngineSupportNodeInfo)niSite.GetFirstDescendentNodeOfType("StateEngineSupportNodeInfo");
			// Task 8 is offered as soon as any StateEngineSupportNodeInfo exists under the site.
			if (niState != null)
			{
				citem = new TaskItem(8, true,
					"Add a state to the advanced AccessProfile.",
					"A state represents the current condition of an application. You can associate triggers that enable specific actions to be performed on the application once the application has reached that particular state. Or you can simply use the triggers to enable a transition from one state to another.");
				arlTaskItems.Add(citem);
			}

			// Screen tasks are searched for only under the SimpleSSOSupportNodeInfo. Each screens
			// container present adds its logon and change-password tasks: 11/12 for Windows, 13/14
			// for Web, 15/16 for mainframe and 17/18 for terminal. The owner-drawn container adds
			// logon task 19 only. Task 6 is added whenever this support node exists.
			SimpleSSOSupportNodeInfo niSimpleSSO = (SimpleSSOSupportNodeInfo)niSite.GetFirstDescendentNodeOfType("SimpleSSOSupportNodeInfo");
			if (niSimpleSSO != null)
			{
				// Task 25 depends only on IsAddingScreensAllowed, independent of which screens
				// containers already exist.
				if (niSimpleSSO.IsAddingScreensAllowed())
				{
					citem = new TaskItem(25, true,
										 "Specify the type of application screens for which you are configuring the AccessProfile.",
										 "An owner-drawn app is the one which looks like a windows app, but the individual windows are drawn by the application itself, rather than using windows controls. [TechWriter Instructions: Describe all kinds of apps here so that it is easy for the user to choose between various kinds of app types");
					arlTaskItems.Add(citem);
				}

				NormalNodeInfo niWndScrs = niSimpleSSO.GetFirstDescendentNodeOfType("WndScreensNodeInfo");
				if (niWndScrs != null)
				{
					citem = new TaskItem(11, true,
										 "Configure a logon screen for the Windows application.",
										 "Use this option to define the characteristics of the application screen that captures the logon information of a user. This information will be used by AccessAgent to perform automatic logon.");
					arlTaskItems.Add(citem);

					citem = new TaskItem(12, true,
										 "Configure a change password screen for the Windows application.",
										 "Use this option to define the characteristics of the application screen that captures the change password information of a user. This information will be used by AccessAgent to update logon credentials.");
					arlTaskItems.Add(citem);
				}

				NormalNodeInfo niWebScrs = niSimpleSSO.GetFirstDescendentNodeOfType("WebScreensNodeInfo");
				if (niWebScrs != null)
				{
					citem = new TaskItem(13, true,
										 "Configure a logon screen for the Web application",
										 "Use this option to define the characteristics of the application screen that captures the logon information of a user. This information will be used by AccessAgent to perform automatic logon.");
					arlTaskItems.Add(citem);

					citem = new TaskItem(14, true,
										 "Configure a change password screen for the Web application. ",
										 "Use this option to define the characteristics of the application screen that captures the change password information of a user. This information will be used by AccessAgent to update logon credentials.");
					arlTaskItems.Add(citem);
				}

				NormalNodeInfo niMfScrs = niSimpleSSO.GetFirstDescendentNodeOfType("MFScreensNodeInfo");
				if (niMfScrs != null)
				{
					citem = new TaskItem(15, true,
										 "Configure a logon screen for the Mainframe application.",
										 "Use this option to define the characteristics of the application screen that captures the logon information of a user. This information will be used by AccessAgent to perform automatic logon.");
					arlTaskItems.Add(citem);

					citem = new TaskItem(16, true,
										 "Configure a change password screen for the Mainframe application.",
										 "Use this option to define the characteristics of the application screen that captures the change password information of a user. This information will be used by AccessAgent to update logon credentials.");
					arlTaskItems.Add(citem);
				}

				NormalNodeInfo niTrmScrs = niSimpleSSO.GetFirstDescendentNodeOfType("TrmScreensNodeInfo");
				if (niTrmScrs != null)
				{
					citem = new TaskItem(17, true,
										 "Configure a logon screen for the Terminal application.",
										 "Use this option to define the characteristics of the application screen that captures the logon information of a user. This information will be used by AccessAgent to perform automatic logon.");
					arlTaskItems.Add(citem);

					citem = new TaskItem(18, true,
										 "Configure a change password screen for the Terminal application.",
										 "Use this option to define the characteristics of the application screen that captures the change password information of a user. This information will be used by AccessAgent to update logon credentials.");
					arlTaskItems.Add(citem);
				}

				NormalNodeInfo niODScrs = niSimpleSSO.GetFirstDescendentNodeOfType("ODScreensNodeInfo");
				if (niODScrs != null)
				{
					citem = new TaskItem(19, true,
										 "Configure a logon screen for the Owner-drawn Windows application.",
										 "Use this option to define the characteristics of the application screen that captures the logon information of a user. This information will be used by AccessAgent to perform automatic logon.");
					arlTaskItems.Add(citem);
				}

				citem = new TaskItem(6, true,
										 "Convert the standard AccessProfile to an advanced one to enable support for complex workflow automation.",
										 "Convert the standard AccessProfile to an advanced one only if you are certain you want the conversion. Once converted, you cannot reconvert an advanced AccessProfile into a standard one.");
				arlTaskItems.Add(citem);
			}

			// Task 7 is offered when the site has no application id, except on a SiteInfoNodeInfo
			// node.
			if (!ApplicationIdSpecified() && !IsNodeOfType("SiteInfoNodeInfo"))
			{
				citem = new TaskItem(7, true,
											"Associate the AccessProfile with an application object.",
											"Every AccessProfile must be associated with an application object. Many AccessProfiles can be associated with the same application object. An application object is a logical representation in AccessStudio of a set of exes or web pages. It provides you with tighter control to apply policies on a group of AccessProfiles.");
				arlTaskItems.Add(citem);
			}
		}

		// Returns true if application id of this site is specified, false otherwise
		private bool ApplicationIdSpecified()
		{
			// Goes up from this node's XML to a storage_template_id_value_pair ancestor and reads
			// value/site_info/application_id below it. A missing element or text that is only
			// whitespace counts as not specified.
			XmlNode xnSSOData = m_xnCur.SelectSingleNode("ancestor::storage_template_id_value_pair/value/site_info/application_id");
			if (xnSSOData != null)
				if (xnSSOData.InnerText.Trim().Length > 0)
					return true;
			return false;
		}
		#endregion

		/// <summary>
		/// Routes a clicked task number to the node that carries it out: 4, 5 and 7 go to the site,
		/// 6 and 25 to SimpleSSOSupportNodeInfo, 8 to StatesNodeInfo, and 11 to 19 to the matching
		/// screens container. Lookups search the whole site subtree and take the first match. A
		/// missing target or an unknown number does nothing.
		/// </summary>
		public override void DoTaskHandler(object sender, int nTaskNum)
		{
			NormalNodeInfo niSSOSite = GetAncestorNodeOfType("SSOSiteNodeInfo");
			if (niSSOSite == null)
				return;

            switch (nTaskNum)
            {
                case 7:
                    niSSOSite.DoTaskHandler(sender, nTaskNum);
                    break;
                case 5:
                    niSSOSite.DoTaskHandler(sender, nTaskNum);
                    break;
                case 4:
                    niSSOSite.DoTaskHandler(sender, nTaskNum);
                    break;


                case 25:
                case 6:
                    NormalNodeInfo niSimpleSSO = niSSOSite.GetFirstDescendentNodeOfType("SimpleSSOSupportNodeInfo");
                    if (niSimpleSSO != null)
                        niSimpleSSO.DoTaskHandler(sender, nTaskNum);
                    break;


                case 8:
                    // Task 8 is offered when a StateEngineSupportNodeInfo exists, but it is
                    // dispatched to the first StatesNodeInfo; if there is none, the click does
                    // nothing.
                    NormalNodeInfo niStates = niSSOSite.GetFirstDescendentNodeOfType("StatesNodeInfo");
                    if (niStates != null)
                        niStates.DoTaskHandler(sender, nTaskNum);
                    break;


                case 11:
                case 12:
                    NormalNodeInfo niWndScrs = niSSOSite.GetFirstDescendentNodeOfType("WndScreensNodeInfo");
                    if (niWndScrs != null)
                        niWndScrs.DoTaskHandler(sender, nTaskNum);
                    break;


                case 13:
                case 14:
                    NormalNodeInfo niWebScrs = niSSOSite.GetFirstDescendentNodeOfType("WebScreensNodeInfo");
                    if (niWebScrs != null)
                        niWebScrs.DoTaskHandler(sender, nTaskNum);
                    break;


                case 17:
                case 18:
                    NormalNodeInfo niTrmScrs = niSSOSite.GetFirstDescendentNodeOfType("TrmScreensNodeInfo");
                    if (niTrmScrs != null)
                        niTrmScrs.DoTaskHandler(sender, nTaskNum);
                    break;


                case 15:
                case 16:
                    // The type name is matched exactly and case-sensitively against the runtime
                    // class name.
                    NormalNodeInfo niMfScrs = niSSOSite.GetFirstDescendentNodeOfType("MFScreensNodeInfo");
                    if (niMfScrs != null)
                        niMfScrs.DoTaskHandler(sender, nTaskNum);
                    break;


                case 19:
                    NormalNodeInfo niODScrs = niSSOSite.GetFirstDescendentNodeOfType("ODScreensNodeInfo");
                    if (niODScrs != null)
                        niODScrs.DoTaskHandler(sender, nTaskNum);
                    break;
            }
		}

	}

	#endregion

}
