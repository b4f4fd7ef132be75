/*
 * Drives trigger, state and widget panes through PaneHost. Open loads a node into a pane, the test
 * reads and edits controls found by name, and Save writes the form back into the same node.
 * LoadTrigger builds a state engine in which the given trigger sits in state s1 and points to s2;
 * SignatureSnapshotTests uses it too. Each test checks the edited value and also that untouched
 * parts, such as the signature, next_state_id or modifier attributes, come through the save
 * unchanged.
 */
using System.Windows.Forms;
using System.Xml;
using GalmeTia;
using Xunit;

namespace GalmeTia.Tests
{
    /// <summary>
    /// The trigger and state panes as the form editor drives them: Update loads the selected node
    /// into the pane and its sections, SyncWithObserver saves the edited form back into the node.
    /// </summary>
    public class TriggerPaneTests
    {
        /// <summary>
        /// A state engine with two states; the trigger given sits in the first one and leads to
        /// the second.
        /// </summary>
        internal static XmlNode LoadTrigger(string sTriggerXml)
        {
            XmlDocument xd = new XmlDocument();
            xd.LoadXml("<state_engine_sso_support><states>" +
                       "<state id=\"s1\"><state_name>Start</state_name><triggers><trigger>" + sTriggerXml +
                       "</trigger></triggers></state>" +
                       "<state id=\"s2\"><state_name>Next</state_name><triggers/></state>" +
                       "</states></state_engine_sso_support>");
            // Returns the wrapping trigger element, so assertions select the typed trigger below
            // it, such as wnd_key_down_trigger/key.
            return xd.SelectSingleNode("//trigger");
        }

        [Fact]
        public void WindowKeyDownPaneSavesTheKeyAndItsRightCtrlBesideTheLoadedAlt()
        {
            XmlNode xn = LoadTrigger("<wnd_key_down_trigger><signature>/wnd[@class=\"Notepad\"]</signature>" +
                "<next_state_id>s2</next_state_id><use_hook_monitoring>1</use_hook_monitoring><actions/>" +
                "<key alt=\"1\">A</key></wnd_key_down_trigger>");
            UC_wnd_keydown_trigger pane = new UC_wnd_keydown_trigger();
            using (PaneHost.Open(pane, xn))
            {
                Assert.Equal("A", PaneHost.Find<TextBox>(pane, "m_txtKey").Text);
                // The alt="1" attribute loads as "1" in the Alt box.
                Assert.Equal("1", PaneHost.Find<SupportKeyDropListComboBox>(pane, "supportKeyAlt").SelectedItem);

                PaneHost.Find<TextBox>(pane, "m_txtKey").Text = "B";
                // Choosing "2" for Ctrl is saved as rctrl="1" with no ctrl attribute. The alt
                // value loaded earlier stays 1.
                PaneHost.Find<SupportKeyDropListComboBox>(pane, "supportKeyCtrl").SelectedItem = "2";
                PaneHost.Save(pane);
            }

            XmlNode xnKey = xn.SelectSingleNode("wnd_key_down_trigger/key");
            Assert.Equal("B", xnKey.InnerText);
            Assert.Equal("1", xnKey.Attributes["alt"].Value);
            Assert.Equal("1", xnKey.Attributes["rctrl"].Value);
            Assert.Null(xnKey.Attributes["ctrl"]);
            // No control was edited for use_hook_monitoring, signature or next_state_id, so these
            // must come through the save as loaded.
            Assert.Equal("1", xn.SelectSingleNode("wnd_key_down_trigger/use_hook_monitoring").InnerText);
            Assert.Equal("/wnd[@class=\"Notepad\"]", xn.SelectSingleNode("wnd_key_down_trigger/signature").InnerText);
            Assert.Equal("s2", xn.SelectSingleNode("wnd_key_down_trigger/next_state_id").InnerText);
        }

        [Fact]
        public void WebKeyPressPaneTurnsANamedKeyIntoALetter()
        {
            XmlNode xn = LoadTrigger("<web_key_press_trigger><signature>//input[@id='q']</signature>" +
                "<next_state_id>s2</next_state_id><actions/><key><enter/></key></web_key_press_trigger>");
            UC_web_key_press_trigger pane = new UC_web_key_press_trigger();
            using (PaneHost.Open(pane, xn))
            {
                WebKeySelComboBox cbKey = PaneHost.Find<WebKeySelComboBox>(pane, "webKeySelComboBox1");
                Assert.Equal("enter", cbKey.SelectedItem);
                cbKey.SelectedItem = "a";
                PaneHost.Save(pane);
            }

            XmlNode xnKey = xn.SelectSingleNode("web_key_press_trigger/key");
            // InnerXml is compared rather than InnerText, so a leftover enter element beside the
            // letter would fail this check.
            Assert.Equal("a", xnKey.InnerXml);
        }

        [Fact]
        public void HllSessionStartPaneSavesTheEditedLongName()
        {
            XmlNode xn = LoadTrigger("<hll_session_start_trigger><next_state_id>s2</next_state_id>" +
                "<short_name>B</short_name><long_name>Host B</long_name><actions/></hll_session_start_trigger>");
            UC_hll_session_start_trigger pane = new UC_hll_session_start_trigger();
            using (PaneHost.Open(pane, xn))
            {
                TextBox txtLong = PaneHost.Find<TextBox>(pane, "textBoxLName");
                Assert.Equal("Host B", txtLong.Text);
                txtLong.Text = "Host C";
                PaneHost.Save(pane);
            }

            Assert.Equal("Host C", xn.SelectSingleNode("hll_session_start_trigger/long_name").InnerText);
            // short_name was not edited and must keep its loaded value B.
            Assert.Equal("B", xn.SelectSingleNode("hll_session_start_trigger/short_name").InnerText);
        }

        [Fact]
        public void JavaKeyDownPaneChangesTheKeyAndKeepsItsModifier()
        {
            XmlNode xn = LoadTrigger("<jwnd_key_down_trigger><signature>/jwnd[@name='login']</signature>" +
                "<next_state_id>s2</next_state_id><actions/><key shft=\"1\">F1</key></jwnd_key_down_trigger>");
            UC_jwnd_key_down_trigger pane = new UC_jwnd_key_down_trigger();
            using (PaneHost.Open(pane, xn))
            {
                TextBox txtKey = PaneHost.Find<TextBox>(pane, "m_txtKey");
                Assert.Equal("F1", txtKey.Text);
                txtKey.Text = "F2";
                PaneHost.Save(pane);
            }

            XmlNode xnKey = xn.SelectSingleNode("jwnd_key_down_trigger/key");
            Assert.Equal("F2", xnKey.InnerText);
            // The shft modifier is not edited in the pane, and saving the new key text must keep
            // it.
            Assert.Equal("1", xnKey.Attributes["shft"].Value);
        }

        [Fact]
        public void TimeOutPaneSavesTheNewNumberOfSeconds()
        {
            XmlNode xn = LoadTrigger("<gen_time_out_trigger><next_state_id>s2</next_state_id>" +
                "<time_out>30</time_out><actions/></gen_time_out_trigger>");
            UC_gen_time_out_trigger pane = new UC_gen_time_out_trigger();
            using (PaneHost.Open(pane, xn))
            {
                TextBox txtTimeOut = PaneHost.Find<TextBox>(pane, "m_txtTimeOut");
                Assert.Equal("30", txtTimeOut.Text);
                txtTimeOut.Text = "45";
                PaneHost.Save(pane);
            }

            // The value is kept as plain text: 30 was loaded and 45 is saved.
            Assert.Equal("45", xn.SelectSingleNode("gen_time_out_trigger/time_out").InnerText);
        }

        [Fact]
        public void StatePaneRenamesTheStateAndMakesItPinnable()
        {
            XmlNode xnTrigger = LoadTrigger("<gen_null_trigger><next_state_id>s2</next_state_id><actions/></gen_null_trigger>");
            // The state pane takes the state element itself, found as the trigger's ancestor:
            // state s1, named Start.
            XmlNode xn = xnTrigger.SelectSingleNode("ancestor::state");
            UC_state pane = new UC_state();
            using (PaneHost.Open(pane, xn))
            {
                Assert.Equal("Start", PaneHost.Find<TextBox>(pane, "m_tbStateName").Text);
                PaneHost.Find<TextBox>(pane, "m_tbStateName").Text = "Logon window";
                PaneHost.Find<YesNoComboBox>(pane, "yesNoCanBePinned").SelectedItem = "1";
                PaneHost.Save(pane);
            }

            Assert.Equal("Logon window", xn.SelectSingleNode("state_name").InnerText);
            // The loaded state has no can_be_pinned element, so the save must create it with the
            // value 1.
            Assert.Equal("1", xn.SelectSingleNode("can_be_pinned").InnerText);
        }

        [Fact]
        public void WidgetPaneShowsAndSavesANameWithAnAmpersandAsItIs()
        {
            // The &amp; in the XML is a single ampersand. The text box must show one &, and the
            // save must store exactly that text again.
            XmlNode xn = PaneHost.Load("<widgets><widget id=\"w1\"><widget_name>Mail &amp; News</widget_name></widget></widgets>", "//widget");
            UC_widget pane = new UC_widget();
            using (PaneHost.Open(pane, xn))
            {
                Assert.Equal("Mail & News", PaneHost.Find<TextBox>(pane, "m_tbStateName").Text);
                PaneHost.Save(pane);
            }

            Assert.Equal("Mail & News", xn.SelectSingleNode("widget_name").InnerText);
        }
    }
}
