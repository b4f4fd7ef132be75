/*
 * Checks the DataUtils steps applied to profile data. It covers stamping every top-level entry
 * with its origin and splitting a data transfer action into one action per item. It also covers
 * gathering a site's widget dependencies through a private method called by reflection.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using GalmeTia;
using Xunit;

namespace GalmeTia.Tests
{
    public class CoreDataUtilsTests
    {
        // A profile file as Open loads it: one site whose trigger has a data transfer action
        // with two items, and the application it belongs to.
        private const string csProfile =
            "<all_data>" +
            "<sso_site><storage_template_id_value_pair><id>site_1</id><value><sso_support><state_engine_sso_support><states>" +
            "<state id=\"s1\"><state_name>start</state_name><triggers><trigger><gen_null_trigger><next_state_id>s1</next_state_id>" +
            "<actions><action><data_transfer_action><data_transfer_items>" +
            "<data_transfer_item><from>one</from></data_transfer_item>" +
            "<data_transfer_item><from>two</from></data_transfer_item>" +
            "</data_transfer_items></data_transfer_action></action></actions>" +
            "</gen_null_trigger></trigger></triggers></state>" +
            "</states></state_engine_sso_support></sso_support></value></storage_template_id_value_pair></sso_site>" +
            "<application _origin=\"ims\"><storage_template_id_value_pair><id>app_1</id></storage_template_id_value_pair></application>" +
            "</all_data>";

        [Fact]
        public void OpenedDataIsStampedWithItsOriginAndDataTransferItemsAreSplit()
        {
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(csProfile);
            XmlNode xnAllData = xd.DocumentElement;

            // The call returns 1 here. Every top-level entry ends up marked "file", including the
            // application that already had _origin="ims".
            Assert.Equal(1, DataUtils.StampDataWithOrigin(xnAllData, DataUtils.Origin.or_file));
            DataUtils.SplitDataTransferItems(xnAllData);

            foreach (XmlNode xnTop in xnAllData.ChildNodes)
            {
                Assert.Equal("file", xnTop.Attributes["_origin"].Value);
            }
            XmlNodeList xnlActions = xnAllData.SelectNodes("//actions/action");
            // The one action with two items becomes two actions, in the order of the items.
            Assert.Equal(2, xnlActions.Count);
            Assert.Equal("one", xnlActions[0].SelectSingleNode("data_transfer_action/data_transfer_items/data_transfer_item/from").InnerText);
            Assert.Equal("two", xnlActions[1].SelectSingleNode("data_transfer_action/data_transfer_items/data_transfer_item/from").InnerText);
            // Each resulting action keeps exactly one item.
            Assert.Equal(1, xnlActions[0].SelectNodes("data_transfer_action/data_transfer_items/data_transfer_item").Count);
        }

        [Fact]
        public void AWidgetOfASiteThatIsGoneIsLeftOutOfTheDataSavedWithItsSite()
        {
            XmlDocument xd = new XmlDocument();
            // Site s1 has one widget pointing to a site id missing from the data and one pointing
            // to s2, which is the second sso_site.
            xd.LoadXml("<all_data><sso_site><storage_template_id_value_pair><id>s1</id><value><sso_support><state_engine_sso_support><widgets>" +
                "<widget sso_site_id=\"gone\"/><widget sso_site_id=\"s2\"/></widgets></state_engine_sso_support></sso_support></value></storage_template_id_value_pair></sso_site>" +
                "<sso_site><storage_template_id_value_pair><id>s2</id></storage_template_id_value_pair></sso_site></all_data>");
            // Collects the nodes the site depends on. GetWidgetDepData is private, so it is found
            // by reflection with its exact parameter types; if that signature changes, GetMethod
            // returns null and the call throws.
            List<XmlNode> liDepDataXml = new List<XmlNode>();

            // As the profile list's Save and Upload gather what a site depends on.
            typeof(DataUtils).GetMethod("GetWidgetDepData", BindingFlags.Static | BindingFlags.NonPublic, null,
                new[] { typeof(XmlNode), typeof(List<XmlNode>), typeof(bool) }, null)
                .Invoke(null, new object[] { xd.DocumentElement.FirstChild, liDepDataXml, false });

            // Only the existing s2 site is gathered; the widget whose site is gone contributes
            // nothing.
            Assert.Equal(new[] { xd.DocumentElement.LastChild }, liDepDataXml);
        }
    }
}
