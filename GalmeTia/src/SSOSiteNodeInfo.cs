/*
 * Represents an SSO site as a tree node bound to an XML element whose content sits under
 * storage_template_id_value_pair/value. InitDescendents builds child node infos for site_info and
 * for a state-engine sso_support when those elements exist. SupportInit, driven by the
 * add-state-engine menu handler, creates the sso_support element on demand, binds a node info to
 * it and notifies the observer. Paste checks keep paste from adding a second sso_support or
 * site_info. Child changes travel upward through Notify to m_oObserver, while
 * NotifyStateEngineChanged and ReplaceText push rewritten XML back down and rebind the tree.
 */
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using static GalmeTia.DataUtils;
using LogUtils;
using GalmeTia;
using System.Collections;
using System.Collections.Generic;
using System;
namespace GalmeTia
{
    public class SSOSiteNodeInfo : BaseDataTypeNodeInfo
    {

        public SSOSiteNodeInfo()
            : base()
        {
        }

        /// <summary>
        /// Returns the descendant with id sId for the given representation type, or null when the
        /// type is not handled or nothing matches. Widgets (expanded or not), states and pinned
        /// states are searched directly by node-info type and id. Triggers and actions are found by
        /// asking each TriggersNodeInfo or ActionsNodeInfo container for a direct child with that
        /// id, so the first container holding the id wins.
        /// </summary>
        public NormalNodeInfo GetDescendentNodeWithNumericTypeAndId(NodeRepType nrt, string sId)
        {
            NormalNodeInfo ndi = null;
            if (nrt == NodeRepType.nrt_expanded_widget || nrt == NodeRepType.nrt_widget)
            {
                //Check if the node and Id given are a widgetNode and widgetId of this sso site
                ndi = GetDescendentNodeWithTypeAndId("WidgetNodeInfo", sId);
                return ndi;
            }
            else if (nrt == NodeRepType.nrt_state)
            {
                //Check if the node and Id given are a stateNode and stateId of this sso site
                ndi = GetDescendentNodeWithTypeAndId("StateNodeInfo", sId);
                return ndi;
            }
            else if (nrt == NodeRepType.nrt_pinned_state)
            {
                //Check if the node and Id given are a pinned state node and id of this sso site
                ndi = GetDescendentNodeWithTypeAndId("PinnedStateNodeInfo", sId);
                return ndi;
            }
            else if (nrt == NodeRepType.nrt_trigger)
            {
                // A site can hold several trigger containers, so each one is searched in turn and
                // the first hit is returned.
                List<NormalNodeInfo> ltrigInfo = new List<NormalNodeInfo>();
                GetDescendentNodesOfType("TriggersNodeInfo", ref ltrigInfo);
                foreach (TriggersNodeInfo trigInfo in ltrigInfo)
                {
                    if (trigInfo != null)
                    {
                        ndi  = trigInfo.GetChildNodeOfId(sId);
                        if (ndi != null)
                        {
                            return ndi;
                        }
                    }
                }
            }
            else if (nrt == NodeRepType.nrt_action)
            {
                List<NormalNodeInfo> lActionInfo = new List<NormalNodeInfo>();
                GetDescendentNodesOfType("ActionsNodeInfo", ref lActionInfo);
                foreach (ActionsNodeInfo ActInfo in lActionInfo)
                {
                    if (ActInfo != null)
                    {
                        ndi = ActInfo.GetChildNodeOfId(sId);
                        if (ndi != null)
                        {
                            return ndi;
                        }
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Pasted content goes under the value element of storage_template_id_value_pair; when that
        /// element is absent, xnParent is null and failure is returned.
        /// </summary>
        protected override int GetParentNodeForPaste(string sSig, out XmlNode xnParent)
        {
            xnParent = AttachedXmlNode.SelectSingleNode("storage_template_id_value_pair/value");
            if (xnParent == null)
            {
                return (int)ReturnCode.FAILURE;
            }
            return (int)ReturnCode.SUCCESS;
        }

        /// <summary>
        /// Accepts a simple or state-engine sso_support signature only while no sso_support exists
        /// yet, and a site_info signature only while no site_info exists. Every other signature is
        /// refused, and xnAppendUnder is left untouched.
        /// </summary>
        public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
        {
            if (sSig == "sso_support/simple_sso_support" || sSig == "sso_support/state_engine_sso_support" )
            {
                if (AttachedXmlNode.SelectSingleNode(
                    "storage_template_id_value_pair/value/sso_support") != null)
                {
                    return false;
                }
                return true;
            }
            else if (sSig == "site_info")
            {
                if (AttachedXmlNode.SelectSingleNode(
                    "storage_template_id_value_pair/value/site_info") != null)
                {
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The first context-menu item is re-enabled and then disabled again whenever support
        /// already exists, so its state follows the XML each time the menu is shown.
        /// </summary>
        protected override void OnBeforeShowMenu()
        {
            bool bSupportExists = false;
            bSupportExists = DoesSupportExist();
             m_cmNode.MenuItems[0].Enabled = true;
            if (bSupportExists)
            {
                m_cmNode.MenuItems[0].Enabled = false;
            }
        }

        /// <summary>
        /// True only when the value element holds an sso_support with a state_engine_sso_support or
        /// simple_sso_support child. An empty sso_support counts as absent, and a missing attached
        /// node gives false after logging.
        /// </summary>
        public bool DoesSupportExist()
        {
            if (AttachedXmlNode == null)
            {
                Log.Write(Log.ll_low, "AttachedXmlNode is null");
                return false;
            }
            XmlNode xnAuth = AttachedXmlNode.SelectSingleNode(
                "./storage_template_id_value_pair/value/sso_support[./state_engine_sso_support or ./simple_sso_support]");

            if (xnAuth == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// A missing site_info is only logged, and an sso_support gets a StateEngineSupportNodeInfo
        /// only if it holds state_engine_sso_support. Failure is returned only when no XML node is
        /// attached.
        /// </summary>
        protected override int InitDescendents()
        {
            if (AttachedXmlNode == null)
            {
                Log.Write(Log.ll_low, "Current xml node is null");
                return (int)ReturnCode.FAILURE;
            }

            XmlNode xnSiteInfo = AttachedXmlNode.SelectSingleNode(
                "./storage_template_id_value_pair/value/site_info");

            if (xnSiteInfo == null)
            {
                Log.Write(Log.ll_medium, "No site-info node found");
            }
            else
            {
                SiteInfoNodeInfo ndSiteInfo = new SiteInfoNodeInfo();
                ndSiteInfo.Init(this, xnSiteInfo, m_oSubject, m_oObserver);
                ndSiteInfo.SetObserver(m_oObserver);
            }

            XmlNode xnAuth = AttachedXmlNode.SelectSingleNode(
                "./storage_template_id_value_pair/value/sso_support[./simple_sso_support]");
            // The whole sso_support element is bound, not its state_engine_sso_support child,
            // because StateEngineSupportNodeInfo looks up its content relative to sso_support.
            XmlNode xnStateEngineSso = AttachedXmlNode.SelectSingleNode(
                "./storage_template_id_value_pair/value/sso_support[./state_engine_sso_support]");

            //NOTE: Simple SSO-Support is not required anymore, since we hve multi-step sso now.
            if (xnStateEngineSso != null)
            {
                StateEngineSupportNodeInfo ndStateEngine = new StateEngineSupportNodeInfo();
                ndStateEngine.Init(this, xnStateEngineSso, m_oSubject, m_oObserver);
            }
            return (int)ReturnCode.SUCCESS;
        }

        /// <summary>
        /// Inserts sSuppXml into the site and binds ndSupp to it. The fragment is appended to the
        /// existing sso_support under value, or to a new empty sso_support created there first.
        /// ndSupp is then initialised on sso_support, not on the inserted child, and the observer
        /// is notified with the whole site node. If Init or the notify fails, the inserted XML
        /// stays in the document.
        /// </summary>
        private int SupportInit(NormalNodeInfo ndSupp, string sSuppXml)
        {
            if (ndSupp == null)
            {
                Log.Write(Log.ll_low, "Passed node info is null");
                return (int)ReturnCode.FAILURE;
            }

            int nRet;
            // Parsing happens before any lookup, so malformed sSuppXml throws XmlException out of
            // this method.
            XmlDocumentFragment xfSuppLocal = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
            xfSuppLocal.InnerXml = sSuppXml;
            XmlNode xnAuthValue = AttachedXmlNode.SelectSingleNode(
                "./storage_template_id_value_pair/value");
            if (xnAuthValue == null)
            {
                Log.Write(Log.ll_low, "Did not find storage_template_id_value_pair/value, it should have already "
                    + "been created");
                return (int)ReturnCode.FAILURE;
            }
            XmlNode xnFinalSso = xnAuthValue.SelectSingleNode(
                "./sso_support");
            // Not having "sso_support" is ok
            if (xnFinalSso == null)
            {
                XmlDocumentFragment xfEmptyData = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
                xfEmptyData.InnerXml = "<sso_support/>";
                xnFinalSso = xnAuthValue.AppendChild(xfEmptyData);
            }
            xnFinalSso.AppendChild(xfSuppLocal);
            nRet = ndSupp.Init(this, xnFinalSso, m_oSubject, m_oObserver);
            if (nRet != (int)ReturnCode.SUCCESS)
            {
                Log.Write(Log.ll_low, "Init failed for node info with nRet = " + nRet);
                return (int)ReturnCode.FAILURE;
            }
            nRet = m_oObserver.Notify(AttachedXmlNode,
                                        false,
                                        m_nCookie,
                                        null);
            if (nRet != (int)ReturnCode.SUCCESS)
            {
                Log.Write(Log.ll_low, "Notify to parent failed with nRet = " + nRet);
                return (int)ReturnCode.FAILURE;
            }
            return (int)ReturnCode.SUCCESS;

        }

        /// <summary>
        /// Adds a state-engine support holding one state with id state_begin, flagged
        /// is_begin_state=1, with an empty triggers list, then notifies the observer with the site
        /// node.
        /// </summary>
        private void ConMenuAddStateEngineHandler(object sender, EventArgs e)
        {
            //Create state_engine node info
            StateEngineSupportNodeInfo ndStateEngine = new StateEngineSupportNodeInfo();
            int nRet = SupportInit(ndStateEngine,
                "<state_engine_sso_support>" +
                "<states><state id=\"state_begin\" is_begin_state=\"1\">" +
                "<triggers></triggers></state></states>" +
                "</state_engine_sso_support>");

            if (nRet != (int)ReturnCode.SUCCESS)
            {
                Log.Write(Log.ll_low, "SupportInit failed with nRet=" + nRet);
                return;
            }
            m_oObserver.Notify(AttachedXmlNode,
                                        false,
                                        m_nCookie,
                                        null);

        }

        /// <summary>
        /// UpdateOwnData first applies xnInOut to this node; then the change is forwarded to the
        /// parent. With a merge the parent receives the site's whole attached XML, otherwise null.
        /// The incoming cookie and hints are not passed on: m_nCookie and null hints are sent
        /// instead.
        /// </summary>
        public override int Notify(XmlNode xnInOut, bool bNodeRequiresMerge,
            int nCookie, List<ModifiedDataHints> lstModifiedDataHint)
        {
            int nRet = (int)ReturnCode.SUCCESS;
            this.UpdateOwnData(xnInOut, bNodeRequiresMerge, ref lstModifiedDataHint);

            if (bNodeRequiresMerge == true)
            {
                nRet = m_oObserver.Notify(AttachedXmlNode,
                                   false,
                                   m_nCookie,
                                   null);
                if (nRet != (int)ReturnCode.SUCCESS)
                {
                    Log.Write(Log.ll_low, "Parent's notify returned error, nRet=" + nRet);
                    return (int)ReturnCode.FAILURE;
                }
            }
            else
            {
                nRet = m_oObserver.Notify(null,
                                   false,
                                   m_nCookie,
                                   null);
                if (nRet != (int)ReturnCode.SUCCESS)
                {
                    Log.Write(Log.ll_low, "Parent's notify returned error, nRet=" + nRet);
                    return (int)ReturnCode.FAILURE;
                }
            }
            return (int)ReturnCode.SUCCESS;
        }

        /// <summary>
        /// Each auth id from GetAuthIDs is trimmed and matched against authenticator elements under
        /// the all_data ancestor that have an id descendant with exactly that text. An id that
        /// breaks the XPath string literal, for example one containing a double quote, is logged
        /// and skipped. An id with no matching authenticator is also logged, and a repeated id adds
        /// the same authenticator twice.
        /// </summary>
        private void GetAuthDepData(ArrayList arlDepData)
        {
            ArrayList arlAuthIds = null;
            GetAuthIDs(AttachedXmlNode, out arlAuthIds);
            XmlNode xnDepAuth = null;

            foreach (string sAuthID in arlAuthIds)
            {
                xnDepAuth = null;
                try
                {
                    xnDepAuth = AttachedXmlNode.SelectSingleNode(
                        "./ancestor::all_data/authenticator[descendant::id[text()=\"" + sAuthID.Trim() +"\"]]");
                }
                catch (XPathException ex)
                {
                    Log.Write(Log.ll_low, "Bad xpath looking for authenticator with auth id: " 
                        + sAuthID + "\n" + ex.Message);
                    continue;
                }
                if (xnDepAuth != null)
                {
                    arlDepData.Add(xnDepAuth);
                }
                else
                {
                    Log.Write(Log.ll_low, "Could not find and upload application = " + sAuthID);
                }
            }
        }

        /// <summary>
        /// Being static, this works on any sso_site element passed in. It gathers the text of every
        /// direct_auth/auth_id found three element levels below simple_sso_support, either directly
        /// in auth_info or in refresh_login_info/auth_info, in that path order. Ids are neither
        /// trimmed nor de-duplicated, and a state-engine sso_support contributes none.
        /// </summary>
        public static void GetAuthIDs(XmlNode p_xnCurSsoSite, out ArrayList arlAuthIds)
        {
            string[] sPaths = {"./storage_template_id_value_pair/value/sso_support/simple_sso_support/child::*/child::*/child::*/auth_info/direct_auth/auth_id",
                               "./storage_template_id_value_pair/value/sso_support/simple_sso_support/child::*/child::*/child::*/refresh_login_info/auth_info/direct_auth/auth_id"};

            arlAuthIds = new ArrayList();
            XmlNodeList xnlAuthIds;
            string sAuthId;
            
            foreach (string sPath in sPaths)
            {
                xnlAuthIds = p_xnCurSsoSite.SelectNodes(sPath);
                if (xnlAuthIds != null && xnlAuthIds.Count > 0)
                {
                    foreach (XmlNode xnId in xnlAuthIds)
                    {
                        sAuthId = xnId.InnerText;
                        if (sAuthId != null)
                        {
                            arlAuthIds.Add(sAuthId);
                        }
                        else
                        {
                            Log.Write(Log.ll_low, "Could not find and upload application = " + sAuthId);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// xn may be any node containing a state-engine support. The sso_support parent of its
        /// first state_engine_sso_support is deep-cloned, so the caller's XML is not attached into
        /// this tree. The clone is handed as a merge, with cookie -1, to the first
        /// StateEngineSupportNodeInfo descendant, and the hints it fills are then sent to the
        /// subject with the site node.
        /// </summary>
        internal void NotifyStateEngineChanged(bool bSendUpdateBack, XmlNode xn)
        {
            if (xn == null)
            {
                Log.Write(Log.ll_low, "Passed xml-node is null");
                return;
            }
            XmlNode xnClone = xn.SelectSingleNode(".//state_engine_sso_support/parent::sso_support");
            if (xnClone == null)
            {
                Log.Write(Log.ll_low, "Didn't find any child node of type .//state_engine_sso_support/parent::sso_support");
                return;
            }
            xnClone = xnClone.Clone();

            NormalNodeInfo ndChild = GetFirstDescendentNodeOfType("StateEngineSupportNodeInfo");
            if (ndChild == null)
            {
                Log.Write(Log.ll_low, "Didn't get a child node of type StateEngineSSOSupportNodeInfo");
                return;
            }

            List<ModifiedDataHints> lstModDataHint = new List<ModifiedDataHints>();
            ndChild.Notify(xnClone, true, -1, lstModDataHint);
            m_oSubject.Update(AttachedXmlNode, lstModDataHint);
        }

        /// <summary>
        /// Does a plain string replacement over the site's whole serialised XML, markup included.
        /// It reparses the result, swaps it in for the attached node, and re-runs Init with the
        /// same parent, subject and observer so the node tree matches. For example, replacing "id"
        /// with "key" also turns an auth_id element into auth_key. If the result no longer parses,
        /// the document is left unchanged and failure is returned.
        /// </summary>
        internal int ReplaceText(string sSearch, string sReplace)
        {
            if (AttachedXmlNode == null)
            {
                Log.Write(Log.ll_low, "The attached-xml-node is null");
                return (int)ReturnCode.FAILURE;
            }

            string strMod = AttachedXmlNode.OuterXml;
            strMod = strMod.Replace(sSearch, sReplace);

            XmlDocumentFragment frag = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
            try
            {
                frag.InnerXml = strMod;
            }
            catch (XmlException ex)
            {
                Log.Write(Log.ll_low, "Caught xml exception = " + ex.ToString());
                return (int)ReturnCode.FAILURE;
            }

            XmlNode newChild = frag.FirstChild;
            frag.RemoveChild(newChild);
            AttachedXmlNode.ParentNode.ReplaceChild(newChild, AttachedXmlNode);

            Init(m_niParent, newChild, m_oSubject, m_oObserver);
            m_oObserver.Notify(AttachedXmlNode, false, m_nCookie, null);
            return (int)ReturnCode.SUCCESS;
        }
    }

}
