using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace RegistryServer
{
    /// <summary>
    /// The classification systems and classes of the registry, read from ontology.xml: each
    /// &lt;system&gt; holds its root &lt;class&gt; elements, and a class nested in another is its
    /// subclass. Systems and classes are the data file's elements, each with uri and name.
    /// </summary>
    public class Ontology
    {
        private readonly XElement _root;

        public Ontology(string path)
        {
            _root = XElement.Load(path);
        }

        public IEnumerable<XElement> GetSystems()
        {
            return _root.Elements("system");
        }

        /// <summary>The root classes of a system; none when the system is unknown.</summary>
        public IEnumerable<XElement> GetRootClassesForSystem(string systemUri)
        {
            XElement system = GetSystems().FirstOrDefault(s => (string)s.Attribute("uri") == systemUri);
            return system == null ? Enumerable.Empty<XElement>() : system.Elements("class");
        }

        /// <summary>The immediate subclasses of a class; none when the class is unknown.</summary>
        public IEnumerable<XElement> GetImmediateSubclassesForClass(string classUri)
        {
            XElement clazz = GetClass(classUri);
            return clazz == null ? Enumerable.Empty<XElement>() : clazz.Elements("class");
        }

        /// <summary>The class with this uri, or null.</summary>
        public XElement GetClass(string classUri)
        {
            return _root.Descendants("class").FirstOrDefault(c => (string)c.Attribute("uri") == classUri);
        }

        /// <summary>The system that holds the class with this uri, or null.</summary>
        public XElement GetSystemForClass(string classUri)
        {
            XElement clazz = GetClass(classUri);
            return clazz == null ? null : clazz.Ancestors("system").First();
        }

        /// <summary>
        /// True when classUri is the class ancestorUri itself or one of its subclasses at any
        /// depth. A uri that the ontology does not hold matches only itself.
        /// </summary>
        public bool IsSameOrSubclass(string classUri, string ancestorUri)
        {
            if (classUri == ancestorUri)
            {
                return true;
            }
            XElement clazz = GetClass(classUri);
            return clazz != null && clazz.Ancestors("class").Any(a => (string)a.Attribute("uri") == ancestorUri);
        }
    }
}
