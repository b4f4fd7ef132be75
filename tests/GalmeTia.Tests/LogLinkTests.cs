/*
 * Drives the main window end to end. It writes a state engine profile and two agent logs to a
 * temporary folder, opens the profile and loads the log folder. It then works through the
 * process's log pane and the graph of the profile's state engine. Controls and private fields are
 * reached through Studio and reflection. xUnit never runs two tests of the Main window collection
 * at the same time.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace GalmeTia.Tests
{
    /// <summary>
    /// An agent log loaded beside an opened profile: a link of an event selects its node in the
    /// profile's state engine graph, and a playback lights the played nodes up until it stops.
    /// </summary>
    [Collection("Main window")]
    public class LogLinkTests : IDisposable
    {
        /// <summary>
        /// A folder unique to this test instance holds the profile and the logs.
        /// </summary>
        private readonly string m_sDir;

        public LogLinkTests()
        {
            m_sDir = Path.Combine(Path.GetTempPath(), "LogLinkTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_sDir);
        }

        public void Dispose()
        {
            // Turns off the cross-thread check that the test turns on, so later tests do not
            // inherit it.
            Control.CheckForIllegalCrossThreadCalls = false;
            Directory.Delete(m_sDir, true);
        }

        private static string Event(string sTime, string sEvent, string sMoreXml)
        {
            // Builds one log line from a timestamp, the tag, and the event XML. Process id 2101
            // and site id Notepad match the profile written below and the log pane looked up by
            // that process id.
            return sTime + " [ASRT] <event_for_as><" + sEvent + "><process_id>2101</process_id><process_name>notepad.exe</process_name>"
                + "<timestamp>" + sTime + "</timestamp><state_machine_id>1</state_machine_id><site_id>Notepad</site_id>"
                + sMoreXml + "</" + sEvent + "></event_for_as>";
        }

        private static object Private(object o, string sField)
        {
            // Reads a private instance field by name; a wrong name makes GetField return null and
            // the call throw.
            return o.GetType().GetField(sField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>Whether the graph has drawn the state or trigger as played.</summary>
        private static bool Played(StateEngineEditorControl sec, string sList, string sId)
        {
            // Looks the node up by id through the list's public Find(string) and reads its Played
            // property.
            object oList = Private(sec, sList);
            object oNode = oList.GetType().GetMethod("Find", new Type[] { typeof(string) }).Invoke(oList, new object[] { sId });
            return (bool)oNode.GetType().GetProperty("Played").GetValue(oNode);
        }

        [Fact]
        public void ALinkSelectsItsNodeAndAPlaybackLightsTheNodesUpUntilItStops()
        {
            string sProfile = Path.Combine(m_sDir, "notepad.xml");
            File.WriteAllText(sProfile, "<all_data>" + Studio.Entry("sso_site", "Notepad",
                "<value><site_info><application_id>app1</application_id></site_info><sso_support><state_engine_sso_support><states>"
                + "<state id=\"s1\" is_begin_state=\"1\"><state_name>Start</state_name><triggers><trigger><wnd_activate_trigger>"
                + "<trigger_id>t1</trigger_id><signature>/wnd[@title=\"Logon\"]</signature><next_state_id>s2</next_state_id><actions/>"
                + "</wnd_activate_trigger></trigger></triggers></state>"
                + "<state id=\"s2\"><state_name>Logged on</state_name><triggers/></state>"
                + "</states></state_engine_sso_support></sso_support></value>") + "</all_data>");
            // a folder of two logs: the older one, then the current one
            File.WriteAllLines(Path.Combine(m_sDir, "observer_old1.log"), new string[] {
                Event("2024-05-02 10:00:00.000", "trigger_fired_event", "<trigger_id>t1</trigger_id><trigger_name>wnd_activate_trigger</trigger_name>") });
            // The current log holds the transition from s1 to s2 that follows the old log's firing
            // of t1.
            File.WriteAllLines(Path.Combine(m_sDir, "aa_observer.log"), new string[] {
                Event("2024-05-02 10:00:00.500", "state_transitioned_event", "<old_state_id>s1</old_state_id><new_state_id>s2</new_state_id>"
                    + "<old_state_name>Start</old_state_name><new_state_name>Logged on</new_state_name>") });
            Studio.NewDocument();
            Studio.Click("mnuFileOpen", "FILE:" + sProfile);
            // loaded through the log box, on the main window's worker thread, which may not lay
            // the log tabs out
            Control.CheckForIllegalCrossThreadCalls = true;
            Studio.Get(() => ((ToolStripTextBox)Studio.Field("debugLogFileTextBox")).Text = m_sDir);
            Studio.Click("LoadButton");
            Studio.WaitUntil(() => ((ToolStripItem)Studio.Field("LoadButton")).Enabled, "the logs are loaded");

            RealTimeLogViewer viewer = RealTimeLogViewer.GetInstance();
            RealTimeLogsPane rtlp = viewer.GetRealTimeLogsPane(2101);
            // The second entry must sit below the first, so the entries of both logs are laid out
            // in order.
            Assert.True(Studio.Get(() => rtlp.InnerPanel.Controls[1].Top > rtlp.InnerPanel.Controls[0].Top));
            StateEngineEditorControl sec = Studio.Get(() =>
                ((SEEditorAndOverviewContainer)Private(Studio.Field("m_frmSSOSiteEd"), "m_seProfileView")).InnerStateEngineControl);

            // the click on "Logged on", the state the second event went to
            string sSelected = Studio.Get(delegate ()
            {
                // The second entry of the pane is the transition event's label.
                LinkLabel ll = (LinkLabel)rtlp.InnerPanel.Controls[1];
                // OnLinkClicked is protected on LinkLabel, so it is invoked by reflection with the
                // label's second link.
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(ll, new object[] { new LinkLabelLinkClickedEventArgs(ll.Links[1]) });
                object oSelected = Private(sec, "m_gorSelected");
                return (string)oSelected.GetType().GetProperty("Id").GetValue(oSelected);
            });
            Assert.Equal("s2", sSelected);

            Studio.Get(delegate ()
            {
                // Starts playback, pauses it, then steps through both events: t1 firing and the
                // move from s1 to s2.
                viewer.PlaybackTimer.StartPlayback(rtlp);
                viewer.SuspendPlayback();
                viewer.StepForwardPlayback();
                viewer.StepForwardPlayback();
                return 0;
            });
            Assert.True(Studio.Get(() => Played(sec, "m_lTriggers", "t1") && Played(sec, "m_lStates", "s2")));
            // The state the transition left is not lit; only the trigger and the state it reached
            // are.
            Assert.False(Studio.Get(() => Played(sec, "m_lStates", "s1")));

            Studio.Get(delegate () { viewer.StopPlayback(); return 0; });
            // Stopping the playback clears the played marks.
            Assert.False(Studio.Get(() => Played(sec, "m_lTriggers", "t1") || Played(sec, "m_lStates", "s2")));
        }
    }
}
