/*
 * Drives SyncWrapper through an upload to IMS, an import from IMS and an import from the agent
 * cache. The sync component's files live in a temporary folder named by the SYNC_STANDIN_DIR
 * environment variable. Each test instance creates that folder and sets the variable, and Dispose
 * clears the variable and deletes the folder. A test configures an IMS server by writing
 * settings.xml with a server name, and fills the cache by writing agent_cache.xml.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using GalmeTia;
using Xunit;

namespace GalmeTia.Tests
{
    /// <summary>
    /// Upload to IMS and Import from IMS / from the agent cache, through SyncWrapper and the
    /// file-backed stand-in of the agent's sync component (its folder is SYNC_STANDIN_DIR).
    /// </summary>
    public class SyncWrapperTests : IDisposable
    {
        private readonly string m_sStore;

        public SyncWrapperTests()
        {
            m_sStore = Path.Combine(Path.GetTempPath(), "sync-standin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_sStore);
            // Environment variables are process-wide, and xUnit runs test classes in parallel by
            // default. Any other class that reads this variable at the same time sees this folder.
            Environment.SetEnvironmentVariable("SYNC_STANDIN_DIR", m_sStore);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SYNC_STANDIN_DIR", null);
            Directory.Delete(m_sStore, true);
        }

        /// <summary>
        /// Builds one entry of the given element type with a fixed entity_id and entity_type. Its
        /// storage template id and its is_deleted value are the ones passed in.
        /// </summary>
        private static string Entry(string sType, string sId, string sDeleted)
        {
            return "<" + sType + " entity_id=\"scp-id-current-ims-1\" entity_type=\"scp_ims\" is_deleted=\"" + sDeleted + "\">"
                + "<storage_template_id_value_pair><id>" + sId + "</id><value/></storage_template_id_value_pair></" + sType + ">";
        }

        private void SetServer(string sName)
        {
            File.WriteAllText(Path.Combine(m_sStore, "settings.xml"),
                "<sync_settings><ims_server_name>" + sName + "</ims_server_name></sync_settings>");
        }

        [Fact]
        public void UploadedEntriesAreImportedBackFromIms()
        {
            SetServer("ims.test");
            SyncWrapper sw = SyncWrapper.GetInstance();

            ArrayList arlUpload = new ArrayList();
            arlUpload.Add(Entry("sso_site", "profile_1", "0"));
            arlUpload.Add(Entry("application", "app_1", "0"));
            Assert.Equal(SyncWrapper.SyncWrapperRet.swr_ok, sw.UploadDataToIMS(arlUpload));
            // Uploading app_1 again with is_deleted 1 marks it deleted, so the later download has
            // no application element.
            Assert.Equal(SyncWrapper.SyncWrapperRet.swr_ok, sw.UploadDataToIMS(Entry("application", "app_1", "1")));

            string sData;
            Assert.Equal(SyncWrapper.SyncWrapperRet.swr_ok, sw.DownloadDataFromIMS(out sData));
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(sData);
            Assert.Equal("profile_1", xd.SelectSingleNode("/all_data/sso_site/storage_template_id_value_pair/id").InnerText);
            Assert.Null(xd.SelectSingleNode("/all_data/application"));

            string sName;
            // The reported name is the one written into settings.xml.
            Assert.Equal(SyncWrapper.SyncWrapperRet.swr_ok, sw.GetServerName(out sName));
            Assert.Equal("ims.test", sName);
        }

        [Fact]
        public void WithoutAnImsServerNothingIsUploadedOrImported()
        {
            SyncWrapper sw = SyncWrapper.GetInstance();
            string sName, sData;
            // No settings.xml is written in this test, so no server is named. GetServerName
            // reports swr_no_ims, while upload and download report swr_unknown_error and the data
            // comes back as an empty string.
            Assert.Equal(SyncWrapper.SyncWrapperRet.swr_no_ims, sw.GetServerName(out sName));
            Assert.Equal(SyncWrapper.SyncWrapperRet.swr_unknown_error, sw.UploadDataToIMS(Entry("sso_site", "profile_1", "0")));
            Assert.Equal(SyncWrapper.SyncWrapperRet.swr_unknown_error, sw.DownloadDataFromIMS(out sData));
            Assert.Equal("", sData);
        }

        [Fact]
        public void ImportFromTheAgentCacheJoinsTheCachedEntries()
        {
            File.WriteAllText(Path.Combine(m_sStore, "agent_cache.xml"),
                "<all_data>" + Entry("authenticator", "auth_1", "0") + Entry("sso_site", "profile_2", "0") + "</all_data>");

            string sData;
            Assert.Equal(SyncWrapper.SyncWrapperRet.swr_ok, SyncWrapper.GetInstance().DownloadDataFromCache(out sData));
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(sData);
            // Both cached entries, an authenticator and an sso_site, appear as direct children of
            // all_data.
            Assert.Equal(2, xd.SelectNodes("/all_data/*").Count);
            Assert.NotNull(xd.SelectSingleNode("/all_data/sso_site[storage_template_id_value_pair/id='profile_2']"));
        }
    }
}
