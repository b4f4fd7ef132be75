/*
 * Wraps one element of a shared XmlDocument as a node of a tree and keeps a parent link and a
 * child list that follow the XML hierarchy. Init, through InitEx, binds the element, subject and
 * observer, moves the node into its new parent's child list and rebuilds children: for each child
 * element it takes the element's signature and asks NodeInfoPrototypeFactory for a prototype. The
 * context menu is filled on the first request and rebuilt before each show from the prepend, inner
 * and append hooks, and Paste is enabled only when clipboard XML passes IsPasteAllowed. Cut, copy,
 * paste, drag-drop and delete edit the XML directly, then re-init and notify the observer and
 * subject. CurrentlyCutNode is static, so one pending cut is shared by every node, and the summary
 * helpers at the end format XML values as "label = value" text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

namespace GalmeTia
{
    /// <summary>
    /// Implements both IObserver and ISubject. Update and SyncWithObserver pass on to the stored
    /// subject. Notify merges incoming XML into this node and then notifies the stored observer, so
    /// the node sits between its subject and its observer.
    /// </summary>
    public abstract class NormalNodeInfo : IObserver, ISubject
    {
        /// <summary>
        /// Menu items whose text equals this string are treated as separators.
        /// RemoveRedundantMenuSeparators recognises separators only by comparing item text with
        /// this value.
        /// </summary>
        protected const String m_csSep = "-";
        /// <summary>
        /// The XML element this node stands for, set by InitEx. Most editing methods use its
        /// OwnerDocument to build fragments, so they need Init to have run first.
        /// </summary>
        protected XmlNode m_xnCur;
        /// <summary>
        /// Starts at -1 and is passed as the cookie in the Notify calls made here; nothing in this
        /// class gives it another value.
        /// </summary>
        protected int m_nCookie = -1;
        /// <summary>
        /// Set by InitEx and handed on unchanged to every child created by InitDescendents. Delete,
        /// paste and Notify report their changes to it.
        /// </summary>
        protected IObserver m_oObserver;
        /// <summary>
        /// Set by InitEx and shared with children in the same way. It receives Update with this
        /// node's element after edits and on selection.
        /// </summary>
        protected ISubject m_oSubject;

        /// <summary>
        /// Localized menu captions. The menu helpers find items by comparing their text, so these
        /// strings also act as the identity of the Delete, Cut, Copy and Paste items.
        /// </summary>
        protected String m_csDelete;
        protected String m_csCut;
        protected String m_csCopy;
        protected String m_csPaste;

        /// <summary>
        /// Set once, on the first HandleMenuRequest, after the initial fill. Later requests skip
        /// that fill and rely on OnBeforeShowMenuInner to rebuild the menu.
        /// </summary>
        bool m_bPopulatedMenus = false;

        /// <summary>
        /// Static, so one pending cut exists for all nodes at once. Cut sets it, Copy clears it,
        /// and a successful paste deletes the node it refers to and then clears it.
        /// </summary>
        public static NormalNodeInfo CurrentlyCutNode;

        /// <summary>
        /// Null for a root node. InitEx replaces it and keeps the old and new parents' child lists
        /// in step with it.
        /// </summary>
        protected NormalNodeInfo m_niParent = null;
        protected String m_sDistinctId;
        /// <summary>
        /// Subclasses give the display text through the out parameter and return an int status.
        /// </summary>
        public abstract int GetNodeText(out String sDisplayText);

        /// <summary>
        /// Called from the base constructor, so an override runs after the derived class's field
        /// initializers but before the derived constructor body. Anything an override needs must
        /// come from a field initializer or a static source.
        /// </summary>
        protected virtual void InitGlobalizedStrings()
        {
            m_csDelete = ASResourceProvider.GetInstance().GetString("AS_RES_Delete");
            m_csCut = ASResourceProvider.GetInstance().GetString("AS_RES_Cut");
            m_csCopy = ASResourceProvider.GetInstance().GetString("AS_RES_Copy");
            m_csPaste = ASResourceProvider.GetInstance().GetString("AS_RES_Paste");
        }

        public NormalNodeInfo()
        {
            InitGlobalizedStrings();
        }
        /// <summary>
        /// Created once per instance, with the reading direction taken from ASConfig at
        /// construction time.
        /// </summary>
        protected ContextMenu m_cmNode = new ContextMenu
        {
            RightToLeft = ASConfig.InstalledLangIsRtl() ? RightToLeft.Yes : RightToLeft.No,
        };

        /// <summary>
        /// Filled by children calling AddChildNodeInfo from their own InitEx, so the order here is
        /// the order in which InitDescendents met the child elements.
        /// </summary>
        protected List<NormalNodeInfo> m_lstChildren = new List<NormalNodeInfo>();

        #region IObserver and ISubject Methods
        /// <summary>
        /// Records nothing and returns 1. InitEx calls it with a local cookie that is thrown away
        /// afterwards.
        /// </summary>
        public int Attach(ISubject oSub, ref Int32 nCookie)
        {
            return 1;
        }

        public int Detach(Int32 nCookie)
        {
            return 1;
        }

        /// <summary>
        /// Forwards to the subject, so it needs InitEx to have stored one. A null subject makes
        /// this call throw.
        /// </summary>
        public int Update(XmlNode xn, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
        {
            return m_oSubject.Update(xn, lstModifiedDataHint);
        }

        /// <summary>
        /// Replaces the observer of this node only. Children that were already initialised keep the
        /// observer they received.
        /// </summary>
        public void SetObserver(IObserver oObs)
        {
            m_oObserver = oObs;
        }

        /// <summary>
        /// Returns 1 whatever the subject's SyncWithObserver returns.
        /// </summary>
        public virtual int SyncWithObserver()
        {
            m_oSubject.SyncWithObserver();
            return 1;
        }

        #endregion

        /// <summary>
        /// Looks up the name from a provider singleton that is given this instance.
        /// </summary>
        public virtual String SimpleName
        {
            get
            {
                String sSimpleName = "";
                sSimpleName = SimpleNameForNodeProvider.GetInstance().GetSimpleNameFromClassName(this);
                return sSimpleName;
            }
        }

        /// <summary>
        /// Empty in the base, and InitWithDefaultXml refuses empty XML. A subclass must override
        /// this to be creatable from defaults.
        /// </summary>
        public virtual String DefaultXml
        {
            get { return ""; }
        }

        /// <summary>
        /// Removes the uItem-th item, counting from 1, whose text equals sMenuName. With three "-"
        /// items and uItem 2, only the second goes. With uItem 0 nothing is removed, because the
        /// counter is already 1 at the first match. Only the direct items of miParent are searched.
        /// </summary>
        protected void RemoveMenuWithTextEx(System.Windows.Forms.Menu miParent, String sMenuName, UInt32 uItem)
        {
            if (null == miParent)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed parent menu node is null");
                return;
            }

            UInt32 uInstanceCj = 0;
            MenuItem miCur;
            foreach (MenuItem mi in miParent.MenuItems)
            {
                miCur = mi;
                if (miCur.Text == sMenuName)
                {
                    uInstanceCj++;
                    if (uInstanceCj == uItem)
                    {
                        miParent.MenuItems.Remove(miCur);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Renames every direct item with matching text, not just the first one.
        /// </summary>
        protected void ChangeTextOfMenuWithTextEx(System.Windows.Forms.Menu miParent, String sMenuName, String sNewName)
        {
            MenuItem miCur;
            foreach (MenuItem mi in miParent.MenuItems)
            {
                miCur = mi;
                if (miCur.Text == sMenuName)
                {
                    miCur.Text = sNewName;
                }
            }
        }

        protected void ChangeTextOfMenuWithText(String sMenuName, String sNewName)
        {
            ChangeTextOfMenuWithTextEx(m_cmNode, sMenuName, sNewName);
        }

        protected void RemoveMenuWithText(String sMenuName, UInt32 uItem)
        {
            RemoveMenuWithTextEx(m_cmNode, sMenuName, uItem);
        }

        protected void ChangeMenuWithTextState(String sMenuName, bool bEnable)
        {
            ChangeMenuWithTextStateEx(m_cmNode, sMenuName, bEnable);
        }

        /// <summary>
        /// Enables or disables every direct item whose text matches, so duplicated captions change
        /// together.
        /// </summary>
        protected void ChangeMenuWithTextStateEx(System.Windows.Forms.Menu miParent, String sMenuName, bool bEnable)
        {
            if (null == miParent)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed parent menu node is null");
                return;
            }
            foreach (MenuItem mi in miParent.MenuItems)
            {
                if (mi.Text == sMenuName)
                {
                    mi.Enabled = bEnable;
                }
            }
        }

        protected MenuItem GetMenuWithText(String sMenuName)
        {
            return GetMenuWithTextEx(sMenuName, m_cmNode);
        }

        /// <summary>
        /// Returns the first direct item of miParent with that text, or null. Items in submenus are
        /// not searched.
        /// </summary>
        protected MenuItem GetMenuWithTextEx(String sMenuName, System.Windows.Forms.Menu miParent)
        {
            foreach (MenuItem miCur in miParent.MenuItems)
            {
                if (miCur.Text == sMenuName)
                {
                    return miCur;
                }
            }
            return null;
        }

        /// <summary>
        /// Parses sXml into a fragment owned by this node's document, so m_xnCur must be set. The
        /// fragment is appended under xnParent, and ndIn is then initialised as a child of this
        /// node. Parsing happens before the null check on xnParent, so malformed XML throws even
        /// when xnParent is null.
        /// </summary>
        protected void CreateChildNodeInfo(XmlNode xnParent, NormalNodeInfo ndIn, String sXml)
        {
            XmlDocumentFragment xdfColn = m_xnCur.OwnerDocument.CreateDocumentFragment();
            xdfColn.InnerXml = sXml;

            if (xnParent == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find child node of trigger");
                return;
            }

            XmlNode xnAppended = xnParent.AppendChild(xdfColn);

            // Appending a fragment moves its nodes and returns the first of them, the inserted
            // element, so the child is given that element.
            ndIn.Init(this, xnAppended, m_oSubject, m_oObserver);

            ndIn.SetObserver(m_oObserver);
        }

        /// <summary>
        /// On the first call the menu is filled once, only to learn whether it has any items. When
        /// it has, OnBeforeShowMenuInner clears and rebuilds it before showing. The return is 1
        /// when items were present before the rebuild, even if the rebuild leaves nothing to show,
        /// and 0 otherwise. Because the flag stays set, later calls test whatever the previous
        /// rebuild left behind.
        /// </summary>
        public virtual int HandleMenuRequest(Control ctrlBase, Point pos)
        {
            if (false == m_bPopulatedMenus)
            {
                AddPrependMenuItems();
                AddInnerMenuItems();
                AddAppendMenuItems();
                m_bPopulatedMenus = true;
            }

            // This count is taken before the rebuild; the second check below guards against a
            // rebuild that leaves the menu empty.
            if (m_cmNode.MenuItems.Count > 0)
            {
                OnBeforeShowMenuInner();

                if (m_cmNode.MenuItems.Count > 0)
                {
                    m_cmNode.Show(ctrlBase, pos);
                }
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Collapses each run of adjacent separators to its first one, then trims one separator at
        /// each end. Example: [-, Cut, -, -, Del, -] loses the fourth item, giving [-, Cut, -, Del,
        /// -], then the trailing one, giving [-, Cut, -, Del], then the leading one, giving [Cut,
        /// -, Del].
        /// </summary>
        private void RemoveRedundantMenuSeparators()
        {
            List<MenuItem> al2BeRemoved = new List<MenuItem>();
            bool bLastWasSep = false;
            foreach (MenuItem mi in m_cmNode.MenuItems)
            {
                if (mi.Text == m_csSep)
                {
                    if (true == bLastWasSep)
                    {
                        al2BeRemoved.Add(mi);
                    }
                    bLastWasSep = true;
                }
                else
                {
                    bLastWasSep = false;
                }
            }

            // Removal waits until the scan is done, so the collection is not changed while it is
            // being enumerated.
            foreach (MenuItem miAl in al2BeRemoved)
            {
                m_cmNode.MenuItems.Remove(miAl);
            }

            // Remove at end separator

            MenuItem miCur;
            // After the collapse at most one separator can sit at each end, so one check per end
            // is enough. A menu of a single separator is emptied here, and the count test below
            // guards the second check.
            if (m_cmNode.MenuItems.Count > 0)
            {
                miCur = m_cmNode.MenuItems[m_cmNode.MenuItems.Count - 1];
                if (miCur.Text == m_csSep)
                {
                    m_cmNode.MenuItems.Remove(miCur);
                }
            }

            // Remove at start separator

            if (m_cmNode.MenuItems.Count > 0)
            {
                miCur = m_cmNode.MenuItems[0];
                if (miCur.Text == m_csSep)
                {
                    m_cmNode.MenuItems.Remove(miCur);
                }
            }
        }

        /// <summary>
        /// Does nothing when no subject is set. The subject is synchronised while its previous
        /// observer is still attached, then switched to this node and given this node's element
        /// with an empty hint list.
        /// </summary>
        public void SelectNode()
        {
            // Sychronize with subject,
            // Attach myself to the Subject
            // Notify the subject with my Xml Node
            if (m_oSubject != null)
            {
                // We have to do this gymnastics, in case the Selected node has been replaced with some other data

                m_oSubject.SyncWithObserver();
                m_oSubject.SetObserver(this);
                m_oSubject.Update(m_xnCur, new List<DataUtils.ModifiedDataHints>());
            }

        }

        /// <summary>
        /// Builds new item objects on every call, in the order Cut, Copy, Paste, separator, Delete,
        /// each wired to this instance's handlers. Paste starts disabled; SetPasteMenuState enables
        /// it when the clipboard content fits here.
        /// </summary>
        public virtual void GetInnerMenuItems(out ArrayList alItems)
        {
            MenuItem miCut = new MenuItem();
            miCut.Text = m_csCut;
            miCut.Shortcut = Shortcut.CtrlX;
            miCut.Click += new EventHandler(ConMenuCutHandler);

            MenuItem miCopy = new MenuItem();
            miCopy.Text = m_csCopy;
            miCopy.Shortcut = Shortcut.CtrlC;
            miCopy.Click += new EventHandler(ConMenuCopyHandler);


            MenuItem miPaste = new MenuItem();
            miPaste.Text = m_csPaste;
            miPaste.Shortcut = Shortcut.CtrlV;
            miPaste.Click += new EventHandler(ConMenuPasteHandler);
            miPaste.Enabled = false;

            MenuItem miDelSep = new MenuItem();
            miDelSep.Text = m_csSep;


            MenuItem miDel = new MenuItem();
            miDel.Text = m_csDelete;
            miDel.Shortcut = Shortcut.Del;
            miDel.Click += new EventHandler(ConMenuDeleteHandler);

            MenuItem miDelSep2 = new MenuItem();
            miDelSep2.Text = m_csSep;

            alItems = new ArrayList();
            alItems.Add(miCut);
            alItems.Add(miCopy);
            alItems.Add(miPaste);
            alItems.Add(miDelSep);
            alItems.Add(miDel);
        }

        /// <summary>
        /// The three Add methods append their items to m_cmNode. Their callers invoke them as
        /// prepend, inner, append, and that fixes the menu order.
        /// </summary>
        public virtual void AddInnerMenuItems()
        {
            ArrayList alItems;
            GetInnerMenuItems(out alItems);
            foreach (MenuItem mi in alItems)
            {
                m_cmNode.MenuItems.Add(mi);
            }
        }

        public virtual void AddPrependMenuItems()
        {
            ArrayList alItems;
            GetPrependMenuItems(out alItems);
            foreach (MenuItem mi in alItems)
            {
                m_cmNode.MenuItems.Add(mi);
            }
        }

        public virtual void AddAppendMenuItems()
        {
            ArrayList alItems;
            GetAppendMenuItems(out alItems);
            foreach (MenuItem mi in alItems)
            {
                m_cmNode.MenuItems.Add(mi);
            }
        }

        protected virtual void OnBeforeShowMenu()
        {
        }

        /// <summary>
        /// Rebuilds the menu from scratch before each show, so state set on items earlier does not
        /// carry over. Hooks run in this order: item lists, OnBeforeShowMenu, the Expand All and
        /// Paste state changes, OnAfterShowMenu, then separator cleanup.
        /// </summary>
        protected virtual void OnBeforeShowMenuInner()
        {
            // Remove all nodes
            m_cmNode.MenuItems.Clear();

            AddPrependMenuItems();

            AddInnerMenuItems();

            AddAppendMenuItems();

            // Runs after all items exist, so an override can find items by text and change or
            // remove them. The Expand All and Paste handling below can still override what it sets
            // on those two items.
            OnBeforeShowMenu();

            // Disable/Enable the expand all menu item based on Children count

            bool bHasChildren = false;
            if (m_lstChildren.Count > 0)
            {
                bHasChildren = true;
            }

            // The Expand All item is found by its localized text, fetched again for each item, and
            // is enabled only when this node has child nodes.
            foreach (MenuItem mi in m_cmNode.MenuItems)
            {
                if (mi.Text == ASResourceProvider.GetInstance().GetString("AS_RES_ExpandAll"))
                {
                    if (bHasChildren)
                    {
                        mi.Enabled = true;
                    }
                    else
                    {
                        mi.Enabled = false;
                    }
                }
            }

            // This has to be done, in case the following fn does not enable the paste option.
            foreach (MenuItem mi in m_cmNode.MenuItems)
            {
                if (mi.Text == m_csPaste)
                {
                    mi.Enabled = false;
                }
            }

            // Can only turn Paste on. The loop above has already turned it off, so Paste ends up
            // enabled only when the clipboard check succeeds.
            SetPasteMenuState();

            // Runs before the separator cleanup, so stray separators left by an override are still
            // trimmed.
            OnAfterShowMenu();

            RemoveRedundantMenuSeparators();
        }

        /// <summary>
        /// Reads Unicode text from the clipboard, parses it as an XML fragment in this node's
        /// document, and takes the signature of its first child. Paste is enabled only when
        /// IsPasteAllowed accepts that signature. Any exception, such as non-string data failing
        /// the cast or non-XML text failing to parse, is logged and leaves Paste disabled.
        /// </summary>
        private void SetPasteMenuState()
        {
            // Get the Xml passed for the pasted data
            IDataObject od = Clipboard.GetDataObject();
            // Under Mono an empty clipboard gives no data object at all.
            Object oText = (od == null) ? null : od.GetData(DataFormats.UnicodeText);
            if (oText == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find text data the clipboard");
                return;
            }
            try
            {
                String sPastedXml = (String)oText;
                if (null == sPastedXml)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Pasted string is null");
                    return;
                }
                // An empty string is only logged; processing goes on to the parse below.
                if ("" == sPastedXml)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Pasted string is empty");
                }


                XmlDocumentFragment xdfToBePasted = m_xnCur.OwnerDocument.CreateDocumentFragment();
                xdfToBePasted.InnerXml = sPastedXml;
                String sSignature = DataUtils.GetSignature(xdfToBePasted.FirstChild);

                // Can paste this node to this node
                bool bPasteableHere;
                XmlNode xnAppendUnder = null;
                bPasteableHere = IsPasteAllowed(sSignature, ref xnAppendUnder);
                if (bPasteableHere == false)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Pasting of the node is not allowed at this node, the signature was  =" + sSignature);
                    return;
                }

                // Enable the PASTE menu item
                MenuItem mi = GetMenuWithText(m_csPaste);
                if (mi != null)
                {
                    mi.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception while pasting data, exp = " + ex.ToString());
            }
        }

        /// <summary>
        /// Empty in the base. Subclasses return items to place before the inner items.
        /// </summary>
        public virtual void GetPrependMenuItems(out ArrayList alItems)
        {
            alItems = new ArrayList();
        }

        /// <summary>
        /// Tasks this node type offers in the task pane; the base offers none.
        /// </summary>
        protected virtual void GetTaskItemsListPerNodeInfo(out ArrayList arlTaskItems)
        {
            arlTaskItems = new ArrayList();
        }

        /// <summary>
        /// Runs a task of the task pane picked by its number; the base has none to run.
        /// </summary>
        public virtual void DoTaskHandler(object sender, int nTaskNum)
        {
        }

        /// <summary>
        /// Empty in the base. Subclasses return items to place after the inner items.
        /// </summary>
        public virtual void GetAppendMenuItems(out ArrayList alItems)
        {
            alItems = new ArrayList();
        }

        /// <summary>
        /// Builds this node from its default XML. ProcessDefaultXml may adjust the text, and it is
        /// called before the null check, so an override can receive a null xnParent. The text is
        /// parsed in the parent's document, InsertIdInNode may stamp sNewId into it, and it is
        /// appended under xnParent. Init then runs on the appended node. Returns 0 for a null
        /// parent or empty XML, and otherwise Init's result.
        /// </summary>
        public virtual int InitWithDefaultXml(
            NormalNodeInfo niParent,
            XmlNode xnParent,
            ISubject oSubject,
            IObserver oObserver,
            String sNewId)
        {
            String sDefaultXml = DefaultXml;

            sDefaultXml = ProcessDefaultXml(sDefaultXml, xnParent);

            if (xnParent == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Parent node is null");
                return 0;
            }

            if ("" == sDefaultXml)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Got empty default xml");
                return 0;
            }

            XmlDocumentFragment xdf = xnParent.OwnerDocument.CreateDocumentFragment();
            xdf.InnerXml = sDefaultXml;
            InsertIdInNode(xdf, sNewId);

            // Only the first node moved out of the fragment becomes this node's element.
            XmlNode xnAppended = xnParent.AppendChild(xdf);

            return Init(niParent, xnAppended, oSubject, oObserver);
        }

        protected virtual String ProcessDefaultXml(String sDefXml, XmlNode xnParent)
        {
            return sDefXml;
        }

        protected virtual void InsertIdInNode(XmlDocumentFragment xdf, String sNewId)
        {
        }

        /// <summary>
        /// Virtual entry point for subclasses that need extra setup; the base passes everything to
        /// InitEx.
        /// </summary>
        public virtual int Init(NormalNodeInfo niParent, XmlNode xn, ISubject oSubject, IObserver oObserver)
        {
            return InitEx(niParent, xn, oSubject, oObserver);
        }

        /// <summary>
        /// True when the first entity_type attribute found through this element or its ancestors
        /// named sso_site, authenticator, application, authenticator_group or
        /// authenticator_group_link equals "scp_ims". The test is evaluated on m_xnCur, so Init
        /// must have run.
        /// </summary>
        protected bool IsScopeIMS()
        {
            XmlNode xnEntityType = m_xnCur.SelectSingleNode("ancestor-or-self::*[name(.)='sso_site' or name(.)='authenticator' or name(.)='application' or name(.)='authenticator_group' or name(.)='authenticator_group_link']/@entity_type");
            if (xnEntityType != null && xnEntityType.InnerText == "scp_ims")
                return true;

            return false;
        }

        protected virtual bool DoesParentNeedValidation() { return false; }

        public virtual bool IsSchemaValid(bool bRefresh) { return true; }

        /// <summary>
        /// Acts only when the observer is a StateEngineEditorControl; otherwise it logs and
        /// returns. Each NodeRepType value checked here maps to one selection event, and any other
        /// value raises none.
        /// </summary>
        protected void InformStateEngineOfSelection(NodeRepType nrt, String sId)
        {
            // Try to get the Editor Control that owns this NodeInfo
            if (m_oObserver == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Observer is null");
                return;
            }
            StateEngineEditorControl sec = m_oObserver as StateEngineEditorControl;
            if (null == sec)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_medium, "Observer is not an SEC object");
                return;
            }

            if (nrt == NodeRepType.nrt_state)
            {
                sec.OnStateSelectedEvent(sId);
            }
            if (nrt == NodeRepType.nrt_trigger)
            {
                sec.OnTriggerSelectedEvent(sId);
            }
            if (nrt == NodeRepType.nrt_action)
            {
                sec.OnActionSelectedEvent(sId);
            }
            if (nrt == NodeRepType.nrt_none)
            {
                sec.OnNothingSelectedEvent();
            }
        }


        /// <summary>
        /// Moves the selection one step through the list that sSearchXPath yields, wrapping at both
        /// ends. With three items and the current id at index 2, next gives 3, which wraps to 0.
        /// Prev from index 0 gives -1, which wraps to 2. With one item, next or prev selects that
        /// same item again.
        /// </summary>
        protected void SelectItemWithXPath(String sSearchXPath,      // This xpath should list all the objects
                                           String sCurIdXPath,       // This xpath may yield a node, the inner text which is the authenticator_id
                                           String sCurId,            // The inner text of the node listed with the above XPath
                                           bool bSelNext,            // Whether to select next or Prev, true == select next
                                           NodeRepType nrt)          // Node Type to select, action/Trigger/State
        {
            if (null == AttachedXmlNode)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Attached xml node is null");
                return;
            }
            XmlNodeList xlTriggers = AttachedXmlNode.SelectNodes(sSearchXPath);
            if (xlTriggers.Count == 0)
            {
                return;
            }
            // -2 stands for not found; -1 and Count are legitimate results of stepping and are
            // wrapped below.
            int nIdx = -2;
            for (int i = 0; i < xlTriggers.Count; i++)
            {
                XmlNode xnTrig = xlTriggers[i];
                if (xnTrig != null)
                {
                    XmlNode xnSelId = xnTrig.SelectSingleNode(sCurIdXPath);
                    if (xnSelId != null && xnSelId.InnerText != null && xnSelId.InnerText == sCurId)
                    {
                        if (bSelNext)
                        {
                            nIdx = i + 1;
                            break;
                        }
                        else
                        {
                            nIdx = i - 1;
                            break;
                        }
                    }
                }
            }

            if (nIdx == -2) // Could not find the nodeId under the current AttachedXmlNode
            {
                return;
            }

            if (nIdx == -1)
            {
                nIdx = xlTriggers.Count - 1;
            }
            else if (nIdx >= xlTriggers.Count)
            {
                nIdx = 0;
            }

            // The id of the chosen item is read again through sCurIdXPath. If that item has no id
            // node, nothing is reported.
            XmlNode xnSelItem = xlTriggers[nIdx].SelectSingleNode(sCurIdXPath);
            if (null == xnSelItem || null == xnSelItem.InnerText)
            {
                return;
            }
            InformStateEngineOfSelection(nrt, xnSelItem.InnerText);
        }

        /// <summary>
        /// Child objects are dropped because InitDescendents recreates them from the XML. The node
        /// leaves its old parent's list and joins the new one; when the parent is the same, it
        /// moves to the end of that list. Parent links change before the try, so they stay changed
        /// even when an exception makes this return 0.
        /// </summary>
        protected int InitEx(NormalNodeInfo niParent, XmlNode xn, ISubject oSubject, IObserver oObserver)
        {
            // So that none of the children are left over.
            // We're missing the notification of the children from their parents.
            m_lstChildren.Clear();

            if (m_niParent != null)
            {
                m_niParent.RemoveChildNodeInfo(this);
            }

            m_niParent = niParent;
            if (m_niParent != null)
            {
                m_niParent.AddChildNodeInfo(this);
            }

            try
            {
                m_xnCur = xn;
                m_oObserver = oObserver;
                m_oSubject = oSubject;

                int cookie = -1;
                Attach(m_oSubject, ref cookie);

                // Recurses: each child's Init reaches InitEx and its own InitDescendents, so the
                // whole subtree is rebuilt.
                InitDescendents();
            }
            catch (Exception ex)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception while refreshing xml= " + ex.ToString());
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Shorthand that also notifies the observer.
        /// </summary>
        public int DeleteCurrentNode(bool bChangeSel)
        {
            return DeleteCurrentNode(bChangeSel, true);
        }

        /// <summary>
        /// Removes this node's element from its XML parent and unlinks this node from its parent's
        /// child list. When bNotifyParent is set, the observer is then told about the removed
        /// element, with merge false and cookie -1. A detached element has no parent, so the method
        /// returns 0 without changing anything.
        /// </summary>
        public virtual int DeleteCurrentNode(bool bChangeSel, bool bNotifyParent)
        {
            XmlNode xnToDelete = AttachedXmlNode;

            XmlNode xnParent = xnToDelete.ParentNode;
            if (xnParent == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not get any parent node for the xml node to delete");
                return 0;
            }
            xnParent.RemoveChild(xnToDelete);

            if (ParentNodeInfo != null)
            {
                ParentNodeInfo.RemoveChildNodeInfo(this);
            }

            if (bNotifyParent)
            {
                // The tree control is supposed to catch the notification that the XML node is being deleted and thus set the tree node to NULL
                // It is extremely imporatnt that this be done always during the delete node process OTHERWISE the notify below can cause an access violation
                m_oObserver.Notify(m_xnCur, false, -1, null);
            }

            return 1;
        }

        /// <summary>
        /// Virtual, so subclasses may expose a different element. Deletion, drag-drop and
        /// SelectItemWithXPath read the element through this property rather than the field.
        /// </summary>
        public virtual XmlNode AttachedXmlNode
        {
            get
            {
                return m_xnCur;
            }
        }

        /// <summary>
        /// Acts only when bNodeRequiresMerge is set. A different incoming node is imported deep
        /// into this node's document and put where the old element was. The same node is kept as it
        /// is and only re-read. A null node deletes this node without notifying. When the merged
        /// node has no signature, the method returns before Init, leaving this object bound to
        /// whatever it held before.
        /// </summary>
        protected virtual void UpdateOwnData(XmlNode xnInOut, bool bNodeRequiresMerge, ref List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
        {
            if (null == m_xnCur)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Current node is null");
            }

            XmlDocument xdMaster = m_xnCur.OwnerDocument;
            XmlNode xnParent = m_xnCur.ParentNode;
            if (null == xnParent)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Parent node of current node is null");
            }
            if (true == bNodeRequiresMerge)
            {
                if (xnInOut != null)
                {
                    XmlNode xnToAppend;
                    XmlNode xnAppendedUnder;
                    if (xnInOut != m_xnCur)
                    {
                        // Taken before the delete so the copy can go back in the same position;
                        // with no next sibling it is appended at the end.
                        XmlNode xnNext = m_xnCur.NextSibling;
                        // Also unlinks this object from its parent's list. The Init below adds it
                        // back.
                        DeleteCurrentNode(false, false);
                        XmlNode xnCp = xdMaster.ImportNode(xnInOut, true);
                        if (xnNext != null && xnParent != null)
                        {
                            // now there's no 'Prev' no'de in place of cur
                            xnAppendedUnder = xnParent.InsertBefore(xnCp, xnNext);
                        }
                        else if (xnParent != null)
                        {
                            xnAppendedUnder = xnParent.AppendChild(xnCp);
                        }
                        else
                        {
                            // Without an XML parent the imported copy stays detached but still
                            // becomes this node's element.
                            xnAppendedUnder = xnCp;
                        }
                    }
                    else
                    {
                        // What the hell, we need to refresh the data of the node, say if SCP is refreshed, or server version is changed.
                        LogUtils.Log.Write(LogUtils.Log.ll_debug, "Trying to replace a node with it self");
                        xnAppendedUnder = xnInOut;
                    }

                    String sSignature = DataUtils.GetSignature(xnAppendedUnder);
                    if (sSignature.Length == 0)
                    {
                        LogUtils.Log.Write(LogUtils.Log.ll_low, "No signature found");
                        return;
                    }
                    Init(m_niParent, xnAppendedUnder, m_oSubject, m_oObserver);
                }
                else
                {
                    // Just delete the current Node
                    DeleteCurrentNode(true, false);
                }
            }
            return;
        }

        // Parent will not inform about selection
        public virtual int Notify(XmlNode xn, bool bNodeRequiresMerge, Int32 nCookie, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
        {
            // Merges first, then pushes the resulting element to the subject, then notifies this
            // node's own observer with its own cookie. Returns 1 only when that observer returns
            // 1.
            int nRet = 0;

            UpdateOwnData(xn, bNodeRequiresMerge, ref lstModifiedDataHint);

            m_oSubject.Update(m_xnCur, lstModifiedDataHint);

            nRet = m_oObserver.Notify(m_xnCur, false, m_nCookie, null);
            if (nRet != 1)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Parent's notify returned error, nRet=" + nRet);
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Copies first, because Copy clears CurrentlyCutNode, and marks this node afterwards. The
        /// XML stays in place until a paste succeeds and ConMenuPasteHandler deletes it.
        /// </summary>
        public void ConMenuCutHandler(object sender, EventArgs e)
        {
            ConMenuCopyHandler(sender, e);
            CurrentlyCutNode = this;
        }

        private void ResetCutNode()
        {
            CurrentlyCutNode = null;
        }

        /// <summary>
        /// Puts the element's outer XML on the clipboard as text; with false, the data is not kept
        /// on the clipboard after the application exits. Clearing the cut mark means a later paste
        /// copies instead of moving.
        /// </summary>
        public void ConMenuCopyHandler(object sender, EventArgs e)
        {
            if (m_xnCur.OuterXml == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Current xml node is null");
                return;
            }

            Clipboard.SetDataObject(m_xnCur.OuterXml, false);

            // Do not copy the previously cut node.
            ResetCutNode();
        }

        /// <summary>
        /// The base refuses every signature. Overrides decide by signature and may set
        /// xnAppendUnder to make PasteToNode merge the pasted element's content into that node
        /// instead of appending the whole element.
        /// </summary>
        public virtual bool IsPasteAllowed(String sSig, ref XmlNode xnAppendUnder)
        {
            xnAppendUnder = null;
            return false;
        }

        /// <summary>
        /// While the node is only hovering, returns can-be-moved or can-be-copied when
        /// IsPasteAllowed accepts its signature. On drop, the dragged XML is pasted here. For a
        /// move, the source is then deleted with notification only if the paste succeeded. A copy
        /// drop reports can-be-copied whatever PasteToNode returned.
        /// </summary>
        public virtual NodeDragDropResult NodeDraggedOver(NormalNodeInfo ndDragged, bool bDropped, bool bIsMove)
        {
            // The dragged node has to have a signature
            XmlNode xnDragged = ndDragged.AttachedXmlNode;
            String sSignature = DataUtils.GetSignature(xnDragged);
            XmlNode xnAppendUnder = null;
            if (IsPasteAllowed(sSignature, ref xnAppendUnder))
            {
                if (false == bDropped)
                {
                    // Then there's doubt about whether we can or cannot paste this node here
                    // Give the feedback
                    if (bIsMove)
                    {
                        return NodeDragDropResult.nddr_can_be_moved;
                    }
                    else
                    {
                        return NodeDragDropResult.nddr_can_be_copied;
                    }
                }

                // On drop, the XML is pasted here first. For a move, the source is deleted only
                // afterwards, and only when PasteToNode succeeded.
                if (true == bDropped)
                {
                    xnDragged = ndDragged.AttachedXmlNode;
                    bool bPasted = PasteToNode(xnDragged.OuterXml);
                    if (bIsMove)
                    {
                        if (false == bPasted)
                        {
                            return NodeDragDropResult.nddr_not_allowed;
                        }
                        // Exceptions thrown while deleting the source are logged and the drop is
                        // reported as not allowed, after the paste has already happened.
                        try
                        {
                            NormalNodeInfo ni = (NormalNodeInfo)ndDragged;
                            ni.DeleteCurrentNode(true, true);
                            return NodeDragDropResult.nddr_can_be_moved;
                        }
                        catch (Exception ex)
                        {
                            LogUtils.Log.Write(LogUtils.Log.ll_low, "The dragged node wasn't derived from NormalNodeInfo, caught exception = " + ex.ToString());
                            return NodeDragDropResult.nddr_not_allowed;
                        }
                    }
                    return NodeDragDropResult.nddr_can_be_copied;
                }
            }
            return NodeDragDropResult.nddr_not_allowed;
        }

        /// <summary>
        /// The base appends pasted XML under this node's own element and reports 1. Overrides can
        /// choose another element from the signature, and null makes PasteToNode fail.
        /// </summary>
        protected virtual int GetParentNodeForPaste(String sSig, out XmlNode xnParent)
        {
            xnParent = m_xnCur;
            return 1;
        }

        // Assumes that in the clipboard we've got XML text for the xml node
        public bool IsPasteAllowed()
        {
            // Get the Xml passed for the pasted data
            IDataObject od = Clipboard.GetDataObject();
            // Under Mono an empty clipboard gives no data object at all.
            Object oText = (od == null) ? null : od.GetData(DataFormats.UnicodeText);
            if (oText == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find text data the clipboard");
                return false;
            }

            try
            {
                String sPastedXml = (String)oText;
                if (null == sPastedXml)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Pasted string is null");
                    return false;
                }
                if ("" == sPastedXml)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Pasted string is empty");
                }

                XmlDocumentFragment xdfToBePasted = m_xnCur.OwnerDocument.CreateDocumentFragment();
                xdfToBePasted.InnerXml = sPastedXml;
                String sSignature = DataUtils.GetSignature(xdfToBePasted.FirstChild);

                XmlNode xnAppendUnder = null;
                if (true == IsPasteAllowed(sSignature, ref xnAppendUnder))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception while pasting data, exp = " + ex.ToString());
                return false;
            }
        }

        public virtual void ConRenameHandler(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// DataUtils.ReplaceIdsWithNewValues builds the fragment in this document; null means the
        /// XML could not be loaded. The first child's signature must pass IsPasteAllowed, and
        /// GetParentNodeForPaste must give a parent. The whole fragment is then appended, or, when
        /// an append-under node was given, the first child's inner XML is added to that node's
        /// InnerXml. Afterwards this node is re-initialised, the observer notified and the subject
        /// updated. Any exception gives false.
        /// </summary>
        public virtual bool PasteToNode(String sNodeXml)
        {
            try
            {
                XmlDocumentFragment xdfToBePasted = DataUtils.ReplaceIdsWithNewValues(m_xnCur.OwnerDocument, sNodeXml);

                if (xdfToBePasted == null)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Could not load the xml passed");
                    return false;
                }
                String sSignature = DataUtils.GetSignature(xdfToBePasted.FirstChild);

                // Can paste this node to this node
                bool bPasteableHere;
                XmlNode xnAppendUnder = null;
                bPasteableHere = IsPasteAllowed(sSignature, ref xnAppendUnder);
                if (false == bPasteableHere)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_medium, "Pasting of the node is not allowed at this node, the signature was  =" + sSignature);
                    return false;
                }

                XmlNode xnParent;
                int nRet = GetParentNodeForPaste(sSignature, out xnParent);
                if (xnParent == null)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "GetParentNodeForPaste failed with nRet=" + nRet);
                    return false;
                }

                if (xnAppendUnder == null)
                {
                    // Appending the fragment moves all its top-level nodes under the parent.
                    xnParent.AppendChild(xdfToBePasted);
                }
                else
                {
                    // We have to append the actions of the pasted trigger under the "tgr_actions"
                    xnAppendUnder.InnerXml += xdfToBePasted.FirstChild.InnerXml;
                }

                // Re-reads this node's subtree so the pasted XML gets node objects. This happens
                // before the notification, so the observer sees the rebuilt children.
                Init(m_niParent, m_xnCur, m_oSubject, m_oObserver);

                // Inform my parent that always the node has been modified.
                m_oObserver.Notify(m_xnCur, false, m_nCookie, null);

                m_oSubject.Update(m_xnCur, new List<DataUtils.ModifiedDataHints>());
            }
            catch (Exception ex)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception while pasting data, exp = " + ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removes any XML node below this one, then rebuilds this node's children. Unlike
        /// PasteToNode, this updates the subject, with null hints, before notifying the observer.
        /// </summary>
        protected void DeleteDescendantNode(XmlNode xnToDelete)
        {
            if (null == xnToDelete)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed node is null");
                return;
            }

            if (null == xnToDelete.ParentNode)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Parent of passed node is null");
                return;
            }

            // Delete this node
            xnToDelete.ParentNode.RemoveChild(xnToDelete);

            // Reinit Triggers
            Init(m_niParent, m_xnCur, m_oSubject, m_oObserver);

            m_oSubject.Update(m_xnCur, null);

            // Inform my parent that always the node has been modified.
            m_oObserver.Notify(m_xnCur, false, m_nCookie, null);
        }

        /// <summary>
        /// Pastes the clipboard XML here. When the paste succeeds and a cut is pending, the cut
        /// node is deleted with notification and the mark cleared, which turns the copy into a
        /// move. A failed paste leaves the cut pending.
        /// </summary>
        public void ConMenuPasteHandler(object sender, EventArgs e)
        {
            // Get the Xml passed for the pasted data
            IDataObject od = Clipboard.GetDataObject();
            // Under Mono an empty clipboard gives no data object at all.
            Object oText = (od == null) ? null : od.GetData(DataFormats.UnicodeText);
            if (oText == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find text data the clipboard");
                return;
            }

            try
            {
                String sPastedXml = (String)oText;
                if (null == sPastedXml)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Pasted string is null");
                    return;
                }
                if ("" == sPastedXml)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Pasted string is empty");
                }

                if (PasteToNode(sPastedXml) && null != CurrentlyCutNode)
                {
                    CurrentlyCutNode.DeleteCurrentNode(false, true);

                    CurrentlyCutNode = null;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception while pasting data, exp = " + ex.ToString());
            }
        }

        /// <summary>
        /// Deletes with the default of notifying the observer and only logs a non-1 result.
        /// </summary>
        public virtual void ConMenuDeleteHandler(object sender, EventArgs e)
        {
            int nRet = DeleteCurrentNode(true);
            if (nRet != 1)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "DeleteCurrentNode failed with nRet=" + nRet);
            }
        }

        /// <summary>
        /// Ignores both flags, sets bValid to true and returns 1.
        /// </summary>
        int ValidateCurrentNode(bool bStream, bool bSync, out bool bValid)
        {
            bValid = true;
            int nRet = 1;

            return nRet;
        }

        protected void ConMenuValidateXmlHandler(Object Sender, EventArgs e)
        {
            int nRet;
            bool bValid;
            nRet = ValidateCurrentNode(true, true, out bValid);
            if (nRet != 1)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "DeleteCurrentNode failed with nRet=" + nRet);
            }
        }

        /// <summary>
        /// Element children only; text and comment nodes are skipped. Children with an empty
        /// signature or no prototype get no node object, and nothing below them gets one either.
        /// Returns 1 even when some children were skipped.
        /// </summary>
        protected virtual int InitDescendents()
        {
            if (null == m_xnCur)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_medium, "Current xml node is null");
                return 0;
            }

            XmlNodeList xl = m_xnCur.SelectNodes("./child::*");
            String sSig;
            NormalNodeInfo ni;

            foreach (XmlNode trig in xl)
            {
                sSig = DataUtils.GetSignature(trig);
                if (sSig == "")
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_medium, "Got empty signature");
                    continue;
                }
                ni = NodeInfoPrototypeFactory.CreateNodeInfoPrototype(sSig);
                if (null == ni)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_medium, "Did not find any node for signature =" + sSig);
                    continue;
                }
                // Init with this as parent adds the new object to m_lstChildren through InitEx.
                ni.Init(this, trig, m_oSubject, m_oObserver);
            }
            return 1;
        }

        public virtual void AfterLabelEditHandler(Object sender, NodeLabelEditEventArgs e) { }

        protected virtual void OnAfterShowMenu() { }

        /// <summary>
        /// Compares the runtime class's short name, without namespace, so an instance of a subclass
        /// does not match the name of its base class.
        /// </summary>
        public bool IsNodeOfType(String sNodeType)
        {
            if (GetType().Name == sNodeType)
            {
                return true;
            }
            return false;
        }

        public NormalNodeInfo ParentNodeInfo
        {
            get { return m_niParent; }
        }

        /// <summary>
        /// Starts with the parent, so this node itself is never returned even when its own type
        /// matches.
        /// </summary>
        public NormalNodeInfo GetAncestorNodeOfType(String sNodeType)
        {
            // Get my parent, if its of type, then return else recurse
            NormalNodeInfo niParent = this;
            while (niParent != null)
            {
                niParent = niParent.ParentNodeInfo;
                if (niParent != null)
                {
                    if (niParent.GetType().Name == sNodeType)
                    {
                        return niParent;
                    }
                }
            }
            return null;
        }

        public virtual String DistinctId
        {
            get { return ""; }
        }

        /// <summary>
        /// No duplicate check. InitEx removes a node from its old parent before adding it, so
        /// re-initialising a node does not list it twice.
        /// </summary>
        public void AddChildNodeInfo(NormalNodeInfo ni)
        {
            m_lstChildren.Add(ni);
        }

        /// <summary>
        /// Removes the first entry that is this same object and returns at once, so the enumeration
        /// does not go on after the list has changed.
        /// </summary>
        public void RemoveChildNodeInfo(NormalNodeInfo ni)
        {
            foreach (NormalNodeInfo ch in m_lstChildren)
            {
                if (ch == ni)
                {
                    m_lstChildren.Remove(ni);
                    return;
                }
            }
        }

        /// <summary>
        /// Depth-first in child order. A child of the wanted type is checked by DistinctId and
        /// never searched below, and an empty id never matches. The base DistinctId is empty, so
        /// only types that override it can be found.
        /// </summary>
        public NormalNodeInfo GetDescendentNodeWithId(String sType, String sId)
        {
            foreach (NormalNodeInfo ch in m_lstChildren)
            {
                if (ch.GetType().Name == sType)
                {
                    String sSecId = ch.DistinctId;
                    if (sSecId.Length > 0 && sSecId == sId)
                    {
                        return ch;
                    }
                    continue;
                }
                NormalNodeInfo ni = ch.GetDescendentNodeWithTypeAndId(sType, sId);
                if (ni != null)
                {
                    return ni;
                }
            }
            return null;
        }

        /// <summary>
        /// Same search as GetDescendentNodeWithId. That method passes control here for each
        /// subtree.
        /// </summary>
        public NormalNodeInfo GetDescendentNodeWithTypeAndId(string sType, string sId)
        {
            foreach (NormalNodeInfo ch in m_lstChildren)
            {
                if (ch.GetType().Name == sType)
                {
                    String sSecId = ch.DistinctId;
                    if (sSecId != "" && sSecId == sId)
                    {
                        return ch;
                    }
                    continue;
                }
                NormalNodeInfo ni = ch.GetDescendentNodeWithTypeAndId(sType, sId);
                if (ni != null)
                {
                    return ni;
                }
            }
            return null;
        }

        /// <summary>
        /// Appends to the caller's list without clearing it. Nodes that match are not searched
        /// below, so a same-type node nested under a match is not collected.
        /// </summary>
        public void GetDescendentNodesOfType(String sNodeType, ref List<NormalNodeInfo> lstNodes)
        {
            foreach (NormalNodeInfo ch in m_lstChildren)
            {
                if (ch.GetType().Name == sNodeType)
                {
                    lstNodes.Add(ch);
                }
                else
                {
                    ch.GetDescendentNodesOfType(sNodeType, ref lstNodes);
                }
            }
        }

        /// <summary>
        /// Pre-order search: a matching child wins over anything in its own subtree and over later
        /// children.
        /// </summary>
        public NormalNodeInfo GetFirstDescendentNodeOfType(String sNodeType)
        {
            foreach (NormalNodeInfo ch in m_lstChildren)
            {
                if (ch.GetType().Name == sNodeType)
                {
                    return ch;
                }
                NormalNodeInfo ni = ch.GetFirstDescendentNodeOfType(sNodeType);
                if (ni != null)
                {
                    return ni;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the live list, so a caller that changes it changes this node's children.
        /// </summary>
        public List<NormalNodeInfo> GetChildNodes()
        {
            return m_lstChildren;
        }

        /// <summary>
        /// Direct children only. An empty sId matches the first child whose DistinctId is empty,
        /// which includes every type that keeps the base value.
        /// </summary>
        public NormalNodeInfo GetChildNodeOfId(String sId)
        {
            foreach (NormalNodeInfo ni in m_lstChildren)
            {
                if (ni.DistinctId == sId)
                {
                    return ni;
                }
            }
            return null;
        }

        protected NormalNodeInfo GetDescendentOrSelfNodeOfType(String sNodeType)
        {
            if (IsNodeOfType(sNodeType))
            {
                return this;
            }
            return GetFirstDescendentNodeOfType(sNodeType);
        }

        /// <summary>
        /// Builds "sBegin = x". Example: with sDefValue "0", a missing node or a node with text "0"
        /// gives "sBegin = " plus sDefReturn, and any other text gives sNonDefRet. A "\n" is added
        /// when bAppendLineBreak is set.
        /// </summary>
        protected String GetSummaryStringOfBoolean(XmlNode xn, String sXPath, String sBegin, String sDefValue, String sDefReturn, String sNonDefRet, bool bAppendLineBreak)
        {
            if (null == xn)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed xml-node is null");
                return "";
            }
            String sRet = sBegin + " = ";
            XmlNode xnAlwaysCredPrompt = xn.SelectSingleNode(sXPath);
            if (xnAlwaysCredPrompt == null || xnAlwaysCredPrompt.InnerText == sDefValue)
            {
                sRet += sDefReturn;
            }
            else
            {
                sRet += sNonDefRet;
            }

            if (bAppendLineBreak)
            {
                sRet += "\n";
            }
            return sRet;
        }

        private String SummarizeSignature(String sBegin,
                                          String sSignature)
        {
            StringBuilder sbRet = new StringBuilder();
            String[] saXPaths = sSignature.Split('/');
            int count = 0;
            foreach (String sXPath in saXPaths)
            {
                count++;
                if (sXPath.Length == 0)
                {
                    continue;
                }
                // Append the name of the applications here
                // Look for /child(@title='xxx') , /child-or-self::node()[@title='xxx']
                Match matChild = Regex.Match(sXPath, "child.*?(@title!?[~=#]\".*?)\"");
                if (matChild.Groups.Count > 1)
                {
                    sbRet.Append("/");
                    sbRet.Append(matChild.Groups[1]);
                    sbRet.Append("\"/...");
                }
                else
                        // Append the name of the the window
                        // Look for /child(@class_name='xxx')[-1] , /child-or-self::node()[@class_name='xxx']
                        // Handle the last element in a differnt way:
                        // We should try to show just the class-name and nothing else of all.
                        if (count == saXPaths.Length)
                    {
                        Match matLastChild = Regex.Match(sXPath, "child.*?(@class_name!?[~=#]\".*?)\"");
                        if (matLastChild.Groups.Count > 1)
                        {
                            sbRet.Append("/");
                            sbRet.Append(matLastChild.Groups[1]);
                            sbRet.Append("\"/...");
                        }
                        else
                        {
                            // We expect only one wate descendent axis in a pat of the signature
                            Match matWateDescendant = Regex.Match(sXPath, "descend[ae]nt.*?(@class_name!?[~=#]\".*?)\"");
                            if (matWateDescendant.Groups.Count > 1)
                            {
                                // Have to add /... to the end, in case the descendant expression, in the last element of the signature
                                String sCurs = sbRet.ToString();
                                // Keeps a single "/..." between the previous part and the
                                // descendant test, instead of writing it twice.
                                if (false == sCurs.EndsWith("/..."))
                                {
                                    sbRet.Append("/.../");
                                }
                                else
                                {
                                    sbRet.Append("/");
                                }
                                sbRet.Append(matWateDescendant.Groups[1]);
                                sbRet.Append("\"/...");
                            }
                        }
                    }
                    else
                    {
                        // If there was no window expression, then append an empty thing
                        String sCurs = sbRet.ToString();
                        if (false == sCurs.EndsWith("/..."))
                        {
                            sbRet.Append("/...");
                        }
                    }
            }
            // Remove the last few chars if they're /...

            String sResult = sbRet.ToString();

            // Removes one trailing "/...", which is 4 characters.
            if (sResult.EndsWith("/..."))
            {
                sResult = sResult.Substring(0, sResult.Length - 4);
            }
            return sResult;
        }

        /// <summary>
        /// The label comes from the text of the node at sBeginXPath. When that node is missing or
        /// empty, the whole summary is the empty string.
        /// </summary>
        protected String GetSummaryStringOfWndSignatureWithSSOItem(XmlNode xn, String sXPath, String sBeginXPath, bool bAppendLineBreak)
        {
            XmlNode xnSsoParam1 = xn.SelectSingleNode(sBeginXPath);
            if (xnSsoParam1 != null)
            {
                String sSsoUserName = xnSsoParam1.InnerText;
                if (sSsoUserName.Length > 0)
                {
                    return GetSummaryStringOfWndSignature(xn, sXPath, sSsoUserName, bAppendLineBreak);
                }
            }
            return "";
        }

        /// <summary>
        /// A missing signature node summarises as the empty string, giving "sBegin = ". For
        /// right-to-left languages, the summary is wrapped in a right-to-left mark and a
        /// left-to-right embedding, closed by a pop directional formatting character, so the path
        /// reads left to right inside right-to-left text.
        /// </summary>
        protected String GetSummaryStringOfWndSignature(XmlNode xn, String sXPath, String sBegin, bool bAppendLineBreak)
        {
            String sName = "";

            if (null == xn)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed xml-node is null");
                return "";
            }

            XmlNode xnSig = xn.SelectSingleNode(sXPath);
            if (xnSig != null)
            {
                sName = xnSig.InnerText;
            }

            String sSig = SummarizeSignature(sBegin, sName);

            if (ASConfig.InstalledLangIsRtl())
            {
                sSig = "\u200F\u202A" + sSig + "\u202C"; // See InfoPane.cs for more info on this.
            }

            StringBuilder sbRet = new StringBuilder(sBegin).Append(" = ").Append(sSig);

            if (bAppendLineBreak)
            {
                sbRet.Append("\n");
            }

            return sbRet.ToString();
        }

        /// <summary>
        /// Gives "sBegin = " followed by the node's text, with nothing after the equals sign when
        /// the XPath finds no node.
        /// </summary>
        protected String GetSummaryStringOfString(XmlNode xn, String sXPath, String sBegin, bool bAppendLineBreak)
        {
            if (null == xn)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed xml-node is null");
                return "";
            }
            String sRet = sBegin + " = ";
            XmlNode xnHistoryCount = xn.SelectSingleNode(sXPath);
            if (xnHistoryCount != null)
            {
                sRet += xnHistoryCount.InnerText;
            }
            if (bAppendLineBreak)
            {
                sRet += "\n";
            }
            return sRet;
        }

        /// <summary>
        /// Direct auth info wins. If the auth-info node holds group auth info, nothing is shown. Otherwise
        /// the service is reported as determined indirectly.
        /// </summary>
        protected String GetAuthInfoString(XmlNode xn, String sXPath, bool bAppendLineBreak)
        {
            if (null == xn)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed xml-node is null");
                return "";
            }
            XmlNode xnAuthInfo = xn.SelectSingleNode(sXPath);
            if (null == xnAuthInfo)
            {
                return "";
            }
            // Relative to the auth-info node. Its InnerXml is used, so any markup inside auth_id
            // appears as it is written.
            XmlNode xnDirectAuthInfo = xnAuthInfo.SelectSingleNode("direct_auth_info/auth_id");
            String sAuthSection;

            if (xnDirectAuthInfo != null)
            {
                sAuthSection = ASResourceProvider.GetInstance().GetString("AS_RES_AuthenticationService") + " = " + xnDirectAuthInfo.InnerXml;
                return sAuthSection;
            }

            XmlNode xnGroupAuthInfo = xnAuthInfo.SelectSingleNode("direct_auth_group_info");
            if (xnGroupAuthInfo != null)
            {
                return "";
            }
            return ASResourceProvider.GetInstance().GetString("AS_RES_AuthenticationService") + " = " + ASResourceProvider.GetInstance().GetString("AS_RES_DeterminedIndirectly");
        }
    }
}
