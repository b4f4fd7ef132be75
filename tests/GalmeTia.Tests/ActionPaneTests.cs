/*
 * Checks that each action property pane round-trips its action XML. A minimal all_data document
 * wraps the action in a state's trigger and becomes the current document. The pane is opened on a
 * real form and loaded from the action node. The test then changes controls found by name, saves,
 * and reads the same node to see what changed, what was kept and what was dropped as a default.
 * PaneHost holds the shared steps, which must run in order: Load, then Open, then Save.
 */
using System.Windows.Forms;
using System.Xml;
using GalmeTia;
using Xunit;

namespace GalmeTia.Tests
{
    /// <summary>
    /// Opens a property pane the way the form editor does: Update loads the selected node into the
    /// pane and its sections, SyncWithObserver saves the edited form back into the node.
    /// </summary>
    internal static class PaneHost
    {
        /// <summary>
        /// The node at sXPath of an all_data document, which becomes the current document (the
        /// bag, authentication service and group lists read it). The account data item list reads
        /// the studio's data file.
        /// </summary>
        public static XmlNode Load(string sAllDataXml, string sXPath)
        {
            // The data file must sit beside the test host before a pane whose account data item
            // list reads it is created.
            StudioDataFiles.PutBesideTestHost("adt_sync_data.en-us.xml");
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(sAllDataXml);
            // Publishing the document element makes this document the current one; it has to
            // happen before Open, so that lists filled while loading see it.
            AsAllDataSubject.GetInstance().Notify(xd.DocumentElement, false, ObserverImpl.cnInvalidCookie, null);
            // SelectSingleNode returns the first match in document order, or null if there is
            // none.
            return xd.SelectSingleNode(sXPath);
        }

        public static Form Open(BasePaneWithSubjectAndXMLEditUI pane, XmlNode xn)
        {
            Form frm = new Form();
            // Docking and showing the form before Update gives the pane created handles and a real
            // size to lay out its sections in.
            pane.Dock = DockStyle.Fill;
            frm.Controls.Add(pane);
            frm.Show();
            pane.SetObserver(new ObserverImpl());
            // Update must return 1 for the test to go on; any other value fails the test here.
            Assert.Equal(1, pane.Update(xn, null));
            return frm;
        }

        public static void Save(BasePaneWithSubjectAndXMLEditUI pane)
        {
            // Writes the controls back into the node given to Update; 1 again means success.
            Assert.Equal(1, pane.SyncWithObserver());
        }

        public static T Find<T>(Control parent, string sName) where T : Control
        {
            // Searches all descendants by Name and takes the first match. No match throws
            // IndexOutOfRangeException and a match of another type throws InvalidCastException, so
            // either way the test fails.
            return (T)parent.Controls.Find(sName, true)[0];
        }
    }

    /// <summary>
    /// The action panes, each loaded from its action node and saved back.
    /// </summary>
    public class ActionPaneTests
    {
        private static XmlNode LoadAction(string sActionXml)
        {
            // The action sits in a minimal state engine, one state whose null trigger leads back
            // to itself. //action selects the wrapper action element, so the tests' paths start
            // with the action's own element name.
            return PaneHost.Load("<all_data><sso_site><state_engine_sso_support><states><state id=\"s1\"><triggers><trigger>" +
                "<gen_null_trigger><next_state_id>s1</next_state_id><actions><action>" + sActionXml +
                "</action></actions></gen_null_trigger></trigger></triggers></state></states></state_engine_sso_support></sso_site></all_data>",
                "//action");
        }

        [Fact]
        public void InjectionPaneChangesTheBagAndTheWalletChoiceAndKeepsItsFields()
        {
            // The input mixes a plain field, a random list box field and an indirect auth_info.
            // The test edits none of them, so it can check that they survive the save.
            XmlNode xn = LoadAction("<acc_data_inject_action><acc_data_bag id=\"bag_x\" use_local_bag=\"0\"/>" +
                "<show_injection_dlg>1</show_injection_dlg><sso_items><sso_item><wnd_xpath_acc_data_sso_item>" +
                "<acc_data_item_id>aditi_ciuser</acc_data_item_id><signature>/child::wnd[@class=\"Edit\"]</signature>" +
                "</wnd_xpath_acc_data_sso_item></sso_item></sso_items><random_sso_items generate_random_new=\"1\"><sso_item>" +
                "<wnd_xpath_list_box_sso_item><acc_data_item_id>aditi_cspwd</acc_data_item_id><signature>/child::wnd[@class=\"ListBox\"]" +
                "</signature></wnd_xpath_list_box_sso_item></sso_item></random_sso_items><auth_info><wnd_xpath_indirect_auth_info>" +
                "<signature>/child::wnd[@class=\"Static\"]</signature><regex>dom(.*)</regex></wnd_xpath_indirect_auth_info></auth_info>" +
                "</acc_data_inject_action>");
            UC_acc_data_injection_action pane = new UC_acc_data_injection_action();
            using (PaneHost.Open(pane, xn))
            {
                AccDataBagComboBox cbBag = PaneHost.Find<AccDataBagComboBox>(pane, "m_adbcBagId");
                YesNoComboBox cbWallet = PaneHost.Find<YesNoComboBox>(pane, "m_ynFetchFromWallet");
                Assert.Equal("bag_x", cbBag.SelectedItem);
                // The wallet combo reflects show_injection_dlg: 1 there shows as "1" here, and
                // setting "0" removes that element on save.
                Assert.Equal("1", cbWallet.SelectedItem);
                // the field of the injection fields is shown in its own section
                Control ctlField = PaneHost.Find<UC_wnd_xpath_acc_data_sso_item>(pane, "uC_wnd_xpath_acc_data_sso_item1");
                Assert.Equal("/child::wnd[@class=\"Edit\"]", PaneHost.Find<SingleSignatureControl>(ctlField, "singleSignatureControl1").Signature);

                cbBag.SelectedItem = "bag_y";
                cbWallet.SelectedItem = "0";
                // check_for_relogin is absent from the input and must appear with 1 after the
                // save.
                PaneHost.Find<YesNoComboBox>(pane, "m_ynCheckForRelogin").SelectedItem = "1";
                PaneHost.Save(pane);
            }

            XmlNode xnInject = xn.SelectSingleNode("acc_data_inject_action");
            Assert.Equal("bag_y", xnInject.SelectSingleNode("acc_data_bag/@id").Value);
            // use_local_bag keeps its 0 because that choice is not changed.
            Assert.Equal("0", xnInject.SelectSingleNode("acc_data_bag/@use_local_bag").Value);
            // "no" is the default, which the action leaves out
            Assert.Null(xnInject.SelectSingleNode("show_injection_dlg"));
            Assert.Equal("1", xnInject.SelectSingleNode("check_for_relogin").InnerText);
            Assert.Equal("/child::wnd[@class=\"Edit\"]", xnInject.SelectSingleNode("sso_items/sso_item/wnd_xpath_acc_data_sso_item/signature").InnerText);
            Assert.Equal("1", xnInject.SelectSingleNode("random_sso_items/@generate_random_new").Value);
            Assert.Equal("dom(.*)", xnInject.SelectSingleNode("auth_info/wnd_xpath_indirect_auth_info/regex").InnerText);
        }

        [Fact]
        public void ShortcutPaneWritesTheCheckedModifiersAsAttributesOfTheKey()
        {
            XmlNode xn = LoadAction("<wnd_shortcut_action><signature>/child::wnd[@class=\"Notepad\"]</signature>" +
                "<shortcut_string ctrl=\"1\" shft=\"1\">S</shortcut_string></wnd_shortcut_action>");
            UC_wnd_shortcut_action pane = new UC_wnd_shortcut_action();
            using (PaneHost.Open(pane, xn))
            {
                Assert.True(PaneHost.Find<CheckBox>(pane, "m_chkCtrl").Checked);
                Assert.False(PaneHost.Find<CheckBox>(pane, "m_chkAlt").Checked);
                Assert.Equal("S", PaneHost.Find<TextBox>(pane, "m_txtKey").Text);

                // Ctrl is cleared, Alt is set and Shift is left as loaded, which covers removing,
                // adding and keeping an attribute.
                PaneHost.Find<CheckBox>(pane, "m_chkCtrl").Checked = false;
                PaneHost.Find<CheckBox>(pane, "m_chkAlt").Checked = true;
                PaneHost.Find<TextBox>(pane, "m_txtKey").Text = "T";
                PaneHost.Save(pane);
            }

            XmlNode xnKey = xn.SelectSingleNode("wnd_shortcut_action/shortcut_string");
            Assert.Equal("T", xnKey.InnerText);
            // A cleared modifier drops its attribute instead of writing 0.
            Assert.Null(xnKey.Attributes["ctrl"]);
            Assert.Equal("1", xnKey.Attributes["alt"].Value);
            Assert.Equal("1", xnKey.Attributes["shft"].Value);
            Assert.Equal("/child::wnd[@class=\"Notepad\"]", xn.SelectSingleNode("wnd_shortcut_action/signature").InnerText);
        }

        [Fact]
        public void AuditLogPaneSavesTheEventAndTheBagsLocalChoice()
        {
            // Here the bag id is element text with use_local_bag as its attribute, not the
            // acc_data_bag element that the injection action uses.
            XmlNode xn = LoadAction("<acc_data_audit_log_action><acc_data_bag_id use_local_bag=\"0\">bag_x</acc_data_bag_id>" +
                "<event_code>1107296303</event_code><return_code/></acc_data_audit_log_action>");
            UC_acc_data_audit_log_action pane = new UC_acc_data_audit_log_action();
            using (PaneHost.Open(pane, xn))
            {
                Assert.Equal("1107296303", PaneHost.Find<EventCodeComboBox>(pane, "m_eccEvent").SelectedItem);
                Assert.Equal("0", PaneHost.Find<YesNoComboBox>(pane, "m_ybUseLocalBag").SelectedItem);

                PaneHost.Find<EventCodeComboBox>(pane, "m_eccEvent").SelectedItem = "1107296304";
                // "yes" is the local bag's default, so the attribute goes
                PaneHost.Find<YesNoComboBox>(pane, "m_ybUseLocalBag").SelectedItem = "1";
                PaneHost.Save(pane);
            }

            XmlNode xnLog = xn.SelectSingleNode("acc_data_audit_log_action");
            Assert.Equal("1107296304", xnLog.SelectSingleNode("event_code").InnerText);
            // The bag id itself is left as loaded.
            Assert.Equal("bag_x", xnLog.SelectSingleNode("acc_data_bag_id").InnerText);
            Assert.Null(xnLog.SelectSingleNode("acc_data_bag_id/@use_local_bag"));
        }

        [Fact]
        public void DataTransferPaneSavesTheEditedSourceAndDestination()
        {
            XmlNode xn = LoadAction("<data_transfer_action><data_transfer_items><data_transfer_item>" +
                "<from><property_store_item id=\"ENTERPRISE_ID\"/></from>" +
                "<to><web_xpath><signature>//input[@id='user']</signature><regex>(.*)</regex></web_xpath></to>" +
                "</data_transfer_item></data_transfer_items></data_transfer_action>");
            UC_data_transfer_action pane = new UC_data_transfer_action();
            using (PaneHost.Open(pane, xn))
            {
                PropertiesComboBox cbProperty = PaneHost.Find<PropertiesComboBox>(pane, "m_pcbId");
                // The regex box is looked up inside the UC_web_xpath section that shows the
                // destination.
                TextBox txtRegex = PaneHost.Find<TextBox>(PaneHost.Find<UC_web_xpath>(pane, "uC_web_xpath1"), "m_txtRegex");
                Assert.Equal("ENTERPRISE_ID", cbProperty.SelectedItem);
                Assert.Equal("(.*)", txtRegex.Text);

                // Only the source property and the regex change, so the signature can be checked
                // as kept.
                cbProperty.SelectedItem = "INJECTION_HAPPENED";
                txtRegex.Text = "^(\\w+)";
                PaneHost.Save(pane);
            }

            XmlNode xnItem = xn.SelectSingleNode("data_transfer_action/data_transfer_items/data_transfer_item");
            Assert.Equal("INJECTION_HAPPENED", xnItem.SelectSingleNode("from/property_store_item/@id").Value);
            Assert.Equal("^(\\w+)", xnItem.SelectSingleNode("to/web_xpath/regex").InnerText);
            Assert.Equal("//input[@id='user']", xnItem.SelectSingleNode("to/web_xpath/signature").InnerText);
        }

        [Fact]
        public void RunScriptPaneSavesTheScriptAsCDataAndKeepsItsLanguage()
        {
            XmlNode xn = LoadAction("<run_script_action><script language=\"JScript\"><![CDATA[var x = 1;]]></script>" +
                "<run_script_in_separate_thread>0</run_script_in_separate_thread></run_script_action>");
            UC_run_script_action pane = new UC_run_script_action();
            using (PaneHost.Open(pane, xn))
            {
                RichTextBox txtScript = PaneHost.Find<RichTextBox>(pane, "scriptTextBox");
                Assert.Equal("var x = 1;", txtScript.Text);
                // The new script contains '<', which the CDATA section keeps literal; InnerText
                // reads it back unescaped.
                txtScript.Text = "var x = a < b;";
                PaneHost.Find<YesNoComboBox>(pane, "m_ynRunInSeparateThread").SelectedItem = "1";
                PaneHost.Save(pane);
            }

            XmlNode xnScript = xn.SelectSingleNode("run_script_action/script");
            Assert.Equal(XmlNodeType.CDATA, xnScript.FirstChild.NodeType);
            Assert.Equal("var x = a < b;", xnScript.InnerText);
            // The language attribute, not edited here, must survive the save.
            Assert.Equal("JScript", xnScript.Attributes["language"].Value);
            Assert.Equal("1", xn.SelectSingleNode("run_script_action/run_script_in_separate_thread").InnerText);
        }
    
        [Fact]
        public void DataTransferPaneInTheFormEditorKeepsTheToSectionBelowTheFromSectionThatGrew()
        {
            // A short form editor scrolls its pane when the new item takes the focus.
            XmlNode xn = LoadAction("<data_transfer_action><data_transfer_items><data_transfer_item/>" +
                "</data_transfer_items></data_transfer_action>");
            using (Form frm = new Form())
            {
                // A 340 by 420 form keeps the editor short, so it must scroll when the From
                // section grows.
                frm.Size = new System.Drawing.Size(340, 420);
                AsFormEditorSSOSite ed = new AsFormEditorSSOSite();
                ed.Dock = DockStyle.Fill;
                frm.Controls.Add(ed);
                frm.Show();
                ed.SetObserver(new ObserverImpl());
                // The form editor gets the action node and shows its pane, whose sections are
                // found below by control name.
                Assert.Equal(1, ed.Update(xn, null));
                // DoEvents lets pending layout and paint messages run before any control is
                // measured.
                Application.DoEvents();

                Control oFrom = PaneHost.Find<Control>(ed, "dataTransferFrom1");
                Control oTo = PaneHost.Find<Control>(ed, "dataTransferTo1");
                ComboBox cbKind = (ComboBox)oFrom.Controls.Find("m_cbSelection", false)[0];
                Button btnAdd = (Button)oFrom.Controls.Find("m_btnAdd", false)[0];
                // Adding the kind at index 3 is what makes the From section grow in this test.
                cbKind.SelectedIndex = 3;
                // Focusing Add before the click reproduces a user's click, after which focus moves
                // on.
                btnAdd.Focus();
                btnAdd.PerformClick();
                Application.DoEvents();

                // To must start at or below From's bottom edge; both values go into the failure
                // message.
                Assert.True(oTo.Top >= oFrom.Bottom, "To starts at " + oTo.Top + ", From ends at " + oFrom.Bottom);
            }
        }
    }
}
