/*
 * A tree node for one widget element, identified by its id attribute, with an optional
 * widget_name, comment and as_info/expanded flag. The id is cached in Init and also read from the
 * XML for the display text and DistinctId. Deleting first removes the widget's references through
 * the state engine ancestor, then deletes the node, then clears the selection. ToggleExpandedState
 * flips the flag in the XML, re-initializes the node, notifies the observer and then updates the
 * subject. Next and previous selection go through the parent WidgetsNodeInfo; the same-type
 * variants do nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using core.ApplicationService;

namespace GalmeTia
{
    /// <summary>
    /// Summary description for WidgetNodeInfo.
    /// </summary>
    public class WidgetNodeInfo : NormalNodeInfo, ICommentProvider, ISelectionCycleSupport
    {
        private string m_sId = "";

        string mc_sSelectOutgoingTriggers;
        string mc_sSelectIncomingTriggers;
        string m_csManageTriggers;
        string m_csCopyTriggers;
        string m_csDeleteTriggers;
        string m_csFade;
        string m_csCollapse;
        string m_csExpand;
        string m_csSelectNextWidget;
        string m_csSelectPrevWidget;
        string m_csPinWidget;

        #region Methods

        /// <summary>
        /// Default Constructor
        /// </summary>
        public WidgetNodeInfo()
            : base()
        {
        }

        protected override void InitGlobalizedStrings()
        {
            base.InitGlobalizedStrings();
        }

        protected override bool DoesParentNeedValidation()
        {
            // Always true, for every widget node.
            return true;
        }

        /// <summary>
        /// The current id comes from the attached XML, not from the id cached in Init.
        /// </summary>
        private void RemoveCurrentWidgetReferences()
        {
            string sCurWidgetId;
            GetId(this.AttachedXmlNode, out sCurWidgetId);

            //! Get the StateEngineSupport node
            StateEngineSupportNodeInfo oStateEngineSupport = 
                (StateEngineSupportNodeInfo)GetAncestorNodeOfType("StateEngineSupportNodeInfo");
            // A null result passes the direct cast and is caught here, with a log entry and no
            // change.
            if (oStateEngineSupport == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Could not get the ancestor WidgetEngineSupportNodeInfo");
                return;
            }

            oStateEngineSupport.RemoveWidgetReferences(sCurWidgetId);
        }

        #region Context Menu Event Handlers

        public void ConMenuSelectNextWidgetHandler(Object sender, EventArgs e)
        {
            SelectNextItem();
        }

        public void ConMenuSelectPreviousWidgetHandler(Object sender, EventArgs e)
        {
            SelectPreviousItem();
        }

        public override void ConMenuDeleteHandler(Object sender, EventArgs e)
        {
            // The references are cleared first, while the node and its XML are still in place; the
            // base delete follows, and the selection is cleared last.
            RemoveCurrentWidgetReferences();
            base.ConMenuDeleteHandler(sender, e);
            InformStateEngineOfSelection(NodeRepType.nrt_none, "");            
        }

        #endregion

        #endregion

        #region Properties

        #region NormalNodeInfo Overrides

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
            // The id is cached before base.Init; a missing attribute keeps the earlier value.
            XmlNode oIdNode = xn.SelectSingleNode("@id");
            if (oIdNode != null)
            {
                this.m_sId = oIdNode.Value;
            }
            return base.Init(niParent, xn, oSubject, oObserver);
        }

        /// <summary>
        /// Widget ID
        /// </summary>
        public String WidgetId
        {
            // The value cached by Init; it is "" before Init or when the element has no id.
            get { return m_sId; }
        }

        /// <summary>
        /// Widget Name
        /// </summary>
        public String WidgetName
        {
            get
            {
                // Gives "" when no XML is attached, the id when there is no widget_name element,
                // and otherwise that element's text, which may be empty.
                System.String WidgetNameRetVal = "";
                if (this.AttachedXmlNode == null)
                {
                    return WidgetNameRetVal;
                }
                XmlNode xnWName = this.AttachedXmlNode.SelectSingleNode("widget_name");
                if (xnWName == null)
                {
                    return WidgetId;
                }
                WidgetNameRetVal = xnWName.InnerText;
                return WidgetNameRetVal;
            }
        }

        #endregion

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
            // The tree shows the widget id, not WidgetName.
            sDisplayText = "";

            String sId;
            Int32 nRet = GetId(AttachedXmlNode, out sId);
            if (nRet != (Int32)VarConstants.RetVal_Success)
            {
                LogUtils.Log.Write (LogUtils.Log.ll_low, "GetId failed with nRet = " + nRet);
                return 0;
            }
            sDisplayText = sId;
            return 1;
        }

        #endregion

        #region StateEngine Helpers

        /// <summary>
        /// Fails with an empty id only for a null node; otherwise it reads the id attribute's text.
        /// </summary>
        protected Int32 GetId(XmlNode xn, out String sId)
        {
            sId = "";
            if (xn == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "XML Node passed is null");
                return (Int32)VarConstants.RetVal_Failure;
            }
            XmlNode xnId = xn.SelectSingleNode("./@id");

            sId = xnId.InnerText;
            return 1;
        }

        public override string DistinctId
        {
            get
            {
                // The result of GetId is ignored, so a missing XML node gives "".
                System.String DistinctIdRetVal = "";
                String sId;
                GetId(this.AttachedXmlNode, out sId);
                DistinctIdRetVal = sId;
                return DistinctIdRetVal;
            }
        }

        protected override void OnBeforeShowMenu()
        {
            base.OnBeforeShowMenu();
        }

        #endregion

        #endregion

        #region ICommentProvider Members

        public string Comment
        {
            get 
            {
                // Looks only at a comment element directly under the widget, unlike a pinned
                // state, which looks one level deeper.
                XmlNode oCommentNode = 
                    AttachedXmlNode.SelectSingleNode("comment");
                if (oCommentNode != null)
                    return oCommentNode.InnerText;
                else
                    return "";
            }
        }
       
        public string Summary
        {
            get
            {
                return "";
            }
        }
        #endregion

        public void SelectPreviousItemOfSameType()
        {

        }


        public void SelectNextItemOfSameType()
        {
            
        }


        public void SelectNextItem()
        {
            // Cycling works only when the parent is a WidgetsNodeInfo; for any other parent it
            // does nothing. The parent moves forward from the widget with this WidgetId.
            WidgetsNodeInfo oParent = m_niParent as WidgetsNodeInfo;
            if (oParent != null)
            {
                oParent.SelectNextItemOfWidget(WidgetId);
            }
        }


        public void SelectPreviousItem()
        {
            // Same as SelectNextItem, but the parent moves backward.
            WidgetsNodeInfo oParent = m_niParent as WidgetsNodeInfo;
            if (oParent != null)
            {
                oParent.SelectPreviousItemOfWidget(WidgetId);
            }
        }

        /// <summary>
        /// Adds as_info/expanded when absent and removes it when present. For example,
        /// &lt;as_info&gt;&lt;expanded/&gt;&lt;/as_info&gt; is removed entirely. If as_info also
        /// holds another child, only expanded is removed.
        /// </summary>
        internal void ToggleExpandedState()
        {
            if (AttachedXmlNode == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Attached XML Node is null");
                return;
            }
            XmlNode oAppNode = AttachedXmlNode.SelectSingleNode("as_info/expanded");

            if (oAppNode == null)
            {
                XmlNode oAppStateNode;
                DataUtils.CheckAndAppendElement(AttachedXmlNode, "as_info", out oAppStateNode);

                XmlNode oExpandedNode;
                DataUtils.CheckAndAppendElement(oAppStateNode, "expanded", out oExpandedNode);
            }
            else
            {
                XmlNode oTempNode = oAppNode.ParentNode;
                oTempNode.RemoveChild(oAppNode);
                if (oTempNode.ChildNodes.Count == 0)
                {
                    // Drops the as_info container once it has no children left, so collapsing
                    // leaves no empty container.
                    oTempNode.ParentNode.RemoveChild(oTempNode);
                }
            }
            // Re-runs Init on the changed XML before the notifications, so the node reflects the
            // new state.
            Init(m_niParent, AttachedXmlNode, m_oSubject, m_oObserver);

            // The observer is notified first and the subject updated after, both with empty hint
            // lists.
            m_oObserver.Notify(AttachedXmlNode, false, m_nCookie, new List<DataUtils.ModifiedDataHints>());
            m_oSubject.Update(AttachedXmlNode, new List<DataUtils.ModifiedDataHints>());
        }
    }
}
