/*
 * Wraps an sso_support element that holds a state_engine_sso_support, which must contain states
 * and may contain widgets. Pasting a whole state-engine support runs DataUtils' state-id and
 * widget-id replacement on it and merges its states and widgets into the existing children. Any
 * other paste goes to the first child that accepts the signature. Helpers create missing states or
 * widgets containers on demand and redirect or delete references when a state or widget is
 * removed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Forms;
using static GalmeTia.DataUtils;
using LogUtils;
namespace GalmeTia
{
    /// <summary>
    /// Its attached node is the sso_support element, so lookups of its content go through
    /// state_engine_sso_support.
    /// </summary>
    public class StateEngineSupportNodeInfo : NormalNodeInfo
    {
        public StateEngineSupportNodeInfo()
            : base()
        {
        }

        public override int GetNodeText(out string sDisplayText)
        {
            sDisplayText = "state_engine_sso_support";
            return (int)ReturnCode.SUCCESS;
        }

        /// <summary>
        /// The paste parent is the first element child of sso_support, which is
        /// state_engine_sso_support when the XML has the expected shape.
        /// </summary>
        protected override int GetParentNodeForPaste(string sSig, out XmlNode xnParent)
        {
            xnParent = AttachedXmlNode.SelectSingleNode("child::*");
            if (xnParent == null)
            {
                return (int)ReturnCode.FAILURE;
            }
            return (int)ReturnCode.SUCCESS;
        }

        /// <summary>
        /// A whole state-engine support is accepted directly. Any other signature is allowed if any
        /// child node info accepts it, and that child may set xnAppendUnder.
        /// </summary>
        public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
        {
            if (sSig == "sso_support/state_engine_sso_support")
            {
                return true;
            }
            else
            {
                foreach (NormalNodeInfo nni in m_lstChildren)
                {
                    if (nni.IsPasteAllowed(sSig, ref xnAppendUnder))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Merges the prepend items of all children, drops every separator they contribute (text
        /// "-"), and adds one separator at the end. Separators are removed in a second pass because
        /// an ArrayList cannot be changed while it is being enumerated.
        /// </summary>
        public override void GetPrependMenuItems(out ArrayList alItems)
        {
            alItems = new ArrayList();
            ArrayList alTmpItems;
            foreach (NormalNodeInfo nni in m_lstChildren)
            {
                nni.GetPrependMenuItems(out alTmpItems);
                alItems.AddRange(alTmpItems);
            }
            List<MenuItem> lMenu = new List<MenuItem>();
            foreach (MenuItem item in alItems)
            {
                if (item.Text == "-")
                {
                    lMenu.Add(item);
                }
            }

            foreach (MenuItem item in lMenu)
            {
                alItems.Remove(item);
            }
            MenuItem miSep = new MenuItem();
            miSep.Index = 0;
            miSep.Text = "-";
            alItems.Add(miSep);

        }

        /// <summary>
        /// Delete and cut are taken out of the menu the base class builds, so this support node
        /// cannot be cut or deleted from its menu.
        /// </summary>
        protected override void OnBeforeShowMenu()
        {
            base.OnBeforeShowMenu();
            RemoveMenuWithText(m_csDelete, 1);
            RemoveMenuWithText(m_csCut, 1);
        }

        /// <summary>
        /// Returns false on unparsable text or when no child accepts the signature. For a whole
        /// state-engine support, its states are pasted into the existing StatesNodeInfo (skipped if
        /// there is none). Its widgets go into a widgets container that is created if missing, and
        /// both of these pastes pass false as their second argument.
        /// </summary>
        public override bool PasteToNode(String sNodeXml)
        {
            // sNodeXml is surely a fragment as this node is woth extraction
            // type single, hence take its first child.
            XmlDocumentFragment xfFragment = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
            try
            {
                xfFragment.InnerXml = sNodeXml;
            }
            catch (XmlException ex)
            {
                Log.Write(Log.ll_low, "Caught xml exception while loading the pasted data as XML. Exception = " + ex.ToString());
                return false;
            }
            String sPasteNodeSig = DataUtils.GetSignature(xfFragment.FirstChild);
            if (sPasteNodeSig == "sso_support/state_engine_sso_support")
            {
                DataUtils.ReplaceFragmentStateIdsWithNewValues(xfFragment);
                DataUtils.ReplaceFragmentWidgetIdsWithNewValues(xfFragment);
                StatesNodeInfo ndStates = (StatesNodeInfo)m_lstChildren.Find(delegate(NormalNodeInfo ni)
                {
                    if (ni is StatesNodeInfo)
                    {
                        return true;
                    }
                    return false;
                });
                XmlNode xnTmp = xfFragment.SelectSingleNode("//states");
                if (xnTmp != null && ndStates != null)
                {
                    ndStates.PasteToNode(xnTmp.OuterXml, false);
                }
                xnTmp = xfFragment.SelectSingleNode("//widgets");
                WidgetsNodeInfo nWid = null;
                if (xnTmp != null)
                {
                    nWid = this.CheckAndAddWidgetsNodeInfo();
                    if (nWid != null)
                    {
                        nWid.PasteToNode(xnTmp.OuterXml, false);
                    }
                }
                return true;
            }
            else
            {
                XmlNode xntmp = null;
                foreach (NormalNodeInfo nni in m_lstChildren)
                {
                    if (nni.IsPasteAllowed(sPasteNodeSig, ref xntmp))
                    {
                        nni.PasteToNode(sNodeXml);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A missing states element makes initialisation fail, while a missing widgets element is
        /// allowed and leaves no widgets child.
        /// </summary>
        protected override int InitDescendents()
        {
            XmlNode xnStates = AttachedXmlNode.SelectSingleNode("state_engine_sso_support/states");
            if (xnStates == null)
            {
                Log.Write(Log.ll_low, "No state_engine_sso_support/states found");
                return (int)ReturnCode.FAILURE;
            }

            StatesNodeInfo ndStinfo = new StatesNodeInfo();
            ndStinfo.Init(this, xnStates, m_oSubject, m_oObserver);

            XmlNode xnWidgetInfo = AttachedXmlNode.SelectSingleNode("state_engine_sso_support/widgets");

            if (xnWidgetInfo == null)
            {
                return (int)ReturnCode.SUCCESS;
            }

            WidgetsNodeInfo ndWidginfo = new WidgetsNodeInfo();
            ndWidginfo.Init(this, xnWidgetInfo, m_oSubject, m_oObserver);

            return (int)ReturnCode.SUCCESS;
        }

        /// <summary>
        /// Validation messages are streamed to the output window even when validation returns
        /// failure, which is only logged.
        /// </summary>
        private void miVal_Click(object sender, EventArgs e)
        {
            int nRet;
            string sMsgsRead;
            //Validate the state-engine
            nRet = StateEngineValidator.GetInstance().ValidateStateEngine(this.AttachedXmlNode, out sMsgsRead);
            if (nRet != (int)ReturnCode.SUCCESS)
            {
                Log.Write(Log.ll_low, "ValidateStateEngine failed with nRet=" + nRet);
            }

            AsOutputWnd.GetInstance().StreamText(sMsgsRead, true, false);
        }

        /// <summary>
        /// Redirects triggers that pointed at the removed state sId. In each trigger whose first
        /// child has next_state_id equal to sId, that value is set to the id of the state three
        /// levels up, so the trigger loops back to its own state. For example, a trigger in state
        /// s2 aimed at s5 points to s2 after s5 is removed. Owners without an id attribute are left
        /// unchanged.
        /// </summary>
        internal void RemoveStateReferences(string sId)
        {
            //fix links here.
            XmlNodeList xnl = AttachedXmlNode.SelectNodes(".//trigger/child::*[1][next_state_id='" + sId + "']");
            foreach (XmlNode xn in xnl)
            {
                // triggers/trigger/next_Node
                XmlNode xnParAtt = xn.SelectSingleNode("parent::*/parent::*/parent::*/@id");
                if (xnParAtt != null)
                {
                    string sParId = xnParAtt.Value;
                    xn.SelectSingleNode("next_state_id").InnerText = sParId;
                }
            }
            List<ModifiedDataHints> lstModDataHints = new List<ModifiedDataHints>();
        }

        /// <summary>
        /// The XPath runs from the document root, so matching pinned_state entries are removed in
        /// every sso_site, not only in this support.
        /// </summary>
        internal void RemovePinnedStateReferences(string sSsoSiteId, string sWidgetId, string sStateId)
        {
            XmlNodeList xnl = AttachedXmlNode.OwnerDocument.SelectNodes("all_data/sso_site/descendant::states/state/pinned_states/pinned_state[@widget_id='" + sWidgetId + "' and @state_id='" + sStateId + "']");
            foreach (XmlNode xn in xnl)
            {
                xn.ParentNode.RemoveChild(xn);
            }
        }

        /// <summary>
        /// Only pinned_state entries under this support's states that refer to widget sId are
        /// removed.
        /// </summary>
        internal void RemoveWidgetReferences(string sId)
        {
            //fix links here.
            XmlNodeList xnl = AttachedXmlNode.SelectNodes("state_engine_sso_support/states/state/pinned_states/pinned_state[@widget_id='" + sId + "']"); 
            foreach (XmlNode xn in xnl)
            {
                xn.ParentNode.RemoveChild(xn);
            }
        }

        /// <summary>
        /// Returns the existing StatesNodeInfo if one is found. Otherwise it appends an empty
        /// states element, binds a new node info to it and notifies the observer. Returns null when
        /// state_engine_sso_support is missing.
        /// </summary>
        internal StatesNodeInfo AddStatesNode()
        {
            StatesNodeInfo ndInfo = GetFirstDescendentNodeOfType("StatesNodeInfo") as StatesNodeInfo;
            if (ndInfo != null)
            {
                return ndInfo;
            }
            ndInfo = new StatesNodeInfo();
            XmlDocumentFragment frag = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
            frag.InnerXml = "<states/>";
            XmlNode xnR = AttachedXmlNode.SelectSingleNode("state_engine_sso_support");
            if (xnR == null)
            {
                Log.Write(Log.ll_low, "Couldn't find the state_engine_sso_support node");
                return null;
            }
            XmlNode xnChild = xnR.AppendChild(frag);
            ndInfo.Init(this, xnChild, m_oSubject, m_oObserver);
            m_oObserver.Notify(base.AttachedXmlNode, false, m_nCookie, null);
            return ndInfo;
        }


        /// <summary>
        /// Same pattern as AddStatesNode for widgets; paste and AddWidgetsNodeInfo both rely on it
        /// to get a usable container.
        /// </summary>
        private WidgetsNodeInfo CheckAndAddWidgetsNodeInfo()
        {
            WidgetsNodeInfo ndWidget = GetFirstDescendentNodeOfType("WidgetsNodeInfo") as WidgetsNodeInfo;
            if (ndWidget != null)
            {
                return ndWidget;
            }
            ndWidget = new WidgetsNodeInfo();
            XmlDocumentFragment frag = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
            frag.InnerXml = "<widgets/>";
            XmlNode xnNew = AttachedXmlNode.SelectSingleNode("state_engine_sso_support");
            if (xnNew == null)
            {
                Log.Write(Log.ll_low, "Couldn't find the state_engine_sso_support node");
                return null;
            }
            XmlNode xnRow = xnNew.AppendChild(frag);
            ndWidget.Init(this, xnRow, m_oSubject, m_oObserver);
            m_oObserver.Notify(AttachedXmlNode,
                                          false,
                                          m_nCookie,
                                          null);
            return ndWidget;
        }

        /// <summary>
        /// The result is not checked for null, so a missing state_engine_sso_support surfaces here
        /// as a NullReferenceException.
        /// </summary>
        internal void AddWidgetsNodeInfo(string sProfileId)
        {
            CheckAndAddWidgetsNodeInfo().AddWidget(sProfileId);
        }
    }
}
