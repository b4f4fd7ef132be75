/*
 * Runs Test > Start, Restart and Stop with registry reads pointed at a temporary folder through
 * MONO_REGISTRY_PATH. InstallAgent writes the two values the studio needs: the ImagePath of the
 * DataProvider service, set to the built ASRuntime.exe, and SyncDataFilePath under the studio's
 * key. The runtime's state is read from marker files beside the data file: ".obs_ready", whose
 * content changes on a restart, and ".stop". It is also read from whether tsbTestStop and timer1
 * are enabled. These change outside the test's own calls, so Studio.WaitUntil polls for them.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace GalmeTia.Tests
{
    /// <summary>
    /// Test > Start, Restart and Stop of the main window with the agent's test runtime stand-in
    /// (stubs/ASRuntime), which the studio finds through the registry of a folder of the test's own
    /// (MONO_REGISTRY_PATH): the agent's program, and the test data file SyncDataFilePath.
    /// </summary>
    [Collection("Main window")]
    public class MainWindowTestModeTests : IDisposable
    {
        private readonly string m_sRegistry;
        private readonly string m_sDataFile;

        /// <summary>
        /// The folder is not created here. SetValue creates it, or the second test creates it
        /// empty, so it exists by the time Dispose deletes it.
        /// </summary>
        public MainWindowTestModeTests()
        {
            m_sRegistry = Path.Combine(Path.GetTempPath(), "registry-" + Guid.NewGuid().ToString("N"));
            m_sDataFile = Path.Combine(m_sRegistry, "test_data.xml");
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", m_sRegistry);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", null);
            Directory.Delete(m_sRegistry, true);
        }

        /// <summary>
        /// A string value of HKLM as Mono keeps it: a folder per key, in lower case.
        /// </summary>
        private void SetValue(string sKey, string sName, string sValue)
        {
            // Maps a key to nested lower-case folders. For example,
            // SYSTEM\CurrentControlSet\Services\DataProvider becomes
            // LocalMachine/system/currentcontrolset/services/dataprovider. values.xml is
            // overwritten on each call, so a key keeps a single value.
            string sFolder = Path.Combine(m_sRegistry, "LocalMachine", sKey.ToLowerInvariant().Replace('\\', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(sFolder);
            File.WriteAllText(Path.Combine(sFolder, "values.xml"),
                "<values><value name=\"" + sName + "\" type=\"string\">" + sValue + "</value></values>");
        }

        private void InstallAgent()
        {
            // Walks up from the test's output folder to the first ancestor that contains "stubs";
            // the tests must run from inside that tree.
            DirectoryInfo diRepo = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(diRepo.FullName, "stubs")))
                diRepo = diRepo.Parent;
            string sRuntime = Path.Combine(diRepo.FullName, "stubs", "ASRuntime", "bin", "Debug", "net48", "ASRuntime.exe");
            // The message names the expected path if the runtime has not been built.
            Assert.True(File.Exists(sRuntime), sRuntime + " is built with the studio");
            SetValue(@"SYSTEM\CurrentControlSet\Services\DataProvider", "ImagePath", sRuntime);
            SetValue(ASConfig.GetASRegKey(), "SyncDataFilePath", m_sDataFile);
        }

        private bool InTestMode()
        {
            // An enabled Stop button is taken to mean that the studio is in test mode.
            return Studio.Get(() => ((ToolStripButton)Studio.Field("tsbTestStop")).Enabled);
        }

        private bool TimerRuns()
        {
            return Studio.Get(() => ((Timer)Studio.Field("timer1")).Enabled);
        }

        [Fact]
        public void ATestStartsRestartsAndStopsInTheAgentsRuntime()
        {
            InstallAgent();
            Studio.NewDocument();
            Studio.Click("m_tsmiNewAdvancedAccProf");

            Studio.Click("mnuTestStart");
            Assert.True(InTestMode());
            // Waits until the runtime has marked itself ready and the studio's timer runs. The
            // data file then holds the one sso_site created by the new profile.
            Studio.WaitUntil(() => File.Exists(m_sDataFile + ".obs_ready") && TimerRuns(), "the runtime is ready");
            XmlDocument xdTested = new XmlDocument();
            xdTested.Load(m_sDataFile);
            Assert.Equal(1, xdTested.SelectNodes("/all_data/sso_site").Count);
            // Keeps the first marker's content so that the restart can be recognised by a
            // different content.
            string sFirstRuntime = File.ReadAllText(m_sDataFile + ".obs_ready");

            Studio.Click("mnuTestRestart");
            Studio.WaitUntil(() => File.Exists(m_sDataFile + ".obs_ready") && File.ReadAllText(m_sDataFile + ".obs_ready") != sFirstRuntime
                && TimerRuns(), "a new runtime is ready");
            Assert.True(InTestMode());

            Studio.Click("mnuTestStop");
            Assert.False(InTestMode());
            Assert.False(TimerRuns());
            // Once Stop is clicked, test mode and the timer are off at once. Both marker files
            // disappear only when the runtime has ended, and then Start is enabled again.
            Studio.WaitUntil(() => !File.Exists(m_sDataFile + ".obs_ready") && !File.Exists(m_sDataFile + ".stop"), "the runtime has ended");
            Assert.True(Studio.Get(() => ((ToolStripMenuItem)Studio.Field("mnuTestStart")).Enabled));
        }

        [Fact]
        public void WithoutTheAgentTestingIsNotEnabled()
        {
            // An empty registry folder has neither agent value, and creating it also lets Dispose
            // delete it.
            Directory.CreateDirectory(m_sRegistry);
            Studio.NewDocument();

            // Two messages appear in this order and each is answered with OK: the test facility is
            // not enabled, then test mode failed to launch.
            Assert.Equal(new string[] { Studio.Text("AS_RES_TestFacilityNotEnabledTitle"),
                Studio.Text("AS_RES_FailedToLaunchTestModeTitle") },
                Studio.Click("mnuTestStart", "OK", "OK"));
            Assert.False(InTestMode());
            // No data file is written when the launch fails.
            Assert.False(File.Exists(m_sDataFile));
            // The wait window goes once the failure is reported.
            Studio.WaitUntil(() => !System.Linq.Enumerable.Any(System.Linq.Enumerable.OfType<BaseImpl.AsWaitStatusWindow>(Application.OpenForms)),
                "the wait window is gone");
        }
    }
}
