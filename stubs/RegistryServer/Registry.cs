using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace RegistryServer
{
    /// <summary>
    /// The registry's objects, kept in memory as the XML elements the client sent (one per
    /// artefact), keyed by bsrURI in the order they were created.
    /// </summary>
    public class Registry
    {
        public static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        // Values that are never references to other objects: the object's own fields and data.
        private static readonly HashSet<string> NotReferences = new HashSet<string> {
            "bsrURI", "name", "namespace", "version", "description", "owner", "lastModified",
            "creationTimestamp", "lastModifiedBy", "location", "content", "classificationURIs",
            "userDefinedProperties" };

        private readonly Dictionary<string, XElement> _objects = new Dictionary<string, XElement>();
        private readonly List<string> _order = new List<string>();

        /// <summary>
        /// Stores every new artefact (bsrURI missing or starting with "_") under a new id, rewrites
        /// the references to them, and returns the id of the first artefact. Artefacts that
        /// already have an id are the existing objects the new ones point to, and stay as stored.
        /// </summary>
        public string Create(IList<XElement> artefacts, string user)
        {
            List<XElement> graph = artefacts.Select(Detach).ToList();
            AssignIds(graph, user);
            return (string)graph[0].Attribute("bsrURI");
        }

        /// <summary>
        /// Stores the first artefact, the object that changed, in place of the stored one (owner
        /// and creation time stay; a document sent without content keeps its content), and creates
        /// the new ("_") artefacts as Create does. The other artefacts are the objects it points to.
        /// </summary>
        public void Update(IList<XElement> artefacts, string user)
        {
            List<XElement> graph = artefacts.Select(Detach).ToList();
            XElement changed = graph[0];
            string id = (string)changed.Attribute("bsrURI");
            XElement stored;
            if (IsNew(id) || !_objects.TryGetValue(id, out stored))
            {
                throw new ArgumentException("No object with bsrURI '" + id + "' to update.");
            }
            AssignIds(graph, user);
            changed.SetAttributeValue("owner", (string)stored.Attribute("owner"));
            changed.SetAttributeValue("creationTimestamp", (string)stored.Attribute("creationTimestamp"));
            changed.SetAttributeValue("lastModified", Now());
            changed.SetAttributeValue("lastModifiedBy", user);
            XElement content = Child(stored, "content");
            if (content != null && Child(changed, "content") == null)
            {
                changed.Add(new XElement(content));
            }
            _objects[id] = changed;
        }

        /// <summary>
        /// The object with this id first, then every stored object it reaches through its
        /// relationships, directly or through other reached objects.
        /// </summary>
        public List<XElement> Retrieve(string id)
        {
            XElement root;
            if (id == null || !_objects.TryGetValue(id, out root))
            {
                throw new ArgumentException("No object with bsrURI '" + id + "'.");
            }
            List<XElement> graph = new List<XElement> { root };
            HashSet<string> seen = new HashSet<string> { id };
            for (int i = 0; i < graph.Count; i++)
            {
                foreach (string target in References(graph[i]))
                {
                    if (_objects.ContainsKey(target) && seen.Add(target))
                    {
                        graph.Add(_objects[target]);
                    }
                }
            }
            return graph;
        }

        /// <summary>Every stored object, in the order they were created.</summary>
        public IEnumerable<XElement> All()
        {
            return _order.Select(id => _objects[id]);
        }

        /// <summary>The object's type: the local name of its xsi:type, e.g. WSDLDocument.</summary>
        public static string TypeOf(XElement obj)
        {
            string type = (string)obj.Attribute(Xsi + "type");
            return type == null ? obj.Name.LocalName : type.Substring(type.IndexOf(':') + 1);
        }

        /// <summary>The first child element with this local name, whatever its namespace.</summary>
        public static XElement Child(XElement obj, string localName)
        {
            return obj.Elements().FirstOrDefault(e => e.Name.LocalName == localName);
        }

        private static bool IsNew(string id)
        {
            return string.IsNullOrEmpty(id) || id.StartsWith("_");
        }

        private static string Now()
        {
            return DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'");
        }

        /// <summary>
        /// Gives each new object of the graph (at any depth) a new id, rewrites every value that
        /// names a "_" id (IDREF, IDREFS), and stores the new top-level artefacts.
        /// </summary>
        private void AssignIds(List<XElement> graph, string user)
        {
            Dictionary<string, string> newIds = new Dictionary<string, string>();
            List<XElement> created = new List<XElement>();
            foreach (XElement obj in graph.SelectMany(a => a.DescendantsAndSelf()))
            {
                XAttribute bsrURI = obj.Attribute("bsrURI");
                if (bsrURI == null && !graph.Contains(obj))
                {
                    continue;
                }
                string id = bsrURI == null ? null : bsrURI.Value;
                if (IsNew(id))
                {
                    string newId = "bsr" + Guid.NewGuid().ToString("N");
                    if (!string.IsNullOrEmpty(id))
                    {
                        newIds[id] = newId;
                    }
                    obj.SetAttributeValue("bsrURI", newId);
                    created.Add(obj);
                }
            }
            foreach (XElement element in graph.SelectMany(a => a.DescendantsAndSelf()))
            {
                foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
                {
                    attribute.Value = Rewrite(attribute.Value, newIds);
                }
                if (!element.HasElements && !element.IsEmpty)
                {
                    element.Value = Rewrite(element.Value, newIds);
                }
            }
            string now = Now();
            foreach (XElement obj in created.Where(graph.Contains))
            {
                obj.SetAttributeValue("owner", user);
                obj.SetAttributeValue("creationTimestamp", now);
                obj.SetAttributeValue("lastModified", now);
                obj.SetAttributeValue("lastModifiedBy", user);
                string id = (string)obj.Attribute("bsrURI");
                _objects[id] = obj;
                _order.Add(id);
            }
        }

        private static string Rewrite(string value, Dictionary<string, string> newIds)
        {
            if (newIds.Count == 0 || value.IndexOf('_') < 0)
            {
                return value;
            }
            string[] tokens = value.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            if (!tokens.Any(newIds.ContainsKey))
            {
                return value;
            }
            return string.Join(" ", tokens.Select(t => newIds.ContainsKey(t) ? newIds[t] : t));
        }

        /// <summary>
        /// The ids that an object's relationships name: every IDREF or IDREFS value in it (the
        /// user-defined relationships' targets, the document of a logical object, the imported
        /// and included documents, ...), leaving out its own fields, properties and content.
        /// </summary>
        private static IEnumerable<string> References(XElement obj)
        {
            foreach (XElement element in obj.DescendantsAndSelf())
            {
                if (element.AncestorsAndSelf().TakeWhile(e => e != obj.Parent).Any(e => e != obj && NotReferences.Contains(e.Name.LocalName)))
                {
                    continue;
                }
                IEnumerable<string> values = element.Attributes()
                    .Where(a => !a.IsNamespaceDeclaration && a.Name.Namespace != Xsi && !NotReferences.Contains(a.Name.LocalName))
                    .Select(a => a.Value);
                if (element != obj && !element.HasElements)
                {
                    values = values.Concat(new string[] { element.Value });
                }
                foreach (string value in values)
                {
                    foreach (string token in value.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        yield return token;
                    }
                }
            }
        }

        /// <summary>
        /// A copy of a received artefact that stands on its own: each xsi:type is resolved against
        /// the namespaces in scope where it was received and written with a prefix declared on its
        /// own element, so the element can be stored and later sent inside any other message.
        /// </summary>
        public static XElement Detach(XElement received)
        {
            XElement copy = new XElement(received);
            List<XElement> from = received.DescendantsAndSelf().ToList();
            List<XElement> to = copy.DescendantsAndSelf().ToList();
            for (int i = 0; i < from.Count; i++)
            {
                XAttribute type = from[i].Attribute(Xsi + "type");
                if (type == null)
                {
                    continue;
                }
                string value = type.Value.Trim();
                int colon = value.IndexOf(':');
                XNamespace ns = colon < 0 ? from[i].GetDefaultNamespace() : from[i].GetNamespaceOfPrefix(value.Substring(0, colon));
                string local = value.Substring(colon + 1);
                if (ns == null || ns == XNamespace.None)
                {
                    to[i].SetAttributeValue(Xsi + "type", local);
                }
                else
                {
                    to[i].SetAttributeValue(XNamespace.Xmlns + "wsrrt", ns.NamespaceName);
                    to[i].SetAttributeValue(Xsi + "type", "wsrrt:" + local);
                }
            }
            return copy;
        }
    }
}
