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
            // A uri already present takes the new value, as an empty system list does when it is
            // looked up again.
            this.classifications[ontologyUri] = value;
        }

        public void Clear()
        {
            this.classifications.Clear();            
        }
    }
}
