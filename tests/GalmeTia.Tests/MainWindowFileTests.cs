using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace GalmeTia.Tests
{
    /// <summary>
    /// The studio's main window, started once as Main starts it: on a thread of its own that runs
    /// its message loop. The tests click its menu and toolbar items on that thread and answer the
    /// windows the items open (message boxes, file dialogs) by pressing their buttons.
    /// </summary>
    internal static class Studio
    {
        private static FrmAccessStudio ms_frm;
        private static Thread ms_thUi;

        public static FrmAccessStudio Window
        {
            get
            {
                if (ms_thUi == null)
                {
                    ManualResetEvent mreShown = new ManualResetEvent(false);
                    // The window starts with the studio's shared objects as the program starts with
                    // them, whatever other tests made of them: its log viewer is made on its own thread.
                    ResetSharedObjects();
                    // The studio reads its data files beside the program that runs, here the test host.
                    foreach (string sFile in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataFiles")))
                        StudioDataFiles.PutBesideTestHost(Path.GetFileName(sFile));
                    ms_thUi = new Thread(delegate ()
                    {
                        TempFilesManager.Init();
                        ms_frm = FrmAccessStudio.GetInstance();
                        ms_frm.Shown += delegate { mreShown.Set(); };
                        Application.Run(ms_frm);
                    });
                    ms_thUi.IsBackground = true;
                    ms_thUi.SetApartmentState(ApartmentState.STA);
                    ms_thUi.Start();
                    Assert.True(mreShown.WaitOne(60000), "the main window did not show");
                }
                return ms_frm;
            }
        }

        /// <summary>
        /// Ends the window's message loop and frees the window, so that nothing of it is left to
        /// the finalizers when the test host ends (Mono then at times crashes).
        /// </summary>
        public static void Shutdown()
        {
            if (ms_thUi == null)
                return;
            NewDocument();
            ms_frm.Invoke((MethodInvoker)delegate
            {
                foreach (Form frm in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
                    if (frm.IsMdiChild || frm == ms_frm)
                        frm.Dispose();
                Application.ExitThread();
            });
            ms_thUi.Join(10000);

            ResetSharedObjects();
        }

        /// <summary>
        /// The shared data without subjects; no main window, log viewer or docked panes yet, nor a
        /// testing instance seen (other tests make them on threads of their own).
        /// </summary>
        private static void ResetSharedObjects()
        {
            AsAllDataSubject.GetInstance().Subjects.Clear();
            ADTDataProv.GetInstance().Subjects.Clear();
            ClearStatic("GalmeTia.FrmAccessStudio", "ms_frmAccessStudio");
            ClearStatic("GalmeTia.RealTimeLogViewer", "spInstance");
            ClearStatic("GalmeTia.MdiWindowSSOSite.ProfileListView.ProfileListViewContainer", "m_sInst");
            ClearStatic("GalmeTia.MdiWindowSSOSite.TabContainer.AsObsTabContainerSSOSiteContainer", "m_sInst");
            ASConfig.TestingInstanceRunning = false;
        }

        private static void ClearStatic(string sType, string sField)
        {
            typeof(FrmAccessStudio).Assembly.GetType(sType).GetField(sField, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        public static T Get<T>(Func<T> f)
        {
            T tRet = default(T);
            Window.Invoke((MethodInvoker)delegate { tRet = f(); });
            return tRet;
        }

        public static object Field(string sName)
        {
            return typeof(FrmAccessStudio).GetField(sName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Window);
        }

        /// <summary>
        /// A text of the studio, as its resource provider gives it.
        /// </summary>
        public static string Text(string sKey)
        {
            return new System.Resources.ResourceManager("GalmeTia.Globalization.CommonResources", typeof(FrmAccessStudio).Assembly).GetString(sKey);
        }

        /// <summary>
        /// Calls a static method that the studio keeps to itself.
        /// </summary>
        public static object CallStatic(string sType, string sMethod, params object[] aoArgs)
        {
            return typeof(FrmAccessStudio).Assembly.GetType(sType).GetMethod(sMethod, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, aoArgs);
        }

        public static XmlDocument Data
        {
            get { return AsAllDataSubject.GetInstance().CurrentXmlDoc; }
        }

        public static string Title
        {
            get { return Get(() => Window.Text); }
        }

        /// <summary>
        /// Clicks the menu or toolbar item; each window it opens is answered in turn: "FILE:path"
        /// types the path into a file dialog and accepts it, anything else presses that button.
        /// Answers that no window asks for are left over. Returns the titles of the windows answered.
        /// </summary>
        public static List<string> Click(string sItem, params string[] asAnswers)
        {
            return Click((ToolStripItem)Field(sItem), asAnswers);
        }

        public static List<string> Click(ToolStripItem tsiItem, params string[] asAnswers)
        {
            return Get(delegate ()
            {
                List<string> lstAsked = new List<string>();
                int nNext = 0;
                Form frmAnswered = null;
                string sAnswered = null;
                System.Windows.Forms.Timer tmAnswer = new System.Windows.Forms.Timer();
                tmAnswer.Interval = 200;
                tmAnswer.Tick += delegate
                {
                    Form frmAsking = AskingWindow();
                    if (frmAsking == null)
                        return;
                    if (frmAsking == frmAnswered)
                    {
                        // A file dialog may still be filling its list and miss the name: again.
                        if (sAnswered.StartsWith("FILE:"))
                            Answer(frmAsking, sAnswered);
                        return;
                    }
                    string sTitle = frmAsking.Text;
                    if (nNext < asAnswers.Length && Answer(frmAsking, asAnswers[nNext]))
                    {
                        frmAnswered = frmAsking;
                        sAnswered = asAnswers[nNext++];
                        lstAsked.Add(sTitle);
                    }
                };
                tmAnswer.Start();
                tsiItem.PerformClick();
                tmAnswer.Stop();
                tmAnswer.Dispose();
                return lstAsked;
            });
        }

        private static Form AskingWindow()
        {
            foreach (Form frm in Application.OpenForms)
                if (frm.Modal)
                    return frm;
            return null;
        }

        private static bool Answer(Form frmAsking, string sAnswer)
        {
            if (sAnswer.StartsWith("FILE:"))
            {
                foreach (Control ctl in Descendants(frmAsking))
                {
                    ComboBox cbName = ctl as ComboBox;
                    if (cbName != null && cbName.DropDownStyle == ComboBoxStyle.DropDown)
                    {
                        cbName.Text = sAnswer.Substring(5);
                        return Press(frmAsking, "Save") || Press(frmAsking, "Open");
                    }
                }
                return false;
            }
            return Press(frmAsking, sAnswer);
        }

        public static bool Press(Form frm, string sButton)
        {
            foreach (Control ctl in Descendants(frm))
            {
                Button bn = ctl as Button;
                if (bn != null && bn.Text.Replace("&", "") == sButton)
                {
                    // Pressed once the caller has returned, since the press may open the next window.
                    bn.BeginInvoke((MethodInvoker)delegate
                    {
                        if (!bn.IsDisposed)
                            bn.PerformClick();
                    });
                    return true;
                }
            }
            return false;
        }

        private static IEnumerable<Control> Descendants(Control ctl)
        {
            foreach (Control ctlChild in ctl.Controls)
            {
                yield return ctlChild;
                foreach (Control ctlGrandChild in Descendants(ctlChild))
                    yield return ctlGrandChild;
            }
        }

        /// <summary>
        /// Lets the window's thread work until the condition holds.
        /// </summary>
        public static void WaitUntil(Func<bool> fCondition, string sWhat)
        {
            DateTime dtEnd = DateTime.Now.AddSeconds(30);
            while (!Get(fCondition))
            {
                Assert.True(DateTime.Now < dtEnd, "timed out waiting until " + sWhat);
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Starts from a new, empty document, dropping any change.
        /// </summary>
        public static void NewDocument()
        {
            Click("mnuFileNew", "No");
        }

        public static int ListCount(string sWindow)
        {
            return Get(delegate ()
            {
                MdiWindowBase frmWindow = (MdiWindowBase)Field(sWindow);
                return ((ListView)typeof(DataListViewBase).GetField("m_lbBaseData", BindingFlags.NonPublic | BindingFlags.Instance)
                    .GetValue(frmWindow.DataListView)).Items.Count;
            });
        }

        public static string NewProfileFile()
        {
            string sFile = Path.Combine(Path.GetTempPath(), "studio-" + Guid.NewGuid().ToString("N") + ".eas");
            File.WriteAllText(sFile, "<all_data>" +
                Entry("application", "app_notepad", "<value><name>Notepad</name><desc></desc></value>") +
                Entry("authenticator", "auth_notepad", "<value><disp_name>Notepad</disp_name><description></description></value>") +
                "</all_data>");
            return sFile;
        }

        public static string Entry(string sType, string sId, string sValue)
        {
            return "<" + sType + " entity_id=\"scp-id-current-ims-1\" entity_type=\"scp_ims\" is_deleted=\"0\"><storage_template_id_value_pair><id>"
                + sId + "</id>" + sValue + "</storage_template_id_value_pair></" + sType + ">";
        }
    }

    /// <summary>
    /// The test classes that drive the main window run one after the other, and the window is
    /// freed when they are done.
    /// </summary>
    [CollectionDefinition("Main window")]
    public class MainWindowCollection : ICollectionFixture<MainWindowCollection.Shutdown>
    {
        public class Shutdown : IDisposable
        {
            public void Dispose()
            {
                Studio.Shutdown();
            }
        }
    }

    /// <summary>
    /// The File menu of the main window: a profile file opened, edited and saved, the recent files,
    /// New and the save question on leaving changed data.
    /// </summary>
    [Collection("Main window")]
    public class MainWindowFileTests
    {
        [Fact]
        public void TheWindowStartsWithItsPanesAndANewFile()
        {
            FrmAccessStudio frm = Studio.Window;
            Studio.NewDocument();

            Assert.Contains("[" + Studio.Text("AS_RES_NewFile") + "]", Studio.Title);
            Assert.True(Studio.Get(() => RealTimeLogViewer.GetInstance().Visible), "the messages pane is shown");
            Assert.True(Studio.Get(() => ((Form)Studio.Field("m_frmSSOSiteEd")).Visible), "the access profiles window is shown");
            Assert.Equal("all_data", Studio.Data.DocumentElement.Name);
            Assert.False(Studio.Data.DocumentElement.HasChildNodes);
        }

        [Fact]
        public void AFileOpenedEditedAndSavedKeepsTheEdit()
        {
            string sFile = Studio.NewProfileFile();
            Studio.NewDocument();
            Studio.Click("mnuFileOpen", "FILE:" + sFile);
            Assert.Equal(1, Studio.ListCount("m_frmAppEd"));
            Assert.DoesNotContain("*", Studio.Title);

            Studio.Click("m_tsmiNewApplication");
            Assert.Equal(2, Studio.ListCount("m_frmAppEd"));
            Assert.Contains("*", Studio.Title);

            Studio.Click("mnuFileSave");
            Assert.DoesNotContain("*", Studio.Title);
            XmlDocument xdSaved = new XmlDocument();
            xdSaved.Load(sFile);
            Assert.Equal(2, xdSaved.SelectNodes("/all_data/application").Count);
            Assert.NotNull(xdSaved.SelectSingleNode("/all_data/application[storage_template_id_value_pair/id='app_notepad']"));
            File.Delete(sFile);
        }

        [Fact]
        public void AnOpenedFileIsOfferedAmongTheRecentFiles()
        {
            // As opening it puts it there (the open dialog is left to the test above: Mono's file
            // dialog, shown again at once, at times does not show).
            string sFile = Studio.NewProfileFile();
            Studio.CallStatic("GalmeTia.ASConfig", "AddRecentlyOpenedFile", sFile);
            Studio.NewDocument();

            ToolStripItem tsiRecent = RecentFile();
            Assert.Equal(sFile, tsiRecent.Text);

            Studio.Get<object>(delegate () { tsiRecent.PerformClick(); return null; });
            Assert.Equal(1, Studio.ListCount("m_frmAuthEd"));
            Assert.Contains(Path.GetFileName(sFile), Studio.Title);
            File.Delete(sFile);
        }

        [Fact]
        public void ARecentFileOpenedWithChangedDataAsksToSaveFirst()
        {
            string sFile = Studio.NewProfileFile();
            Studio.CallStatic("GalmeTia.ASConfig", "AddRecentlyOpenedFile", sFile);
            Studio.NewDocument();
            Studio.Click("m_tsmiNewApplication");

            Assert.Equal(new[] { Studio.Text("AS_RES_UnsavedChangesTitle") }, Studio.Click(RecentFile(), "Cancel"));
            Assert.Null(Studio.Data.SelectSingleNode("/all_data/authenticator"));
            Assert.Contains("*", Studio.Title);
            File.Delete(sFile);
        }

        /// <summary>
        /// The first item of File > recent files, as the File menu lists it when it opens.
        /// </summary>
        private static ToolStripItem RecentFile()
        {
            return Studio.Get(delegate ()
            {
                ((ToolStripMenuItem)Studio.Field("menuItem1")).ShowDropDown();
                ToolStripMenuItem tsiFiles = (ToolStripMenuItem)Studio.Field("recentFilesToolStripMenuItem");
                ((ToolStripMenuItem)Studio.Field("menuItem1")).HideDropDown();
                return tsiFiles.DropDownItems[0];
            });
        }

        [Fact]
        public void SaveAsWritesTheChosenFileAndSavesGoThereAfter()
        {
            string sFile = Path.Combine(Path.GetTempPath(), "studio-" + Guid.NewGuid().ToString("N") + ".eas");
            Studio.NewDocument();
            Studio.Click("m_tsmiNewAuthService");
            Studio.Click("mnuFileSaveAs", "FILE:" + sFile);
            Assert.True(File.Exists(sFile));
            Assert.Contains(Path.GetFileName(sFile), Studio.Title);

            Studio.Click("m_tsmiNewAuthGroup");
            Studio.Click("mnuFileSave");
            XmlDocument xdSaved = new XmlDocument();
            xdSaved.Load(sFile);
            Assert.Equal(1, xdSaved.SelectNodes("/all_data/authenticator").Count);
            Assert.Equal(1, xdSaved.SelectNodes("/all_data/authenticator_group").Count);
            File.Delete(sFile);
        }

        [Fact]
        public void LeavingChangedDataAsksToSaveAndCancelKeepsIt()
        {
            Studio.NewDocument();
            Studio.Click("m_tsmiNewApplication");

            Studio.Click("mnuFileNew", "Cancel");
            Assert.Equal(1, Studio.Data.SelectNodes("/all_data/application").Count);

            Studio.Click("mnuFileExit", "Cancel");
            Assert.True(Studio.Get(() => Studio.Window.Visible), "the window stays open");
            Assert.Contains("*", Studio.Title);

            Studio.Click("mnuFileNew", "No");
            Assert.Null(Studio.Data.SelectSingleNode("/all_data/application"));
        }
    }
}
