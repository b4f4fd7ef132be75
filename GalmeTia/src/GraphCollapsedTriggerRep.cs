/*
 * Represents one graph arrow that stands for all collapsed triggers running from one base state to
 * one next state. The constructor runs the base trigger parsing first, then reads the two state
 * ids from a "COLLAPSED::"-prefixed item_ids path. Every other member relies on those ids: drag
 * data carries them, and both the context menu and Comment run the same XPath over the stored site
 * XML to find the matching collapsed trigger ids. The menu expands one listed trigger through its
 * tree node's own handler, or expands all of them through the base state node, and Comment builds
 * and caches a list of trigger and action names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;

namespace GalmeTia
{
    class GraphCollapsedTriggerRep : GraphTriggerRep, ICommentProvider
    {
        private string m_sBaseStateId = "";
        private string m_sNextStateId = "";

        private bool m_bCommentEvaluated = false;
        private string m_sComment = "";

        public override NodeRepType Type { get { return NodeRepType.nrt_collapsed_trigger; } }

        public GraphCollapsedTriggerRep( XmlNode xnSSOSite, XmlNode xnTrigger, int tx, int ty, List<GraphActionRep> lActions, List<GraphErrorRep> lErrors, DisplayState dsIn )
            : base( xnSSOSite, xnTrigger, tx, ty, lActions, lErrors, dsIn )
        {
            // Replaces the first id segment that the base constructor stored, so the id names no
            // single trigger.
            m_sId = "COLLAPSED";

            string[] arIds = new string[] { "" };
            XmlNode xnIds = xnTrigger.SelectSingleNode("a/item_ids");
            if (xnIds != null)
            {
                string sIdsPath = xnIds.InnerText;

                // Eleven is the length of "COLLAPSED::", and a shorter or differently prefixed
                // path leaves both state ids empty; for example "COLLAPSED::S1___S2" becomes
                // "S1___S2" and then splits into ["S1", "S2"].
                if (sIdsPath.Length < 11 || sIdsPath.Substring(0, 11) != "COLLAPSED::")
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Not a collapsed trigger node");
                    return;
                }

                sIdsPath = sIdsPath.Substring(11);
                arIds = sIdsPath.Split(new string[] { "___" }, StringSplitOptions.None);

                // A path without "___" gives a single element, so both ids stay empty.
                if (arIds.Length > 1)
                {
                    m_sBaseStateId = arIds[0];
                    m_sNextStateId = arIds[1];
                }
            }
        }

        /// <summary>
        /// The base constructor calls this virtually, so the empty body means no schema error
        /// marker is created for a collapsed arrow.
        /// </summary>
        protected override void PopulateErrorList(XmlNode xnSSOSite, string sId, List<GraphErrorRep> lErrors)
        {
        }

        /// <summary>
        /// Picks the dragged part as the base class does, with head before tail and body otherwise,
        /// but passes the two state ids instead of a trigger id.
        /// </summary>
        public override GraphObjectDndData GetDndData()
        {
            GraphCollapsedTriggerDndData d = new GraphCollapsedTriggerDndData();

            d.BaseId = m_sBaseStateId;
            d.NextId = m_sNextStateId;

            if (m_bMouseIsOverHead)
            {
                d.DraggedPartType = TriggerPartType.Head;
            }
            else if (m_bMouseIsOverTail)
            {
                d.DraggedPartType = TriggerPartType.Tail;
            }
            else
            {
                d.DraggedPartType = TriggerPartType.Body;
            }

            return d;
        }

        public override Rectangle GetRectangleToCenter()
        {
            return m_rctTextLocation;
        }

        protected XmlNode GetXmlNodeForSchemaCheck(XmlNode xnSSOSite, string sId)
        {
            if (xnSSOSite == null)
            {
                return null;
            }

            return xnSSOSite.SelectSingleNode("//trigger[./child::*[1]/trigger_id='" + sId + "']");
        }

        #region Context menu

        public void ShowContextMenu(Control ctrl, NormalNodeInfo niSSOSite, Point pt)
        {
            if (m_xnSSOSite == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "member xml sso-site node is null");
                return;
            }

            ContextMenu cmMenu = new ContextMenu();

            MenuItem miExpandTrigger = new MenuItem("Expand trigger");

            // Selects the trigger_id of each trigger under the base state whose first child points
            // to the next state and has an as_info/collapsed element.
            XmlNodeList xnlCollapsedTriggerIds = m_xnSSOSite.SelectNodes("storage_template_id_value_pair/value/sso_support/state_engine_sso_support/states/state[@id='" + m_sBaseStateId + "']/triggers/trigger/child::*[1][next_state_id='" + m_sNextStateId + "' and as_info/collapsed]/trigger_id");

            // Looks up the base state in the tree under the site node passed by the caller, not
            // under the stored XML.
            StateNodeInfo snSState = (StateNodeInfo)niSSOSite.GetDescendentNodeWithTypeAndId("StateNodeInfo", m_sBaseStateId);
            if (snSState == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Couldn't find any state with id " + m_sBaseStateId);
                return;
            }
            TriggersNodeInfo tnTriggers = (TriggersNodeInfo)(snSState.GetFirstDescendentNodeOfType("TriggersNodeInfo"));
            if (tnTriggers == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Triggers node not found for state");
                return;
            }

            // Ids that have no child node under the state's triggers node are skipped, so the
            // submenu can end up with no entries.
            foreach (XmlNode xn in xnlCollapsedTriggerIds)
            {
                BaseTriggerNodeInfo btni = (BaseTriggerNodeInfo)(tnTriggers.GetChildNodeOfId(xn.InnerText));

                if (btni != null)
                {
                    MenuItem miExpand = new MenuItem(btni.SimpleName, btni.ConMenuExpandHandler);

                    miExpandTrigger.MenuItems.Add(miExpand);
                }
            }

            MenuItem miExpandAllTriggers = new MenuItem("Expand all triggers", new EventHandler(ConExpandAllTriggersHandler));
            // The site node travels in the item's Tag because the handler only receives the menu
            // item as sender.
            miExpandAllTriggers.Tag = niSSOSite;

            cmMenu.MenuItems.Add(miExpandAllTriggers);
            cmMenu.MenuItems.Add( new MenuItem( "-" ) ) ;
            cmMenu.MenuItems.Add(miExpandTrigger);

            cmMenu.Show( ctrl, pt ) ;
   

        }

        /// <summary>
        /// Runs when "Expand all triggers" is chosen, recovers the site node from the sender's Tag,
        /// finds the base state and asks it to expand every trigger toward the next state id.
        /// </summary>
        public void ConExpandAllTriggersHandler(object sender, EventArgs e)
        {
            if (sender == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Sender object is null");
                return;
            }
            MenuItem miSender = sender as MenuItem;

            if (miSender == null || miSender.Tag == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Sender not a menu item or sender's tag is null");
                return;
            }

            SSOSiteNodeInfo ssosSSO = miSender.Tag as SSOSiteNodeInfo;
            if (ssosSSO == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Menu's tag is not an SSOSite object");
                return;
            }

            StateNodeInfo snSState = (StateNodeInfo)ssosSSO.GetDescendentNodeWithTypeAndId("StateNodeInfo", m_sBaseStateId);
            if (snSState == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Couldn't find any state with id " + m_sBaseStateId);
                return;
            }

            snSState.ExpandAllTriggersToState(m_sNextStateId);
        }


        #endregion

        #region ICommentProvider Members

        public string Comment
        {
            get
            {
                // The text is built once per instance, and later reads return the cached string
                // even if the XML has changed since.
                if (m_bCommentEvaluated)
                {
                    return m_sComment;
                }

                StringBuilder sb = new StringBuilder();

                // The flag is set before the null check, so a null site returns "" now and the
                // empty m_sComment on every later read.
                m_bCommentEvaluated = true;
                if (m_xnSSOSite == null)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "member xml sso-site node is null");
                    return "";
                }

                XmlNodeList xnlCollapsedTriggerIds = m_xnSSOSite.SelectNodes("storage_template_id_value_pair/value/sso_support/state_engine_sso_support/states/state[@id='" + m_sBaseStateId + "']/triggers/trigger/child::*[1][next_state_id='" + m_sNextStateId + "' and as_info/collapsed]/trigger_id");

                foreach (XmlNode xn in xnlCollapsedTriggerIds)
                {
                    // The parent of trigger_id is the trigger's first child element, and its
                    // element name is what gets mapped to a display name.
                    string trigName = xn.ParentNode.Name;
                    string trigSimpleName = SimpleNameForNodeProvider.GetInstance().GetSimpleNameFromInternalName(trigName);
                    sb.Append(trigSimpleName);
                    sb.Append("\n");

                    // Collects the child elements of each action under that same first child.
                    XmlNodeList xnlActions = xn.SelectNodes("parent::*/actions/action/child::*");

                    foreach (XmlNode xnAction in xnlActions)
                    {
                        string actionName = xnAction.Name;
                        string actionSimpleName = SimpleNameForNodeProvider.GetInstance().GetSimpleNameFromInternalName(actionName);
                        sb.Append("    [");
                        sb.Append(actionSimpleName);
                        sb.Append("]");
                        sb.Append("\n");
                    }
                }

                // Drops the trailing newline, e.g. one trigger "T" with action "A" gives "T\n
                // [A]\n" and becomes "T\n    [A]".
                if (sb.Length > 1)
                {
                    sb.Remove(sb.Length - 1, 1);
                }
                m_sComment = sb.ToString();

                return m_sComment;
            }
        }

        /// <summary>
        /// Always empty for a collapsed arrow.
        /// </summary>
        public string Summary
        {
            get
            {
                return "";
            }
        }

        #endregion
    }
}
