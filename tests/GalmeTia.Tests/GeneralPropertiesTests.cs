/*
 * Checks the general properties form of an advanced access profile against a sso_site: the values
 * it shows on load, and where each edited value lands in the XML on save. The first test fills the
 * profile with a version, an action naming an authenticator, a widget and two signatures. It then
 * edits several child controls found by name through WizardWalk and checks each saved path. The
 * second test checks that Java support without the in-process heuristic round-trips without
 * gaining that element.
 */
using System.Windows.Forms;
using System.Xml;
using GalmeTia;
using Xunit;

namespace GalmeTia.Tests
{
    /// <summary>
    /// The general properties of an advanced access profile, loaded from its sso_site and saved
    /// back.
    /// </summary>
    public class GeneralPropertiesTests
    {
        [Fact]
        public void GeneralPropertiesShowTheProfileAndSaveTheEditedValues()
        {
            // The authenticator auth_a is declared with display name Mail, so the form can show
            // both. The widget points to p2, which has no sso_site here.
            XmlNode xn = PaneHost.Load("<all_data><sso_site><storage_template_id_value_pair><id>p1</id><value>" +
                "<site_info><application_id>app1</application_id></site_info><sso_support><state_engine_sso_support><states>" +
                "<state id=\"s1\"><triggers><trigger><gen_null_trigger><next_state_id>s1</next_state_id><actions><action>" +
                "<acc_data_inject_action><auth_info><direct_auth_info><auth_id>auth_a</auth_id></direct_auth_info></auth_info>" +
                "</acc_data_inject_action></action></actions></gen_null_trigger></trigger></triggers></state></states>" +
                "<widgets><widget id=\"w1\" sso_site_id=\"p2\"/></widgets></state_engine_sso_support></sso_support>" +
                "<site_signatures><site_signature>/child::exe[@exe_name=\"a.exe\"]</site_signature>" +
                "<site_signature>/child::exe[@exe_name=\"b.exe\"]</site_signature></site_signatures></value>" +
                "<version>1</version></storage_template_id_value_pair></sso_site>" +
                "<authenticator><storage_template_id_value_pair><id>auth_a</id><value><disp_name>Mail</disp_name></value>" +
                "</storage_template_id_value_pair></authenticator></all_data>", "//sso_site");
            StateSupportMainForm pane = new StateSupportMainForm();
            using (PaneHost.Open(pane, xn))
            {
                Assert.Equal("1", WizardWalk.Get<TextBox>(pane, "textBoxVersion").Text);
                // The authenticator used by the action is shown as its id followed by its display
                // name in parentheses.
                Assert.Equal("auth_a (Mail)", WizardWalk.Get<TextBox>(pane, "textBox1").Text);
                // Only the start is checked: p2 has no entry in the data, so the part inside the
                // parentheses is not asserted.
                Assert.StartsWith("p2 (", WizardWalk.Get<TextBox>(pane, "m_txtWidgets").Text);

                SignatureListBox sigs = WizardWalk.Get<SignatureListBox>(pane, "signatureListBox1");
                ListBox lbSigs = WizardWalk.Get<ListBox>(sigs, "listBox1");
                Assert.Equal(2, lbSigs.Items.Count);
                lbSigs.SelectedIndex = 0;
                // Removes the selected first signature, leaving only b.exe.
                WizardWalk.Get<Button>(sigs, "m_btnRemove").PerformClick();
                WizardWalk.Get<TextBox>(pane, "textBoxVersion").Text = "2";
                SESInfoOptions ses = WizardWalk.Get<SESInfoOptions>(pane, "sesInfoOptions1");
                WizardWalk.Get<CheckBox>(ses, "m_chkEnableTerm").Checked = true;
                // Terminal support is enabled and its width set; the save below checks the width
                // under trm_ses_info_item as font_width.
                WizardWalk.Get<NumericUpDown>(ses, "nudWidth").Value = 8;
                WizardWalk.Get<RichTextBox>(WizardWalk.Get<Comment>(pane, "comment1"), "textBox1").Text = "Note";
                PaneHost.Save(pane);
            }

            XmlNode xnValue = xn.SelectSingleNode("storage_template_id_value_pair/value");
            XmlNodeList xnlSigs = xnValue.SelectNodes("site_signatures/site_signature");
            Assert.Equal(1, xnlSigs.Count);
            Assert.Equal("/child::exe[@exe_name=\"b.exe\"]", xnlSigs[0].InnerText);
            // The version sits beside value in storage_template_id_value_pair, not inside it.
            Assert.Equal("2", xn.SelectSingleNode("storage_template_id_value_pair/version").InnerText);
            Assert.Equal("8", xnValue.SelectSingleNode("site_info/sso_support_info/ses_info_items/ses_info_item/trm_ses_info_item/font_width").InnerText);
            // The comment pane's text is saved as site_info/comment.
            Assert.Equal("Note", xnValue.SelectSingleNode("site_info/comment").InnerText);
        }

        [Fact]
        public void JavaSupportWithoutTheInProcessHeuristicIsSavedWithoutIt()
        {
            XmlNode xn = PaneHost.Load("<all_data><sso_site><storage_template_id_value_pair><id>p1</id><value><site_info>" +
                "<sso_support_info><ses_info_items><ses_info_item><java_ses_info_item/></ses_info_item></ses_info_items></sso_support_info>" +
                "</site_info><sso_support><state_engine_sso_support><states/></state_engine_sso_support></sso_support></value>" +
                "</storage_template_id_value_pair></sso_site></all_data>", "//sso_site");
            StateSupportMainForm pane = new StateSupportMainForm();
            using (PaneHost.Open(pane, xn))
            {
                SESInfoOptions ses = WizardWalk.Get<SESInfoOptions>(pane, "sesInfoOptions1");
                // A java_ses_info_item element alone is enough to check the Java box, and its
                // missing heuristic child leaves the in-process box clear.
                Assert.True(WizardWalk.Get<CheckBox>(ses, "m_chkEnableJava").Checked);
                Assert.False(WizardWalk.Get<CheckBox>(ses, "m_chkEnableAppletInProcSupport").Checked);
                PaneHost.Save(pane);
            }
            Assert.NotNull(xn.SelectSingleNode(".//ses_info_item/java_ses_info_item"));
            // The Java item is kept, but the save adds no apply_jvm_processfinder_heuristic
            // element.
            Assert.Null(xn.SelectSingleNode(".//java_ses_info_item/apply_jvm_processfinder_heuristic"));
        }
    }
}
