// Stand-in for the data types of the access repository web service: the server's side of the
// SOAP-encoded types the studio's client (A/AccessRepositoryTypes.cs) sends and reads, with the same
// type names, member names and namespace.
using System;
using System.Xml.Serialization;

namespace AccessRepositoryServer
{
    internal static class Ns
    {
        /// <summary>The namespace of the service: its types and the wrappers of its answers.</summary>
        public const string Service = "http://localhost:8080/axis/services/AccessRepository";
    }

    [SoapType(Namespace = Ns.Service)]
    public class NameValue
    {
        public string name;
        public string value;
    }

    [SoapType(Namespace = Ns.Service)]
    public class BundleComment
    {
        public string commentAuthor;
        public string commentBody;
        public DateTime commentDate;
    }

    /// <summary>errorCode 0 is success; see RepositoryStore for the others.</summary>
    [SoapType(Namespace = Ns.Service)]
    public class RepositoryError
    {
        public int errorCode;
        public string errorMessage;
    }

    [SoapType(Namespace = Ns.Service)]
    public class WndAppDescriptor
    {
        public string exeName;
    }

    [SoapType(Namespace = Ns.Service)]
    public class WebDescriptor
    {
        public string domain;
    }

    [SoapType(Namespace = Ns.Service)]
    public class BundleDescriptor
    {
        public string UID;
        public string name;
        public int[] version;
    }

    [SoapType(Namespace = Ns.Service)]
    public class AccessRepositoryBundle
    {
        public string name;
        public int[] version;
        public string xml;
        public BundleComment[] commentList;
    }

    [SoapType(Namespace = Ns.Service)]
    public class BundleContainer
    {
        public AccessRepositoryBundle bundle;
        public RepositoryError error;
    }

    [SoapType(Namespace = Ns.Service)]
    public class QueryReturnContainer
    {
        public BundleDescriptor[] bundles;
        public RepositoryError error;
    }

    [SoapType(Namespace = Ns.Service)]
    public class UploadBundleReturnContainer
    {
        public string UID;
        public RepositoryError error;
    }
}
