// Stand-in for the registry server that the package reaches over SOAP: its object service
// (WSRRCoreSDOService at WSRRCoreSDO/services/WSRRCoreSDOPort: create, update, retrieve,
// executeQuery) and its ontology service (WSRR_Ontology_Service at
// WSRROntologyWS/services/WSRR_Ontology_Port: getSystems, getRootClassesForSystem,
// getImmediateSubclassesForClass, getClass, getSystemForClass). It listens on 127.0.0.1 and
// localhost at the port given on its command line, keeps the objects in memory and reads the
// ontology from ontology.xml beside it.
//
//   mono RegistryServer.exe 9080
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace RegistryServer
{
    public class Program
    {
        private const string CorePath = "/WSRRCoreSDO/services/WSRRCoreSDOPort";
        private const string OntologyPath = "/WSRROntologyWS/services/WSRR_Ontology_Port";

        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Sdo = "http://www.ibm.com/xmlns/prod/serviceregistry/6/0/sdo";

        private static readonly Registry registry = new Registry();
        private static Ontology ontology;

        public static int Main(string[] args)
        {
            int port;
            if (args.Length != 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: mono RegistryServer.exe <port>");
                return 1;
            }
            ontology = new Ontology(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ontology.xml"));

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            Console.WriteLine("Registry server stand-in listening on http://localhost:" + port + "/");

            // One request at a time, so the store needs no locking.
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Handle(context);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        private static void Handle(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.TrimEnd('/');
            if (context.Request.HttpMethod != "POST" || (path != CorePath && path != OntologyPath))
            {
                context.Response.StatusCode = 404;
                return;
            }
            XElement operation = null;
            XElement reply;
            try
            {
                XDocument request;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    request = XDocument.Load(reader);
                }
                operation = request.Root.Element(Soap + "Body").Elements().First();
                Console.WriteLine(operation.Name.LocalName);
                reply = path == CorePath ? Core(operation, User(context.Request)) : OntologyCall(operation);
                context.Response.StatusCode = 200;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine((operation == null ? "" : operation.Name.LocalName + ": ") + e.Message);
                reply = new XElement(Soap + "Fault",
                    new XElement("faultcode", "soapenv:Server"),
                    new XElement("faultstring", e.Message),
                    new XElement("detail"));
                context.Response.StatusCode = 500;
            }
            XDocument envelope = new XDocument(new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soapenv", Soap.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "xsi", Registry.Xsi.NamespaceName),
                new XElement(Soap + "Body", reply)));
            byte[] body = new UTF8Encoding(false).GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
        }

        /// <summary>
        /// The object service. Requests and replies are in the namespace of the operation element:
        /// &lt;op&gt; holds the parameters by name, &lt;opResponse&gt; holds &lt;opReturn&gt; (none for
        /// update); executeQuery's holds one &lt;datagraph&gt; per hit, and is empty when none match.
        /// </summary>
        private static XElement Core(XElement operation, string user)
        {
            XNamespace ns = operation.Name.Namespace;
            string name = operation.Name.LocalName;
            XElement response = new XElement(ns + (name + "Response"));
            switch (name)
            {
                case "create":
                    response.Add(new XElement(ns + "createReturn", registry.Create(Artefacts(operation), user)));
                    break;
                case "update":
                    registry.Update(Artefacts(operation), user);
                    break;
                case "retrieve":
                    response.Add(DataGraph(ns + "retrieveReturn", registry.Retrieve(Parameter(operation, "bsrURI"))));
                    break;
                case "executeQuery":
                    XElement graphQuery = Artefacts(operation)[0];
                    Query query = new Query((string)graphQuery.Attribute("queryExpression"), ontology);
                    XElement hits = new XElement(ns + "executeQueryReturn");
                    foreach (XElement hit in registry.All().Where(query.Matches).ToList())
                    {
                        hits.Add(DataGraph(ns + "datagraph", registry.Retrieve((string)hit.Attribute("bsrURI"))));
                    }
                    response.Add(hits);
                    break;
                default:
                    throw new NotSupportedException("Unsupported operation " + name);
            }
            return response;
        }

        /// <summary>
        /// The ontology service: systems and classes are written as &lt;uri&gt; and &lt;name&gt; in the
        /// operation's namespace; a class or system that is not found gives no return element.
        /// </summary>
        private static XElement OntologyCall(XElement operation)
        {
            XNamespace ns = operation.Name.Namespace;
            string name = operation.Name.LocalName;
            IEnumerable<XElement> results;
            switch (name)
            {
                case "getSystems":
                    results = ontology.GetSystems();
                    break;
                case "getRootClassesForSystem":
                    results = ontology.GetRootClassesForSystem(Parameter(operation, "systemUri"));
                    break;
                case "getImmediateSubclassesForClass":
                    results = ontology.GetImmediateSubclassesForClass(Parameter(operation, "classUri"));
                    break;
                case "getClass":
                    results = new XElement[] { ontology.GetClass(Parameter(operation, "classUri")) };
                    break;
                case "getSystemForClass":
                    results = new XElement[] { ontology.GetSystemForClass(Parameter(operation, "classUri")) };
                    break;
                default:
                    throw new NotSupportedException("Unsupported operation " + name);
            }
            return new XElement(ns + (name + "Response"),
                results.Where(r => r != null).Select(r => new XElement(ns + (name + "Return"),
                    new XElement(ns + "uri", (string)r.Attribute("uri")),
                    new XElement(ns + "name", (string)r.Attribute("name")))));
        }

        /// <summary>The value of the operation's parameter element of that local name, or null.</summary>
        private static string Parameter(XElement operation, string name)
        {
            XElement parameter = Registry.Child(operation, name);
            return parameter == null ? null : parameter.Value;
        }

        /// <summary>The artefacts of the data graph that the operation carries.</summary>
        private static List<XElement> Artefacts(XElement operation)
        {
            List<XElement> artefacts = operation.Descendants(Sdo + "WSRR").Take(1).Elements(Sdo + "artefacts").ToList();
            if (artefacts.Count == 0)
            {
                throw new ArgumentException("The data graph holds no artefacts.");
            }
            return artefacts;
        }

        /// <summary>A DataGraphType element of this name with the objects as its artefacts.</summary>
        private static XElement DataGraph(XName name, IEnumerable<XElement> objects)
        {
            return new XElement(name, new XElement(Sdo + "WSRR",
                objects.Select(o => new XElement(Sdo + "artefacts", o.Attributes(), o.Nodes()))));
        }

        /// <summary>
        /// The user who sends the request: the user name of its Basic credentials, else the user
        /// that runs this server.
        /// </summary>
        private static string User(HttpListenerRequest request)
        {
            string authorization = request.Headers["Authorization"];
            if (authorization != null && authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                string credentials = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim()));
                int colon = credentials.IndexOf(':');
                return colon < 0 ? credentials : credentials.Substring(0, colon);
            }
            return Environment.UserName;
        }
    }
}
