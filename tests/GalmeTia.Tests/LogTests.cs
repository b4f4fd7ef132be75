/*
 * Tests how OBSLogReader.InterpretOBSLogs reads agent log files into the shared RealTimeLogViewer,
 * and how the viewer plays them back. Each test writes lines into a temporary folder of its own
 * with Write: EventXml builds one event and AsrtLine prefixes it with a time and the [ASRT] tag.
 * The test then looks up panes by process id with GetRealTimeLogsPane and reads their entry texts
 * with Texts. The viewer is a singleton that keeps every pane between tests, so a pane found for
 * an id came only from the test that uses that id. The constructor shows the viewer before any log
 * is read, and Dispose removes the folder but leaves the viewer as it is.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace GalmeTia.Tests
{
    /// <summary>
    /// Agent log files read by OBSLogReader into the real time log viewer (one tab per process)
    /// and played back. The viewer is a single instance shared by these tests, so each test uses
    /// process ids of its own.
    /// </summary>
    public class LogTests : IDisposable
    {
        /// <summary>
        /// Temporary folder for this test instance; the GUID in "N" form has no dashes. Write puts
        /// every log here, and the folder test passes the whole folder to InterpretOBSLogs.
        /// </summary>
        private readonly string m_sDir;

        /// <summary>
        /// xUnit creates a new instance for each test, so every test starts with a new, empty
        /// folder.
        /// </summary>
        public LogTests()
        {
            m_sDir = Path.Combine(Path.GetTempPath(), "LogTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_sDir);
            // Shows the singleton viewer, kept off the taskbar, before the test body runs, so its
            // panes are created on a form that is already shown.
            RealTimeLogViewer viewer = RealTimeLogViewer.GetInstance();
            viewer.ShowInTaskbar = false;
            viewer.Show();
        }

        public void Dispose()
        {
            // Deletes the folder and every file in it; the viewer keeps its panes, which is why
            // each test needs process ids of its own.
            Directory.Delete(m_sDir, true);
        }

        /// <summary>One event as the agent sends it to the studio.</summary>
        private static string EventXml(string sTime, string sEvent, uint uPid, string sProcessName, string sMoreXml)
        {
            // Joins the strings without escaping them, so the arguments must not hold XML special
            // characters. Every event gets state_machine_id 1 and site_id site_1, and sMoreXml is
            // placed just before the event's closing tag; for example, uPid 7 with an empty
            // sMoreXml gives
            // <event_for_as><site_loaded_event><process_id>7</process_id>…<site_id>site_1</site_id></site_loaded_event></event_for_as>.
            return "<event_for_as><" + sEvent + "><process_id>" + uPid + "</process_id>"
                + "<process_name>" + sProcessName + "</process_name><timestamp>" + sTime + "</timestamp>"
                + "<state_machine_id>1</state_machine_id><site_id>site_1</site_id>" + sMoreXml
                + "</" + sEvent + "></event_for_as>";
        }

        /// <summary>A line as the agent's observer writes it: time, [ASRT] and one event.</summary>
        private static string AsrtLine(string sTime, string sEvent, uint uPid, string sProcessName, string sMoreXml)
        {
            // The same time appears twice: as the line prefix and in the event's timestamp
            // element.
            return sTime + " [ASRT] " + EventXml(sTime, sEvent, uPid, sProcessName, sMoreXml);
        }

        private static string SiteLoaded(string sTime, uint uPid, string sProcessName)
        {
            // A site loaded event has no extra elements, and the tests expect its entry text to
            // end with site_1.
            return AsrtLine(sTime, "site_loaded_event", uPid, sProcessName, "");
        }

        private string Write(string sName, params string[] lines)
        {
            string sPath = Path.Combine(m_sDir, sName);
            // WriteAllLines writes one argument per line, so every event sits on a line of its
            // own.
            File.WriteAllLines(sPath, lines);
            return sPath;
        }

        /// <summary>
        /// Returns the Text of each entry control in the order of InnerPanel.Controls, which the
        /// tests treat as the order the events arrived in.
        /// </summary>
        private static List<string> Texts(RealTimeLogsPane rtlp)
        {
            List<string> texts = new List<string>();
            foreach (Control c in rtlp.InnerPanel.Controls)
            {
                texts.Add(c.Text);
            }
            return texts;
        }

        [Fact]
        public void FileLoadsEachProcessIntoItsOwnTab()
        {
            // Process 1101 gets two events and 1102 gets one. The third line is tagged [OBS]
            // instead of [ASRT], so no pane may appear for 1103.
            string sFile = Write("one.log",
                SiteLoaded("2024-05-02 10:00:00.100", 1101, "winword.exe"),
                SiteLoaded("2024-05-02 10:00:00.200", 1102, "iexplore.exe"),
                "2024-05-02 10:00:00.300 [OBS] <event_for_as><site_loaded_event><process_id>1103</process_id></site_loaded_event></event_for_as>",
                AsrtLine("2024-05-02 10:00:00.400", "reset_state_engine_event", 1101, "winword.exe",
                    "<default_state_id>st_1</default_state_id><default_state_name>Login</default_state_name>"));

            Assert.Equal(OBSLogReaderErrorCode.Success, OBSLogReader.InterpretOBSLogs(sFile));

            RealTimeLogViewer viewer = RealTimeLogViewer.GetInstance();
            RealTimeLogsPane rtlpWord = viewer.GetRealTimeLogsPane(1101);
            RealTimeLogsPane rtlpIe = viewer.GetRealTimeLogsPane(1102);
            // The pane's Parent is its tab page, whose title is the process name followed by the
            // id in parentheses.
            Assert.Equal("winword.exe (1101)", rtlpWord.Parent.Text);
            Assert.Equal("iexplore.exe (1102)", rtlpIe.Parent.Text);
            // Process 1101 has two entries, site loaded and then reset state engine, while 1102
            // has only one.
            Assert.Equal(2, rtlpWord.InnerPanel.Controls.Count);
            Assert.Single(rtlpIe.InnerPanel.Controls);
            // The site loaded entry ends with its site id, and the reset entry ends with the
            // default state name.
            Assert.EndsWith("site_1", Texts(rtlpWord)[0]);
            Assert.EndsWith("Login", Texts(rtlpWord)[1]);
            // the line without [ASRT] made no tab
            Assert.Null(viewer.GetRealTimeLogsPane(1103));
        }

        [Fact]
        public void FileWithoutAsrtLinesHasNoEvent()
        {
            // Both lines are [OBS] lines, and the second one holds a complete event.
            string sFile = Write("obs.log",
                "2024-05-02 10:00:00.100 [OBS] Test started with profiles.xml",
                "2024-05-02 10:00:00.200 [OBS] <event_for_as><site_loaded_event><process_id>1201</process_id></site_loaded_event></event_for_as>");

            // With no [ASRT] line at all, the reader reports NoASRTLogFound instead of Success,
            // and no pane is created.
            Assert.Equal(OBSLogReaderErrorCode.NoASRTLogFound, OBSLogReader.InterpretOBSLogs(sFile));
            Assert.Null(RealTimeLogViewer.GetInstance().GetRealTimeLogsPane(1201));
        }

        [Fact]
        public void FolderLoadsTheCurrentLogAfterTheOlderOnes()
        {
            // aa_observer.log sorts first by name but holds the later event. aa_observer_0001.log
            // holds the earlier events, and notes.txt holds a valid line for 1303.
            Write("aa_observer.log",
                AsrtLine("2024-05-02 10:00:02.000", "reset_state_engine_event", 1301, "winword.exe",
                    "<default_state_id>st_2</default_state_id><default_state_name>Current</default_state_name>"));
            Write("aa_observer_0001.log",
                SiteLoaded("2024-05-02 10:00:01.000", 1301, "winword.exe"),
                SiteLoaded("2024-05-02 10:00:01.500", 1302, "notepad.exe"));
            Write("notes.txt", SiteLoaded("2024-05-02 10:00:01.700", 1303, "calc.exe"));

            Assert.Equal(OBSLogReaderErrorCode.Success, OBSLogReader.InterpretOBSLogs(m_sDir));

            RealTimeLogViewer viewer = RealTimeLogViewer.GetInstance();
            // The site_1 entry comes before Current, so the numbered file was read before
            // aa_observer.log.
            List<string> texts = Texts(viewer.GetRealTimeLogsPane(1301));
            Assert.Equal(2, texts.Count);
            Assert.EndsWith("site_1", texts[0]);
            Assert.EndsWith("Current", texts[1]);
            Assert.Equal("notepad.exe (1302)", viewer.GetRealTimeLogsPane(1302).Parent.Text);
            // Process 1303 gets no pane even though its line is valid, so notes.txt was not read.
            Assert.Null(viewer.GetRealTimeLogsPane(1303));
        }

        [Fact]
        public void EventsArrivingAfterALoadAreLaidOutInTheirTab()
        {
            // A file load comes first, so the live events below arrive after a load.
            string sFile = Write("before.log", SiteLoaded("2024-05-02 10:00:00.100", 1501, "winword.exe"));
            Assert.Equal(OBSLogReaderErrorCode.Success, OBSLogReader.InterpretOBSLogs(sFile));

            RealTimeLogViewer viewer = RealTimeLogViewer.GetInstance();
            // Live events come as bare event XML, without the time and [ASRT] prefix, together
            // with the process id; the sender is null. Both events belong to a process that no
            // file mentioned.
            viewer.OnReceiveDbgMsgOnInstance(null, new CDbgMsgEventArg(EventXml("2024-05-02 10:00:01.000", "site_loaded_event", 1502, "live.exe", ""), 1502));
            viewer.OnReceiveDbgMsgOnInstance(null, new CDbgMsgEventArg(EventXml("2024-05-02 10:00:02.000", "site_loaded_event", 1502, "live.exe", ""), 1502));

            Control.ControlCollection entries = viewer.GetRealTimeLogsPane(1502).InnerPanel.Controls;
            // The second entry must sit lower than the first, so live entries are laid out one
            // below another instead of at the same position.
            Assert.True(entries[1].Top > entries[0].Top);
        }

        [Fact]
        public void CloseRemovesTheSelectedLastTab()
        {
            // The 1602 tab is created after the 1601 tab.
            string sFile = Write("close.log",
                SiteLoaded("2024-05-02 10:00:00.100", 1601, "winword.exe"),
                SiteLoaded("2024-05-02 10:00:00.200", 1602, "notepad.exe"));
            Assert.Equal(OBSLogReaderErrorCode.Success, OBSLogReader.InterpretOBSLogs(sFile));

            RealTimeLogViewer viewer = RealTimeLogViewer.GetInstance();
            RealTimeLogsPane rtlp = viewer.GetRealTimeLogsPane(1602);
            // The path goes from the pane to its tab page and then to the TabControl.
            TabControl tcLogs = (TabControl)rtlp.Parent.Parent;
            int nTabs = tcLogs.TabCount;
            // Selects the 1602 tab and checks that it is the last one, so closing it has to move
            // the selection to an earlier tab.
            tcLogs.SelectedTab = (TabPage)rtlp.Parent;
            Assert.Equal(nTabs - 1, tcLogs.SelectedIndex);
            // the Close link of the pane, clicked: it has the focus
            LinkLabel llClose = (LinkLabel)typeof(RealTimeLogsPane).GetField("m_llClose", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(rtlp);
            llClose.Focus();
            // OnLinkClicked is protected and is invoked through reflection. It raises LinkClicked
            // for the label's first link, as a user's click would.
            typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(llClose, new object[] { new LinkLabelLinkClickedEventArgs(llClose.Links[0]) });

            // After the close there is one tab fewer, the lookup returns null, and the 1601 tab is
            // selected.
            Assert.Equal(nTabs - 1, tcLogs.TabCount);
            Assert.Null(viewer.GetRealTimeLogsPane(1602));
            Assert.Same(viewer.GetRealTimeLogsPane(1601).Parent, tcLogs.SelectedTab);
        }

        [Fact]
        public void MissingPathIsReported()
        {
            // The folder has no entry named "none", so the reader reports InputPathNotfound.
            Assert.Equal(OBSLogReaderErrorCode.InputPathNotfound, OBSLogReader.InterpretOBSLogs(Path.Combine(m_sDir, "none")));
        }

        [Fact]
        public void PlaybackStepsThroughThePlayableEventsInOrder()
        {
            // Four events for process 1401 at 0, 0.5, 1.0 and 1.25 seconds: site loaded, reset to
            // st_login, trigger tr_ok fired, and a transition from st_login to st_done.
            string sFile = Write("play.log",
                SiteLoaded("2024-05-02 10:00:00.000", 1401, "winword.exe"),
                AsrtLine("2024-05-02 10:00:00.500", "reset_state_engine_event", 1401, "winword.exe",
                    "<default_state_id>st_login</default_state_id><default_state_name>Login</default_state_name>"),
                AsrtLine("2024-05-02 10:00:01.000", "trigger_fired_event", 1401, "winword.exe",
                    "<trigger_id>tr_ok</trigger_id><trigger_name>OK pressed</trigger_name>"),
                AsrtLine("2024-05-02 10:00:01.250", "state_transitioned_event", 1401, "winword.exe",
                    "<old_state_id>st_login</old_state_id><new_state_id>st_done</new_state_id>"
                    + "<old_state_name>Login</old_state_name><new_state_name>Done</new_state_name>"));
            Assert.Equal(OBSLogReaderErrorCode.Success, OBSLogReader.InterpretOBSLogs(sFile));

            RealTimeLogViewer viewer = RealTimeLogViewer.GetInstance();
            RealTimeLogsPane rtlp = viewer.GetRealTimeLogsPane(1401);
            List<string> played = new List<string>();
            int nStops = 0;
            // Records the type name, Id and Action of each link data object the viewer raises
            // while it plays.
            RealTimeLogViewer.LogLinkClickedHandler onPlayed = delegate(LinkDataObject ldo)
            {
                played.Add(ldo.GetType().Name + " " + ldo.Id + " " + ldo.Action);
            };
            viewer.LogLinkClickedEvent += onPlayed;
            try
            {
                // Stop is subscribed after the start and the timer is suspended, so only the
                // StepForwardPlayback calls move the playback, and nStops counts only the stops
                // that follow.
                viewer.PlaybackTimer.StartPlayback(rtlp);
                viewer.PlaybackTimer.Stop += delegate() { nStops++; };
                viewer.SuspendPlayback();

                // The first step goes over site loaded and raises nothing. The second goes over
                // the reset and plays st_login.
                viewer.StepForwardPlayback();
                viewer.StepForwardPlayback();
                Assert.Equal(new[] { "PlayableStateLinkDataObject st_login Play" }, played);
                Control.ControlCollection entries = rtlp.InnerPanel.Controls;
                // Only the current entry, index 1, is highlighted; entry 0 is back to white.
                Assert.Equal(System.Drawing.SystemColors.Highlight, entries[1].BackColor);
                Assert.Equal(System.Drawing.Color.White, entries[0].BackColor);

                // The trigger plays tr_ok, and the transition plays its new state, st_done, not
                // its old state.
                viewer.StepForwardPlayback();
                viewer.StepForwardPlayback();
                Assert.Equal(new[] { "PlayableStateLinkDataObject st_login Play",
                    "PlayableTriggerLinkDataObject tr_ok Play", "PlayableStateLinkDataObject st_done Play" }, played);
                Assert.Equal(0, nStops);

                // past the last entry the playback stops and the highlight goes
                viewer.StepForwardPlayback();
                Assert.Equal(1, nStops);
                Assert.Equal(System.Drawing.Color.White, entries[3].BackColor);
                Assert.Equal(3, played.Count);
            }
            finally
            {
                // Runs even if an assertion fails, because the viewer is shared: the handler is
                // removed and playback is stopped.
                viewer.LogLinkClickedEvent -= onPlayed;
                viewer.StopPlayback();
            }
        }
    }
}
