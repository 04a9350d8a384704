/*
 * Wraps one registry BaseObject as a tree item, keeping the entities it refers to in a Hashtable
 * keyed by bsrURI and building a WSRRProperties view of itself on demand. HasChildren decides from
 * the object's concrete type and its reference arrays whether the item can be expanded.
 */
using System;

using System.Collections;
using IBM.WSRR.VSPackage.SRProperties;
using IBM.WSRR.VSPackage.WSRRCoreSDO;

namespace IBM.WSRR.VSPackage.SRData
{
    public class BaseObjectItem : AbstractItem
    {
        private WSRRProperties _properties;

        /// <summary>
        /// Copies the array into the inherited Hashtable keyed by bsrURI; Hashtable.Add throws
        /// ArgumentException if two entities share a bsrURI.
        /// </summary>
        public BaseObjectItem(BaseObject baseObject, BaseObject[] relevantEntities)
        {
            this._baseObject = baseObject;
            foreach (BaseObject bo in relevantEntities)
            {
                this._relevantEntities.Add(bo.bsrURI, bo);
            }
        }

        /// <summary>
        /// Uses the given Hashtable itself, so later changes made through either reference are seen
        /// by both.
        /// </summary>
        public BaseObjectItem(BaseObject baseObject, Hashtable relevantEntities)
        {
            this._baseObject = baseObject;
            this._relevantEntities = relevantEntities;
        }

        public BaseObject GetBaseObject()
        {
            return this._baseObject;
        }

        public Hashtable GetRelevantEntities()
        {
            return this._relevantEntities;
        }

        /// <summary>
        /// Built on the first call and reused after that; ResetProperties drops it so the next call
        /// builds a fresh WSRRProperties from the current object.
        /// </summary>
        public WSRRProperties GetProperties()
        {
            if (this._properties == null)
            {
                this._properties = new WSRRProperties(this);
            }
            return this._properties;
        }

        public void ResetProperties()
        {
            this._properties = null;
        }

        /// <summary>
        /// For WSDL, XSD and SCA module objects it returns true when any of the listed reference
        /// arrays is null, and for every type it also returns true when userDefinedRelationships
        /// has entries. Example: an XSDDocument with all three arrays set and no user relationships
        /// gives false.
        /// </summary>
        public override bool HasChildren()
        {
			bool value = false;
            if (_baseObject is WSDLDocument)
            {
                if (((WSDLDocument)_baseObject).importedWSDLs == null
                    || ((WSDLDocument)_baseObject).importedXSDs == null
                    || ((WSDLDocument)_baseObject).includedXSDs == null
                    || ((WSDLDocument)_baseObject).redefinedXSDs == null)
                {
                    value = true;
                }
            }
            else if (_baseObject is XSDDocument)
            {
                if (((XSDDocument)_baseObject).importedXSDs == null
                    || ((XSDDocument)_baseObject).includedXSDs == null
                    || ((XSDDocument)_baseObject).redefinedXSDs == null)
                {
                    value = true;
                }
            }
            else if (_baseObject is SCAModule)
            {
                if (((SCAModule)_baseObject).moduleDocument == null
                    || ((SCAModule)_baseObject).importDocuments == null
                    || ((SCAModule)_baseObject).exportDocuments == null
                    || ((SCAModule)_baseObject).WSDLDocuments == null
                    || ((SCAModule)_baseObject).XSDDocuments == null)
                {
                    value = true;
                }
            }

			value = value || (_baseObject.userDefinedRelationships != null && _baseObject.userDefinedRelationships.Length > 0);
            return value;
        }

        public override String GetName()
        {
            return this._baseObject.name;
        }
    }
}
