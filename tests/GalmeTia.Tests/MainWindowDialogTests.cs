/*
 * Opens dialogs from the main window's Tools and Help menus, fills them and closes them.
 * PerformClick on a menu item does not return while its modal dialog is open, so a WinForms Timer
 * is started before the click. Its Tick runs on the UI thread while the dialog is shown, finds the
 * dialog among Application.OpenForms, fills it and presses a button. Any modal form that appears
 * after that is answered with OK. The "Main window" collection makes xUnit run these classes one
 * at a time, so they never use the main window at the same moment.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace GalmeTia.Tests
{
    /// <summary>
    /// The dialogs of the Tools and Help menus: the preferences, the backup of the IMS data, About.
    /// </summary>
    [Collection("Main window")]
    public class MainWindowDialogTests
    {
        /// <summary>
        /// Clicks the item and, in the dialog it opens, fills the controls named as given (text
        /// boxes take text, combo boxes the index) and presses the button; a message the dialog
        /// then shows is acknowledged with OK.
        /// </summary>
        private static void InDialog(string sItem, string sButton, params string[] asSettings)
        {
            // The delegate returns 0 only to give Studio.Get a value; InDialog ignores it.
            Studio.Get(delegate ()
            {
                // Holds the dialog once it has been filled. A later tick then skips it and treats
                // any other visible modal form as a message from that dialog.
                Form frmDialog = null;
                Timer tmFill = new Timer();
                tmFill.Interval = 200;
                tmFill.Tick += delegate
                {
                    foreach (Form frm in Application.OpenForms)
                    {
                        // Skips forms that are not modal, forms that are hidden, and the dialog
                        // already filled.
                        if (!frm.Modal || !frm.Visible || frm == frmDialog)
                            continue;
                        if (frmDialog != null)
                        {
                            Studio.Press(frm, "OK");
                            return;
                        }
                        frmDialog = frm;
                        foreach (string sSetting in asSettings)
                        {
                            // Splits at the first '=' only, so the value may itself contain '='.
                            // For example, "m_cbFontSize=2" gives the name m_cbFontSize and the
                            // index 2.
                            string[] asPair = sSetting.Split(new char[] { '=' }, 2);
                            // Looks the name up only among the form's direct Controls, so the
                            // named control must be a direct child of the form.
                            Control ctl = frm.Controls[asPair[0]];
                            if (ctl is ComboBox)
                                ((ComboBox)ctl).SelectedIndex = int.Parse(asPair[1]);
                            else
                                ctl.Text = asPair[1];
                        }
                        Studio.Press(frm, sButton);
                        return;
                    }
                };
                tmFill.Start();
                ((ToolStripItem)Studio.Field(sItem)).PerformClick();
                // PerformClick has returned, so the dialog is closed and the timer is no longer
                // needed.
                tmFill.Stop();
                tmFill.Dispose();
                return 0;
            });
        }

        [Fact]
        public void PreferencesKeepTheStateEngineFont()
        {
            // Saves the current font selection so it can be put back afterwards, because the
            // ASConfig setting lasts beyond this test.
            uint uBefore = (uint)Studio.CallStatic("GalmeTia.ASConfig", "GetStateMachineFontSelection");
            InDialog("menuItem15", "OK", "m_cbFontSize=2");
            Assert.Equal(2u, Studio.CallStatic("GalmeTia.ASConfig", "GetStateMachineFontSelection"));
            // Font selection 2 gives 16 as the state machine font size passed to XSLT.
            Assert.Equal(16u, Studio.CallStatic("GalmeTia.ASConfig", "GetSMFontSizeForXSLT"));
            ASConfig.SetStateMachineFontSelection(uBefore);
        }

        [Fact]
        public void TheBackupWritesTheIMSDataToTheFile()
        {
            // Creates a folder of its own for SYNC_STANDIN_DIR, with a server name and one
            // application, app_ims, in ims_server.xml. The backup file goes into the same folder.
            string sStore = Path.Combine(Path.GetTempPath(), "sync-standin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sStore);
            Environment.SetEnvironmentVariable("SYNC_STANDIN_DIR", sStore);
            File.WriteAllText(Path.Combine(sStore, "settings.xml"), "<sync_settings><ims_server_name>ims.test</ims_server_name></sync_settings>");
            File.WriteAllText(Path.Combine(sStore, "ims_server.xml"), "<all_data>" + Studio.Entry("application", "app_ims", "<value/>") + "</all_data>");
            string sBackup = Path.Combine(sStore, "backup.eas");
            try
            {
                InDialog("menuItem34", "Back up", "m_tbFile=" + sBackup);

                XmlDocument xd = new XmlDocument();
                xd.Load(sBackup);
                // The backup must have the all_data root and hold the server's app_ims
                // application.
                Assert.NotNull(xd.SelectSingleNode("/all_data/application[storage_template_id_value_pair/id='app_ims']"));
            }
            finally
            {
                // Clears the variable and deletes the folder even if the test failed.
                Environment.SetEnvironmentVariable("SYNC_STANDIN_DIR", null);
                Directory.Delete(sStore, true);
            }
        }

        [Fact]
        public void AboutShowsTheVersionOfTheStudio()
        {
            string sVersion = null;
            Studio.Get(delegate ()
            {
                Timer tmRead = new Timer();
                tmRead.Interval = 200;
                tmRead.Tick += delegate
                {
                    foreach (Form frm in Application.OpenForms)
                    {
                        if (frm is AboutBox && frm.Visible)
                        {
                            // The timer stops itself at the first visible AboutBox, so it reads
                            // the label only once.
                            tmRead.Stop();
                            sVersion = frm.Controls["m_lblVersion"].Text;
                            Studio.Press(frm, "OK");
                            return;
                        }
                    }
                };
                tmRead.Start();
                ((ToolStripItem)Studio.Field("menuItem36")).PerformClick();
                return 0;
            });
            // The label must contain the version of the assembly that holds FrmAccessStudio.
            Assert.Contains(typeof(FrmAccessStudio).Assembly.GetName().Version.ToString(), sVersion);
        }
    }
}
