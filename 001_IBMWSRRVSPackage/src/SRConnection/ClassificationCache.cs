using System;
using System.Collections;

namespace IBM.WSRR.VSPackage.SRConnection
{
    /// <summary>
    /// Maps an ontology uri to a cached object; entries stay until Clear is called.
    /// </summary>
    public class ClassificationCache
    {
        // Provides a cache for ontologyURI - classificationmanipulator mappings.
        private Hashtable classifications;

        public ClassificationCache()
        {
            this.classifications = new Hashtable();
        }

        public object Get(String ontologyUri)
        {
            // An unknown uri returns null rather than throwing.
            return this.classifications[ontologyUri];
        }

        public void Put(String ontologyUri, Object value)
        {
            // Hashtable.Add throws on a uri already present, so callers must Get first or Clear.
            this.classifications.Add(ontologyUri, value);
        }

        public void Clear()
        {
            this.classifications.Clear();            
        }
    }
}
