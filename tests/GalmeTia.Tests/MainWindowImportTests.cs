/*
 * Tests the main window's import, delete, upload and save commands against XML files in a new
 * folder named by SYNC_STANDIN_DIR. settings.xml gives the server name ims.test, ims_server.xml
 * holds the server's entries and agent_cache.xml holds the agent's entries. The tests act through
 * the Studio helpers, then check the list counts, the window title, the open document and the
 * files written back. The constructor sets the variable before a test touches the window, and
 * Dispose clears it and deletes the folder.
 */
using System;
using System.IO;
using System.Xml;
using Xunit;

namespace GalmeTia.Tests
{
    /// <summary>
    /// The main window with the IMS server and the agent cache of the sync stand-in (its folder is
    /// SYNC_STANDIN_DIR): the imports, the upload and delete of the selection, saving the selection
    /// to a file.
    /// </summary>
    [Collection("Main window")]
    public class MainWindowImportTests : IDisposable
    {
        private readonly string m_sStore;

        /// <summary>
        /// xUnit builds one instance per test, so every test gets an empty folder with only
        /// settings.xml in it.
        /// </summary>
        public MainWindowImportTests()
        {
            m_sStore = Path.Combine(Path.GetTempPath(), "sync-standin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_sStore);
            Environment.SetEnvironmentVariable("SYNC_STANDIN_DIR", m_sStore);
            File.WriteAllText(Path.Combine(m_sStore, "settings.xml"),
                "<sync_settings><ims_server_name>ims.test</ims_server_name></sync_settings>");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SYNC_STANDIN_DIR", null);
            Directory.Delete(m_sStore, true);
        }

        private void Store(string sFile, string sEntries)
        {
            // Wraps the entries in an all_data root; an empty string stands for a server with no
            // entries.
            File.WriteAllText(Path.Combine(m_sStore, sFile), "<all_data>" + sEntries + "</all_data>");
        }

        private XmlDocument Stored(string sFile)
        {
            // Reloads the file from disk on every call, so it sees what the studio has written
            // since.
            XmlDocument xd = new XmlDocument();
            xd.Load(Path.Combine(m_sStore, sFile));
            return xd;
        }

        [Fact]
        public void ImportFromIMSShowsTheServerEntries()
        {
            Store("ims_server.xml", Studio.Entry("application", "app_ims", "<value/>") + Studio.Entry("application", "app_ims2", "<value/>"));
            Studio.NewDocument();
            Studio.Click("mnuFileImport");

            // Both server applications are listed, the title names the server, and the imported
            // entries carry _origin "ims".
            Assert.Equal(2, Studio.ListCount("m_frmAppEd"));
            Assert.Contains("ims.test", Studio.Title);
            Assert.Equal("ims", Studio.Data.SelectSingleNode("/all_data/application/@_origin").Value);
        }

        [Fact]
        public void ImportFromTheAgentShowsTheCachedEntries()
        {
            Store("agent_cache.xml", Studio.Entry("authenticator", "auth_cached", "<value/>"));
            Studio.NewDocument();
            Studio.Click("mnuFileImportAA");

            Assert.Equal(1, Studio.ListCount("m_frmAuthEd"));
            // Importing from the agent puts the resource text for local agent data into the title.
            Assert.Contains(Studio.Text("AS_RES_LocalAccessAgentData"), Studio.Title);
        }

        [Fact]
        public void DeletingWhatCameFromIMSAsksAndDeletesItOnTheServerToo()
        {
            Store("ims_server.xml", Studio.Entry("application", "app_ims", "<value/>"));
            Studio.NewDocument();
            Studio.Click("mnuFileImport");
            // Switches to the applications window so the delete acts on its selection.
            Studio.Click("mnuViewApp");

            // Click returns the messages it answered: a confirmation answered Yes and a result
            // answered OK. The application is then gone from the list, from the document and from
            // ims_server.xml.
            Assert.Equal(2, Studio.Click("tsbDelete", "Yes", "OK").Count);
            Assert.Equal(0, Studio.ListCount("m_frmAppEd"));
            Assert.Null(Studio.Data.SelectSingleNode("/all_data/application"));
            Assert.Null(Stored("ims_server.xml").SelectSingleNode("/all_data/application"));
        }

        [Fact]
        public void DeletingANewItemAsksNothing()
        {
            Studio.NewDocument();
            Studio.Click("m_tsmiNewApplication");
            Studio.Click("m_tsmiNewApplication");

            // Deleting a newly created item shows no message, so the list of answered messages is
            // empty; one of the two applications remains.
            Assert.Empty(Studio.Click("tsbDelete", "Yes"));
            Assert.Equal(1, Studio.ListCount("m_frmAppEd"));
            Assert.Equal(1, Studio.Data.SelectNodes("/all_data/application").Count);
        }

        [Fact]
        public void UploadPutsTheSelectionOnTheServer()
        {
            Store("ims_server.xml", "");
            Studio.NewDocument();
            Studio.Click("m_tsmiNewAuthService");

            // The upload asks for confirmation and then reports the result.
            Studio.Click("tsbUpload", "Yes", "OK");
            // The id is read from the document, not fixed in the test, and ims_server.xml must
            // then hold an authenticator with that id.
            string sId = Studio.Data.SelectSingleNode("/all_data/authenticator/storage_template_id_value_pair/id").InnerText;
            Assert.NotNull(Stored("ims_server.xml").SelectSingleNode("/all_data/authenticator[storage_template_id_value_pair/id='" + sId + "']"));
        }

        [Fact]
        public void SaveSelectionWritesTheSelectedItemToAFile()
        {
            string sFile = Path.Combine(m_sStore, "selection.eas");
            Studio.NewDocument();
            Studio.Click("m_tsmiNewApplication");
            Studio.Click("m_tsmiNewAuthService");

            // The "FILE:" answer gives the path for the save dialog. Only the last item created,
            // the authenticator, is written, so the file's root has one child.
            Studio.Click("tsbSave", "FILE:" + sFile);
            XmlDocument xdSaved = new XmlDocument();
            xdSaved.Load(sFile);
            Assert.Equal(1, xdSaved.DocumentElement.ChildNodes.Count);
            Assert.Equal("authenticator", xdSaved.DocumentElement.FirstChild.Name);
        }
    }
}
