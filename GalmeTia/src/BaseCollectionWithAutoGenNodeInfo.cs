/*
 * Base for collection nodes in an XML-backed tree whose children can be added from a generated
 * context menu. GetPrependMenuItems asks subclasses for two lists of prototype node infos and
 * turns them into an add menu with an optional Advanced submenu. Clicking an entry runs AddItem,
 * which builds a node info from the clicked prototype's default XML, initialises it under this
 * node's XML node and notifies the observer. InitDescendents walks this node's existing child
 * elements and creates a node info for each one by its signature. Subclasses supply the menu text,
 * the prototype lists and the paste prefix, and may supply new node ids.
 */
using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;

namespace GalmeTia
{
	public abstract class BaseCollectionWithAutoGenNodeInfo : NormalNodeInfo
	{
        #region Abstract Methods
        /// <summary>
        /// Prototypes listed directly under the add menu; the list must not be null, because it is
        /// iterated without a check.
        /// </summary>
        public abstract void GetFirstLevelItemNodeInfos(out ArrayList alItemNodeInfos);

        /// <summary>
        /// Prototypes for the Advanced submenu; a null or empty list leaves out both the submenu
        /// and its separator.
        /// </summary>
        public abstract void GetSecondLevelItemNodeInfos(out ArrayList alItemNodeInfos);

        protected abstract string GetAddItemText();

        /// <summary>
        /// Signature prefix that IsPasteAllowed compares pasted signatures against.
        /// </summary>
        protected abstract string GetSearchStrForPasteCheck();

        #endregion

        #region Public Methods

        /// <summary>
        /// Produces two top-level items in this order: the add menu, then a separator. For example,
        /// two first-level prototypes and one second-level prototype give the add menu four
        /// children: the two entries, a separator, and Advanced holding one entry.
        /// </summary>
        public override void GetPrependMenuItems(out ArrayList alItems)
        {
            MenuItem item1 = new MenuItem();

            item1.Index = 0;
            item1.Text = GetAddItemText();

            ArrayList alChildItemNodeInfos;
            GetFirstLevelItemNodeInfos(out alChildItemNodeInfos);

            String sSimpleName;

            MenuItem item2;

            foreach (NormalNodeInfo childItemNodeInfo in alChildItemNodeInfos)
            {
                MenuItemWithNodeInfo item = new MenuItemWithNodeInfo();

                string sDisplayText;
                childItemNodeInfo.GetNodeText(out sDisplayText);
                item.Text = sDisplayText;

                // Check to see if we have a simple name to follow
                sSimpleName = childItemNodeInfo.SimpleName;
                // A non-empty SimpleName replaces the display text as the menu label, but the
                // separator test below still checks the display text.
                if (sSimpleName.Length > 0)
                    item.Text = sSimpleName;

                // A prototype whose display text is "-" gets no click handler and no attached node
                // info, so clicking it never reaches AddItem.
                if (sDisplayText != "-")
                {
                    item.Click += new System.EventHandler(this.ConMenuAddItemHandler);
                    item.AttachedNodeInfo = childItemNodeInfo;
                }

                item1.MenuItems.Add(item);
            }

            ArrayList alSecondLevelItemNodeInfos;
            GetSecondLevelItemNodeInfos(out alSecondLevelItemNodeInfos);

            // Now the advanced menu items
            // Add the separator line, then Advanced menu items
            if (alSecondLevelItemNodeInfos != null && alSecondLevelItemNodeInfos.Count > 0)
            {
                // The separator and the Advanced submenu are added only when there is at least one
                // second-level prototype.
                MenuItem item0 = new MenuItem();
                item0.Index = 0;
                item0.Text = "-";
                item1.MenuItems.Add(item0);

                item2 = new MenuItem();
                // The label is read from the resource provider, so it follows whatever resources
                // are loaded.
                item2.Text = ASResourceProvider.GetInstance().GetString("AS_RES_Advanced");
                item1.MenuItems.Add(item2);

                foreach (NormalNodeInfo childItemNodeInfo in alSecondLevelItemNodeInfos)
                {
                    MenuItemWithNodeInfo item = new MenuItemWithNodeInfo();

                    string sDisplayText;
                    childItemNodeInfo.GetNodeText(out sDisplayText);
                    item.Text = sDisplayText;

                    // Check to see if we have a simple name to follow
                    sSimpleName = childItemNodeInfo.SimpleName;
                    if (sSimpleName.Length > 0)
                        item.Text = sSimpleName;

                    if (sDisplayText != "-")
                    {
                        item.Click += new System.EventHandler(this.ConMenuAddItemHandler);
                        item.AttachedNodeInfo = childItemNodeInfo;
                    }

                    item2.MenuItems.Add(item);
                }
            }

            MenuItem item3 = new MenuItem();

            item3.Index = 0;
            item3.Text = "-";

            // A new list is built on every call.
            alItems = new ArrayList();
            alItems.Add(item1);
            alItems.Add(item3);
        }

        /// <summary>
        /// Returns true if a child can be successfully appended to node referred by xnAppendUnder
        /// via Paste on an xml tree
        /// The caller can change the node referred to by xnAppendUnder if appropriate
        /// </summary>
        public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
        {
            string sSearchStrForPasteCheck = GetSearchStrForPasteCheck();
            // A match needs sSig to be strictly longer than the prefix and to start with it,
            // compared case-sensitively. For example, prefix "action/" accepts "action/x" but
            // rejects "action/" itself and "Action/x". xnAppendUnder is never changed.
            if ((sSig.Length > sSearchStrForPasteCheck.Length) &&
                (sSig.Substring(0, sSearchStrForPasteCheck.Length).Equals(sSearchStrForPasteCheck)))
            {
                return true;
            }

            return false;
        }

        #endregion

        #region Virtual Methods

        /// <summary>
        /// Id passed to the new node's initialisation and returned by AddItem; the default is
        /// empty.
        /// </summary>
        protected virtual string GetNewNodeId()
        {
            return "";
        }

        /// <summary>
        /// Returns the new node's id. It logs and returns an empty string when the sender is not
        /// recognised, has no prototype, or when initialisation or notification fails.
        /// </summary>
        protected string AddItem(object sender, EventArgs e)
        {
            int nRet;

            NormalNodeInfo ourPrototypeNodeInfo = null;

            MenuItemWithNodeInfo oMenuItemWNI;
            ToolStripMenuItemWithNodeInfo oToolStripMenuItemWNI;
            // The sender is identified by its exact runtime type name, so a subclass of either
            // menu item type falls through to the log-and-return branch.
            if (sender.GetType().Name == "MenuItemWithNodeInfo")
            {
                oMenuItemWNI = (MenuItemWithNodeInfo)sender;
                ourPrototypeNodeInfo = oMenuItemWNI.AttachedNodeInfo;
            }
            else if (sender.GetType().Name == "ToolStripMenuItemWithNodeInfo")
            {
                oToolStripMenuItemWNI = (ToolStripMenuItemWithNodeInfo)sender;
                ourPrototypeNodeInfo = oToolStripMenuItemWNI.AttachedNodeInfo;
            }
            else
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "sender of type =" + sender.GetType().ToString() + ". Expecting MenuItemWithNodeInfo or ToolStripMenuItemWithNodeInfo");
                return "";
            }

            if (ourPrototypeNodeInfo == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Attached node info is null");
                return "";
            }

            XmlDocument xdNodeXmlDoc = new XmlDocument();
            xdNodeXmlDoc.LoadXml(ourPrototypeNodeInfo.DefaultXml);

            // The signature of the prototype's default XML root decides how the new node info is
            // created.
            string sSignature = DataUtils.GetSignature(xdNodeXmlDoc.DocumentElement);

            NormalNodeInfo nodeInfoClone = null;

            // Specific handling needed for Extensions' to preserve their Ids
            if (sSignature == "action/obs_extension_action")
            {
                // Extension prototypes are cloned from the clicked prototype itself rather than
                // created by the factory; a prototype of the wrong class stops the add.
                ObserverExtensions.ObsExtensionActionNodeInfo castObsActionNode = ourPrototypeNodeInfo as ObserverExtensions.ObsExtensionActionNodeInfo;
                if (castObsActionNode == null)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Node info is not of type ObsExtensionActionNodeInfo");
                    return "";
                }

                nodeInfoClone = castObsActionNode.Clone() as ObserverExtensions.ObsExtensionActionNodeInfo;
            }
            else if (sSignature == "trigger/obs_extension_trigger")
            {
                ObserverExtensions.ObsExtensionTriggerNodeInfo castObsTriggerNode = ourPrototypeNodeInfo as ObserverExtensions.ObsExtensionTriggerNodeInfo;
                if (castObsTriggerNode == null)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Node info is not of type ObsExtensionTriggerNodeInfo");
                    return "";
                }

                nodeInfoClone = castObsTriggerNode.Clone() as ObserverExtensions.ObsExtensionTriggerNodeInfo;
            }
            else
            {
                // Other signatures get a fresh node info from the factory instead of reusing the
                // clicked prototype.
                nodeInfoClone = NodeInfoPrototypeFactory.CreateNodeInfoPrototype(sSignature);
            }

            string strId = GetNewNodeId();
            // Initialises the new node under this node's XML node with the same subject and
            // observer; any result other than 1 stops the add.
            nRet = nodeInfoClone.InitWithDefaultXml(this, this.AttachedXmlNode, this.m_oSubject, this.m_oObserver, strId);
            if (nRet != 1)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Init failed with nRet = " + nRet);
                return "";
            }

            // The observer is notified about this node's XML only after initialisation has
            // succeeded.
            nRet = this.m_oObserver.Notify(this.AttachedXmlNode, false, this.m_nCookie, null);
            if (nRet != 1)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Notify to parent failed with nRet = " + nRet);
                return "";
            }

            return strId;
        }

        /// <summary>
        /// Discards the id returned by AddItem; an override can call AddItem itself to use the id.
        /// </summary>
        public virtual void ConMenuAddItemHandler(object sender, EventArgs e)
        {
            AddItem(sender, e);
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Creates node infos for the existing children. It returns 0 when no XML node is attached,
        /// and otherwise returns 1 even if some children were skipped.
        /// </summary>
        protected override int InitDescendents()
        {
            if (this.AttachedXmlNode == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Current xml node is null");
                return 0;
            }

            // Selects element children only, so text and comment nodes are not visited.
            XmlNodeList xnlChildNodes = this.AttachedXmlNode.SelectNodes("./child::*");

            foreach (XmlNode xnNode in xnlChildNodes)
            {
                // Get signature first
                string sSig = DataUtils.GetSignature(xnNode);

                if (sSig == "")
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Got empty signature");
                    continue;
                }

                NormalNodeInfo nodeInfo = null;

                // Specific handling needed for Extensions
                if (sSig == "action/obs_extension_action")
                {
                    #region observer extension action

                    // The extension data is deserialised from the inner obs_extension_action
                    // element, and the node info is built with the text of that element's
                    // extension child.
                    XmlNode xnChild0 = xnNode.SelectSingleNode("./obs_extension_action");
                    XmlNode xnChild1 = xnChild0.SelectSingleNode("./extension");

                    ObserverExtensions.ObsExtensionAction act =  ObserverExtensions.ObsExtensionAction.Deserialize(xnChild0);

                    ObserverExtensions.ObsExtensionActionNodeInfo nodeInfoAction = new ObserverExtensions.ObsExtensionActionNodeInfo(xnChild1.InnerText, act);
                    if (nodeInfoAction == null)
                    {
                        LogUtils.Log.Write(LogUtils.Log.ll_low, "Node info is not of type ObsExtensionActionNodeInfo");
                        continue;
                    }

                    nodeInfo = nodeInfoAction;

                    #endregion
                }
                else if (sSig == "trigger/obs_extension_trigger")
                {
                    #region observer extension trigger

                    // Same steps as the action branch, using the obs_extension_trigger element.
                    XmlNode xnChild0 = xnNode.SelectSingleNode("./obs_extension_trigger");
                    XmlNode xnChild1 = xnChild0.SelectSingleNode("./extension");

                    ObserverExtensions.ObsExtensionTrigger trig = ObserverExtensions.ObsExtensionTrigger.Deserialize(xnChild0);

                    ObserverExtensions.ObsExtensionTriggerNodeInfo nodeInfoTrigger = new ObserverExtensions.ObsExtensionTriggerNodeInfo(xnChild1.InnerText, trig);
                    if (nodeInfoTrigger == null)
                    {
                        LogUtils.Log.Write(LogUtils.Log.ll_low, "Node info is not of type ObsExtensionTriggerNodeInfo");
                        continue;
                    }

                    nodeInfo = nodeInfoTrigger;

                    #endregion
                }
                else
                {
                    #region other node info

                    // Now get nodeinfo to init
                    NormalNodeInfo nodeInfoProto = NodeInfoPrototypeFactory.CreateNodeInfoPrototype(sSig);
                    if (nodeInfoProto == null)
                    {
                        // Signatures the factory does not recognise are logged and skipped, and
                        // the loop moves on to the next child.
                        LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find any node for signature =" + sSig);
                        continue;
                    }

                    nodeInfo = nodeInfoProto;

                    #endregion
                }

                // Passes this node, the child XML node, and this node's subject and observer to
                // the new node info.
                nodeInfo.Init(this, xnNode, this.m_oSubject, this.m_oObserver);
            }

            return 1;
        }

        #endregion

    }
}
