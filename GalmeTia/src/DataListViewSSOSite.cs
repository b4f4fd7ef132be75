/*
 * Lists the SSO site profiles kept under the shared XML base node, and keeps that list in step
 * with real-time log links, repository imports and the new-site wizard. A clicked log link carries
 * a state, trigger or action id. That id is mapped to its owning profile by an XPath walk up the
 * tree, the profile's row is selected, and then selection and play events are raised. Repository
 * bundles and wizard output are deep-imported into m_xnBase's document and appended, after which
 * m_oObserver is notified with hints naming the kinds of data changed. New profiles start from
 * default XML with one begin state, and a matching application entry is created as dependent data.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;

namespace GalmeTia
{
    class DataListViewSSOSite : DataListViewBase
    {
        public delegate void OnStateSelectedEvent(string sStateId);
        public delegate void OnTriggerSelectedEvent(string sTriggerId);
        public delegate void OnActionSelectedEvent(string sActionId);

        /// <summary>
        /// Raised with the clicked link's id only after the owning profile row has been selected,
        /// so handlers see the right profile.
        /// </summary>
        public event OnStateSelectedEvent StateSelectedEvent;
        public event OnTriggerSelectedEvent TriggerSelectedEvent;
        public event OnActionSelectedEvent ActionSelectedEvent;

        public delegate void StatePlayedHandler(string sStateId);
        public delegate void TriggerPlayedHandler(string sTriggerId);

        /// <summary>
        /// The play events fire only when the link's Action is ActionTypes.Play and a handler is
        /// attached.
        /// </summary>
        public event StatePlayedHandler StatePlayedEvent;
        public event TriggerPlayedHandler TriggerPlayedEvent;


        /// <summary>
        /// Subscribed by the constructor to the log viewer's link event. A site link selects its
        /// profile directly. State, trigger and action links first resolve their id to a profile.
        /// The link's own ProfileId is preferred unless it is empty, but a widget profile resolved
        /// from the id always takes precedence.
        /// </summary>
        public void OnRealtimeLogLinkClicked(LinkDataObject oLinkObject)
        {
            if (oLinkObject == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Got a null LinkDataObject");
                return;
            }

            // An empty ProfileId means the link names no profile, so the profile resolved from the
            // item id is used instead.
            string strOrigProfileId = oLinkObject.ProfileId;

            SiteLinkDataObject oSiteLinkObject = oLinkObject as SiteLinkDataObject;

            if (oSiteLinkObject != null)
            {
                // For a site link, Id is itself the profile id and is used only when ProfileId is
                // empty.
                SelectProfileWithId(strOrigProfileId.Length == 0? oSiteLinkObject.Id: strOrigProfileId);
                return;
            }
            
            StateLinkDataObject oStateLinkObject = oLinkObject as StateLinkDataObject;
            
            if (oStateLinkObject != null)
            {
                // An empty id leaves nothing to resolve: no selection changes and no event is
                // raised.
                if (oStateLinkObject.Id.Length == 0)
                {
                    return;
                }
                // Returns "" when no state carries this id attribute. isWidget("") is false, and
                // SelectProfileWithId ignores an empty id, so only a non-empty ProfileId can still
                // select a row.
                string profileId = GetProfileIdFromStateId(oStateLinkObject.Id);

                // Example: the link says "profile1" but the state lives in widget profile
                // "profile7", so "profile7" is selected because that row actually holds the state.
                if (isWidget(profileId))
                {
                    SelectProfileWithId(profileId);
                }
                else
                {
                    SelectProfileWithId(strOrigProfileId.Length == 0 ? profileId : strOrigProfileId);
                }
                StateSelectedEvent(oStateLinkObject.Id);

                if (oStateLinkObject.Action == ActionTypes.Play && StatePlayedEvent != null)
                {
                    StatePlayedEvent(oStateLinkObject.Id);
                }
                return;
            }
            
            TriggerLinkDataObject oTriggerLinkObject = oLinkObject as TriggerLinkDataObject;
            
            if (oTriggerLinkObject != null)
            {
                if (oTriggerLinkObject.Id.Length == 0)
                {
                    return;
                }
                // Same resolution as for states, but matched on a trigger_id child element rather
                // than an id attribute.
                string triggerProfileId = GetProfileIdFromTriggerId(oTriggerLinkObject.Id);

                if (isWidget(triggerProfileId))
                {
                    SelectProfileWithId(triggerProfileId);
                }
                else
                {
                    SelectProfileWithId(strOrigProfileId.Length == 0 ? triggerProfileId : strOrigProfileId);
                }
                TriggerSelectedEvent(oTriggerLinkObject.Id);

                if (oTriggerLinkObject.Action == ActionTypes.Play && TriggerPlayedEvent != null)
                {
                    TriggerPlayedEvent(oTriggerLinkObject.Id);
                }
            }

            ActionLinkDataObject oActionLinkObject = oLinkObject as ActionLinkDataObject;

            if (oActionLinkObject != null)
            {
                // Same empty-id guard as the state and trigger branches, written as a string
                // comparison.
                if (oActionLinkObject.Id.Equals("", StringComparison.InvariantCulture))
                {
                    return;
                }
                string actionProfileId = GetProfileIdFromActionId(oActionLinkObject.Id);

                if (isWidget(actionProfileId))
                {
                    SelectProfileWithId(actionProfileId);
                }
                else
                {
                    SelectProfileWithId(strOrigProfileId.Length == 0 ? actionProfileId : strOrigProfileId);
                }
                // Action links raise only a selection event; there is no play event for them.
                ActionSelectedEvent(oActionLinkObject.Id);
                return;
            }
            return;

        }

        /// <summary>
        /// A profile counts as a widget when at least one of its states has can_be_pinned equal to
        /// 1. An empty id returns false without running the query.
        /// </summary>
        private bool isWidget(string sProfileId)
        {
            if (sProfileId.Length == 0)
            {
                return false;
            }
            string sXPathProfileName = "sso_site/storage_template_id_value_pair[id='" + sProfileId + "']/value/sso_support/state_engine_sso_support/states/state[can_be_pinned=1]";
            // The query is relative to m_xnBase, so only sso_site children of the base node are
            // searched.
            XmlNode xnAppName = m_xnBase.SelectSingleNode(sXPathProfileName);
            if (xnAppName != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Finds any element under an action whose action_id child matches. It then climbs eleven
        /// parents (action, actions, the trigger's first child, trigger, triggers, state, states,
        /// state engine, sso_support, value, storage pair) and reads the pair's id. Only the first
        /// element child of each trigger is searched, and the first match in document order wins;
        /// "" means not found.
        /// </summary>
        private string GetProfileIdFromActionId(string sActionId)
        {
            string sXPathActionIdNode = "sso_site/storage_template_id_value_pair/value/sso_support/state_engine_sso_support/states/state/triggers/trigger/child::*[1]/actions/action/child::*[action_id='" +
                            sActionId + "']/parent::*[1]/parent::*[1]/parent::*[1]/parent::*[1]/parent::*[1]/parent::*[1]/parent::*[1]/parent::*[1]/parent::*[1]/parent::*[1]/parent::*[1]/id";
            XmlNode xnSSOSiteProfileIdNode = m_xnBase.SelectSingleNode(sXPathActionIdNode);
            if (xnSSOSiteProfileIdNode != null)
            {
                return xnSSOSiteProfileIdNode.InnerText;
            }

            return "";
        }

        /// <summary>
        /// Climbs eight parents, from the trigger's child element up to the storage pair, and reads
        /// its id. Returns "" when no element carries this trigger_id.
        /// </summary>
        private string GetProfileIdFromTriggerId(string sTriggerId)
        {
            string sXPathTriggerIdNode = "sso_site/storage_template_id_value_pair/value/sso_support/state_engine_sso_support/states/state/triggers/trigger/child::*[trigger_id='" +
                                            sTriggerId + "']/parent::*[1]/parent::*[1]/parent::*[1]/parent::*[1]/parent::*[1]/parent::*[1]/parent::*[1]/parent::*[1]/id";
            XmlNode xnSSOSiteProfileIdNode = m_xnBase.SelectSingleNode(sXPathTriggerIdNode);
            if (xnSSOSiteProfileIdNode != null)
            {
                return xnSSOSiteProfileIdNode.InnerText;
            }

            return "";
        }

        /// <summary>
        /// States are matched on their id attribute. Five parent steps (states, state engine,
        /// sso_support, value, storage pair) reach the pair whose id is returned.
        /// </summary>
        private string GetProfileIdFromStateId(string sStateId)
        {
            string sXPathStateIdNode = "sso_site/storage_template_id_value_pair/value/sso_support/state_engine_sso_support/states/state[@id='" +
                                        sStateId + "']/parent::*[1]/parent::*[1]/parent::*[1]/parent::*[1]/parent::*[1]/id";
            XmlNode xnSSOSiteProfileIdNode = m_xnBase.SelectSingleNode(sXPathStateIdNode);
            if (xnSSOSiteProfileIdNode != null)
            {
                return xnSSOSiteProfileIdNode.InnerText;
            }

            return "";
        }

        private void SelectProfileWithId(string sId)
        {
            // blank out status bar
            if (sId.Length == 0)
            {
                return;
            }

            FrmAccessStudio.GetInstance().ClearStatusMessage(FrmAccessStudio.StatusPanel.Middle);
            ListViewItem listViewItem = GetListItemFromProfileId(sId);
            if (listViewItem != null)
            {
                // If the row is already the only selected one, nothing changes, which avoids
                // raising another selection change.
                if (listViewItem.ListView.SelectedItems.Count == 1 && listViewItem.ListView.SelectedItems.Contains(listViewItem))
                {
                    return;
                }

                // Clears other rows first so that exactly one row ends up selected.
                listViewItem.ListView.SelectedItems.Clear();
                listViewItem.Selected = true;
                return;
            }
            // Reached only when no row has this id; the localized "profile not found" text is
            // formatted with the id.
            FrmAccessStudio.GetInstance().SetStatusMessage(FrmAccessStudio.StatusPanel.Middle, string.Format(ASResourceProvider.GetInstance().GetString("AS_RES_ProfileNotFound"), sId));

        }

        /// <summary>
        /// Linear scan over the tracked rows comparing each ListItemData.Id with invariant-culture
        /// comparison. It returns the first match in dictionary enumeration order, or null when
        /// none matches.
        /// </summary>
        private ListViewItem GetListItemFromProfileId(string sId)
        {
            foreach (ListViewItem item in m_dItems.Keys)
            {
                if (m_dItems[item].Id.Equals(sId, StringComparison.InvariantCulture))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Imports a repository bundle. Any exception, such as malformed XML, is logged and
        /// swallowed. Nodes appended before the failure stay in place, but the observer is then not
        /// notified.
        /// </summary>
        public void AddItemFromRepo(string sBundleXML)
        {
            try
            {
                XmlDocument xdData = new XmlDocument();
                xdData.LoadXml(sBundleXML);
                // Takes sso_site, application and authenticator children of the bundle's root
                // element, whatever that root is named.
                System.Xml.XmlNodeList xnlAllData = xdData.SelectNodes("/child::*/child::*[name(.)='sso_site' or name(.)='application' or name(.)='authenticator']");
                foreach (XmlNode xn in xnlAllData)
                {
                    if (xn.Name == "sso_site")
                    {
                        string sOldProfileId;
                        string sUniqueProfileId = GetUniqueProfileId(xn, m_xnBase, out sOldProfileId);
                        // When the incoming site has no id node, both ids are "", so nothing is
                        // renamed and the site is still appended.
                        if (sUniqueProfileId != sOldProfileId)
                        {
                            SetProfileId(xn, sUniqueProfileId);
                            OKMessageBox.Show(string.Format(ASResourceProvider.GetInstance().GetString("AS_RES_ProfileIdChangedMsg"), sUniqueProfileId, sOldProfileId), ASResourceProvider.GetInstance().GetString("AS_RES_ProfileIdChangedTitle"));
                        }
                    }
                    else if (xn.Name == "authenticator" || xn.Name == "application")
                    {
                        // Applications and authenticators whose id already exists are skipped,
                        // while sites are always appended, renamed if needed.
                        if (ExistsInData(xn, xn.Name, m_xnBase))
                        {
                            continue;
                        }
                    }

                    XmlNode tmp;
                    ImportAndAppendNode(xn, out tmp);
                }

                List<DataUtils.ModifiedDataHints> liModifiedDataHints = new List<DataUtils.ModifiedDataHints>();
                liModifiedDataHints.Add(DataUtils.ModifiedDataHints.mdh_sso_site);
                liModifiedDataHints.Add(DataUtils.ModifiedDataHints.mdh_application);
                liModifiedDataHints.Add(DataUtils.ModifiedDataHints.mdh_authenticator);
                // All three hints are sent even when nothing was appended.
                m_oObserver.Notify(m_xnBase, false, -1, liModifiedDataHints);

            }
            catch (Exception ex)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception = " + ex.ToString());
            }
            return;
        }

        /// <summary>
        /// Overwrites the site's storage id in the node being imported; it does nothing when the id
        /// node is missing.
        /// </summary>
        private void SetProfileId(XmlNode xn, string sUniqueProfileId)
        {
            XmlNode xnProfileId = xn.SelectSingleNode("storage_template_id_value_pair/id");
            if (xnProfileId == null || xnProfileId.InnerText == null)
            {
                return;
            }
            xnProfileId.InnerText = sUniqueProfileId;
        }

        /// <summary>
        /// Looks under the document's top-level all_data element for an entry of the same kind and
        /// id. A node without an id is reported as absent and is therefore imported.
        /// </summary>
        private bool ExistsInData(XmlNode xn, string sName, XmlNode xnBase)
        {
            XmlNode xnSsoSite = xn.SelectSingleNode("storage_template_id_value_pair/id");
            if (xnSsoSite == null || xnSsoSite.InnerText == null)
            {
                return false;
            }
            string sProfile = xnSsoSite.InnerText;

            XmlNode xnSso = xnBase.OwnerDocument.SelectSingleNode("all_data/" + sName + "/storage_template_id_value_pair[id='" + sProfile + "']");
            if(xnSso != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the incoming id unchanged when no site uses it; otherwise it tries numbered
        /// suffixes. sOldProfileId receives the original id, or "" when there is no id node.
        /// </summary>
        private string GetUniqueProfileId(XmlNode xn, XmlNode xnBase, out string sOldProfileId)
        {
            sOldProfileId = "";
            XmlNode xnSsoSite = xn.SelectSingleNode("storage_template_id_value_pair/id");
            if (xnSsoSite == null || xnSsoSite.InnerText == null)
            {
                return "";
            }
            string sProfile = xnSsoSite.InnerText;
            sOldProfileId = sProfile;

            XmlNode xnSso = xnBase.OwnerDocument.SelectSingleNode("all_data/sso_site/storage_template_id_value_pair[id='" + sProfile + "']");
            if (xnSso == null)
            {
                return sProfile;
            }

            // Trace for id "site": "site_0" becomes "site_1", then "site_2" and so on. At iDigits
            // 11, the two characters of "10" are cut, giving "site_11". So each pass replaces the
            // previous number, and the first unused one is returned.
            sProfile = sProfile + "_0";
            int iDigits = 1;
            while (true)
            {
                sProfile = sProfile.Substring(0, sProfile.Length - (iDigits - 1).ToString().Length);
                sProfile = sProfile + iDigits.ToString();
                xnSso = xnBase.OwnerDocument.SelectSingleNode("all_data/sso_site/storage_template_id_value_pair[id='" + sProfile + "']");
                if (xnSso == null)
                {
                    break;
                }
                iDigits++;
            }
            return sProfile;
        }

        /// <summary>
        /// The menu texts also identify the repository items in BeforeShowingContextMenu, which
        /// matches items by Text.
        /// </summary>
        string m_csUploadToRepo;
        string m_csAddComment;

        /// <summary>
        /// The log viewer subscription happens for every instance. The repository items are added
        /// only when the repository is enabled, after a "-" separator.
        /// </summary>
        public DataListViewSSOSite()
        {
            m_csUploadToRepo = ASResourceProvider.GetInstance().GetString("AS_RES_UploadToRepo");
            m_csAddComment = ASResourceProvider.GetInstance().GetString("AS_RES_AddCommentInRepo");
            RealTimeLogViewer.GetInstance().LogLinkClickedEvent += new RealTimeLogViewer.LogLinkClickedHandler(OnRealtimeLogLinkClicked);
            if (!ASConfig.IsRepoEnabled())
            {
                return;
            }
            MenuItem miSep = new MenuItem(m_csUploadToRepo);
            miSep.Click += new EventHandler(miUploadToRepo_Click);
            MenuItem miAddComment = new MenuItem(m_csAddComment);
            miAddComment.Click += new EventHandler(miAddComment_Click);
            m_cmList.MenuItems.Add(new MenuItem("-"));
            m_cmList.MenuItems.Add(miSep);
            m_cmList.MenuItems.Add(miAddComment);
        }

        /// <summary>
        /// Acts only on a single selected row with current XML, opening the comment dialog modally.
        /// </summary>
        private void miAddComment_Click(object sender, EventArgs e)
        {
            if (m_lbBaseData.SelectedItems.Count == 0 || m_lbBaseData.SelectedItems.Count > 1)
            {
                return;
            }
            ListViewItem li = m_lbBaseData.SelectedItems[0];
            ListItemData lid = m_dItems[li];
            if (lid != null && lid.CurrentXml != null)
            {
                UploadComment dlg = new UploadComment(lid.CurrentXml);
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Add-comment is enabled only when exactly one tracked row is selected and its XML has an
        /// _origin attribute equal to "repo". Upload is enabled whenever exactly one row is
        /// selected.
        /// </summary>
        protected override void BeforeShowingContextMenu()
        {
            if (m_cmList == null)
            {
                return;
            }
            foreach (MenuItem mi in m_cmList.MenuItems)
            {
                if (mi.Text == m_csAddComment)
                {
                    // Disabled first, so any failed check below leaves the item disabled.
                    mi.Enabled = false;
                    if (m_lbBaseData.SelectedItems.Count == 1)
                    {
                        if (m_dItems.ContainsKey(m_lbBaseData.SelectedItems[0]))
                        {
                            XmlNode xn = m_dItems[m_lbBaseData.SelectedItems[0]].CurrentXml;
                            if (xn != null)
                            {
                                XmlNode xnAttrib = xn.SelectSingleNode("@_origin");
                                if (xnAttrib != null && xnAttrib.Value == "repo")
                                {
                                    mi.Enabled = true;
                                }
                            }
                        }
                    }
                }
                if (mi.Text == m_csUploadToRepo)
                {
                    if (m_lbBaseData.SelectedItems.Count == 0 || m_lbBaseData.SelectedItems.Count > 1)
                    {
                        mi.Enabled = false;
                    }
                    else
                    {
                        mi.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Like the add-comment handler, this needs exactly one selected row with current XML
        /// before it opens the upload dialog modally.
        /// </summary>
        private void miUploadToRepo_Click(object sender, EventArgs e)
        {
            if (m_lbBaseData.SelectedItems.Count == 0 || m_lbBaseData.SelectedItems.Count > 1)
            {
                return;
            }
            ListViewItem li = m_lbBaseData.SelectedItems[0];
            ListItemData lid = m_dItems[li];
            if (lid != null && lid.CurrentXml != null)
            {
                UploadToRepoDlg dlg = new UploadToRepoDlg(lid.CurrentXml);
                dlg.ShowDialog();
            }
        }

        protected override string GetXPathForDataSelection()
        {
            // Names the element kind this view lists, the same kind appended under m_xnBase by the
            // import and wizard paths.
            return "sso_site";
        }

        /// <summary>
        /// Checks run in order: a null node gives -1. Simple SSO support gives 2, even if pinnable
        /// states also exist. A state engine with a pinnable state gives 4, and anything else gives
        /// 3.
        /// </summary>
        protected override int GetDisplayImageIndex(XmlNode xn)
        {
            if (xn == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed XmlNode is null");
                return -1;
            }

            if (xn.SelectSingleNode("storage_template_id_value_pair/value/sso_support/simple_sso_support") != null)
            {
                return 2;
            }
            // Unlike isWidget, this compares can_be_pinned with the string "1" rather than the
            // number 1.
            if (xn.SelectSingleNode("storage_template_id_value_pair/value/sso_support/state_engine_sso_support/states/state[can_be_pinned=\"1\"]") != null)
            {
                return 4;
            }
            return 3;
        }

        /// <summary>
        /// Fills both ref outputs. sId is a new "profile" serial id, and sXml is a site with that
        /// id, an empty application_id and one begin state with an empty trigger list.
        /// </summary>
        protected override void GetDefaultNodeXML(ref string sXml, ref string sId)
        {
            sId = GetDefaultNodeId();
            string sBaseXml = "<sso_site creation_timestamp=\"\" entity_id=\"scp-id-current-ims-017b02c7-7f23-4ca6-878c-16f8082208d8\" entity_type=\"scp_ims\" is_deleted=\"0\" update_timestamp=\"\" " +
                            DataUtils.GetOriginAttribPair(DataUtils.Origin.or_access_studio) + ">" +
                            "<storage_template_id_value_pair>" +
                            "<id>" + sId + "</id><value><site_info><application_id></application_id><sso_support_info><ses_info_items><ses_info_item><web_ses_info_item><fail_on_ambiguous_xpath>1</fail_on_ambiguous_xpath></web_ses_info_item></ses_info_item><ses_info_item><wnd_ses_info_item><strict_trigger_type_check>1</strict_trigger_type_check></wnd_ses_info_item></ses_info_item></ses_info_items></sso_support_info></site_info><sso_support>" +
                            "<state_engine_sso_support><states>";
            // The state gets its own id from DataUtils.GetUniqueId and a localized start-state
            // name.
            sBaseXml = sBaseXml + "<state id=\"" + DataUtils.GetUniqueId() + "\" is_begin_state=\"1\"><state_name>" + ASResourceProvider.GetInstance().GetString("AS_RES_StartState") + "</state_name><triggers/>";
            sBaseXml = sBaseXml + "</state></states>";
            sBaseXml = sBaseXml + "</state_engine_sso_support>";

            sBaseXml = sBaseXml + "</sso_support></value></storage_template_id_value_pair></sso_site>";
            sXml = sBaseXml;
        }

        public override BaseDataTypeNodeInfo GetNewChildNode()
        {
            return new SSOSiteNodeInfo();
        }

         /// <summary>
         /// Example: serial 3 gives "profile3".
         /// </summary>
         protected override string GetDefaultNodeId()
        {
            return "profile" + GetNextGenSerialNo();     
         }

        /// <summary>
        /// The wizard's sender must be a BaseTemplateForm; its four result nodes are handed on to
        /// AddNodeHelper.
        /// </summary>
        void OnWizardClosed(object oSender)
        {
            BaseTemplateForm frmWizard = (BaseTemplateForm) oSender;
            AddNodeHelper(frmWizard.XnNewSsoSite, frmWizard.XnNewApp, frmWizard.XnNewAuthSvc, frmWizard.xnNewLogoffPolicy);
        }

        public void LaunchWizardForNewSsoSite()
        {
            // OnWizardClosed is passed as the callback, so wizard results reach the list through
            // AddNodeHelper.
            FrmAccessStudio.ShowWizard(true, true, new FrmAccessStudio.OnClosingOfWizard(OnWizardClosed));
        }

        /// <summary>
        /// Appends the application, then the authenticator, then the site, then the logoff policy.
        /// Null nodes are skipped except the site. The logoff policy adds no hint. On an exception,
        /// nodes already appended stay and the observer is not notified.
        /// </summary>
        private void AddNodeHelper(XmlNode xnSsoSite, XmlNode xnApp, XmlNode xnAuthSvc, XmlNode xnLogoffPolicy)
        {
            try
            {
                if (m_xnBase == null)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Base xml is null");
                    return;
                }

                XmlNode xn;
                List<DataUtils.ModifiedDataHints> liModifiedDataHints = new List<DataUtils.ModifiedDataHints>();
                if (xnApp != null)
                {
                    ImportAndAppendNode(xnApp, out xn);
                    liModifiedDataHints.Add(DataUtils.ModifiedDataHints.mdh_application);
                }

                if (xnAuthSvc != null)
                {
                    ImportAndAppendNode(xnAuthSvc, out xn);
                    liModifiedDataHints.Add(DataUtils.ModifiedDataHints.mdh_authenticator);
                }

                ImportAndAppendNode(xnSsoSite, out xn);
                liModifiedDataHints.Add(DataUtils.ModifiedDataHints.mdh_sso_site);

                if (xnLogoffPolicy != null)
                {
                    ImportAndAppendNode(xnLogoffPolicy, out xn);
                }

                m_oObserver.Notify(m_xnBase, false, -1, liModifiedDataHints);
            }
            catch (Exception ex)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception while appending new item = " + ex.ToString());
                return;
            }
        }

        /// <summary>
        /// Dependent data is not collected for Delete. Newly added entries are included only for
        /// Upload, and the auth group lookup receives no such flag.
        /// </summary>
        protected override void GetDependentData(XmlNode xnCur, List<XmlNode> liDepDataXml, DataActionTypes eAction)
        {
            if (liDepDataXml == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed List is null");
                return;
            }

            if (eAction == DataActionTypes.Delete)
            {
                return;
            }

            bool bIncludeNewlyAdded = (eAction == DataActionTypes.Upload);

            DataUtils.GetWidgetDepData(xnCur, liDepDataXml, bIncludeNewlyAdded);
            DataUtils.GetAppDepData(xnCur, liDepDataXml, bIncludeNewlyAdded);
            DataUtils.GetAuthDepData(xnCur, liDepDataXml, bIncludeNewlyAdded);
            DataUtils.GetAuthGroupDepData(xnCur, liDepDataXml);
        }

        /// <summary>
        /// A non-null hint list without the sso_site hint only resets the selection and returns 1,
        /// skipping the base refresh. A null list always takes the base path.
        /// </summary>
        public override int Update(XmlNode xn, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
        {
            if (lstModifiedDataHint != null && !lstModifiedDataHint.Contains(DataUtils.ModifiedDataHints.mdh_sso_site))
            {
                ResetSelection();
                return 1;
            }

            return base.Update(xn, lstModifiedDataHint);
        }

        /// <summary>
        /// Deep-imports into m_xnBase's document and appends the copy as the last child of
        /// m_xnBase; the source node is not moved.
        /// </summary>
        private void ImportAndAppendNode(XmlNode xnAppendThis, out XmlNode xnOutAppendedNode)
        {
            xnOutAppendedNode = m_xnBase.OwnerDocument.ImportNode(xnAppendThis, true);
            if (xnOutAppendedNode == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Couldn't import node");
                return;
            }

            m_xnBase.AppendChild(xnOutAppendedNode);
        }

        /// <summary>
        /// Builds an application whose id and name are both sAppId, with an empty description.
        /// </summary>
        private string GetNewApplication(string sAppId)
        {
            string sBaseXml = "<application creation_timestamp=\"\" entity_id=\"scp-id-current-ims-017b02c7-7f23-4ca6-878c-16f8082208d8\" entity_type=\"scp_ims\" is_deleted=\"0\" update_timestamp=\"\" " +
                            DataUtils.GetOriginAttribPair(DataUtils.Origin.or_access_studio) + ">" +
                            "<storage_template_id_value_pair>" +
                            "<id>" + sAppId + "</id><value><name>" + sAppId + "</name><desc></desc></value></storage_template_id_value_pair></application>";
            return sBaseXml;
        }

        /// <summary>
        /// Parses the string into a fragment and appends its nodes under the document's all_data
        /// element.
        /// </summary>
        private void AddObjectToXmlDoc(XmlDocument xdAllData, string sApp)
        {
            XmlDocumentFragment oFragment = xdAllData.CreateDocumentFragment();
            oFragment.InnerXml = sApp;

            XmlNode xnAllData = xdAllData.SelectSingleNode("all_data");

            xnAllData.AppendChild(oFragment);
        }

        private string GetAppNodeId(string sSSOSiteId)
        {
            // Example: site "profile3" gives "app_for_profile3".
            return "app_for_" + sSSOSiteId;
        }

        protected override void CreateDependentData(XmlNode xnMainData, List<DataUtils.ModifiedDataHints> lstModifiedData)
        {
            // Create and add application data
            // add a dependency on this new application and return the id

            if (xnMainData == null)
            {
                // Each missing piece is logged and stops the method before anything is added to
                // the document.
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed xml node is null");
                return;
            }

            if (xnMainData.OwnerDocument == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Couldn't find the Owner document");
                return;
            }

            XmlNode xnSSOSiteId = xnMainData.SelectSingleNode("storage_template_id_value_pair/id");
            if (xnSSOSiteId == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Couldn't get the SSOSite id");
                return;
            }

            string sSSOSiteId = xnSSOSiteId.InnerText;

            string sAppId = GetAppNodeId(sSSOSiteId);

            string sApp = GetNewApplication(sAppId);
            // The application is added at the document level under all_data, not under m_xnBase.
            AddObjectToXmlDoc(xnMainData.OwnerDocument, sApp);

            // Sets the named application policy to the positive integer "1" for the new
            // application id.
            PolicyDataUtils.PolicyOverrider.SetPolicyObject(xnMainData.OwnerDocument, PolicyDataUtils.PolicyType.Application, 
                "pid_app_wallet_logoff_action", sAppId, 
                PolicyDataUtils.PolicyValueType.PositiveInteger, 
                "1");

            // The site's application_id, left empty in the default XML, now points at the new
            // application.
            SetApplicationId(xnMainData, sAppId);

            // The caller's hint list gains mdh_application so observers refresh application data
            // too.
            lstModifiedData.Add(DataUtils.ModifiedDataHints.mdh_application);
        }

        /// <summary>
        /// Writes the id into site_info/application_id; a null node or a missing element is logged
        /// and left unchanged.
        /// </summary>
        private void SetApplicationId(XmlNode xnMainData, string sId)
        {
            if (xnMainData == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed xml node is null");
                return;
            }

            XmlNode xnApp = xnMainData.SelectSingleNode("storage_template_id_value_pair/value/site_info/application_id");
            if (xnApp == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Didn't find the Application Id node");
                return;
            }
            xnApp.InnerText = sId;
        }

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DataListViewSSOSite
            // 
            this.Name = "DataListViewSSOSite";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
