// Stand-in for the storage of the access repository web service: the uploaded bundles and their
// comments, one file <UID>.xml per bundle in a folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;

namespace AccessRepositoryServer
{
    /// <summary>A bundle as the store keeps it on disk.</summary>
    [XmlRoot("bundle")]
    public class StoredBundle
    {
        public string UID;
        public string name;
        public int[] version;
        public string aaVersion;
        public string[] supportedLanguages;
        public NameValue[] metadata;
        public DateTime uploaded;
        public string xml;
        public List<BundleComment> comments = new List<BundleComment>();
    }

    /// <summary>
    /// The five operations of the service on a folder of bundles. Error codes: 0 success,
    /// 1 no bundle with that id, 2 the request lacks something or its XML does not load.
    /// </summary>
    public class RepositoryStore
    {
        public const int ErrOK = 0;
        public const int ErrNotFound = 1;
        public const int ErrBadRequest = 2;

        /// <summary>Metadata names the searches look at; the studio takes them from the site signatures.</summary>
        public const string MetaExeName = "exe_name";
        public const string MetaDomain = "domain";

        /// <summary>
        /// Attribute put on what GetBundleById hands out: every child of the bundle's root is
        /// marked as coming from the repository (the studio's profile list offers "Add a comment"
        /// only for such profiles).
        /// </summary>
        public const string OriginAttr = "_origin";
        public const string OriginRepo = "repo";

        private static readonly XmlSerializer ms_xsBundle = new XmlSerializer(typeof(StoredBundle));
        private static readonly Regex ms_reUid = new Regex("^[0-9a-f]{32}$");
        private readonly string m_sFolder;
        private readonly object m_oLock = new object();

        public RepositoryStore(string sFolder)
        {
            m_sFolder = sFolder;
            Directory.CreateDirectory(sFolder);
        }

        public string Folder { get { return m_sFolder; } }

        public UploadBundleReturnContainer UploadBundle(string bundleXML, string preferredName, string aaVersion, string[] supportedLanguages, NameValue[] metadata)
        {
            UploadBundleReturnContainer ret = new UploadBundleReturnContainer();
            if (string.IsNullOrEmpty(preferredName))
            {
                ret.error = Error(ErrBadRequest, "The bundle has no name.");
                return ret;
            }
            try
            {
                new XmlDocument().LoadXml(bundleXML ?? "");
            }
            catch (XmlException xe)
            {
                ret.error = Error(ErrBadRequest, "The bundle is not XML: " + xe.Message);
                return ret;
            }

            lock (m_oLock)
            {
                // Each upload under a name already stored is that name's next version.
                int nVersions = LoadAll().Count(b => string.Equals(b.name, preferredName, StringComparison.OrdinalIgnoreCase));
                StoredBundle sb = new StoredBundle();
                sb.UID = Guid.NewGuid().ToString("N");
                sb.name = preferredName;
                sb.version = new int[] { nVersions + 1 };
                sb.aaVersion = aaVersion;
                sb.supportedLanguages = supportedLanguages;
                sb.metadata = metadata;
                sb.uploaded = DateTime.Now;
                sb.xml = bundleXML;
                Save(sb);
                ret.UID = sb.UID;
            }
            ret.error = Error(ErrOK, "");
            return ret;
        }

        public QueryReturnContainer QueryForWndProfile(WndAppDescriptor wndAppDesc)
        {
            return Query(MetaExeName, wndAppDesc == null ? null : wndAppDesc.exeName);
        }

        public QueryReturnContainer QueryForWebProfile(WebDescriptor webDesc)
        {
            return Query(MetaDomain, webDesc == null ? null : webDesc.domain);
        }

        public BundleContainer GetBundleById(string uID)
        {
            BundleContainer ret = new BundleContainer();
            StoredBundle sb;
            lock (m_oLock)
            {
                sb = Load(uID);
            }
            if (sb == null)
            {
                ret.error = Error(ErrNotFound, "No bundle has the id " + uID + ".");
                return ret;
            }
            ret.bundle = new AccessRepositoryBundle();
            ret.bundle.name = sb.name;
            ret.bundle.version = sb.version;
            ret.bundle.xml = MarkAsFromRepository(sb.xml);
            ret.bundle.commentList = sb.comments.ToArray();
            ret.error = Error(ErrOK, "");
            return ret;
        }

        /// <summary>
        /// bundleUID is a bundle's id or, as the studio's comment dialog sends it, the id of the
        /// access profile (sso_site) a bundle holds: then the newest such bundle takes the comment.
        /// </summary>
        public RepositoryError AddCommentToProfile(string bundleUID, string commentBody, string commentAuthor)
        {
            if (string.IsNullOrEmpty(commentBody))
            {
                return Error(ErrBadRequest, "The comment is empty.");
            }
            lock (m_oLock)
            {
                StoredBundle sb = Load(bundleUID) ?? LoadAll().Where(b => ProfileIdOf(b.xml) == bundleUID)
                    .OrderByDescending(b => b.uploaded).FirstOrDefault();
                if (sb == null)
                {
                    return Error(ErrNotFound, "No bundle has the id " + bundleUID + ".");
                }
                BundleComment bc = new BundleComment();
                bc.commentAuthor = commentAuthor;
                bc.commentBody = commentBody;
                bc.commentDate = DateTime.Now;
                sb.comments.Add(bc);
                Save(sb);
            }
            return Error(ErrOK, "");
        }

        /// <summary>Bundles whose metadata sMetaName equals sValue, ignoring case, by name and version.</summary>
        private QueryReturnContainer Query(string sMetaName, string sValue)
        {
            QueryReturnContainer ret = new QueryReturnContainer();
            if (string.IsNullOrEmpty(sValue))
            {
                ret.error = Error(ErrBadRequest, "Nothing to search for.");
                return ret;
            }
            List<StoredBundle> liFound;
            lock (m_oLock)
            {
                liFound = LoadAll().Where(b => b.metadata != null && b.metadata.Any(nv => nv != null &&
                    nv.name == sMetaName && string.Equals(nv.value, sValue.Trim(), StringComparison.OrdinalIgnoreCase))).ToList();
            }
            ret.bundles = liFound.OrderBy(b => b.name, StringComparer.OrdinalIgnoreCase).ThenBy(b => b.version[0])
                .Select(b => new BundleDescriptor { UID = b.UID, name = b.name, version = b.version }).ToArray();
            ret.error = Error(ErrOK, "");
            return ret;
        }

        /// <summary>The id of the bundle's access profile, null when it has none.</summary>
        private static string ProfileIdOf(string sXml)
        {
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(sXml);
            XmlNode xnId = xd.SelectSingleNode("all_data/sso_site/storage_template_id_value_pair/id");
            return xnId == null ? null : xnId.InnerText;
        }

        private static string MarkAsFromRepository(string sXml)
        {
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(sXml);
            foreach (XmlNode xn in xd.DocumentElement.ChildNodes)
            {
                XmlElement xe = xn as XmlElement;
                if (xe == null)
                {
                    continue;
                }
                xe.SetAttribute(OriginAttr, OriginRepo);
            }
            return xd.OuterXml;
        }

        private static RepositoryError Error(int nCode, string sMessage)
        {
            return new RepositoryError { errorCode = nCode, errorMessage = sMessage };
        }

        private string PathOf(string sUid)
        {
            return Path.Combine(m_sFolder, sUid + ".xml");
        }

        private StoredBundle Load(string sUid)
        {
            if (sUid == null || !ms_reUid.IsMatch(sUid) || !File.Exists(PathOf(sUid)))
            {
                return null;
            }
            using (FileStream fs = File.OpenRead(PathOf(sUid)))
            {
                return (StoredBundle)ms_xsBundle.Deserialize(fs);
            }
        }

        private List<StoredBundle> LoadAll()
        {
            List<StoredBundle> li = new List<StoredBundle>();
            foreach (string sFile in Directory.GetFiles(m_sFolder, "*.xml"))
            {
                StoredBundle sb = Load(Path.GetFileNameWithoutExtension(sFile));
                if (sb != null)
                {
                    li.Add(sb);
                }
            }
            return li;
        }

        private void Save(StoredBundle sb)
        {
            string sTemp = PathOf(sb.UID) + ".tmp";
            using (FileStream fs = File.Create(sTemp))
            {
                ms_xsBundle.Serialize(fs, sb);
            }
            if (File.Exists(PathOf(sb.UID)))
            {
                File.Delete(PathOf(sb.UID));
            }
            File.Move(sTemp, PathOf(sb.UID));
        }
    }
}
