/*
 * Loads a list box SSO item into its pane, edits the signature and the yes/no choice, saves, and
 * checks the sso_item node. LoadItem nests the item under an acc_data_inject_action that also
 * holds an acc_data_bag with id b. It returns the sso_item node, which the pane reads and writes.
 */
using System.Windows.Forms;
using System.Xml;
using GalmeTia;
using Xunit;

namespace GalmeTia.Tests
{
    /// <summary>
    /// The SSO item panes, each loaded from its sso_item node and saved back.
    /// </summary>
    public class SsoItemPaneTests
    {
        private static XmlNode LoadItem(string sItemXml)
        {
            return PaneHost.Load("<all_data><sso_site><acc_data_inject_action><acc_data_bag id=\"b\"/><sso_items><sso_item>" +
                sItemXml + "</sso_item></sso_items></acc_data_inject_action></sso_site></all_data>", "//sso_item");
        }

        [Fact]
        public void ListBoxItemPaneSavesTheEditedSignatureAndRegex()
        {
            XmlNode xn = LoadItem("<wnd_xpath_list_box_sso_item><acc_data_item_id>aditi_ciuser</acc_data_item_id>" +
                "<signature>/child::wnd[@class=\"ListBox\"]</signature><regex>(.*)</regex></wnd_xpath_list_box_sso_item>");
            UC_wnd_xpath_list_box_sso_item pane = new UC_wnd_xpath_list_box_sso_item();
            using (PaneHost.Open(pane, xn))
            {
                SingleSignatureControl ssc = PaneHost.Find<SingleSignatureControl>(pane, "singleSignatureControl1");
                Assert.Equal("/child::wnd[@class=\"ListBox\"]", ssc.Signature);
                // The combo box shows the item id read from acc_data_item_id.
                Assert.Equal("aditi_ciuser", PaneHost.Find<AsADITComboBox>(pane, "asADITComboBox1").SelectedItem);

                ssc.Signature = "/child::wnd[@id=\"1001\"]";
                // Choosing "1" here comes out as an append attribute on the item element, not as a
                // child element.
                PaneHost.Find<YesNoComboBox>(pane, "yesNoComboBox1").SelectedItem = "1";
                PaneHost.Save(pane);
            }

            XmlNode xnItem = xn.SelectSingleNode("wnd_xpath_list_box_sso_item");
            Assert.Equal("/child::wnd[@id=\"1001\"]", xnItem.SelectSingleNode("signature").InnerText);
            // The regex and the item id were not edited, so the save must keep them as loaded.
            Assert.Equal("(.*)", xnItem.SelectSingleNode("regex").InnerText);
            Assert.Equal("1", xnItem.Attributes["append"].Value);
            Assert.Equal("aditi_ciuser", xnItem.SelectSingleNode("acc_data_item_id").InnerText);
        }
    }
}
