/*
 * Checks that two authentication-info panes read their settings from an auth_info node and write
 * edits back into it. Each test builds a profile document around an auth_info fragment and opens a
 * pane on that node through PaneHost. It then changes a control and saves inside the using block.
 * The XML, which outlives the disposed pane, is read only after that.
 */
using System.Windows.Forms;
using System.Xml;
using GalmeTia;
using Xunit;

namespace GalmeTia.Tests
{
    /// <summary>
    /// The authentication service information panes, each loaded from its auth_info node and
    /// saved back.
    /// </summary>
    public class AuthInfoPaneTests
    {
        /// <summary>
        /// Wraps the fragment in a document that holds two authenticators and one authenticator
        /// group, so panes that list services or groups have entries to show. The tests then treat
        /// the returned node as the auth_info element itself.
        /// </summary>
        private static XmlNode LoadAuthInfo(string sAuthInfoXml)
        {
            return PaneHost.Load("<all_data>" +
                "<authenticator><storage_template_id_value_pair><id>auth_ad</id><value><name>AD</name></value></storage_template_id_value_pair></authenticator>" +
                "<authenticator><storage_template_id_value_pair><id>auth_ldap</id><value><name>LDAP</name></value></storage_template_id_value_pair></authenticator>" +
                "<authenticator_group><storage_template_id_value_pair><id>grp1</id><value><name>G1</name></value></storage_template_id_value_pair></authenticator_group>" +
                "<sso_site><change_policy_action><auth_info>" + sAuthInfoXml + "</auth_info></change_policy_action></sso_site></all_data>",
                "//auth_info");
        }

        [Fact]
        public void ListBoxIndirectPaneSavesTheEditedRegexAndKeepsItsGroups()
        {
            XmlNode xn = LoadAuthInfo("<wnd_xpath_list_box_indirect_auth_info><signature>/child::wnd[@class=\"ListBox\"]</signature>" +
                "<regex>dom(.*)</regex><auth_groups><auth_group id=\"grp1\"/></auth_groups></wnd_xpath_list_box_indirect_auth_info>");
            UC_wnd_xpath_list_box_indirect_auth_info pane = new UC_wnd_xpath_list_box_indirect_auth_info();
            using (PaneHost.Open(pane, xn))
            {
                TextBox txtRegex = PaneHost.Find<TextBox>(pane, "txtRegex");
                Assert.Equal("dom(.*)", txtRegex.Text);
                // The selector reports grp1, the group named in auth_groups, which the document
                // also declares as an authenticator_group.
                Assert.Equal(new object[] { "grp1" }, PaneHost.Find<AuthGroupsSelector>(pane, "authGroupsSelector1").SelectedAuthGroups.ToArray());

                // The text is (\w+) followed by two backslash characters, which must come back
                // from the XML unchanged.
                txtRegex.Text = "(\\w+)\\\\";
                PaneHost.Save(pane);
            }

            XmlNode xnInfo = xn.SelectSingleNode("wnd_xpath_list_box_indirect_auth_info");
            Assert.Equal("(\\w+)\\\\", xnInfo.SelectSingleNode("regex").InnerText);
            Assert.Equal("grp1", xnInfo.SelectSingleNode("auth_groups/auth_group/@id").Value);
            // The signature was never edited, yet it must survive the save.
            Assert.Equal("/child::wnd[@class=\"ListBox\"]", xnInfo.SelectSingleNode("signature").InnerText);
        }

        [Fact]
        public void DirectPaneNamesAnAuthenticationServiceOfTheProfile()
        {
            XmlNode xn = LoadAuthInfo("<direct_auth_info><auth_id>auth_ad</auth_id></direct_auth_info>");
            UC_direct_auth_info pane = new UC_direct_auth_info();
            using (PaneHost.Open(pane, xn))
            {
                AsDataComboBox cbAuth = PaneHost.Find<AsDataComboBox>(pane, "asDataComboBox1");
                // There are two entries: the two authenticators, not the authenticator group.
                Assert.Equal(2, cbAuth.ItemCount);
                Assert.Equal("auth_ad", cbAuth.SelectedItem);
                cbAuth.SelectedItem = "auth_ldap";
                PaneHost.Save(pane);
            }

            Assert.Equal("auth_ldap", xn.SelectSingleNode("direct_auth_info/auth_id").InnerText);
        }
    }
}
