/*
 * Wraps one XML node from a shared data document as an item in a Windows Forms list view, with the
 * item's text set to the node's id and its icon chosen by the node's kind. Updates arrive through
 * Notify. It first rewrites widget references to the old id across the whole document, then
 * replaces or merges the node, refreshes text and icon, tells its own observer, and finally hands
 * off to the base class. SetObserver must run before Notify, since Notify uses the stored observer
 * and cookie.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using static GalmeTia.DataUtils;
using LogUtils;
using AIM.DialogManagement;

namespace GalmeTia
{
    public class ListItemData : ObserverImpl, IRefreshSupport, ISubject
    {
        /// <summary>
        /// Picks the icon from the element name. For sso_site, a simple_sso_support child wins over
        /// a pinnable state-engine state, and anything else gets the SAML icon. Other element names
        /// leave the index at -1. AttachedListViewItem must be set before this runs.
        /// </summary>
        private void RefreshImageIcon(XmlNode xn)
        {
            int imageIndex = -1;
            if (xn == null)
            {
                Log.Write(Log.ll_low, "Passed XmlNode is null");
                return;
            }
            if (xn.Name == "authenticator")
            {
                imageIndex = (int)(AuthenticationForm.AFormDisplayIndex.Authenticator);
            }
            else if (xn.Name == "application")
            {
                imageIndex = (int)(AuthenticationForm.AFormDisplayIndex.Application);
            }
            else if (xn.Name == "sso_site")
            {
                if (xn.SelectSingleNode("storage_template_id_value_pair/value/sso_support/simple_sso_support") != null)
                {
                    imageIndex = (int) (AuthenticationForm.AFormDisplayIndex.SSOSiteSimple);
                }
                else if (xn.SelectSingleNode("storage_template_id_value_pair/value/sso_support/state_engine_sso_support/states/state[can_be_pinned=\"1\"]") != null)
                {
                    imageIndex = (int)(AuthenticationForm.AFormDisplayIndex.SSOSitePwApp);
                }
                else
                {
                    imageIndex = (int)(AuthenticationForm.AFormDisplayIndex.SSOSiteSaml);
                }
            }
            AttachedListViewItem.ImageIndex = imageIndex;
        }

        /// <summary>
        /// Without merge, the incoming node is adopted as is. With merge, a deep import into the
        /// current node's document replaces the current node, but is appended at the end of the
        /// parent's children. Text and icon are refreshed even when xn is null.
        /// </summary>
        protected override void UpdateOwnData(XmlNode xn, bool bNodeRequiresMerge, ref List<ModifiedDataHints> lstModifiedDataHint)
        {
            if (xn != null)
            {
                // The parent is captured here because RemoveChild below detaches the current node.
                XmlNode xnParent = m_xnCur.ParentNode;
                if ((xn != null) && (bNodeRequiresMerge == false))
                {
                    m_xnCur = xn;
                }
                else if ((xn != null) && (bNodeRequiresMerge != false) && (m_xnCur != xn))
                {
                    XmlNode xnImported = m_xnCur.OwnerDocument.ImportNode(xn, true);
                    xnParent.RemoveChild(m_xnCur);
                    m_xnCur = xnParent.AppendChild(xnImported);
                }
                else if ((bNodeRequiresMerge) && (m_xnCur == xn))
                {
                    Log.Write(Log.ll_debug, "Trying to replace a node with it self");
                }
            }

            RefreshDisplayText();
            RefreshImageIcon(xn);
            XmlNodeForUpdates = m_xnCur;
        }

        /// <summary>
        /// Order matters: references are rewritten while m_sId still holds the old id, and
        /// UpdateOwnData then reads the new one. The own observer gets the resulting node with
        /// merge off and no hints.
        /// </summary>
        public override int Notify(XmlNode xn, bool bNodeRequiresMerge, int nCookie, List<ModifiedDataHints> lstModifiedDataHint)
        {
            UpdateReferences(xn);
            UpdateOwnData(xn, bNodeRequiresMerge, ref lstModifiedDataHint);
            m_oObserver.Notify(m_xnCur, false, m_nCookie, null);
            return NotifyImpl(xn, bNodeRequiresMerge, nCookie, lstModifiedDataHint);
        }

        private void UpdateReferences(XmlNode xn)
        {
            if(xn != null)
            {
                // Example: if this item was "A" and the incoming node's id is "B", every sso_site
                // widget whose sso_site_id is "A" gets "B" in xn's document.
                string sApplicationId = GetId(xn);
                if (m_sId != sApplicationId)
                {
                    // HACK: Bad indeed, but the equivant of ' ahead' axis of XQuery is needed for updating references
                    XmlNodeList xnlSimpleSSORef = xn.OwnerDocument.SelectNodes("all_data/sso_site/descendant::widgets/widget[@sso_site_id=" + ToXPathLiteral(m_sId) + "]/@sso_site_id");
                    if (xnlSimpleSSORef != null)
                    {
                        foreach (XmlNode xn1 in xnlSimpleSSORef)
                        {
                            xn1.Value = sApplicationId;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds an XPath 1.0 string literal, which has no escapes. It uses single quotes unless
        /// the value has one, then double quotes, and otherwise concat. Example: it's "x" becomes
        /// concat('it', "'", 's "x"'). Null gives ''.
        /// </summary>
        private static string ToXPathLiteral(string sValue)
        {
            if (sValue == null)
            {
                sValue = "";
            }
            if (sValue.IndexOf('\'') < 0)
            {
                return "'" + sValue + "'";
            }
            if (sValue.IndexOf('"') < 0)
            {
                return "\"" + sValue + "\"";
            }
            return "concat('" + sValue.Replace("'", "', \"'\", '") + "')";
        }

        /// <summary>
        /// Passes the current node, with no hints, to the base class's SendUpdatesToAllSubjects.
        /// </summary>
        public void RefreshNow()
        {
            SendUpdatesToAllSubjects(m_xnCur, null);
        }

        public virtual void SetObserver(IObserver oObs)
        {
            m_oObserver = oObs;
            // Attach returns the cookie by ref into m_nCookie, which Notify passes back. It stays
            // -1 until this runs.
            m_oObserver.Attach(this, ref m_nCookie);
        }
 
        /// <summary>
        /// A missing id node or any exception, including a null node, gives the placeholder
        /// "[id_not_defined]", so a string is always returned.
        /// </summary>
        protected virtual string GetId(XmlNode xnCur)
        {
            try
            {
                XmlNode xnId = xnCur.SelectSingleNode("storage_template_id_value_pair/id");
                if (xnId == null)
                {
                    Log.Write(Log.ll_low, "Did not find the id attribute in the xml");
                    return "[id_not_defined]";
                }
                return xnId.InnerText;
            }
            catch (Exception ex)
            {
                Log.Write(Log.ll_low, "Caught exception while parsing xml, exception = " + ex.ToString());
                return "[id_not_defined]";
            }
        }

        public string Id
        {
            get
            {
                return m_sId;
            }
        }

        /// <summary>
        /// Always returns 1. m_sId is updated even when no list item is attached.
        /// </summary>
        private int RefreshDisplayText()
        {
            m_sId = GetId(m_xnCur);
            if (AttachedListViewItem != null)
            {
                AttachedListViewItem.Text = m_sId;
            }

            return 1;
        }

        public string DisplayText
        {
            get
            {
                return m_sId;
            }
        }

        public XmlNode CurrentXml
        {
            get
            {
                return m_xnCur;
            }
        }

        protected IObserver m_oObserver;
        protected int m_nCookie = -1;
        private string m_sId = "";
        private ListViewItem m_lviAttached;
        private XmlNode m_xnCur; 
 
        // ISubject Methods

        public virtual int SyncWithObserver()
        {
            // Returns 1 whatever SyncSubjects does.
            SyncSubjects();
            return 1;
        }
        // IObserver Methods

        public virtual int Update(XmlNode xnIn, List<ModifiedDataHints> lstModifiedData)
        {
            // The node is replaced before the null check, so a null input clears it and returns 0.
            // This path refreshes text but not the icon.
            m_xnCur = xnIn;
            if (xnIn == null)
            {
                Log.Write(Log.ll_low, "Passed SSOSite xml node is null");
                return 0;
            }
            RefreshDisplayText();
            return 1;
        }

        public ListViewItem AttachedListViewItem
        {
            get
            {
                return m_lviAttached;
            }
            set
            {
                // Setting the item does not refresh its text or icon. They follow on the next
                // Notify or Update.
                m_lviAttached = value;
            }
        }
    }
}
