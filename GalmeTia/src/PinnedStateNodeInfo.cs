/*
 * A tree node for a pinned state entry whose XML carries widget_id and state_id attributes; its
 * display text and DistinctId join the two as "widgetIdxstateId". When the context menu is built,
 * the node looks up the referenced widget under the widgets list four levels up and prepends an
 * Expand Widget or Collapse Widget item. Clicking that item finds the matching WidgetNodeInfo
 * through the StateEngineSupportNodeInfo ancestor and toggles it. Selection cycling is handed to
 * the StatesNodeInfo three parent levels up, keyed by this node's DistinctId. Deleting also clears
 * the state engine selection.
 */
using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using core.ApplicationService;

namespace GalmeTia
{
    /// <summary>
    /// This node info object is used to represent a pinned state within the referencing widget
    /// </summary>
    public class PinnedStateNodeInfo : BaseMoveSupportNodeInfo, ICommentProvider, ISelectionCycleSupport
    {
        /// <summary>
        /// Holds the node's own id attribute as read in Init; it stays empty when that attribute is
        /// absent.
        /// </summary>
        private string m_sId = "";

        #region Methods

        /// <summary>
        /// Default Constructor
        /// </summary>
        public PinnedStateNodeInfo()
            : base()
        {
        }
        #region StateEngine Helpers

        /// <summary>
        /// Returns true with the trimmed widget_id, for example " w1 " gives "w1". When the
        /// attribute is missing or only whitespace, it returns false and sId is left as "".
        /// </summary>
        private Boolean GetContainingWidgetId(out String sId)
        {
            sId = "";
            XmlNode oWidgetIdNode = AttachedXmlNode.SelectSingleNode("@widget_id");
            if (oWidgetIdNode == null || oWidgetIdNode.InnerText.Trim().Length == 0)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "widget_id attribute is null or empty");
                return false;
            }
            sId = oWidgetIdNode.InnerText.Trim();
            if (sId.Length > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns -1 when the widget can't be resolved, 1 when the widget has an as_info/expanded
        /// element and 0 when it has none. GetPrependMenuItems uses -1 to leave out the toggle
        /// item.
        /// </summary>
        private int IsWidgetExpanded()
        {
            
            XmlNode oWidgetIdNode = AttachedXmlNode.SelectSingleNode("@widget_id");
            if (oWidgetIdNode == null || oWidgetIdNode.InnerText.Trim().Length == 0)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "widget_id attribute is null or empty");
                return -1;
            }

            String sId = oWidgetIdNode.InnerText;

            // Climbs four parent levels and searches that ancestor's widgets list by id. For
            // example, widget_id="7" selects widgets/widget[@id="7"]. Here the attribute text is
            // used untrimmed.
            XmlNode oWidgetNode = AttachedXmlNode.SelectSingleNode("parent::*/parent::*/parent::*/parent::*/widgets/widget[@id=\"" + sId + "\"]");
            if (oWidgetNode == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "couldn't find a widget with id = " + sId);
                return -1;
            }
            // Only the presence of the expanded element counts; its content is ignored.
            XmlNode oExpandedNode = oWidgetNode.SelectSingleNode("as_info/expanded");
            if (oExpandedNode != null)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Both captions are literal strings, not resource lookups.
        /// </summary>
        private String ExpandMenuText { get { return "Expand Widget"; } }
        private String CollapseMenuText { get { return "Collapse Widget"; } }

        /// <summary>
        /// Builds the toggle item, then a separator, then every base item in its original order.
        /// When the widget can't be resolved, the base items are returned unchanged.
        /// </summary>
        public override void GetPrependMenuItems(out ArrayList alItems)
        {
            ArrayList alBasicItems;
            int nNodeXpandInfo = this.IsWidgetExpanded();

            if (nNodeXpandInfo == -1)
            {
                base.GetPrependMenuItems(out alItems);
                return;
            }
            
            MenuItem miSep = new MenuItem("-");
            MenuItem miBasic = new MenuItem();

            miBasic.Click += new System.EventHandler(miToggleExpandedState_Click);

            if (nNodeXpandInfo == 0)
            {
                miBasic.Text = ExpandMenuText;
            }
            else
            {
                miBasic.Text = CollapseMenuText;
            }

            // The base items are collected separately so they can be appended after the toggle
            // item and the separator.
            base.GetPrependMenuItems(out alBasicItems);
            alItems = new ArrayList();
            alItems.Add(miBasic);
            alItems.Add(miSep);
            foreach (MenuItem mit in alBasicItems)
            {
                alItems.Add(mit);
            }
        }

        /// <summary>
        /// Each lookup that fails (ancestor, widget id, widget node) is logged and ends the handler
        /// without changing anything.
        /// </summary>
        void miToggleExpandedState_Click(object sender, EventArgs e)
        {
            StateEngineSupportNodeInfo oStateEngineSupport =
                GetAncestorNodeOfType("StateEngineSupportNodeInfo") as StateEngineSupportNodeInfo;

            if (oStateEngineSupport == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Couldn't find the ancestor StateEngineSupportNodeInfo node");
                return;
            }

            string sWidgetId;
            // The Boolean result is ignored. The empty-string check below covers failure, because
            // GetContainingWidgetId sets "" on every failing path.
            GetContainingWidgetId(out sWidgetId);
            if (sWidgetId == "")
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Couldn't find containing widget id");
                return;
            }

            // The widget is found by type name and id among the state engine node's descendants,
            // not through the XML.
            WidgetNodeInfo oWidget = oStateEngineSupport.GetDescendentNodeWithTypeAndId("WidgetNodeInfo", sWidgetId) as WidgetNodeInfo;

            if (oWidget == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Couldn't find the widget of id = " + sWidgetId);
                return;
            }

            // The toggle adds or removes as_info/expanded on the widget, so the next menu shows
            // the opposite caption through IsWidgetExpanded.
            oWidget.ToggleExpandedState();
        }

        /// <summary>
        /// This runs after the base menu is built, so the delete entry exists when it is relabelled
        /// with the AS_RES_UnpinState text.
        /// </summary>
        protected override void OnAfterShowMenu()
        {
            base.OnAfterShowMenu();
            //modify menu text
            ChangeTextOfMenuWithText(ASResourceProvider.GetInstance().GetString("AS_RES_DeleteKey"), ASResourceProvider.GetInstance().GetString("AS_RES_UnpinState"));
        }

        #endregion

        #endregion

        #region Properties

        #region ITreeNode Members

        /// <summary>
        /// Function returns the text that should be displayed as 
        /// annotation for the node in the file profile explorer.        
        /// </summary>
        /// <param name="sDisplayText">
        /// Text that should be displayed for the node
        /// </param>
        /// <returns>
        /// Returns 1 if the operation is successfull and a 0 or 
        /// a negative value if any error occurs.
        /// </returns>
        public override int GetNodeText(out string sDisplayText)
        {
            // On GetId failure the display text stays empty and the method returns 0.
            sDisplayText = "";

            String sId;
            Int32 nRet = GetId(AttachedXmlNode, out sId);
            if (nRet != (Int32)VarConstants.RetVal_Success)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "GetId failed with nRet = " + nRet);
                return 0;
            }
            sDisplayText = sId;
            return 1;
        }

        #endregion

        #region StateEngine Helpers

        /// <summary>
        /// Requires both attributes and joins them with a literal "x". For example, widget_id="12"
        /// and state_id="3" give "12x3". A null node or a missing attribute leaves sId empty.
        /// </summary>
        protected Int32 GetId(XmlNode xn, out String sId)
        {
            sId = "";
            if (xn == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "XML Node passed is null");
                return (Int32)VarConstants.RetVal_Failure;
            }
            XmlNode oWidgetIdNode = xn.SelectSingleNode("./@widget_id");
            if (oWidgetIdNode == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Couldn't find the widget_id attribute");
                return (Int32)VarConstants.RetVal_Failure;
            }
            XmlNode oStateIdNode = xn.SelectSingleNode("@state_id");

            if (oStateIdNode == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Couldn't find the state_id attribute");
                return (Int32)VarConstants.RetVal_Failure;
            }

            // Both values are taken as they stand, without trimming.
            sId = oWidgetIdNode.InnerText + "x" + oStateIdNode.InnerText;

            return 1;
        }

        /// <summary>
        /// The result of GetId is ignored, so a node missing either attribute has an empty
        /// DistinctId, and the selection calls below then pass "".
        /// </summary>
        public override string DistinctId
        {
            get
            {
                System.String DistinctIdRetVal = "";
                String sId;
                GetId(this.AttachedXmlNode, out sId);
                DistinctIdRetVal = sId;
                return DistinctIdRetVal;
            }
        }
        #endregion

        protected override void InitGlobalizedStrings()
        {
            base.InitGlobalizedStrings();
        }

        /// <summary>
        /// Relabels the inherited move commands with the AS_RES_EvaluateEarlier and
        /// AS_RES_EvaluateLater resource strings.
        /// </summary>
        protected override String MoveUpText
        {
            get
            {
                return ASResourceProvider.GetInstance().GetString("AS_RES_EvaluateEarlier");
            }
        }

        protected override String MoveDownText
        {
            get
            {
                return ASResourceProvider.GetInstance().GetString("AS_RES_EvaluateLater");
            }
        }

        #region NormalNodeInfo Overrides

        // State :: Misc
        /// <summary
        /// Initializer
        /// </summary>
        /// <param name="niParent">
        /// Parent node info object
        /// </param>
        /// <param name="xn">
        /// Current element node
        /// </param>
        /// <returns>
        /// Status of the function : null -> Error, 1 -> Success
        /// </returns>
        public override int Init(NormalNodeInfo niParent, XmlNode xn,
                                        ISubject oSubject, IObserver oObserver)
        {
            // The id is cached before base.Init runs. If the attribute is absent, the earlier
            // value is kept.
            XmlNode oIdNode = xn.SelectSingleNode("@id");
            if (oIdNode != null)
            {
                this.m_sId = oIdNode.Value;
            }
            return base.Init(niParent, xn, oSubject, oObserver);
        }

        /// <summary>
        /// The node is deleted first; then the state engine selection is reset to nrt_none with an
        /// empty id.
        /// </summary>
        public override void ConMenuDeleteHandler(Object sender, EventArgs e)
        {
            base.ConMenuDeleteHandler(sender, e);
            InformStateEngineOfSelection(NodeRepType.nrt_none, "");
        }

        #region ICommentProvider Members

        /// <summary>
        /// Searches one level deeper than the node itself: the first comment element under any
        /// child element, in document order. It gives "" when there is none.
        /// </summary>
        public string Comment
        {
            get
            {
                XmlNode oCommentNode =
                    AttachedXmlNode.SelectSingleNode("child::*/comment");
                if (oCommentNode != null)
                    return oCommentNode.InnerText;
                else
                    return "";
            }
        }

        /// <summary>
        /// Always empty here; it is virtual so derived nodes can supply a summary.
        /// </summary>
        public virtual string Summary
        {
            get
            {
                return "";
            }
        }
        #endregion

        #endregion

        #region ISelectionCycle Members

        /// <summary>
        /// The type key is the name of the first child element. For example, a child
        /// file_open_trigger gives "file_open_trigger". That key and DistinctId go to the
        /// StatesNodeInfo three levels up. The call does nothing if the XML, the first child or any
        /// parent link is missing, or if that ancestor is of another type.
        /// </summary>
        public void SelectPreviousItemOfSameType()
        {
            if (AttachedXmlNode == null)
            {
                return;
            }
            XmlNode xAction = AttachedXmlNode.SelectSingleNode("child::*[1]");
            if (xAction == null || xAction.Name == null)
            {
                return;
            }

            if (ParentNodeInfo == null || ParentNodeInfo.ParentNodeInfo == null
                || ParentNodeInfo.ParentNodeInfo.ParentNodeInfo == null)
            {
                return;
            }

            StatesNodeInfo oParent = ParentNodeInfo.ParentNodeInfo.ParentNodeInfo as StatesNodeInfo;
            if (oParent != null)
            {
                oParent.SelectPreviousItemOfSameTypeForTrigger(xAction.Name, this.DistinctId);
            }
        }


        /// <summary>
        /// Mirrors SelectPreviousItemOfSameType, but moves forward.
        /// </summary>
        public void SelectNextItemOfSameType()
        {
            if (AttachedXmlNode == null)
            {
                return;
            }
            XmlNode xAction = AttachedXmlNode.SelectSingleNode("child::*[1]");
            if (xAction == null || xAction.Name == null)
            {
                return;
            }

            if (ParentNodeInfo == null || ParentNodeInfo.ParentNodeInfo == null
                || ParentNodeInfo.ParentNodeInfo.ParentNodeInfo == null)
            {
                return;
            }

            StatesNodeInfo oParent = ParentNodeInfo.ParentNodeInfo.ParentNodeInfo as StatesNodeInfo;
            if (oParent != null)
            {
                oParent.SelectNextItemOfSameTypeForTrigger(xAction.Name, DistinctId);
            }
        }


        /// <summary>
        /// Moves to the next trigger regardless of its type, using only DistinctId. It does nothing
        /// when the great-grandparent is missing or is not a StatesNodeInfo.
        /// </summary>
        public void SelectNextItem()
        {
            if (ParentNodeInfo == null || ParentNodeInfo.ParentNodeInfo == null
                || ParentNodeInfo.ParentNodeInfo.ParentNodeInfo == null)
            {
                return;
            }

            StatesNodeInfo oParent = ParentNodeInfo.ParentNodeInfo.ParentNodeInfo as StatesNodeInfo;
            if (oParent != null)
            {
                oParent.SelectNextItemOfTrigger(DistinctId);
            }
        }


        /// <summary>
        /// Backward counterpart of SelectNextItem, with the same ancestor checks.
        /// </summary>
        public void SelectPreviousItem()
        {
            if (ParentNodeInfo == null || ParentNodeInfo.ParentNodeInfo == null
                || ParentNodeInfo.ParentNodeInfo.ParentNodeInfo == null)
            {
                return;
            }

            StatesNodeInfo oParent = ParentNodeInfo.ParentNodeInfo.ParentNodeInfo as StatesNodeInfo;
            if (oParent != null)
            {
                oParent.SelectPreviousItemOfTrigger(DistinctId);
            }
        }

        #endregion

        #endregion
    }
}
