// Stand-in for the SSO agent's test runtime (the "ASRT" of the observer logs): on Test > Start the
// studio's TestFacility hands it the profiles being edited; the agent's observer loads them, says
// it is ready, runs them and logs what it does in aa_observer.log; on Test > Stop the test ends.
// This stand-in observes no application: it loads the profiles, logs the profiles, states and
// triggers it loaded, says it is ready and waits for the end of the test.
//
// Contract with the studio (TestFacility, WaitForObsReady):
//   Install folder  the folder of ASRuntime.exe, i.e. ASConfig.GetECSSInstallPath() once the
//                   registry value HKLM\SYSTEM\CurrentControlSet\Services\DataProvider\ImagePath
//                   names a file in it (see README). It also holds
//                   SimpleToStateSupport\SimpleToStateSupport.xslt and the Logs folder.
//   Start           ASRuntime.exe "<data file>"
//                   <data file> holds the studio's all_data document (AsAllDataSubject.CurrentXmlDoc
//                   saved as is). TestFacility writes it to the file ASConfig.GetTestDataFilePath
//                   names (registry value SyncDataFilePath), or to a file of its temp folder when
//                   that value is not set, after deleting "<data file>.obs_ready" and
//                   "<data file>.stop" left from an earlier test. Under Mono, Process.Start runs the
//                   .exe with mono.
//   Ready           once the profiles are loaded and logged, the runtime writes
//                   "<data file>.obs_ready" holding its process id (decimal text). After Start,
//                   WaitForObsReady waits until that file exists (or the process has ended: the
//                   test could not start). After Stop it waits until the process has ended.
//   Stop            creating "<data file>.stop" ends the test within 0.2 s: the runtime logs the
//                   end, deletes "<data file>.obs_ready" and "<data file>.stop" and exits with 0.
//   Exit code       0 stopped on request; 1 no data file given or it is not XML (no ready file).
//   Log             lines appended to <install folder>\Logs\aa_observer.log (and echoed on the
//                   console). Lines with "[ASRT]" carry an <event_for_as> event with its
//                   <process_id>, as A/OBSLogReader.cs reads them (Load button of the log pane):
//                   site_loaded_event for each profile loaded and reset_state_engine_event for its
//                   begin state. Lines with "[OBS]" list each state with its triggers, and the start
//                   and end of the test; the studio's reader skips them.
//   Mutex           while it runs it holds the named mutex access_studio_testing_mutex, by which a
//                   studio started meanwhile knows a testing instance is running (FrmAccessStudio.Main).
// The real-time log window (CDbgMsgListenerForm, WM_COPYDATA) gets nothing from this stand-in.
using System;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Threading;
using System.Xml;
using System.Xml.Xsl;

namespace ASRuntime
{
    static class Program
    {
        private const string csTestingMutex = "access_studio_testing_mutex";
        private const string csProcessName = "ASRuntime.exe";

        private static string ms_sLogFile;
        private static int ms_nPid;

        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: ASRuntime.exe <data file>");
                return 1;
            }
            string sDataFile = Path.GetFullPath(args[0]);
            // The studio starts the runtime by "<install>\ASRuntime.exe"; Mono keeps that backslash in
            // the program's path, so its folder is read with slashes.
            string sInstallPath = Path.GetDirectoryName(typeof(Program).Assembly.Location.Replace('\\', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(Path.Combine(sInstallPath, "Logs"));
            ms_sLogFile = Path.Combine(sInstallPath, "Logs", "aa_observer.log");
            ms_nPid = Process.GetCurrentProcess().Id;

            XmlDocument xdData = new XmlDocument();
            try
            {
                xdData.Load(sDataFile);
            }
            catch (Exception e)
            {
                WriteLine("Could not load the test data " + sDataFile + ": " + e.Message);
                return 1;
            }

            using (Mutex muTesting = new Mutex(false, csTestingMutex))
            {
                WriteLine("Test started with " + sDataFile);
                LoadProfiles(xdData, sInstallPath);
                File.WriteAllText(sDataFile + ".obs_ready", ms_nPid.ToString());

                while (!File.Exists(sDataFile + ".stop"))
                {
                    Thread.Sleep(200);
                }

                WriteLine("Test ended");
                File.Delete(sDataFile + ".obs_ready");
                File.Delete(sDataFile + ".stop");
            }
            return 0;
        }

        /// <summary>
        /// Loads every profile that is not deleted, one state machine each, numbered from 1. A
        /// simple profile is first turned into state engine support by the install folder's
        /// SimpleToStateSupport.xslt, as the agent does.
        /// </summary>
        private static void LoadProfiles(XmlDocument xdData, string sInstallPath)
        {
            int nStateMachine = 0;
            foreach (XmlNode xnSite in xdData.SelectNodes("/all_data/sso_site[not(@is_deleted='1')]"))
            {
                string sSiteId = GetText(xnSite, "storage_template_id_value_pair/id");
                XmlNode xnSupport = xnSite.SelectSingleNode("storage_template_id_value_pair/value/sso_support/state_engine_sso_support");
                if (xnSupport == null)
                {
                    XmlNode xnSimple = xnSite.SelectSingleNode("storage_template_id_value_pair/value/sso_support[simple_sso_support]");
                    if (xnSimple != null)
                    {
                        xnSupport = ConvertSimpleSupport(xnSimple, sInstallPath);
                    }
                }
                if (xnSupport == null)
                {
                    WriteLine("Profile " + sSiteId + " has no state engine support and is not loaded");
                    continue;
                }

                nStateMachine++;
                WriteEvent("site_loaded_event", nStateMachine, sSiteId, "");

                XmlNode xnBegin = xnSupport.SelectSingleNode("states/state[@is_begin_state='1']");
                if (xnBegin == null)
                {
                    xnBegin = xnSupport.SelectSingleNode("states/state");
                }
                foreach (XmlNode xnState in xnSupport.SelectNodes("states/state"))
                {
                    WriteLine("Profile " + sSiteId + ", state machine " + nStateMachine + ": state " + GetStateName(xnState)
                        + " (id " + GetText(xnState, "@id") + ")" + (xnState == xnBegin ? ", begin state" : ""));
                    foreach (XmlNode xnTrigger in xnState.SelectNodes("triggers/trigger/*[1]"))
                    {
                        string sNextId = GetText(xnTrigger, "next_state_id");
                        XmlNode xnNext = xnSupport.SelectSingleNode("states/state[@id='" + sNextId.Replace("'", "") + "']");
                        WriteLine("    trigger " + xnTrigger.Name + " (id " + GetText(xnTrigger, "trigger_id") + "), "
                            + xnTrigger.SelectNodes("actions/action").Count + " action(s), next state "
                            + (xnNext == null ? sNextId : GetStateName(xnNext)));
                    }
                }
                if (xnBegin != null)
                {
                    WriteEvent("reset_state_engine_event", nStateMachine, sSiteId,
                        "<default_state_id>" + SecurityElement.Escape(GetText(xnBegin, "@id")) + "</default_state_id>"
                        + "<default_state_name>" + SecurityElement.Escape(GetStateName(xnBegin)) + "</default_state_name>");
                }
            }
            WriteLine(nStateMachine + " profile(s) loaded");
        }

        private static XmlNode ConvertSimpleSupport(XmlNode xnSsoSupport, string sInstallPath)
        {
            try
            {
                XslCompiledTransform xslt = new XslCompiledTransform();
                xslt.Load(Path.Combine(sInstallPath, "SimpleToStateSupport", "SimpleToStateSupport.xslt"));
                XmlDocument xdIn = new XmlDocument();
                xdIn.LoadXml(xnSsoSupport.OuterXml);
                XmlDocument xdOut = new XmlDocument();
                using (XmlWriter xw = xdOut.CreateNavigator().AppendChild())
                {
                    xslt.Transform(xdIn, xw);
                }
                return xdOut.DocumentElement;
            }
            catch (Exception e)
            {
                WriteLine("Could not convert the simple support: " + e.Message);
                return null;
            }
        }

        private static string GetStateName(XmlNode xnState)
        {
            string sName = GetText(xnState, "state_name");
            return sName.Length > 0 ? sName : GetText(xnState, "@id");
        }

        private static string GetText(XmlNode xn, string sXPath)
        {
            XmlNode xnFound = xn.SelectSingleNode(sXPath);
            return xnFound == null ? "" : xnFound.InnerText;
        }

        private static string GetTimestamp()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }

        /// <summary>
        /// Appends an [ASRT] line: one event for the studio, tagged with this process.
        /// </summary>
        private static void WriteEvent(string sEvent, int nStateMachine, string sSiteId, string sMoreXml)
        {
            string sTime = GetTimestamp();
            Append(sTime + " [ASRT] <event_for_as><" + sEvent + ">"
                + "<process_id>" + ms_nPid + "</process_id>"
                + "<process_name>" + csProcessName + "</process_name>"
                + "<timestamp>" + sTime + "</timestamp>"
                + "<state_machine_id>" + nStateMachine + "</state_machine_id>"
                + "<site_id>" + SecurityElement.Escape(sSiteId) + "</site_id>"
                + sMoreXml
                + "</" + sEvent + "></event_for_as>");
        }

        private static void WriteLine(string sText)
        {
            Append(GetTimestamp() + " [OBS] " + sText);
        }

        private static void Append(string sLine)
        {
            Console.WriteLine(sLine);
            if (ms_sLogFile != null)
            {
                File.AppendAllText(ms_sLogFile, sLine + Environment.NewLine);
            }
        }
    }
}
