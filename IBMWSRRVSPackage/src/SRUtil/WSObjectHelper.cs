/*
 * Builds WSRR query commands and data graphs, and reads and edits objects in place. Search options
 * map through a fixed table to WSRR type names, which BuildExecuteQueryCommand turns into a query
 * path wrapped in a data graph. Predefined properties and relationships are found by reflection
 * over XmlAttribute-marked properties, split by whether the XML data type is IDREF or IDREFS.
 * User-defined properties, relationships and classifications live in arrays on the BaseObject;
 * each add or delete swaps in a new array rather than changing the old one, and adds throw
 * InvalidPropertyException for bad names.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.SRConnection;
using IBM.WSRR.VSPackage.SRException;
using IBM.WSRR.VSPackage.WSRRCoreSDO;

namespace IBM.WSRR.VSPackage.SRUtil
{
    /// <summary>
    /// Builds the commands and data graphs sent to WSRR, and reads and changes the properties,
    /// relationships and classifications of a BaseObject. Getters answer null when the name or URI
    /// is not on the object.
    /// </summary>
    public static class WSObjectHelper
    {
        //------------------------------------------------------------------
        // The WSRR type searched for each Constants.SEARCH_FOR_* option.
        //------------------------------------------------------------------
        private static Hashtable _searchTypes = BuildSearchTypes();

        /// <summary>
        /// Runs once in static initialization; Hashtable.Add throws on a repeated key, so two
        /// SEARCH_FOR_* constants with the same value would make the whole class fail to
        /// initialize.
        /// </summary>
        private static Hashtable BuildSearchTypes()
        {
            Hashtable searchTypes = new Hashtable();
            searchTypes.Add(Constants.SEARCH_FOR_WSDL, "WSDLDocument");
            searchTypes.Add(Constants.SEARCH_FOR_XSD, "XSDDocument");
            searchTypes.Add(Constants.SEARCH_FOR_XML, "XMLDocument");
            searchTypes.Add(Constants.SEARCH_FOR_POLICY, "PolicyDocument");
            searchTypes.Add(Constants.SEARCH_FOR_GENERIC_OBJECT, "GenericObject");
            searchTypes.Add(Constants.SEARCH_FOR_GENERIC_DOCUMENT, "GenericDocument");
            searchTypes.Add(Constants.SEARCH_FOR_SCA_MODULES, "SCAModule");
            return searchTypes;
        }

        //------------------------------------------------------------------
        // BuildExecuteQueryCommand
        // An "executeQuery" command for "/WSRR/<type><predicate>"; the predicate is
        // empty or a bracketed expression such as [@name='x'].
        //------------------------------------------------------------------
        public static WSRRCommand BuildExecuteQueryCommand(string searchFor, string predicate)
        {
            GraphQuery query = new GraphQuery();
            // Example: SEARCH_FOR_XSD with [@name='a'] gives /WSRR/XSDDocument[@name='a']. An
            // unmapped option makes the lookup null, which concatenates as an empty string, giving
            // "/WSRR/" plus the predicate.
            query.queryExpression = "/WSRR/" + _searchTypes[searchFor] + predicate;

            WSRRCommand command = new WSRRCommand(WSRRProperties.SRCommand_QueryObject);
            command.SetOperationName("executeQuery");
            // GraphQuery is passed where a BaseObject is expected, so the single argument is a
            // graph whose only artefact is the query.
            command.SetArguments(new object[] { ConvertToDataGraph(query) });
            return command;
        }

        //------------------------------------------------------------------
        // ConvertToDataGraph
        // A data graph holding only the object.
        //------------------------------------------------------------------
        public static DataGraphType ConvertToDataGraph(BaseObject baseObject)
        {
            // With an empty table the overload's loop adds nothing, leaving one artefact.
            return ConvertToDataGraph(baseObject, new Hashtable());
        }

        //------------------------------------------------------------------
        // ConvertToDataGraph
        // A data graph with the object first, followed by its relevant entities;
        // an entity stored under the object's own bsrURI is left out.
        //------------------------------------------------------------------
        public static DataGraphType ConvertToDataGraph(BaseObject baseObject, Hashtable relevantEntities)
        {
            ArrayList artefacts = new ArrayList();
            // The object is always first; entities follow in Hashtable enumeration order, which is
            // not defined.
            artefacts.Add(baseObject);
            foreach (DictionaryEntry entity in relevantEntities)
            {
                // Skipping the object's own key keeps it from appearing twice; e.g. {u1: obj, u2:
                // other} with obj.bsrURI "u1" gives [obj, other]. Equals is called on the key, so
                // a null bsrURI does not throw here.
                if (!entity.Key.Equals(baseObject.bsrURI))
                {
                    artefacts.Add(entity.Value);
                }
            }

            DataGraphType dataGraph = new DataGraphType();
            dataGraph.WSRR = new WSRRCoreSDO.WSRR();
            // ToArray(typeof(BaseObject)) casts each value, so a table value that is not a
            // BaseObject throws InvalidCastException.
            dataGraph.WSRR.artefacts = (BaseObject[])artefacts.ToArray(typeof(BaseObject));
            return dataGraph;
        }

        //------------------------------------------------------------------
        // GetPredefinedProperties
        // Name to value of every attribute that the object's type declares, IDREF
        // and IDREFS attributes excepted (those are relationships).
        //------------------------------------------------------------------
        public static Hashtable GetPredefinedProperties(BaseObject baseObject)
        {
            Hashtable properties = new Hashtable();
            foreach (PropertyInfo property in baseObject.GetType().GetProperties())
            {
                // GetProperties with no flags sees public instance properties only; those without
                // XmlAttribute are skipped entirely.
                XmlAttributeAttribute attribute = (XmlAttributeAttribute)Attribute.GetCustomAttribute(property, typeof(XmlAttributeAttribute));
                if (attribute != null && !IsRelationship(attribute))
                {
                    // The value is null when the attribute is unset; the entry is still added.
                    properties.Add(property.Name, property.GetValue(baseObject, null));
                }
            }
            return properties;
        }

        //------------------------------------------------------------------
        // GetPredefinedRelationships
        // Name to target bsrURIs (string[], empty when unset) of every IDREF and
        // IDREFS attribute that the object's type declares.
        //------------------------------------------------------------------
        public static Hashtable GetPredefinedRelationships(BaseObject baseObject)
        {
            Hashtable relationships = new Hashtable();
            foreach (PropertyInfo property in baseObject.GetType().GetProperties())
            {
                XmlAttributeAttribute attribute = (XmlAttributeAttribute)Attribute.GetCustomAttribute(property, typeof(XmlAttributeAttribute));
                if (attribute != null && IsRelationship(attribute))
                {
                    // The cast requires IDREF and IDREFS properties to be strings; a single IDREF
                    // "u1" becomes ["u1"], and "u1 u2" becomes ["u1", "u2"].
                    string[] targets = GetIdRefs((string)property.GetValue(baseObject, null));
                    if (targets == null)
                    {
                        // Unset relationships map to an empty array, so callers can loop over
                        // every entry without null checks.
                        targets = new string[0];
                    }
                    relationships.Add(property.Name, targets);
                }
            }
            return relationships;
        }

        private static bool IsRelationship(XmlAttributeAttribute attribute)
        {
            // Compared case-sensitively, so only the exact XML Schema names IDREF and IDREFS count
            // as relationships.
            return "IDREF".Equals(attribute.DataType) || "IDREFS".Equals(attribute.DataType);
        }

        //------------------------------------------------------------------
        // GetIdRefs
        // Splits an IDREFS value on white space; null gives null.
        //------------------------------------------------------------------
        public static string[] GetIdRefs(string idRefs)
        {
            if (idRefs == null)
            {
                return null;
            }
            // RemoveEmptyEntries collapses runs of separators: "a  b\n" gives ["a", "b"], and an
            // all-blank string gives an empty array rather than null.
            return idRefs.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        //------------------------------------------------------------------
        // IsNCName
        // Check if name is an XML name without a colon
        //------------------------------------------------------------------
        public static bool IsNCName(string name)
        {
            try
            {
                // VerifyNCName signals failure by throwing, so the result comes from whether it
                // throws; e.g. "ab" passes while "a:b" and "1a" fail.
                XmlConvert.VerifyNCName(name);
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                // null or empty
                return false;
            }
        }

        #region User-defined properties

        /// <summary>
        /// Throws InvalidPropertyException when the name is not an NCName or is already used by a
        /// property of the object.
        /// </summary>
        public static void AddProperty(BaseObject baseObject, string name, string value)
        {
            if (!IsNCName(name))
            {
                // The name rule is checked first, so a name that is both invalid and taken reports
                // the NCName message.
                throw new InvalidPropertyException(WSRRProperties.ADD_EDIT_NAME_IS_NOT_NCNAME);
            }
            // Exact, case-sensitive match against user-defined properties only; predefined
            // attributes from GetPredefinedProperties are not compared.
            if (GetProperty(baseObject, name) != null)
            {
                throw new InvalidPropertyException(WSRRProperties.ADD_EDIT_DUPLICATED_PROPERTY_NAME);
            }
            UserDefinedProperty property = new UserDefinedProperty();
            property.name = name;
            property.value = value;
            // A null array becomes a one-element array; the old array object is not modified.
            baseObject.userDefinedProperties = (UserDefinedProperty[])Append(baseObject.userDefinedProperties, property, typeof(UserDefinedProperty));
        }

        public static string GetPropertyValue(BaseObject baseObject, string name)
        {
            UserDefinedProperty property = GetProperty(baseObject, name);
            if (property == null)
            {
                return null;
            }
            // A property stored with a null value also returns null, the same as a missing name.
            return property.value;
        }

        public static void DeleteProperty(BaseObject baseObject, string name)
        {
            if (baseObject.userDefinedProperties != null)
            {
                ArrayList kept = new ArrayList();
                foreach (UserDefinedProperty property in baseObject.userDefinedProperties)
                {
                    // Every entry with the name is dropped, not just the first; when none matches,
                    // the array is still replaced by an equal copy.
                    if (!property.name.Equals(name))
                    {
                        kept.Add(property);
                    }
                }
                // Deleting the last entry leaves an empty array, not null.
                baseObject.userDefinedProperties = (UserDefinedProperty[])kept.ToArray(typeof(UserDefinedProperty));
            }
        }

        private static UserDefinedProperty GetProperty(BaseObject baseObject, string name)
        {
            if (baseObject.userDefinedProperties != null)
            {
                foreach (UserDefinedProperty property in baseObject.userDefinedProperties)
                {
                    // Case-sensitive; the first match wins.
                    if (property.name.Equals(name))
                    {
                        return property;
                    }
                }
            }
            return null;
        }

        #endregion

        #region User-defined relationships

        /// <summary>
        /// The targets are stored as one IDREFS value. Throws InvalidPropertyException when the name
        /// is not an NCName or is already used by a relationship of the object.
        /// </summary>
        public static void AddRelationship(BaseObject baseObject, string name, string[] targets)
        {
            if (!IsNCName(name))
            {
                throw new InvalidPropertyException(WSRRProperties.ADD_EDIT_NAME_IS_NOT_NCNAME);
            }
            // Checks user-defined relationships only, not IDREF attributes of the object's type.
            if (GetUserDefinedRelationship(baseObject, name) != null)
            {
                throw new InvalidPropertyException(WSRRProperties.ADD_EDIT_DUPLICATED_RELATIONSHIP_NAME);
            }
            UserDefinedRelationship relationship = new UserDefinedRelationship();
            relationship.name = name;
            // Space-joining is the inverse of GetIdRefs for targets without white space: ["u1",
            // "u2"] stores "u1 u2", and an empty array stores "", which reads back as an empty
            // array.
            relationship.targets = String.Join(" ", targets);
            baseObject.userDefinedRelationships = (UserDefinedRelationship[])Append(baseObject.userDefinedRelationships, relationship, typeof(UserDefinedRelationship));
        }

        public static string[] GetRelationshipTargets(BaseObject baseObject, string name)
        {
            UserDefinedRelationship relationship = GetUserDefinedRelationship(baseObject, name);
            if (relationship == null)
            {
                return null;
            }
            // Null means no such relationship; an existing one with no targets gives an empty
            // array.
            return GetIdRefs(relationship.targets);
        }

        public static void DeleteRelationship(BaseObject baseObject, string name)
        {
            if (baseObject.userDefinedRelationships != null)
            {
                ArrayList kept = new ArrayList();
                foreach (UserDefinedRelationship relationship in baseObject.userDefinedRelationships)
                {
                    if (!relationship.name.Equals(name))
                    {
                        kept.Add(relationship);
                    }
                }
                // As with properties, removing the last relationship leaves an empty array rather
                // than null.
                baseObject.userDefinedRelationships = (UserDefinedRelationship[])kept.ToArray(typeof(UserDefinedRelationship));
            }
        }

        public static UserDefinedRelationship GetUserDefinedRelationship(BaseObject baseObject, string name)
        {
            if (baseObject.userDefinedRelationships != null)
            {
                foreach (UserDefinedRelationship relationship in baseObject.userDefinedRelationships)
                {
                    // Case-sensitive first match; being public, it also gives callers the raw
                    // space-separated targets string.
                    if (relationship.name.Equals(name))
                    {
                        return relationship;
                    }
                }
            }
            return null;
        }

        #endregion

        #region Classifications

        public static void AddClassification(BaseObject baseObject, string uri)
        {
            // No duplicate check: adding the same URI twice stores it twice, and the lookup still
            // finds it.
            baseObject.classificationURIs = (string[])Append(baseObject.classificationURIs, uri, typeof(string));
        }

        /// <summary>
        /// The URI when the object is classified by it, otherwise null.
        /// </summary>
        public static string GetClassificationValue(BaseObject baseObject, string uri)
        {
            if (baseObject.classificationURIs != null)
            {
                foreach (string classificationURI in baseObject.classificationURIs)
                {
                    if (classificationURI.Equals(uri))
                    {
                        // The returned string equals uri, so the result only signals membership.
                        return classificationURI;
                    }
                }
            }
            return null;
        }

        #endregion

        /// <summary>
        /// A new array of elementType: the items of array (null counts as empty) followed by item.
        /// </summary>
        private static Array Append(Array array, object item, Type elementType)
        {
            ArrayList items = new ArrayList();
            if (array != null)
            {
                // AddRange copies the elements, so the caller's array is left untouched.
                items.AddRange(array);
            }
            items.Add(item);
            // The result is a real elementType array, which is why callers can cast it to
            // UserDefinedProperty[], UserDefinedRelationship[] or string[].
            return items.ToArray(elementType);
        }
    }
}
