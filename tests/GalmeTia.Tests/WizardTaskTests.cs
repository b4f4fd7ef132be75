/*
 * These xUnit tests drive the wizard form through a WizardWalk helper. Each test first builds a
 * profile, then imports the form's three result nodes into a new all_data document and returns its
 * sso_site node. It then reopens the same form in add or edit mode on that node and asserts on the
 * XML the wizard writes back into it. Each test keeps one WizardWalk throughout, so Load must run
 * before SetWizardType gets the loaded site node. Several tests append hand-written screen
 * fragments first, to check that changing one task leaves the profile's other screens, names,
 * signatures, escaped texts and authentication as they were.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using GalmeTia;
using GalmeTia.TemplateSupport;
using GalmeTia.TemplateSupport.Common.TaskActionSelectorPanes;
using GalmeTia.Wizard;
using Xunit;

namespace GalmeTia.Tests
{
    /// <summary>
    /// Adds a task to a profile the wizard made and edits its logon task, as the Add and Edit
    /// buttons of the profile overview do.
    /// </summary>
    public class WizardTaskTests
    {
        /// <summary>
        /// A Windows profile made by the wizard, loaded into the studio's data.
        /// </summary>
        private static XmlNode MakeLoadedProfile(WizardWalk w, string sName)
        {
            // The "rbWindows" choice selects the Windows page sequence. The three Next calls after
            // LogonFields step over the remaining pages to the point where Finish runs, so a page
            // added to that sequence changes this count for every test that uses this helper.
            w.StartNewProfile(sName, "rbWindows");
            w.LogonFields();
            w.Next();
            w.Next();
            w.Next();
            w.Finish();
            // The returned node is the imported copy in the studio's data, not the form's own
            // XnNewSsoSite, so later edits are checked against that copy.
            return Load(w);
        }

        /// <summary>
        /// An owner-drawn web profile made by the wizard, loaded into the studio's data.
        /// </summary>
        private static XmlNode MakeLoadedOwnerDrawnWebProfile(WizardWalk w, string sName)
        {
            // The owner-drawn web sequence needs two typed signatures, ucUrlSigGen and
            // ucUnameSigGen, and then only two Next calls before Finish.
            w.StartNewProfile(sName, "rbOwnerDrawnWeb");
            w.TypeSig("ucUrlSigGen", Sigs.Screen);
            w.TypeSig("ucUnameSigGen", Sigs.User);
            w.Next();
            w.Next();
            w.Finish();
            return Load(w);
        }

        /// <summary>
        /// Chooses the task in the actions page's list and clicks Add.
        /// </summary>
        private static void AddAction(WizardWalk w, string sTask)
        {
            // Controls are looked up by their designer names. The tasks combo box sits inside the
            // selector, so it is reached through WizardWalk.Get on the selector rather than on the
            // form.
            UCTaskActionSelector sel = w.Control<UCTaskActionSelector>("ucTaskActionSelector1");
            WizardWalk.Get<UCTasksComboBox>(sel, "ucAutomationTasksComboBox1").SelectedItem = sTask;
            // The click handler is non-public, so it is invoked by reflection with the selector as
            // sender. If the handler is renamed, GetMethod returns null and the Invoke call
            // throws, which fails the test rather than skipping the add.
            typeof(UCTaskActionSelector).GetMethod("addItemButton_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(sel, new object[] { sel, EventArgs.Empty });
        }

        /// <summary>
        /// Opens the wizard on a task of the loaded profile, as the overview's Edit button does.
        /// </summary>
        private static void Edit(WizardWalk w, XmlNode xnSite, TaskType tt)
        {
            // The task is set before the wizard type and Show, in the order the tests use for
            // every edit. The PaneType asserts after each Edit call then check that the first page
            // belongs to that task.
            w.Form.SetTaskToEdit(tt);
            w.Form.SetWizardType(BaseTemplateForm.wizardType.wt_editAccProf, xnSite);
            w.Form.Show();
        }

        /// <summary>
        /// The profile the wizard made, loaded into the studio's data.
        /// </summary>
        private static XmlNode Load(WizardWalk w)
        {
            // Each call starts a new document, so the data holds only the profile the form made
            // last.
            XmlDocument xd = new XmlDocument();
            xd.LoadXml("<all_data/>");
            // ImportNode with deep set to true puts copies of the application, authentication
            // service and site nodes under all_data. The form's own nodes stay outside this
            // document.
            foreach (XmlNode xn in new XmlNode[] { w.Form.XnNewApp, w.Form.XnNewAuthSvc, w.Form.XnNewSsoSite })
                xd.DocumentElement.AppendChild(xd.ImportNode(xn, true));
            // The studio's data subject is notified with the new root, with the remaining
            // arguments as they stand.
            AsAllDataSubject.GetInstance().Notify(xd.DocumentElement, false, -1, null);
            // One profile is imported, so this returns its single sso_site, the node passed to
            // SetWizardType by callers.
            return xd.SelectSingleNode("/all_data/sso_site");
        }

        /// <summary>
        /// Adds an automation task to a wizard-made Windows profile, then edits the logon task
        /// twice, checking after each Finish what is written under wnd_screens.
        /// </summary>
        [Fact]
        public void TaskIsAddedToAndEditedInAWizardProfile()
        {
            WizardWalk w = new WizardWalk();
            XmlNode xnSite = MakeLoadedProfile(w, "Mail");

            // Add another task: a screen on which the wizard closes the window.
            w.Form.SetWizardType(BaseTemplateForm.wizardType.wt_addToAccProf, xnSite);
            w.Form.Show();
            // Add mode opens on the choice of task type. The test asserts that the logon choice is
            // disabled for a profile that already has one, so rbOtherTasks is taken instead.
            Assert.Equal(BasePaneSupport.PaneTypes.pt_screens, w.PaneType);
            Assert.False(w.Control<RadioButton>("rbLogon").Enabled);
            w.Control<RadioButton>("rbOtherTasks").Checked = true;
            w.Next();
            Assert.Equal(BasePaneSupport.PaneTypes.pt_wnd_automation_screen, w.PaneType);
            // This signature is later read back from the automation_screen's signature element.
            w.Sig("ucScrSignGen", "/child::wnd[@title=\"Mail\"]");
            w.Next();
            Assert.Equal(BasePaneSupport.PaneTypes.pt_wnd_automation_actions, w.PaneType);
            // "Close screen" is the list text for the action that is written as a close_screen
            // element under tasks/task.
            AddAction(w, "Close screen");
            w.Next();
            // The last page is the list of automation screens. A Next from there ends the add, and
            // the form must not report a user cancel.
            Assert.Equal(BasePaneSupport.PaneTypes.pt_wnd_multi_atmn_screens, w.PaneType);
            w.Next();
            Assert.False(w.Form.CancelledByUser);

            // The new automation_screen sits in its own screen element beside the existing
            // login_screen, under the same wnd_screens.
            XmlNode xnScreens = xnSite.SelectSingleNode(".//simple_sso_support/wnd_screens");
            Assert.NotNull(xnScreens.SelectSingleNode("screen/login_screen"));
            XmlNode xnAtmn = xnScreens.SelectSingleNode("screen/automation_screen");
            Assert.Equal("/child::wnd[@title=\"Mail\"]", xnAtmn.SelectSingleNode("signature").InnerText);
            Assert.NotNull(xnAtmn.SelectSingleNode("tasks/task/close_screen"));

            // Edit the logon task: the user name field moves.
            Edit(w, xnSite, TaskType.logon);
            // A logon edit opens on the list of logon screens. The screen's page opens only after
            // a row is selected and editButton is clicked.
            Assert.Equal(BasePaneSupport.PaneTypes.pt_wnd_multi_logon_screens, w.PaneType);
            w.Control<UCOrderedListBoxLong>("ucOrderedListBoxLong1").SelectedIndex = 0;
            w.Control<Button>("editButton").PerformClick();
            Assert.Equal(BasePaneSupport.PaneTypes.pt_wnd_login_screen, w.PaneType);
            // The page shows the user signature the profile was made with, read back from the
            // loaded node.
            Assert.Equal(Sigs.User, w.Control<TextBox>("txtUserSig").Text);
            const string sNewUser = "/child::wnd[@title=\"Sign in\"]/child::wnd[@class_name=\"Edit\"][3]";
            // Only the user name signature changes, so the password signature and authentication
            // checked after Finish must come through as they were.
            w.Sig("ucUserSignGen", sNewUser);
            w.Next();
            w.Next();
            w.Next();
            w.Finish();

            XmlNode xnLogin = xnSite.SelectSingleNode(".//wnd_screens/screen/login_screen");
            Assert.Equal(sNewUser, xnLogin.SelectSingleNode("info_controls/info_ctrl_sig[@adit_id='aditi_ciuser']").InnerText);
            Assert.Equal(Sigs.Pwd, xnLogin.SelectSingleNode("info_controls/info_ctrl_sig[@adit_id='aditi_cspwd']").InnerText);
            // The authentication id is "auth_" plus the profile name, here "Mail". The count of
            // login_screen elements checks that the edit replaced the screen rather than adding a
            // second one.
            Assert.Equal("auth_Mail", xnLogin.SelectSingleNode("auth_info/direct_auth/auth_id").InnerText);
            Assert.Equal(1, xnSite.SelectNodes(".//wnd_screens/screen/login_screen").Count);
            Assert.NotNull(xnSite.SelectSingleNode(".//wnd_screens/screen/automation_screen/tasks/task/close_screen"));

            // Edit the logon task again without opening its screen: the screen read back from the
            // profile keeps its account data template.
            Edit(w, xnSite, TaskType.logon);
            // This pass never opens the screen's page, so the login screen is written from what
            // was read out of the profile, and its adt_id must still be "adt_ciuser_cspwd".
            w.Next();
            w.Next();
            w.Finish();
            Assert.Equal("adt_ciuser_cspwd", xnSite.SelectSingleNode(".//wnd_screens/screen/login_screen/adt_id").InnerText);
        }

        /// <summary>
        /// Checks that texts holding &amp; or &gt; in another task's automation screen read back
        /// unchanged after an edit of the logon task only.
        /// </summary>
        [Fact]
        public void TaskTextsWithAnAmpersandAreKeptThroughAnEditOfAnotherTask()
        {
            WizardWalk w = new WizardWalk();
            XmlNode xnSite = MakeLoadedProfile(w, "Mail");
            // The &amp; is markup, because this string is spliced into InnerXml. The parser turns
            // it into one & in the node text, which is what the asserts read through InnerText.
            const string sWnd = "/child::wnd[@title=\"Q&amp;A\"]";
            XmlDocumentFragment xdf = xnSite.OwnerDocument.CreateDocumentFragment();
            // The screen carries four task kinds: a button signature under the window, a menu path
            // with &gt; and &amp;, a key text, and an audit log. The audit log has three pairs: a
            // direct value, a property value, and a pair with no value element.
            xdf.InnerXml = "<screen><automation_screen name=\"Q\"><signature>" + sWnd + "</signature><tasks>" +
                "<task><enable_control><signature>" + sWnd + "/child::wnd[@class_name=\"Button\"]</signature></enable_control></task>" +
                "<task><select_menu_item><signature>" + sWnd + "</signature><menu_path>File&gt;Save &amp; Close</menu_path></select_menu_item></task>" +
                "<task><send_key><key>a&amp;b</key><signature>" + sWnd + "</signature></send_key></task>" +
                "<task><generate_custom_audit_log><event_code>1</event_code><return_code>0</return_code><name_value_pairs>" +
                "<name_value_pair><name>R&amp;D</name><value><direct>a&amp;b</direct></value></name_value_pair>" +
                "<name_value_pair><name>Site</name><value><property><id>p&amp;q</id><use_local_property>1</use_local_property></property></value></name_value_pair>" +
                "<name_value_pair><name>Blank</name></name_value_pair></name_value_pairs></generate_custom_audit_log></task>" +
                "</tasks></automation_screen></screen>";
            // The fragment goes after the login screen's screen element, so the logon edit has to
            // write back a screen it never opens.
            xnSite.SelectSingleNode(".//simple_sso_support/wnd_screens").AppendChild(xdf);

            Edit(w, xnSite, TaskType.logon);
            w.Next();
            w.Next();
            w.Finish();

            Assert.NotNull(xnSite.SelectSingleNode(".//wnd_screens/screen/login_screen"));
            XmlNode xnTasks = xnSite.SelectSingleNode(".//wnd_screens/screen/automation_screen/tasks");
            // InnerText decodes entities once. A text written back with its & escaped again would
            // read "Q&amp;A" here and fail the comparison.
            Assert.Equal("/child::wnd[@title=\"Q&A\"]/child::wnd[@class_name=\"Button\"]", xnTasks.SelectSingleNode("task/enable_control/signature").InnerText);
            Assert.Equal("/child::wnd[@title=\"Q&A\"]", xnTasks.SelectSingleNode("task/select_menu_item/signature").InnerText);
            Assert.Equal("File>Save & Close", xnTasks.SelectSingleNode("task/select_menu_item/menu_path").InnerText);
            Assert.Equal("a&b", xnTasks.SelectSingleNode("task/send_key/key").InnerText);
            Assert.Equal("/child::wnd[@title=\"Q&A\"]", xnTasks.SelectSingleNode("task/send_key/signature").InnerText);
            XmlNodeList xnlPairs = xnTasks.SelectNodes("task/generate_custom_audit_log/name_value_pairs/name_value_pair");
            // Three pairs in their order confirm that none is dropped, and the last must still
            // have no value element, not an empty one.
            Assert.Equal(3, xnlPairs.Count);
            Assert.Equal("R&D", xnlPairs[0].SelectSingleNode("name").InnerText);
            Assert.Equal("a&b", xnlPairs[0].SelectSingleNode("value/direct").InnerText);
            Assert.Equal("p&q", xnlPairs[1].SelectSingleNode("value/property/id").InnerText);
            Assert.Equal("Blank", xnlPairs[2].SelectSingleNode("name").InnerText);
            Assert.Null(xnlPairs[2].SelectSingleNode("value"));
        }

        /// <summary>
        /// A login screen with no info_controls and an indirect_auth must keep that authentication
        /// when only the logoff task is edited.
        /// </summary>
        [Fact]
        public void LogonScreenWithoutInfoControlsKeepsItsIndirectAuthenticationThroughAnEditOfAnotherTask()
        {
            WizardWalk w = new WizardWalk();
            XmlNode xnSite = MakeLoadedProfile(w, "Mail");
            XmlNode xnLogin = xnSite.SelectSingleNode(".//wnd_screens/screen/login_screen");
            // The wizard-made login screen is reshaped: its info_controls are removed and its
            // auth_info content is replaced with an indirect_auth holding Sigs.Screen.
            xnLogin.RemoveChild(xnLogin.SelectSingleNode("info_controls"));
            xnLogin.SelectSingleNode("auth_info").InnerXml = "<indirect_auth><auth_signature>" + Sigs.Screen + "</auth_signature></indirect_auth>";
            AppendLogoffScreen(xnSite, "name=\"Goodbye\"><signature>" + Sigs.Screen + "</signature>");

            // The logoff edit is finished from its first page, so the login screen is written back
            // only as read from the profile.
            Edit(w, xnSite, TaskType.logoff);
            w.Finish();

            xnLogin = xnSite.SelectSingleNode(".//wnd_screens/screen/login_screen");
            // The ?. makes a missing node give null and fail the comparison instead of throwing.
            Assert.Equal(Sigs.Screen, xnLogin.SelectSingleNode("auth_info/indirect_auth/auth_signature")?.InnerText);
            Assert.Null(xnLogin.SelectSingleNode("auth_info/direct_auth"));
        }

        /// <summary>
        /// Adds to the profile a logoff task that closes the given logoff screen.
        /// </summary>
        private static void AppendLogoffScreen(XmlNode xnSite, string sLogoffScreen)
        {
            // sLogoffScreen is spliced right after "<logoff_screen ", so it must carry the
            // attributes, the > that ends the start tag, and any child elements that go before
            // tasks. For example, passing name="Goodbye"><signature>S</signature> gives
            // <logoff_screen name="Goodbye"><signature>S</signature><tasks>…
            XmlDocumentFragment xf = xnSite.OwnerDocument.CreateDocumentFragment();
            xf.InnerXml = "<screen><logoff_screen " + sLogoffScreen + "<tasks><task><close_screen/></task></tasks><is_last_screen>1</is_last_screen></logoff_screen></screen>";
            // The fragment's screen element is appended as the last child of the first wnd_screens
            // found.
            xnSite.SelectSingleNode(".//wnd_screens").AppendChild(xf);
        }

        /// <summary>
        /// A Windows profile made by the wizard, loaded with a logoff task that closes the given
        /// logoff screen, opened in the wizard for an edit of that task.
        /// </summary>
        private static XmlNode EditLogoffTask(WizardWalk w, string sLogoffScreen)
        {
            XmlNode xnSite = MakeLoadedProfile(w, "Mail");
            AppendLogoffScreen(xnSite, sLogoffScreen);
            Edit(w, xnSite, TaskType.logoff);
            // A logoff edit opens on the list of logoff screens, where the tests use addBtn or
            // editBtn.
            Assert.Equal(BasePaneSupport.PaneTypes.pt_wnd_multi_logoff_screens, w.PaneType);
            return xnSite;
        }

        /// <summary>
        /// A terminal profile has no site signature, and its logon edit must still run and keep the
        /// emulator window signature.
        /// </summary>
        [Fact]
        public void TerminalLogonTaskIsEditedWithoutASiteSignature()
        {
            WizardWalk w = new WizardWalk();
            w.StartNewProfile("Telnet", "rbTerminal");
            // The terminal sequence takes one signature, typed into ucSignGen, before three Next
            // calls and Finish.
            w.Sig("ucSignGen", Sigs.Emulator);
            w.Next();
            w.Next();
            w.Next();
            w.Finish();
            XmlNode xnSite = Load(w);
            // Nothing under site_signatures confirms that the profile carries no site signature
            // before the edit.
            Assert.Null(xnSite.SelectSingleNode(".//site_signatures/*"));

            Edit(w, xnSite, TaskType.logon);
            // A terminal logon edit opens on pt_trm_txt_out rather than on a list of screens.
            Assert.Equal(BasePaneSupport.PaneTypes.pt_trm_txt_out, w.PaneType);
            w.Next();
            w.Next();
            w.Next();
            w.Finish();
            Assert.Equal(Sigs.Emulator, xnSite.SelectSingleNode(".//trm_screens/keyboard_input_wnd_signature").InnerText);
        }

        [Fact]
        public void LogoffScreenAddedInAnEditStartsEmptyAndKeepsANameRetypedAfterBack()
        {
            WizardWalk w = new WizardWalk();
            // The profile starts with one logoff screen named "Logoff screen" that has
            // is_any_screen set to 1 and no signature.
            XmlNode xnSite = EditLogoffTask(w, "name=\"Logoff screen\" is_any_screen=\"1\">");
            WizardWalk.Get<Button>(w.Control<UCCheckedListBox>("ucCheckedListBox1"), "addBtn").PerformClick();
            Assert.Equal(BasePaneSupport.PaneTypes.pt_common_graceful_logoff, w.PaneType);
            // perScrActRadBut, rather than the generic choice, leads to a page that identifies one
            // screen by name and signature.
            w.Control<RadioButton>("perScrActRadBut").Checked = true;
            w.Next();
            Assert.Equal(BasePaneSupport.PaneTypes.pt_identify_logoff_screen, w.PaneType);
            // The default name is numbered by the asserts here. With one screen it is "Logoff
            // screen 2", and after that second screen is renamed "Logoff Q" the next one is still
            // "Logoff screen 3".
            Assert.Equal("Logoff screen 2", w.Control<TextBox>("nameTextBox").Text);
            w.Sig("ucScrSignGen", Sigs.Screen);
            w.Next();
            Assert.Equal(BasePaneSupport.PaneTypes.pt_wnd_logoff_actions, w.PaneType);
            // Back shows the new screen, and a name retyped there is saved on it.
            w.Back();
            // Back from the actions page shows the screen being added, not the first logoff
            // screen.
            Assert.Equal("Logoff screen 2", w.Control<TextBox>("nameTextBox").Text);
            w.Control<TextBox>("nameTextBox").Text = "Logoff Q";
            // Two Next calls pass the actions page and return to the logoff screens list, where
            // addBtn is clicked again.
            w.Next();
            w.Next();
            // The next new screen's page does not keep the signature typed on the last one.
            WizardWalk.Get<Button>(w.Control<UCCheckedListBox>("ucCheckedListBox1"), "addBtn").PerformClick();
            w.Control<RadioButton>("perScrActRadBut").Checked = true;
            w.Next();
            Assert.Equal("Logoff screen 3", w.Control<TextBox>("nameTextBox").Text);
            // The crosshair's Sig is empty, so the signature typed for "Logoff Q" is not carried
            // onto the new page.
            Assert.Equal("", w.Control<UCWizardSigCrosshair>("ucScrSignGen").Sig);
            // Two Back calls leave the third screen before Finish, so only two logoff screens are
            // expected.
            w.Back();
            w.Back();
            w.Finish();

            XmlNodeList xnl = xnSite.SelectNodes(".//wnd_screens/screen/logoff_screen");
            Assert.Equal(2, xnl.Count);
            // The first screen keeps its is_any_screen attribute and name. The second gets the
            // retyped name and its signature.
            Assert.Equal("1", xnl[0].Attributes["is_any_screen"].Value);
            Assert.Equal("Logoff screen", xnl[0].Attributes["name"].Value);
            Assert.Equal("Logoff Q", xnl[1].Attributes["name"].Value);
            Assert.Equal(Sigs.Screen, xnl[1].SelectSingleNode("signature").InnerText);
        }

        /// <summary>
        /// After one automation screen is edited, Add must open a new screen whose pages and
        /// actions are not shared with the edited one.
        /// </summary>
        [Fact]
        public void ScreenAddedAfterAnEditOfAnotherHasItsOwnPages()
        {
            WizardWalk w = new WizardWalk();
            XmlNode xnSite = MakeLoadedProfile(w, "Calc");
            XmlDocumentFragment xf = xnSite.OwnerDocument.CreateDocumentFragment();
            // The profile gets a second automation screen, "Memory", with one close task. The
            // wizard-made profile has no other automation screen, so it is row 0 in the list.
            xf.InnerXml = "<screen><automation_screen name=\"Memory\"><signature>" + Sigs.Screen + "</signature><tasks><task><close_screen/></task></tasks></automation_screen></screen>";
            xnSite.SelectSingleNode(".//wnd_screens").AppendChild(xf);
            Edit(w, xnSite, TaskType.automation);
            Assert.Equal(BasePaneSupport.PaneTypes.pt_wnd_multi_atmn_screens, w.PaneType);
            w.Control<UCOrderedListBoxLong>("ucOrderedListBoxLong1").SelectedIndex = 0;
            w.Control<Button>("editButton").PerformClick();
            // Memory is renamed, and two Next calls pass its actions page back to the list that
            // holds addBtn.
            w.Control<TextBox>("nameTextBox").Text = "Memory v2";
            w.Next();
            w.Next();
            // Add... after that edit: the new screen's actions page starts empty, and Back from
            // it shows the new screen, whose retyped name and actions are saved on it alone.
            w.Control<Button>("addBtn").PerformClick();
            Assert.Equal(BasePaneSupport.PaneTypes.pt_wnd_automation_screen, w.PaneType);
            w.Control<TextBox>("nameTextBox").Text = "Extra";
            w.Sig("ucScrSignGen", "/child::wnd[@title=\"Extra\"]");
            w.Next();
            // An empty ActionsList shows that Memory's close task was not carried over to the new
            // screen.
            Assert.Empty(w.Control<UCTaskActionSelector>("ucTaskActionSelector1").ActionsList);
            w.Back();
            Assert.Equal("Extra", w.Control<TextBox>("nameTextBox").Text);
            w.Control<TextBox>("nameTextBox").Text = "Extra 2";
            w.Next();
            AddAction(w, "Close screen");
            w.Next();
            w.Finish();

            XmlNodeList xnl = xnSite.SelectNodes(".//wnd_screens/screen/automation_screen");
            // Each screen ends with exactly one task: Memory keeps its own, and "Extra 2" gets the
            // one added after Back.
            Assert.Equal(2, xnl.Count);
            Assert.Equal("Memory v2", xnl[0].Attributes["name"].Value);
            Assert.Single(xnl[0].SelectNodes("tasks/task"));
            Assert.Equal("Extra 2", xnl[1].Attributes["name"].Value);
            Assert.Single(xnl[1].SelectNodes("tasks/task"));
        }

        /// <summary>
        /// Edits the only logoff screen's name twice, across a Back from the actions page, and
        /// checks its signature and task are kept.
        /// </summary>
        [Fact]
        public void LogoffScreenIsEdited()
        {
            WizardWalk w = new WizardWalk();
            XmlNode xnSite = EditLogoffTask(w, "name=\"Goodbye\"><signature>" + Sigs.Screen + "</signature>");
            UCCheckedListBox list = w.Control<UCCheckedListBox>("ucCheckedListBox1");
            // Row 0 is the Goodbye screen that EditLogoffTask appended, the profile's only logoff
            // screen.
            list.SelectedIndex = 0;
            WizardWalk.Get<Button>(list, "editBtn").PerformClick();
            Assert.Equal(BasePaneSupport.PaneTypes.pt_identify_logoff_screen, w.PaneType);
            Assert.Equal("Goodbye", w.Control<TextBox>("nameTextBox").Text);
            w.Control<TextBox>("nameTextBox").Text = "Bye";
            w.Next();
            Assert.Equal(BasePaneSupport.PaneTypes.pt_wnd_logoff_actions, w.PaneType);
            // Back to the screen page: the edit goes on with what is typed there now.
            w.Back();
            // The page after Back shows the name typed before Next, "Bye", not the saved
            // "Goodbye".
            Assert.Equal("Bye", w.Control<TextBox>("nameTextBox").Text);
            w.Control<TextBox>("nameTextBox").Text = "Bye now";
            w.Next();
            w.Next();
            w.Finish();

            // Only the last typed name, "Bye now", is saved, while the signature and the
            // close_screen task come through unchanged.
            XmlNode xnLogoff = xnSite.SelectSingleNode(".//wnd_screens/screen/logoff_screen");
            Assert.Equal("Bye now", xnLogoff.Attributes["name"].Value);
            Assert.Equal(Sigs.Screen, xnLogoff.SelectSingleNode("signature").InnerText);
            Assert.NotNull(xnLogoff.SelectSingleNode("tasks/task/close_screen"));
        }

        /// <summary>
        /// An owner-drawn web profile with two extra logoff screens, one with and one without a
        /// success indicator, gets a logon edit that must leave both as they were.
        /// </summary>
        [Fact]
        public void OwnerDrawnLogoffScreenKeepsItsSignatureThroughAnEdit()
        {
            WizardWalk w = new WizardWalk();
            XmlNode xnSite = MakeLoadedOwnerDrawnWebProfile(w, "FlashMail");
            // The loaded profile also has logoff screens known by their signature, with and
            // without a success indicator, as OdLogoffScreen.toXml writes them.
            XmlDocumentFragment xf = xnSite.OwnerDocument.CreateDocumentFragment();
            // The first logoff screen has a success_screen_shown signature. The second has a
            // sequence element and an empty od_tasks but no success_indicator.
            xf.InnerXml = "<od_web_screen><od_logoff_screen name=\"Logoff\"><signature>/child::wnd[@ctrl_id=7]</signature><success_indicator><success_screen_shown><signature>/child::wnd[@ctrl_id=8]</signature></success_screen_shown></success_indicator></od_logoff_screen></od_web_screen>"
                + "<od_web_screen><od_logoff_screen name=\"Logoff 2\"><signature>/child::wnd[@ctrl_id=9]</signature><sequence id=\"seq1\"><index>1</index></sequence><od_tasks /></od_logoff_screen></od_web_screen>";
            xnSite.SelectSingleNode(".//od_web_screens").AppendChild(xf);

            // The Next, Back, Next steps go past the logon page and return to it before the edit
            // goes on.
            Edit(w, xnSite, TaskType.logon);
            Assert.Equal(BasePaneSupport.PaneTypes.pt_od_web_logon_screen, w.PaneType);
            w.Next();
            w.Back();
            w.Next();
            w.Next();
            // The authentication page offers the profile's own service, and the logon screen keeps it.
            w.Finish();
            // A single authenticator under all_data shows that the logon screen keeps the
            // profile's own service and no second service is added.
            Assert.Single(xnSite.SelectNodes("/all_data/authenticator"));
            Assert.Equal("auth_FlashMail", xnSite.SelectSingleNode(".//od_web_screen/od_login_screen/auth_info/direct_auth/auth_id")?.InnerText);
            // Each logoff screen stays in its od_web_screen with its signatures.
            XmlNodeList xnl = xnSite.SelectNodes(".//od_web_screens/od_web_screen/od_logoff_screen");
            // Two od_logoff_screen elements, each under its od_web_screen, with ctrl_id 7, 8 and 9
            // in their places and no success indicator added to the second.
            Assert.Equal(2, xnl.Count);
            Assert.Equal("/child::wnd[@ctrl_id=7]", xnl[0].SelectSingleNode("signature").InnerText);
            Assert.Equal("/child::wnd[@ctrl_id=8]", xnl[0].SelectSingleNode("success_indicator/success_screen_shown/signature").InnerText);
            Assert.Equal("/child::wnd[@ctrl_id=9]", xnl[1].SelectSingleNode("signature").InnerText);
            Assert.Null(xnl[1].SelectSingleNode("success_indicator"));
        }

        /// <summary>
        /// Adds a generic graceful logoff to an owner-drawn web profile, then edits that logoff
        /// task and checks that the login screen is still written.
        /// </summary>
        [Fact]
        public void OwnerDrawnWebLogoffTaskIsAddedGracefully()
        {
            WizardWalk w = new WizardWalk();
            XmlNode xnSite = MakeLoadedOwnerDrawnWebProfile(w, "FlashNews");

            // Add > Log off > "Log off gracefully" > one generic screen > its actions > Finish.
            w.Form.SetWizardType(BaseTemplateForm.wizardType.wt_addToAccProf, xnSite);
            w.Form.Show();
            w.Control<RadioButton>("rbLogoff").Checked = true;
            w.Next();
            Assert.Equal(BasePaneSupport.PaneTypes.pt_od_web_logoff_screen, w.PaneType);
            // Choosing a graceful logoff leads to the page that chooses between generic and
            // per-screen actions.
            w.Control<RadioButton>("gracefulLogoffButton").Checked = true;
            w.Next();
            Assert.Equal(BasePaneSupport.PaneTypes.pt_common_graceful_logoff, w.PaneType);
            // The generic choice is already checked on arrival. Setting it again keeps the test on
            // that path whatever the default becomes.
            Assert.True(w.Control<RadioButton>("genericActRadBut").Checked);
            w.Control<RadioButton>("genericActRadBut").Checked = true;
            w.Next();
            Assert.Equal(BasePaneSupport.PaneTypes.pt_od_web_logoff_actions, w.PaneType);
            AddAction(w, "Close screen");
            // Finish runs from the actions page, and the screen is written as a generic one, with
            // is_any_screen set to 1.
            w.Finish();
            Assert.NotNull(xnSite.SelectSingleNode(".//od_web_screens/od_web_screen/od_logoff_screen[@is_any_screen='1']/od_tasks/od_task/close_screen"));

            // An edit of the Logoff task writes the logon screen back where it was.
            Edit(w, xnSite, TaskType.logoff);
            // This time closeAppRadBut is chosen before Finish, and the od_login_screen must still
            // be present after the logoff task is written.
            Assert.Equal(BasePaneSupport.PaneTypes.pt_od_web_logoff_screen, w.PaneType);
            w.Control<RadioButton>("closeAppRadBut").Checked = true;
            w.Finish();
            Assert.NotNull(xnSite.SelectSingleNode(".//od_web_screens/od_web_screen/od_login_screen"));
        }

        /// <summary>
        /// The name typed for an owner-drawn logon screen must be shown on the edit's first page
        /// and saved again after it.
        /// </summary>
        [Fact]
        public void OwnerDrawnLogonEditKeepsTheScreenName()
        {
            WizardWalk w = new WizardWalk();
            w.StartNewProfile("Painter", "rbOwnerDrawn");
            w.Control<TextBox>("nameTextBox").Text = "Owner drawn logon";
            w.Sig("ucScrSignGen", Sigs.Screen);
            w.Next();
            w.Next();
            w.Finish();
            XmlNode xnSite = Load(w);

            Edit(w, xnSite, TaskType.logon);
            Assert.Equal(BasePaneSupport.PaneTypes.pt_od_screen, w.PaneType);
            Assert.Equal("Owner drawn logon", w.Control<TextBox>("nameTextBox").Text);
            w.Next();
            w.Next();
            w.Finish();
            // The name is read from the od_login_screen's name attribute.
            Assert.Equal("Owner drawn logon", xnSite.SelectSingleNode(".//od_login_screen/@name").Value);
        }

        /// <summary>
        /// A logon edit of a Java window profile must keep one authenticator, with the id "auth_"
        /// plus the profile name.
        /// </summary>
        [Fact]
        public void JavaLogonEditKeepsTheAuthenticationService()
        {
            // WizardNewProfileTests.Java returns a walk whose profile is already finished, so Load
            // can read the form's result directly.
            WizardWalk w = WizardNewProfileTests.Java("JavaDesk", "rbJavaWnd", BasePaneSupport.PaneTypes.pt_java_wnd_screen, "java_wnd_screens", SsoSiteSimpleSupport.ApplicationType.at_java_wnd);
            XmlNode xnSite = Load(w);

            Edit(w, xnSite, TaskType.logon);
            w.Next();
            w.Next();
            w.Finish();
            Assert.Equal(1, xnSite.OwnerDocument.SelectNodes("/all_data/authenticator").Count);
            Assert.Equal("auth_JavaDesk", xnSite.SelectSingleNode(".//java_login_screen/auth_info/direct_auth/auth_id").InnerText);
        }

        /// <summary>
        /// The adt_id written for a change-password screen must stay the same after an edit of the
        /// logon task.
        /// </summary>
        [Fact]
        public void ChangePasswordScreenKeepsItsTemplateThroughAnEditOfTheLogon()
        {
            WizardWalk w = new WizardWalk();
            XmlNode xnSite = MakeLoadedProfile(w, "Bank");
            w.Form.SetWizardType(BaseTemplateForm.wizardType.wt_addToAccProf, xnSite);
            w.Form.Show();
            // rbChangePwd leads to pt_wnd_chpwd_screen, which takes the logon signatures plus one
            // for the new password field.
            w.Control<RadioButton>("rbChangePwd").Checked = true;
            w.Next();
            Assert.Equal(BasePaneSupport.PaneTypes.pt_wnd_chpwd_screen, w.PaneType);
            w.LogonFields();
            w.Sig("ucNewPwdSignGen", Sigs.Pwd);
            w.Next();
            w.Next();
            w.Next();
            w.Finish();
            // The path is kept in a constant so that the same node is checked before and after the
            // edit.
            const string sAdt = ".//change_pwd_screen/refresh_login_info/adt_id";
            Assert.Equal("adt_ciuser_cspwd", xnSite.SelectSingleNode(sAdt)?.InnerText);

            // The logon edit only steps through its pages, so any change to the change-password
            // screen's adt_id would come from writing the profile back.
            Edit(w, xnSite, TaskType.logon);
            w.Next();
            w.Next();
            w.Finish();
            Assert.Equal("adt_ciuser_cspwd", xnSite.SelectSingleNode(sAdt)?.InnerText);
        }
    }
}
