/*
 * Runs the access repository client against a RepositoryServer that each test instance starts on a
 * free loopback port, over a temporary folder named with a new GUID. The test uploads a bundle,
 * finds it again by the window's exe name, fetches its XML and adds a comment. Each step reads ids
 * and UIDs from the step before it. Dispose stops the server and then deletes the folder with
 * every bundle file in it.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using AccessRepositoryServer;
using Xunit;

namespace GalmeTia.Tests
{
    /// <summary>
    /// The access repository client against the repository stand-in, started here on a free
    /// loopback port with its bundles in a temporary folder.
    /// </summary>
    public class RepositoryTests : IDisposable
    {
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "repo-tests-" + Guid.NewGuid().ToString("N"));
        private readonly RepositoryServer m_oServer;

        public RepositoryTests()
        {
            // Binding to port 0 lets the system choose a free port. The listener is stopped before
            // the server starts, so the port is released for the server to bind.
            TcpListener tl = new TcpListener(IPAddress.Loopback, 0);
            tl.Start();
            int nPort = ((IPEndPoint)tl.LocalEndpoint).Port;
            tl.Stop();
            m_oServer = new RepositoryServer("http://127.0.0.1:" + nPort + "/axis/services/AccessRepository", m_sFolder);
            m_oServer.Start();
        }

        public void Dispose()
        {
            m_oServer.Dispose();
            // The server is disposed first so that it is stopped before its folder is removed
            // recursively.
            Directory.Delete(m_sFolder, true);
        }

        [Fact]
        public void UploadedProfileIsFoundFetchedAndTakesAComment()
        {
            const string sBundle = "<all_data><sso_site _origin=\"a_s\"><storage_template_id_value_pair><id>notepad_profile</id>" +
                "<value><site_signatures><site_signature>/child::wnd[@exe_name=\"notepad.exe\"]</site_signature></site_signatures>" +
                "</value></storage_template_id_value_pair></sso_site><application><storage_template_id_value_pair><id>app_for_notepad_profile</id>" +
                "</storage_template_id_value_pair></application></all_data>";
            AccessRepositoryService repoSvc = new AccessRepositoryService(m_oServer.Url);

            NameValue nvExe = new NameValue();
            nvExe.name = "exe_name";
            nvExe.value = "notepad.exe";
            // Uploads under the name Notepad with an empty second argument, one language and one
            // exe_name attribute. The test takes errorCode 0 as success.
            UploadBundleReturnContainer ubrc = repoSvc.UploadBundle(sBundle, "Notepad", "", new string[] { "en-us" }, new NameValue[] { nvExe });
            Assert.Equal(0, ubrc.error.errorCode);

            WndAppDescriptor wndAppDesc = new WndAppDescriptor();
            // The exe name is cased differently from the uploaded attribute, so the single
            // expected match shows that the lookup ignores case.
            wndAppDesc.exeName = "Notepad.exe";
            QueryReturnContainer qrc = repoSvc.QueryForWndProfile(wndAppDesc);
            BundleDescriptor bd = Assert.Single(qrc.bundles);
            Assert.Equal(ubrc.UID, bd.UID);
            Assert.Equal("Notepad", bd.name);
            // A first upload is expected to carry version {1}.
            Assert.Equal(new int[] { 1 }, bd.version);

            // What the profile list imports: every child marked as coming from the repository.
            BundleContainer bc = repoSvc.GetBundleById(bd.UID);
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(bc.bundle.xml);
            // The uploaded XML has _origin "a_s" on sso_site and no _origin on application. Both
            // are read back as "repo", so the fetch sets the attribute on each child whatever it
            // held before.
            Assert.Equal("repo", xd.SelectSingleNode("all_data/sso_site/@_origin").Value);
            Assert.Equal("repo", xd.SelectSingleNode("all_data/application/@_origin").Value);
            Assert.Equal("notepad_profile", xd.SelectSingleNode("all_data/sso_site/storage_template_id_value_pair/id").InnerText);

            // The comment dialog names the imported profile by its id.
            RepositoryError err = repoSvc.AddCommentToProfile("notepad_profile", "Works with version 11.", "tester@example.com");
            Assert.Equal(0, err.errorCode);
            BundleComment bcomment = Assert.Single(repoSvc.GetBundleById(bd.UID).bundle.commentList);
            Assert.Equal("tester@example.com", bcomment.commentAuthor);
            Assert.Equal("Works with version 11.", bcomment.commentBody);
        }
    }
}
