/*
 * Tests that drive the state engine editor page inside a shown form and check both the profile XML
 * and what the editor has drawn. Open loads a profile string, builds the page, pumps window
 * messages, attaches a ViewObserver that counts notifications and passes the sso_site node to
 * Update. Each test then acts through public methods, add-menu handlers or private handlers
 * invoked by reflection, and reads the editor's private lists and selection through reflection
 * helpers. The constructor sets a static testing flag and copies data files beside the test host
 * before every test. One test rewrites a machine registry value for its run and restores it in a
 * finally block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using GalmeTia;
using Microsoft.Win32;
using Xunit;

namespace GalmeTia.Tests
{
    /// <summary>
    /// The state engine page of the access profile view (StateEngineEditorWithToolbar and its
    /// StateEngineEditorControl) as the user drives it: each change goes into the profile's XML,
    /// reaches the view's observer, and the graph is laid out again from DotFileCreator.xslt
    /// through EnGraphViz.
    /// </summary>
    public class StateEngineEditorTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test.
        /// PutBesideTestHost skips a file whose copy already has the same write time, so only the
        /// first test pays for the copies.
        /// </summary>
        public StateEngineEditorTests()
        {
            // The main window, which the editor asks to show its status, then starts no listener
            // for the agent's debug messages: that one runs a message loop of its own on a second
            // thread, which under Mono takes the window events the editor waits for.
            ASConfig.TestingInstanceRunning = true;
            // Each file is copied from the build output's DataFiles folder. If one is missing
            // there, File.Copy throws and every test in the class fails in its constructor.
            foreach (string sName in new string[] { "DotFileCreator.xslt", "simple_names_for_classes.en-us.xml",
                                                    "as_schema.xsd", "validate_sync_data.xslt" })
            {
                StudioDataFiles.PutBesideTestHost(sName);
            }
        }

        // Two states; the start state has a window trigger with one action that leads to s2.
        const string csAdvancedProfile =
            "<all_data><sso_site entity_id=\"e1\" entity_type=\"scp_ims\" is_deleted=\"0\">" +
            "<storage_template_id_value_pair><id>Notepad</id><value><site_info><application_id>app1</application_id></site_info>" +
            "<sso_support><state_engine_sso_support><states>" +
            "<state id=\"s1\" is_begin_state=\"1\"><state_name>Start</state_name><triggers>" +
            "<trigger><wnd_activate_trigger><trigger_id>t1</trigger_id><signature>/wnd[@title=\"Logon\"]</signature>" +
            "<next_state_id>s2</next_state_id><actions>" +
            "<action><wnd_click_action><action_id>a1</action_id><signature>/wnd[@title=\"OK\"]</signature></wnd_click_action></action>" +
            "</actions></wnd_activate_trigger></trigger></triggers></state>" +
            "<state id=\"s2\"><state_name>Logged on</state_name><triggers/></state>" +
            "</states></state_engine_sso_support></sso_support></value></storage_template_id_value_pair></sso_site></all_data>";

        // A wizard-made profile: one Windows logon screen.
        const string csSimpleProfile =
            "<all_data><sso_site entity_id=\"e2\" entity_type=\"scp_ims\" is_deleted=\"0\">" +
            "<storage_template_id_value_pair><id>Wizard notepad</id><value><site_info><application_id>app1</application_id></site_info>" +
            "<sso_support><simple_sso_support><wnd_screens><screen><login_screen>" +
            "<signature>/wnd[@title=\"Logon\"]</signature>" +
            "<info_controls><info_ctrl_sig>/wnd[@title=\"Logon\"]/wnd[@class=\"Edit\"]</info_ctrl_sig></info_controls>" +
            "<cmd_controls><confirm_ctrl_sig>/wnd[@title=\"Logon\"]/wnd[@title=\"OK\"]</confirm_ctrl_sig></cmd_controls>" +
            "</login_screen></screen></wnd_screens></simple_sso_support></sso_support>" +
            "</value></storage_template_id_value_pair></sso_site></all_data>";

        /// <summary>
        /// Stands for the profile view the editor reports its changes to.
        /// </summary>
        private class ViewObserver : IObserver
        {
            /// <summary>
            /// Counts Notify calls. Tests compare it with the changes they make: at least 3 after
            /// three edits, exactly 1 after a conversion.
            /// </summary>
            public int Notified;

            /// <summary>
            /// Attach always succeeds and hands out cookie 1, and Detach does nothing, so the
            /// editor's subscription bookkeeping has no effect on the tests.
            /// </summary>
            public int Attach(ISubject oSub, ref int nCookie) { nCookie = 1; return 1; }
            public int Detach(int nCookie) { return 1; }
            /// <summary>
            /// Ignores the node, the merge flag and the hints; it only counts the call and reports
            /// success with 1.
            /// </summary>
            public int Notify(XmlNode xn, bool bNodeRequiresMerge, int nCookie, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
            {
                Notified++;
                return 1;
            }
        }

        /// <summary>
        /// Shows the state engine page with the profile's sso_site, as the profile view does.
        /// </summary>
        private static StateEngineEditorControl Open(string sProfile, out XmlNode xnSite, out ViewObserver oView)
        {
            // A fresh document per call keeps tests from seeing each other's edits.
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(sProfile);
            // The tests read the editor's edits back through this node after each action, so it is
            // handed out alongside the editor.
            xnSite = xd.SelectSingleNode("all_data/sso_site");

            StateEngineEditorWithToolbar page = new StateEngineEditorWithToolbar();
            Form frm = new Form();
            page.Dock = DockStyle.Fill;
            frm.Controls.Add(page);
            // Showing the form gives the page and its child controls window handles, which the
            // editor needs before it lays out or scrolls the graph.
            frm.Show();
            // The windows are mapped before the editor draws or scrolls in them.
            Application.DoEvents();

            StateEngineEditorControl ed = page.InnerStateEngineControl;
            oView = new ViewObserver();
            // The observer is attached before the profile is loaded, so every change a test makes
            // afterwards is counted.
            ed.SetObserver(oView);
            // Update returns 1 on success. It is given an empty hint list, so the whole site is
            // read in as new.
            Assert.Equal(1, ed.Update(xnSite, new List<DataUtils.ModifiedDataHints>()));
            return ed;
        }

        /// <summary>
        /// Number of objects the graph holds in one of its lists (states, triggers, actions, errors).
        /// </summary>
        private static int Drawn(StateEngineEditorControl ed, string sList)
        {
            // The field is found by its private name. If it is renamed, GetField returns null and
            // the next call throws a NullReferenceException rather than failing an assertion.
            FieldInfo fi = typeof(StateEngineEditorControl).GetField(sList, BindingFlags.NonPublic | BindingFlags.Instance);
            return ((ICollection)fi.GetValue(ed)).Count;
        }

        private static SSOSiteNodeInfo ProfileNode(StateEngineEditorControl ed)
        {
            // The root of the editor's node-info tree for the loaded site. Tests search it by node
            // type name or numeric type and id.
            FieldInfo fi = typeof(StateEngineEditorControl).GetField("m_niSSOSite", BindingFlags.NonPublic | BindingFlags.Instance);
            return (SSOSiteNodeInfo)fi.GetValue(ed);
        }

        /// <summary>
        /// Clicks the item of an add menu that stands for the given node info.
        /// </summary>
        private static MenuItemWithNodeInfo MenuItemFor(NormalNodeInfo niPrototype)
        {
            // The item is never placed in a menu. The add handler gets it as sender, and
            // AttachedNodeInfo names the kind of node to create.
            MenuItemWithNodeInfo mi = new MenuItemWithNodeInfo();
            mi.AttachedNodeInfo = niPrototype;
            return mi;
        }

        [Fact]
        public void AStateATriggerAndAnActionAddedThroughTheMenusAreInTheXmlAndTheGraph()
        {
            XmlNode xnSite;
            ViewObserver oView;
            StateEngineEditorControl ed = Open(csAdvancedProfile, out xnSite, out oView);
            // csAdvancedProfile starts with 2 states, 1 trigger and 1 action. Each later step
            // raises one of these counts by one.
            Assert.Equal(2, Drawn(ed, "m_lStates"));
            Assert.Equal(1, Drawn(ed, "m_lTriggers"));
            Assert.Equal(1, Drawn(ed, "m_lActions"));

            // The check is made twice, in the XML and in the drawn list, because the graph is
            // rebuilt from the XML after each change.
            ed.AddState();
            Assert.Equal(3, xnSite.SelectNodes("//states/state").Count);
            Assert.Equal(3, Drawn(ed, "m_lStates"));

            // A trigger of the mainframe group on the second state, from the state's add menu.
            NormalNodeInfo niState = ProfileNode(ed).GetDescendentNodeWithTypeAndId("StateNodeInfo", "s2");
            TriggersNodeInfo niTriggers = (TriggersNodeInfo)niState.GetFirstDescendentNodeOfType("TriggersNodeInfo");
            // The handler is called directly with empty event args, as a click on the state's add
            // menu would call it.
            niTriggers.ConMenuAddItemHandler(MenuItemFor(new MfIsScreenTextFoundTriggerNodeInfo()), EventArgs.Empty);
            XmlNode xnNew = xnSite.SelectSingleNode("//state[@id='s2']/triggers/trigger/mf_is_screen_text_found_trigger");
            Assert.NotNull(xnNew);
            // The new trigger is given a generated, non-empty trigger_id, which the graph needs to
            // tell triggers apart.
            Assert.NotEqual("", xnNew.SelectSingleNode("trigger_id").InnerText);
            Assert.Equal(2, Drawn(ed, "m_lTriggers"));

            // An action on the first trigger, from the trigger's add menu.
            NormalNodeInfo niTrigger = ProfileNode(ed).GetDescendentNodeWithNumericTypeAndId(NodeRepType.nrt_trigger, "t1");
            ActionsNodeInfo niActions = (ActionsNodeInfo)niTrigger.GetFirstDescendentNodeOfType("ActionsNodeInfo");
            niActions.ConMenuAddItemHandler(MenuItemFor(new KillProcessActionNodeInfo()), EventArgs.Empty);
            // The new action lands at position 2 because t1 already holds a1 as its first action.
            Assert.NotNull(xnSite.SelectSingleNode("//trigger/*[trigger_id='t1']/actions/action[2]/kill_process_action"));
            Assert.Equal(2, Drawn(ed, "m_lActions"));

            // The check uses at least 3 (one per change) rather than an exact count, so extra
            // notifications from a single change do not fail the test.
            Assert.True(oView.Notified >= 3);
        }

        /// <summary>
        /// The profile with its action replaced by an injection with the given auth info.
        /// </summary>
        private static StateEngineEditorControl OpenInjection(string sAuthInfo)
        {
            XmlNode xnSite;
            ViewObserver oView;
            // Replace needs an exact text match. If csAdvancedProfile's click action text changes,
            // the profile loads unchanged and the auth-info tests test nothing. The new action
            // keeps id a1 and sits on the same trigger.
            return Open(csAdvancedProfile.Replace("<wnd_click_action><action_id>a1</action_id><signature>/wnd[@title=\"OK\"]</signature></wnd_click_action>",
                "<acc_data_inject_action><action_id>a1</action_id><acc_data_bag id=\"b\"/><sso_items/><auth_info>" + sAuthInfo +
                "</auth_info></acc_data_inject_action>"), out xnSite, out oView);
        }

        [Fact]
        public void AnInjectionsJavaWindowIndirectAuthenticationIsReadAsOne()
        {
            StateEngineEditorControl ed = OpenInjection("<jwnd_xpath_indirect_auth_info><signature>/jwnd[@name=\"Domain\"]</signature></jwnd_xpath_indirect_auth_info>");

            NormalNodeInfo niAuth = ProfileNode(ed).GetFirstDescendentNodeOfType("JWndXPathIndirectAuthInfoNodeInfo");
            Assert.NotNull(niAuth);
            // The node info for the Java-window indirect auth element is found by its type name,
            // and its display name is checked.
            Assert.Equal("Indirect: Java window", niAuth.SimpleName);
        }

        [Fact]
        public void AnInjectionsGroupAuthenticationIsNotSummedUpAsDeterminedIndirectly()
        {
            StateEngineEditorControl ed = OpenInjection("<direct_auth_group_info><auth_groups><auth_group id=\"grp1\"/></auth_groups></direct_auth_group_info>");

            // The summary the graph's tooltip shows for the action.
            string sSummary = ((ICommentProvider)ProfileNode(ed).GetFirstDescendentNodeOfType("AccDataInjectActionNodeInfo")).Summary;
            Assert.DoesNotContain("determined indirectly", sSummary);
        }

        [Fact]
        public void ATriggerDraggedByItsTailMovesToTheStateItIsDroppedOn()
        {
            XmlNode xnSite;
            ViewObserver oView;
            StateEngineEditorControl ed = Open(csAdvancedProfile, out xnSite, out oView);

            // The private method a drag of a trigger's tail ends in, called with the trigger id
            // and the target state id.
            MethodInfo mi = typeof(StateEngineEditorControl).GetMethod("MoveTriggerToState", BindingFlags.NonPublic | BindingFlags.Instance);
            mi.Invoke(ed, new object[] { "t1", "s2" });

            // State s1 held the only trigger, so after the move it has none.
            Assert.Null(xnSite.SelectSingleNode("//state[@id='s1']/triggers/trigger"));
            XmlNode xnMoved = xnSite.SelectSingleNode("//state[@id='s2']/triggers/trigger/wnd_activate_trigger");
            Assert.NotNull(xnMoved);
            Assert.Equal("t1", xnMoved.SelectSingleNode("trigger_id").InnerText);
            // It keeps its next state and its action.
            Assert.Equal("s2", xnMoved.SelectSingleNode("next_state_id").InnerText);
            Assert.Equal("a1", xnMoved.SelectSingleNode("actions/action/wnd_click_action/action_id").InnerText);
            // The count stays at 1: the trigger moved rather than being copied.
            Assert.Equal(1, Drawn(ed, "m_lTriggers"));
        }

        [Fact]
        public void CheckingAFaultyStateEngineShowsEachFindingInARowOfItsOwn()
        {
            XmlNode xnSite;
            ViewObserver oView;
            // Two faults are added. The trigger now points to s9, which no state has, and removing
            // is_begin_state leaves no start state. Each replacement matches exactly once in
            // csAdvancedProfile.
            StateEngineEditorControl ed = Open(csAdvancedProfile.Replace("<next_state_id>s2</next_state_id>", "<next_state_id>s9</next_state_id>")
                .Replace(" is_begin_state=\"1\"", ""), out xnSite, out oView);
            // The log viewer is a single shared instance that keeps rows from earlier tests, so
            // only the rows added after this count are the findings.
            int nRowsBefore = GeneralTabRows().Count;

            ed.DoHeuristicValidation();

            // The findings are the last messages of the general tab of the log pane, one a row.
            List<string> lstFindings = GeneralTabRows().GetRange(nRowsBefore, GeneralTabRows().Count - nRowsBefore);
            Assert.True(lstFindings.Count > 2);
            // The backreference makes each closing tag match its opening one, and the character
            // class keeps each finding on one line, so a multi-line message fails.
            Assert.All(lstFindings, s => Assert.Matches("^<(ERROR|WARNING)>[^\r\n]*</\\1>$", s));
            Assert.Contains(lstFindings, s => s.StartsWith("<ERROR>") && s.Contains("'s9'"));
            Assert.Contains(lstFindings, s => s.StartsWith("<ERROR>") && s.Contains("no start state"));
        }

        private static List<string> GeneralTabRows()
        {
            List<string> lstRows = new List<string>();
            // Every ListView below the log viewer is read, not just one tab. The new rows are
            // picked out by position, after the earlier count.
            foreach (Control c in AllControls(RealTimeLogViewer.GetInstance()))
            {
                ListView lv = c as ListView;
                if (lv != null)
                {
                    foreach (ListViewItem lvi in lv.Items)
                        lstRows.Add(lvi.SubItems[1].Text);
                }
            }
            return lstRows;
        }

        [Fact]
        public void ATriggerWithoutItsNextStateIsMarkedOnTheGraph()
        {
            XmlNode xnSite;
            ViewObserver oView;
            StateEngineEditorControl ed = Open(csAdvancedProfile.Replace("<next_state_id>s2</next_state_id>", ""),
                out xnSite, out oView);

            // Dropping next_state_id gives exactly one error mark on the graph.
            Assert.Equal(1, Drawn(ed, "m_lErrors"));
        }

        [Fact]
        public void ConvertingAWizardMadeProfileGivesItTheEquivalentStateEngine()
        {
            // Climbs five folders from the test output to reach the stub agent build. If the stub
            // is not built, the assertion names the path it looked for.
            string sAgent = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "..", "..", "..", "..", "..", "stubs", "ASRuntime", "bin", "Debug", "net48", "ASRuntime.exe"));
            Assert.True(File.Exists(sAgent), sAgent);

            // CreateSubKey opens the key, or creates it if missing, with write access. Under HKLM
            // this needs administrative rights.
            RegistryKey rk = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\DataProvider");
            // The old value, or null if there was none, is kept so the finally block can put the
            // machine back as it was.
            object oOld = rk.GetValue("ImagePath");
            rk.SetValue("ImagePath", sAgent);
            // Native reads of the registry (RedirectionAwareRegistryKey) see what is on disk.
            rk.Flush();
            try
            {
                XmlNode xnSite;
                ViewObserver oView;
                StateEngineEditorControl ed = Open(csSimpleProfile, out xnSite, out oView);

                // The click handler of the enable-editing link, invoked with null sender and args,
                // as the user's click would start the conversion.
                MethodInfo mi = typeof(StateEngineEditorControl).GetMethod("m_llEnableEditing_LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance);
                mi.Invoke(ed, new object[] { null, null });

                // Conversion removes the simple support element and writes a state engine with one
                // begin state whose window trigger keeps the logon screen's signature.
                Assert.Null(xnSite.SelectSingleNode("//simple_sso_support"));
                XmlNode xnState = xnSite.SelectSingleNode("storage_template_id_value_pair/value/sso_support/state_engine_sso_support/states/state");
                Assert.NotNull(xnState);
                Assert.Equal("1", xnState.SelectSingleNode("@is_begin_state").Value);
                Assert.NotNull(xnState.SelectSingleNode("triggers/trigger/wnd_activate_trigger[signature='/wnd[@title=\"Logon\"]']"));
                // The whole conversion reaches the view as one notification.
                Assert.Equal(1, oView.Notified);
                // The state engine is now drawn as an editable one.
                Assert.Equal(1, Drawn(ed, "m_lStates"));
            }
            finally
            {
                if (oOld == null)
                    rk.DeleteValue("ImagePath", false);
                else
                    rk.SetValue("ImagePath", oOld);
                rk.Close();
            }
        }

        [Fact]
        public void AnEditInTheSelectedItemsPaneReachesTheXmlWhenThePageSyncs()
        {
            XmlNode xnSite;
            ViewObserver oView;
            StateEngineEditorControl ed = Open(csAdvancedProfile, out xnSite, out oView);

            // The trigger is selected: its pane shows in the properties, where its signature is edited.
            ed.OnTriggerSelectedEvent("t1");
            NormalNodeInfo niTrigger = ProfileNode(ed).GetDescendentNodeWithNumericTypeAndId(NodeRepType.nrt_trigger, "t1");
            Control oPane = (Control)typeof(NormalNodeInfo).GetField("m_oSubject", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(niTrigger);
            TextBox tbSignature = null;
            foreach (Control c in AllControls(oPane))
            {
                // The signature box is found by its current text, since the pane's controls are
                // not reachable by name here.
                if (c is TextBox && c.Text == "/wnd[@title=\"Logon\"]")
                    tbSignature = (TextBox)c;
            }
            Assert.NotNull(tbSignature);
            // Setting Text alone leaves the XML as it is. The assertion after SyncWithObserver
            // shows that the sync writes the edit.
            tbSignature.Text = "/wnd[@title=\"Sign in\"]";

            // File > Save syncs the profile view, which syncs this page.
            ed.SyncWithObserver();

            Assert.Equal("/wnd[@title=\"Sign in\"]", xnSite.SelectSingleNode("//wnd_activate_trigger/signature").InnerText);
        }

        /// <summary>
        /// A profile Notepad with a widget of the profile Other; the state of Other can be pinned
        /// and holds a state pinned from Other's widget of the profile Third.
        /// </summary>
        private static string ProfileWithWidget(string sWidgetAsInfo)
        {
            // sWidgetAsInfo is placed inside widget w1. The tests pass either nothing or an
            // expanded as_info, and only the expanded case draws Other's pinned state.
            return "<all_data>" + Studio.Entry("sso_site", "Notepad", "<value><sso_support><state_engine_sso_support><states>"
                + "<state id=\"s1\" is_begin_state=\"1\"><state_name>Start</state_name><triggers/></state></states>"
                + "<widgets><widget id=\"w1\" sso_site_id=\"Other\">" + sWidgetAsInfo + "</widget></widgets></state_engine_sso_support></sso_support></value>")
                + Studio.Entry("sso_site", "Other", "<value><sso_support><state_engine_sso_support><states>"
                + "<state id=\"o1\" is_begin_state=\"1\"><state_name>Other start</state_name><can_be_pinned>1</can_be_pinned><triggers/>"
                + "<pinned_states><pinned_state widget_id=\"w2\" state_id=\"x1\"><state_name>Pinned</state_name></pinned_state></pinned_states></state></states>"
                + "<widgets><widget id=\"w2\" sso_site_id=\"Third\"/></widgets></state_engine_sso_support></sso_support></value>")
                + Studio.Entry("sso_site", "Third", "<value><sso_support><state_engine_sso_support><states>"
                + "<state id=\"x1\" is_begin_state=\"1\"><state_name>Third start</state_name><can_be_pinned>1</can_be_pinned><triggers/></state>"
                + "</states></state_engine_sso_support></sso_support></value>") + "</all_data>";
        }

        /// <summary>
        /// Moves the mouse onto the point of the drawn graph and clicks it; returns the id of the
        /// object the graph then has selected.
        /// </summary>
        private static string MoveAndClick(StateEngineEditorControl ed, System.Drawing.Point pt)
        {
            MouseEventArgs mea = new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0);
            // The handler signatures differ: OnMouseMove takes MouseEventArgs, OnClick takes
            // EventArgs. Passing the parameter types lets GetMethod pick the right overload, and
            // the same MouseEventArgs serves both because it derives from EventArgs.
            foreach (string sHandler in new string[] { "OnMouseMove", "OnClick" })
                typeof(StateEngineEditorControl).GetMethod(sHandler, BindingFlags.NonPublic | BindingFlags.Instance, null,
                    new Type[] { typeof(object), sHandler == "OnClick" ? typeof(EventArgs) : typeof(MouseEventArgs) }, null).Invoke(ed, new object[] { ed, mea });
            // If the click selected nothing, oSelected is null and reading Id throws.
            object oSelected = typeof(StateEngineEditorControl).GetField("m_gorSelected", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ed);
            return (string)oSelected.GetType().GetProperty("Id").GetValue(oSelected);
        }

        private static object DrawnObject(StateEngineEditorControl ed, string sList, string sField)
        {
            // Only the first drawn object of the list is read, which is enough for profiles
            // holding one widget or one pinned state.
            object oDrawn = ((IList)typeof(StateEngineEditorControl).GetField(sList, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ed))[0];
            return oDrawn.GetType().GetField(sField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oDrawn);
        }

        [Fact]
        public void AWidgetIsDrawnAndAMouseMoveOverItAndAClickSelectIt()
        {
            XmlNode xnSite;
            ViewObserver oView;
            StateEngineEditorControl ed = Open(ProfileWithWidget(""), out xnSite, out oView);

            System.Drawing.Point[] aptWidget = (System.Drawing.Point[])DrawnObject(ed, "m_lWidgets", "m_arPtPoly");
            Assert.NotNull(aptWidget);
            // inside the widget's box, off its title
            System.Drawing.Point ptCorner = aptWidget[0];
            foreach (System.Drawing.Point pt in aptWidget)
                ptCorner = new System.Drawing.Point(Math.Min(ptCorner.X, pt.X), Math.Min(ptCorner.Y, pt.Y));
            Assert.Equal("w1", MoveAndClick(ed, ptCorner + new System.Drawing.Size(3, 3)));
        }

        [Fact]
        public void AStatePinnedInAnExpandedWidgetIsDrawnAndSelectable()
        {
            XmlNode xnSite;
            ViewObserver oView;
            StateEngineEditorControl ed = Open(ProfileWithWidget("<as_info><expanded/></as_info>"), out xnSite, out oView);
            // One pinned state is drawn: x1 from widget w2, shown inside the expanded widget w1.
            Assert.Equal(1, Drawn(ed, "m_lPinnedStates"));
            // Refresh repaints the control before the pinned state's text rectangle is read.
            ed.Refresh();

            System.Drawing.Rectangle rctPinned = (System.Drawing.Rectangle)DrawnObject(ed, "m_lPinnedStates", "m_rctTextLocation");
            // The expected id joins the widget id w2 and the state id x1, so the click must
            // resolve to the pinned state rather than to its widget.
            Assert.Equal("w2xx1", MoveAndClick(ed, rctPinned.Location + new System.Drawing.Size(2, 2)));
        }

        /// <summary>
        /// Depth-first walk: each control is yielded before its children, so a whole pane or window
        /// can be searched in one loop.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control c)
        {
            foreach (Control ch in c.Controls)
            {
                yield return ch;
                foreach (Control d in AllControls(ch))
                    yield return d;
            }
        }
    }
}
