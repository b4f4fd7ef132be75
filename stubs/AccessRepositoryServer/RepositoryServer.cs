// Stand-in for the access repository web service, which is not the studio's: a SOAP 1.1 endpoint
// (RPC style, SOAP-encoded, as the studio's client A/AccessRepositoryService.cs calls it) on an
// HttpListener, answering QueryForWndProfile, QueryForWebProfile, GetBundleById, UploadBundle and
// AddCommentToProfile from a RepositoryStore.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

namespace AccessRepositoryServer
{
    public class RepositoryServer : IDisposable
    {
        /// <summary>The address the studio's user setting RepoServiceAddress names by default.</summary>
        public const string DefaultUrl = "http://127.0.0.1:8080/axis/services/AccessRepository";

        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string SoapEncNs = "http://schemas.xmlsoap.org/soap/encoding/";

        /// <summary>One operation: its parameters and its return, named as the client names them.</summary>
        private class Operation
        {
            public string[] ParamNames;
            public Type[] ParamTypes;
            public Type ReturnType;
            public Func<object[], object> Call;
            /// <summary>The reader of the last request, for the wrapper namespace RequestNs.</summary>
            public XmlSerializer Request;
            public string RequestNs;
            public XmlSerializer Response;
        }

        private readonly Dictionary<string, Operation> m_dctOps = new Dictionary<string, Operation>();
        private readonly RepositoryStore m_oStore;
        private readonly HttpListener m_oListener = new HttpListener();
        private readonly string m_sUrl;
        private Thread m_thListen;

        /// <summary>sUrl is the service's address, e.g. DefaultUrl; sFolder keeps the bundles.</summary>
        public RepositoryServer(string sUrl, string sFolder)
        {
            m_sUrl = sUrl.TrimEnd('/');
            m_oStore = new RepositoryStore(sFolder);
            m_oListener.Prefixes.Add(m_sUrl + "/");

            Add("QueryForWndProfile", new[] { "wndAppDesc" }, new[] { typeof(WndAppDescriptor) }, typeof(QueryReturnContainer),
                a => m_oStore.QueryForWndProfile((WndAppDescriptor)a[0]));
            Add("QueryForWebProfile", new[] { "webDesc" }, new[] { typeof(WebDescriptor) }, typeof(QueryReturnContainer),
                a => m_oStore.QueryForWebProfile((WebDescriptor)a[0]));
            Add("GetBundleById", new[] { "uID" }, new[] { typeof(string) }, typeof(BundleContainer),
                a => m_oStore.GetBundleById((string)a[0]));
            Add("UploadBundle", new[] { "bundleXML", "preferredName", "aaVersion", "supportedLanguages", "metadata" },
                new[] { typeof(string), typeof(string), typeof(string), typeof(string[]), typeof(NameValue[]) }, typeof(UploadBundleReturnContainer),
                a => m_oStore.UploadBundle((string)a[0], (string)a[1], (string)a[2], (string[])a[3], (NameValue[])a[4]));
            Add("AddCommentToProfile", new[] { "bundleUID", "commentBody", "commentAuthor" }, new[] { typeof(string), typeof(string), typeof(string) },
                typeof(RepositoryError), a => m_oStore.AddCommentToProfile((string)a[0], (string)a[1], (string)a[2]));
        }

        public string Url { get { return m_sUrl; } }

        public string Folder { get { return m_oStore.Folder; } }

        public void Start()
        {
            m_oListener.Start();
            m_thListen = new Thread(Listen);
            m_thListen.IsBackground = true;
            m_thListen.Start();
        }

        public void Dispose()
        {
            m_oListener.Close();
        }

        private void Add(string sName, string[] arParamNames, Type[] arParamTypes, Type tReturn, Func<object[], object> fCall)
        {
            Operation op = new Operation();
            op.ParamNames = arParamNames;
            op.ParamTypes = arParamTypes;
            op.ReturnType = tReturn;
            op.Call = fCall;
            // The answer is the element <op>Response in the service's namespace holding <op>Return.
            op.Response = Serializer(sName + "Response", Ns.Service, new[] { sName + "Return" }, new[] { tReturn });
            m_dctOps[sName] = op;
        }

        private static XmlSerializer Serializer(string sElement, string sNs, string[] arNames, Type[] arTypes)
        {
            XmlReflectionMember[] members = new XmlReflectionMember[arNames.Length];
            for (int i = 0; i < arNames.Length; i++)
            {
                members[i] = new XmlReflectionMember();
                members[i].MemberName = arNames[i];
                members[i].MemberType = arTypes[i];
            }
            XmlMembersMapping mapping = new SoapReflectionImporter().ImportMembersMapping(sElement, sNs, members, true, true, false);
            return XmlSerializer.FromMappings(new XmlMapping[] { mapping })[0];
        }

        private void Listen()
        {
            while (m_oListener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = m_oListener.GetContext();
                }
                catch (Exception)
                {
                    // Closed.
                    return;
                }
                try
                {
                    Answer(ctx);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                }
            }
        }

        private void Answer(HttpListenerContext ctx)
        {
            if (ctx.Request.HttpMethod != "POST")
            {
                WriteText(ctx.Response, 405, "text/plain", "The access repository answers SOAP requests (POST) at " + m_sUrl);
                return;
            }

            string sOperation = "";
            try
            {
                object oResult;
                Operation op;
                using (XmlReader reader = XmlReader.Create(ctx.Request.InputStream, new XmlReaderSettings { IgnoreWhitespace = true }))
                {
                    reader.MoveToContent();
                    reader.ReadStartElement("Envelope", SoapNs);
                    reader.MoveToContent();
                    if (reader.LocalName == "Header" && reader.NamespaceURI == SoapNs)
                    {
                        reader.Skip();
                        reader.MoveToContent();
                    }
                    reader.ReadStartElement("Body", SoapNs);
                    reader.MoveToContent();
                    sOperation = reader.LocalName;
                    if (!m_dctOps.TryGetValue(sOperation, out op))
                    {
                        throw new InvalidOperationException("No operation " + sOperation);
                    }
                    // The request's wrapper namespace is the one the client gives the operation.
                    if (op.Request == null || op.RequestNs != reader.NamespaceURI)
                    {
                        op.RequestNs = reader.NamespaceURI;
                        op.Request = Serializer(sOperation, op.RequestNs, op.ParamNames, op.ParamTypes);
                    }
                    object[] args = (object[])op.Request.Deserialize(reader, SoapEncNs);
                    oResult = op.Call(args);
                }
                Console.WriteLine(DateTime.Now.ToString("s") + " " + sOperation);

                StringWriter sw = new StringWriterUtf8();
                using (XmlWriter writer = XmlWriter.Create(sw))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("soap", "Envelope", SoapNs);
                    writer.WriteAttributeString("xmlns", "soap", null, SoapNs);
                    writer.WriteAttributeString("xmlns", "soapenc", null, SoapEncNs);
                    writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                    writer.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                    writer.WriteStartElement("Body", SoapNs);
                    writer.WriteAttributeString("encodingStyle", SoapNs, SoapEncNs);
                    op.Response.Serialize(writer, new object[] { oResult }, null, SoapEncNs);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                WriteText(ctx.Response, 200, "text/xml; charset=utf-8", sw.ToString());
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(DateTime.Now.ToString("s") + " " + sOperation + " failed: " + ex);
                string sFault = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNs + "\"><soap:Body><soap:Fault>" +
                    "<faultcode>soap:Server</faultcode><faultstring>" + SecurityElementEscape(ex.Message) + "</faultstring></soap:Fault></soap:Body></soap:Envelope>";
                WriteText(ctx.Response, 500, "text/xml; charset=utf-8", sFault);
            }
        }

        private static string SecurityElementEscape(string s)
        {
            return System.Security.SecurityElement.Escape(s);
        }

        private static void WriteText(HttpListenerResponse resp, int nStatus, string sContentType, string sBody)
        {
            byte[] arBody = Encoding.UTF8.GetBytes(sBody);
            resp.StatusCode = nStatus;
            resp.ContentType = sContentType;
            resp.ContentLength64 = arBody.Length;
            resp.OutputStream.Write(arBody, 0, arBody.Length);
            resp.OutputStream.Close();
        }

        private class StringWriterUtf8 : StringWriter
        {
            public override Encoding Encoding { get { return Encoding.UTF8; } }
        }
    }
}
