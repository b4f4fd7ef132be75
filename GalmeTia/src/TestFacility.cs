using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using GalmeTia.BaseImpl;
using LogUtils;

namespace GalmeTia
{
    /// <summary>
    /// What the thread running TestFacility.WaitForObsReady does once the agent's test runtime
    /// is ready. With a timer the test was started: the timer is started and the wait window
    /// closed. Without one the test was stopped: the wait window is closed, or, with bRestart,
    /// the test is started again on frmAS with the same wait window.
    /// </summary>
    public class WaitForObsReadyThreadArguement
    {
        public System.Windows.Forms.Timer timer;
        public AsWaitStatusWindow wait_window;
        public bool bRestart;
        public FrmAccessStudio frmAS;
    }

    /// <summary>
    /// Runs the profiles being edited in the agent's test runtime. StartTesting saves the whole
    /// all_data document to the test data file and starts the runtime of the agent's install
    /// folder on it; the runtime writes "&lt;file&gt;.obs_ready" once its observer is ready and
    /// ends when "&lt;file&gt;.stop" appears, which StopTesting creates.
    /// </summary>
    public class TestFacility
    {
        private const string m_csRuntimeExe = "ASRuntime.exe";
        private const string m_csReadyExt = ".obs_ready";
        private const string m_csStopExt = ".stop";

        private static TestFacility ms_tfInstance = null;

        /// <summary>
        /// The runtime of the test going on, null when none is.
        /// </summary>
        private Process m_prRuntime = null;

        /// <summary>
        /// The runtime of the test last stopped, waited for by WaitForObsReady.
        /// </summary>
        private Process m_prStopping = null;

        private string m_sDataFilePath = "";

        /// <summary>
        /// Set once StartTesting has tried to start the runtime, since the waiting thread is
        /// started before it; reset when the test is stopped or its start failed.
        /// </summary>
        private ManualResetEvent m_mreStartTried = new ManualResetEvent(false);

        private TestFacility()
        {
        }

        public static TestFacility GetInstance()
        {
            if (ms_tfInstance == null)
            {
                ms_tfInstance = new TestFacility();
            }
            return ms_tfInstance;
        }

        /// <summary>
        /// Saves the data to the test data file and starts the agent's test runtime on it. Returns
        /// 1 if the runtime was started, 0 otherwise.
        /// </summary>
        public int StartTesting(XmlDocument xdAllData)
        {
            try
            {
                string sInstallPath = ASConfig.GetECSSInstallPath();
                string sRuntime = sInstallPath + "\\" + m_csRuntimeExe;
                if (sInstallPath.Length == 0 || !File.Exists(sRuntime))
                {
                    Log.Write(Log.ll_low, "The agent's test runtime was not found, install path = " + sInstallPath);
                    OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_TestFacilityNotEnabledMsg"),
                                      ASResourceProvider.GetInstance().GetString("AS_RES_TestFacilityNotEnabledTitle"));
                    return 0;
                }

                string sDataFilePath;
                if (!ASConfig.GetTestDataFilePath(out sDataFilePath) || sDataFilePath.Length == 0)
                {
                    TempFilesManager.GetTempFileName(ref sDataFilePath);
                }

                // Files left by an earlier test would end this one or report it ready at once.
                File.Delete(sDataFilePath + m_csReadyExt);
                File.Delete(sDataFilePath + m_csStopExt);
                xdAllData.Save(sDataFilePath);

                ProcessStartInfo psiRuntime = new ProcessStartInfo(sRuntime, "\"" + sDataFilePath + "\"");
                psiRuntime.UseShellExecute = false;
                m_prRuntime = Process.Start(psiRuntime);
                m_sDataFilePath = sDataFilePath;
                Log.Write(Log.ll_medium, "Started the test runtime on " + sDataFilePath);
            }
            catch (Exception x)
            {
                Log.Write(Log.ll_low, "Caught exception while starting the test, exception = " + x.ToString());
                m_prRuntime = null;
            }
            finally
            {
                m_mreStartTried.Set();
            }

            return m_prRuntime != null ? 1 : 0;
        }

        /// <summary>
        /// Asks the test runtime to end the test. Returns 1 if it was asked, or if no test is going
        /// on; 0 if it could not be asked.
        /// </summary>
        public int StopTesting()
        {
            m_mreStartTried.Reset();

            Process prRuntime = m_prRuntime;
            m_prRuntime = null;
            if (prRuntime == null || prRuntime.HasExited)
            {
                return 1;
            }

            try
            {
                File.Create(m_sDataFilePath + m_csStopExt).Close();
                m_prStopping = prRuntime;
            }
            catch (Exception x)
            {
                Log.Write(Log.ll_low, "Caught exception while stopping the test, exception = " + x.ToString());
                m_prRuntime = prRuntime;
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Thread procedure: waits until the test runtime is ready (its observer has loaded the
        /// profiles, or after a stop it has ended), then does on the window's thread what the
        /// WaitForObsReadyThreadArguement says.
        /// </summary>
        public void WaitForObsReady(object oArgument)
        {
            WaitForObsReadyThreadArguement argument = (WaitForObsReadyThreadArguement)oArgument;
            bool bReady = true;

            if (argument.timer != null)
            {
                // A test is being started: StartTesting runs on the window's thread meanwhile.
                m_mreStartTried.WaitOne();
                Process prRuntime = m_prRuntime;
                if (prRuntime == null)
                {
                    // The start failed and was reported; the next start waits again.
                    m_mreStartTried.Reset();
                    bReady = false;
                }
                else
                {
                    string sReadyFile = m_sDataFilePath + m_csReadyExt;
                    while (!File.Exists(sReadyFile) && !prRuntime.HasExited)
                    {
                        Thread.Sleep(100);
                    }
                    bReady = File.Exists(sReadyFile);
                    if (!bReady)
                    {
                        Log.Write(Log.ll_low, "The test runtime ended before it was ready, exit code = " + prRuntime.ExitCode);
                    }
                }
            }
            else
            {
                Process prStopping = m_prStopping;
                if (prStopping != null)
                {
                    prStopping.WaitForExit();
                    Log.Write(Log.ll_medium, "The test runtime ended, exit code = " + prStopping.ExitCode);
                }
            }

            try
            {
                argument.wait_window.Invoke(new MethodInvoker(delegate
                {
                    if (argument.timer != null)
                    {
                        // Disposed, not closed: a failed start is reported by message boxes,
                        // and under Mono a window that a message box has disabled ignores Close.
                        argument.wait_window.Dispose();
                        if (bReady)
                        {
                            argument.timer.Start();
                        }
                        else if (m_prRuntime != null)
                        {
                            UserMessages.CouldNotStartTesting();
                        }
                    }
                    else if (argument.bRestart && argument.frmAS != null)
                    {
                        argument.frmAS.StartTestingCommon(true, argument.wait_window);
                    }
                    else
                    {
                        argument.wait_window.Close();
                    }
                }));
            }
            catch (Exception x)
            {
                // The wait window is gone: the studio is closing.
                Log.Write(Log.ll_low, "Caught exception while ending the wait, exception = " + x.ToString());
            }
        }

        /// <summary>
        /// Shows a wait window with the text and the progress bar; bShowRefreshMsg shows its
        /// footer line too.
        /// </summary>
        public AsWaitStatusWindow CreateAndShowWaitStatusWindow(string sBodyText, bool bShowRefreshMsg)
        {
            AsWaitStatusWindow wait_window = new AsWaitStatusWindow();
            wait_window.SetTitle(ASResourceProvider.GetInstance().GetString("AS_RES_TAMESSOAccessStudio"));
            wait_window.SetBodyText(sBodyText, bShowRefreshMsg);
            wait_window.SetButtonVisible(false);
            wait_window.SetProgressbarVisible(true);
            wait_window.Show();
            wait_window.Refresh();
            return wait_window;
        }

        /// <summary>
        /// As above, with the footer line given.
        /// </summary>
        public AsWaitStatusWindow CreateAndShowWaitStatusWindow(string sBodyText, bool bShowRefreshMsg, string sFooterText, bool bShowFooter)
        {
            AsWaitStatusWindow wait_window = CreateAndShowWaitStatusWindow(sBodyText, bShowRefreshMsg);
            wait_window.SetFooterText(sFooterText, bShowFooter);
            wait_window.Refresh();
            return wait_window;
        }
    }
}
