/*
 * Checks how list items joined to one observer pass a saved change among themselves. A change
 * notified by one item replaces the XML, id and list row text of the others, while the item that
 * sent it keeps its own XML.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using GalmeTia;
using Xunit;

namespace GalmeTia.Tests
{
    public class CoreSubjectTests
    {
        /// <summary>
        /// Builds a document with one sso_site carrying the given id and returns that sso_site
        /// element.
        /// </summary>
        private static XmlNode LoadSite(string sId)
        {
            XmlDocument xd = new XmlDocument();
            xd.LoadXml("<all_data><sso_site><storage_template_id_value_pair><id>" + sId +
                       "</id></storage_template_id_value_pair></sso_site></all_data>");
            return xd.DocumentElement.FirstChild;
        }

        [Fact]
        public void ChangeNotifiedByOneListItemReachesTheOtherThroughTheAllDataSubject()
        {
            AsAllDataSubject oAllData = AsAllDataSubject.GetInstance();
            ListItemData liEdited = new ListItemData();
            ListItemData liOther = new ListItemData();
            // As the list view joins them: each item shows one row.
            liEdited.AttachedListViewItem = new ListViewItem();
            liOther.AttachedListViewItem = new ListViewItem();
            liEdited.SetObserver(oAllData);
            liOther.SetObserver(oAllData);
            liEdited.Update(LoadSite("site_old"), new List<DataUtils.ModifiedDataHints>());

            // An editor of the first list item saves a renamed site.
            XmlNode xnChanged = LoadSite("site_new");
            // Passes ObserverImpl.cnInvalidCookie rather than a cookie of liEdited, along with an
            // empty hints list.
            liEdited.Notify(xnChanged, false, ObserverImpl.cnInvalidCookie, new List<DataUtils.ModifiedDataHints>());

            Assert.Same(xnChanged, liOther.CurrentXml);
            Assert.Equal("site_new", liOther.Id);
            Assert.Equal("site_new", liOther.AttachedListViewItem.Text);
            // The subject now holds the changed node's document as its current document.
            Assert.Same(xnChanged.OwnerDocument, oAllData.CurrentXmlDoc);
        }

        [Fact]
        public void NotifyingSubjectIsNotSentItsOwnChangeBack()
        {
            ObserverImpl oObserver = new ObserverImpl();
            ListItemData liSender = new ListItemData();
            ListItemData liOther = new ListItemData();
            liSender.SetObserver(oObserver);
            liOther.SetObserver(oObserver);
            XmlNode xnOld = LoadSite("a");
            // Update accepts null hints; only the sender is given the starting XML.
            liSender.Update(xnOld, null);

            XmlNode xnChanged = LoadSite("b");
            oObserver.XmlNodeForUpdates = xnChanged;
            // The sender's cookie is the first one handed out.
            oObserver.Notify(xnChanged, false, 0, null);

            // Cookie 0 marks liSender, so it is skipped and keeps xnOld, while liOther receives
            // the change.
            Assert.Same(xnOld, liSender.CurrentXml);
            Assert.Same(xnChanged, liOther.CurrentXml);
        }
    }
}
