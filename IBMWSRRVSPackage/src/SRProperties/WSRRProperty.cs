/*
 * Builds the property-grid view of one registry object. The constructor reads the object's
 * predefined and user-defined properties and relationships into four Hashtables. Each table maps a
 * name to a WSRRPropertiesCollection of WSRRPropertyItem rows. Relationship targets are turned
 * into readable text by getEntityPropertyValue, using the item's relevant entities. Through
 * ICustomTypeDescriptor, GetProperties swaps each of the four Hashtable properties for one
 * descriptor per stored name, so each name gets its own row under that property's category. The
 * tables are filled only once, in the constructor; GetProperties rebuilds its result on every
 * call.
 */
using System;

using System.ComponentModel;
using System.Drawing.Design;
using System.Collections;
using System.Globalization;
using System.Diagnostics;
using System.Windows.Forms;

using IBM.WSRR.VSPackage.SRData;
using IBM.WSRR.VSPackage.SRConnection;
using IBM.WSRR.VSPackage.SRException;
using IBM.WSRR.VSPackage.NLS;
using IBM.WSRR.VSPackage.WSRRCoreSDO;
using IBM.WSRR.VSPackage.SRUtil;


namespace IBM.WSRR.VSPackage.SRProperties
{
	/// <summary>
	/// One displayed row: a name, its value text and a description, fixed at construction and
	/// exposed only through getters.
	/// </summary>
	public class WSRRPropertyItem
	{
		private string _name = "";
		private string _value = "";
		private string _description = "";

		public WSRRPropertyItem(string name, string value, string description)
		{
			this._name = name;
			this._value = value;
			this._description = description;
		}	
		
		public string GetName()
		{
			return _name;
		}

		public string GetValue()
		{
			return _value;
		}

		public string GetDescription()
		{
			return _description;
		}
		
		public override string ToString()
		{
			return "Item.ToString";
		}
		
	}

	public class WSRRProperties: ICustomTypeDescriptor
	{
		/// <summary>
		/// Holds the collection built by the most recent GetProperties call; it is replaced on each
		/// call.
		/// </summary>
		private PropertyDescriptorCollection _pdc;

		/// <summary>
		/// Each table maps a name to a WSRRPropertiesCollection, so a name seen more than once,
		/// such as a relationship with several targets, keeps every value as a separate item under
		/// one key.
		/// </summary>
		private Hashtable _predefinedProperties 		= new Hashtable();
		private Hashtable _predefinedRelationships 	= new Hashtable();
		private Hashtable _userDefinedProperties 		= new Hashtable();
		private Hashtable _userDefinedRelationships 	= new Hashtable();

		private BaseObjectItem _baseObjectItem;

		[LocCategory("PredefinedProperties")]
		[Editor(typeof(WSRRPropertiesCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Hashtable PredefinedProperties
		{
			get 
			{
				return _predefinedProperties;
			}
		}

		public void AddPredefinedProperties(string name, string value, string description)
		{
			AddProperties(_predefinedProperties, name, value, description);
		}

		[LocCategory("PredefinedRelationships")]
		[Editor(typeof(WSRRPropertiesCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Hashtable PredefinedRelationships
		{
			get 
			{
				return _predefinedRelationships;
			}
		}

		public void AddPredefinedRelationships(string name, string value, string description)
		{
			AddProperties(_predefinedRelationships, name, value, description);
		}

		[LocCategory("UserDefinedProperties")]
		[Editor(typeof(WSRRPropertiesCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Hashtable UserDefinedProperties
		{
			get 
			{
				return _userDefinedProperties;
			}
		}

		public void AddUserDefinedProperties(string name, string value, string description)
		{
			AddProperties(_userDefinedProperties, name, value, description);
		}

		[LocCategory("UserDefinedRelationships")]
		[Editor(typeof(WSRRPropertiesCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Hashtable UserDefinedRelationships
		{
			get 
			{
				return _userDefinedRelationships;
			}
		}

		public void AddUserDefinedRelationships(string name, string value, string description)
		{
			AddProperties(_userDefinedRelationships, name, value, description);
		}

		/// <summary>
		/// These strings must match the four Hashtable property names exactly, because
		/// GetProperties picks the expansion by comparing each descriptor's Name with them.
		/// </summary>
		private static string PREDEFINED_PROPERTIES 	= "PredefinedProperties";
		private static string PREDEFINED_RELATIONSHIPS = "PredefinedRelationships";
		private static string USERDEFINED_PROPERTIES 	= "UserDefinedProperties";
		private static string USERDEFINED_RELATIONSHIPS= "UserDefinedRelationships";

		/// <summary>
		/// The base object is read immediately, so baseObjectItem and its base object must be
		/// non-null here.
		/// </summary>
		public WSRRProperties(BaseObjectItem baseObjectItem)
		{
			this._baseObjectItem = baseObjectItem;
			buildProperty();
		}

		private void buildProperty()
		{
			//	predefinedProperties
			Hashtable wsroProperties = WSObjectHelper.GetPredefinedProperties(_baseObjectItem.GetBaseObject());
			IDictionaryEnumerator wsroPropertiesEnum = wsroProperties.GetEnumerator();
			while (wsroPropertiesEnum.MoveNext())
			{
				// A null value is shown as the localized NullValue text rather than as an empty
				// cell.
				object wsroPropertiesValue = wsroPropertiesEnum.Value;
				string valueString;
				if (wsroPropertiesValue == null)
				{
					valueString = NLS.WSRRProperties.NullValue;
				}
				else
				{
					valueString = wsroPropertiesValue.ToString();
				}
				AddPredefinedProperties(wsroPropertiesEnum.Key.ToString(), valueString, "predefined property; "+wsroPropertiesEnum.Key.ToString());
			}

			//	predefinedReferences
			
			Hashtable wsroRelationships = WSObjectHelper.GetPredefinedRelationships(_baseObjectItem.GetBaseObject());
			IDictionaryEnumerator wsroRelationshipsEnum = wsroRelationships.GetEnumerator();
			while (wsroRelationshipsEnum.MoveNext())
			{
				// Each value is expected to be a string array of target URIs; a cast failure
				// throws out of the constructor.
				string[] wsRelationshipValues = (string[]) wsroRelationshipsEnum.Value;
				// An empty target list still adds one row with an empty value, so the relationship
				// name stays visible.
				if (wsRelationshipValues.Length == 0)
				{
					AddPredefinedRelationships(wsroRelationshipsEnum.Key.ToString(), "", "predefined relationship; "+wsroRelationshipsEnum.Key.ToString());
				}
				else
				{
					// Each target becomes its own item under the same key; for example, two target
					// URIs give a collection of two items for that name.
					foreach (string wsRelationshipValue in wsRelationshipValues)
					{
						AddPredefinedRelationships(wsroRelationshipsEnum.Key.ToString(), 
							getEntityPropertyValue(wsRelationshipValue, _baseObjectItem.GetRelevantEntities()), 
							"predefined relationship; "+wsroRelationshipsEnum.Key.ToString());
					}
				}
			}

			
			// Either user-defined array may be null, and then that whole group is left empty.
			if (_baseObjectItem.GetBaseObject().userDefinedProperties != null)
			{
				UserDefinedProperty[] wsroUserDefinedProps = _baseObjectItem.GetBaseObject().userDefinedProperties;
				foreach (UserDefinedProperty wsroUserDefinedProp in wsroUserDefinedProps)
				{
					AddUserDefinedProperties(wsroUserDefinedProp.name, wsroUserDefinedProp.value,"userdefined property; "+wsroUserDefinedProp.name);
				}
			}
			
			if (_baseObjectItem.GetBaseObject().userDefinedRelationships != null)
			{
				UserDefinedRelationship[] wsroUserDefinedRels = _baseObjectItem.GetBaseObject().userDefinedRelationships;
				foreach (UserDefinedRelationship wsroUserDefinedRel in wsroUserDefinedRels)
				{
					string wsroRelName = wsroUserDefinedRel.name;

					string[] targetIdRefs = null;
					if (wsroUserDefinedRel.targets != null)
					{
						// The target objects are reduced to their id references, which
						// getEntityPropertyValue then resolves.
						targetIdRefs = WSObjectHelper.GetIdRefs(wsroUserDefinedRel.targets);
					}
					else
					{
						targetIdRefs = new string[0];
					}
					// A relationship with no targets still gets a row, with an empty value, as a
					// predefined one does.
					if (targetIdRefs.Length == 0)
					{
						AddUserDefinedRelationships(wsroUserDefinedRel.name, "", "userdefined relationships; "+wsroUserDefinedRel.name);
					}
					for (int i = 0; i < targetIdRefs.Length; i++)
					{
						string targetProperty = getEntityPropertyValue(targetIdRefs[i], _baseObjectItem.GetRelevantEntities());
						AddUserDefinedRelationships(wsroUserDefinedRel.name, targetProperty, "userdefined relationships; "+wsroUserDefinedRel.name);
					}
				}
			}
		}

		/// <summary>
		/// Obtain the display name for the Entities passed in
		/// </summary>
		private string getEntityPropertyValue(string bsrUri, Hashtable relevantEntities)
		{
			// Resolution order: a known URI gives the object's name and runtime type name, so an
			// object named "Orders" of type Document reads "Orders (Document)". An unknown URI, or
			// a missing entity table, gives the URI itself. A null result gives the NullValue
			// text.
			string entityPropertyValue = null;
			if (bsrUri != null && relevantEntities != null)
			{
				BaseObject baseObject = (BaseObject)relevantEntities[bsrUri];
				if(baseObject==null)
				{	//print the bsruri if the baseobject is not found in the relevantEntities' list
					entityPropertyValue = bsrUri;
				}
				else
				{
					entityPropertyValue = baseObject.name + " (" + baseObject.GetType().Name + ")";
				}
			}
			else
			{
				entityPropertyValue = bsrUri;
			}

			if (entityPropertyValue == null)
			{
				entityPropertyValue = NLS.WSRRProperties.NullValue;
			}

			return entityPropertyValue;
		}

		/// <summary>
		/// The first value for a name creates its collection, and later values with the same name
		/// are appended to it, keeping the order in which they were added.
		/// </summary>
		private void AddProperties(Hashtable propertiesGroup, string name, string value, string description)
		{
			if (propertiesGroup.ContainsKey(name))
			{	//there's already this predefined property name in WSRRPropertiesCollection
				WSRRPropertiesCollection wsrrPC = (WSRRPropertiesCollection)propertiesGroup[name];
				wsrrPC.Add(new WSRRPropertyItem(name, value, description));
			}
			else
			{
				//there's no this predefined property name in WSRRPropertiesCollection, so add a new collection
				WSRRPropertiesCollection newWsrrPC = new WSRRPropertiesCollection();
				newWsrrPC.Add(new WSRRPropertyItem(name, value, description));
				propertiesGroup.Add(name, newWsrrPC);
			}
		}
	
		#region ICustomTypeDescriptor 				

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		public string GetClassName()
		{
			// The grid's header text is the localized view format filled with the object's name.
			return String.Format(NLS.WSRRProperties.SRProperty_View, _baseObjectItem.GetBaseObject().name);
		}
	
		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}
	
		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}
	
		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			
			// The class's own descriptors are the templates; the four Hashtable properties are
			// each expanded here instead of being shown as a single row.
			PropertyDescriptorCollection pdcCol = TypeDescriptor.GetProperties(this, true);

			_pdc = new PropertyDescriptorCollection(null);
			foreach (PropertyDescriptor pd in pdcCol)
			{
				if (pd.Name.Equals(PREDEFINED_PROPERTIES))
				{
					AddWSRRPropertiesDescriptors(PredefinedProperties.GetEnumerator(), pd, _pdc);					
				}
				else if (pd.Name.Equals(PREDEFINED_RELATIONSHIPS))
				{
					AddWSRRPropertiesDescriptors(PredefinedRelationships.GetEnumerator(), pd, _pdc);
				}
				else if (pd.Name.Equals(USERDEFINED_PROPERTIES))
				{
					AddWSRRPropertiesDescriptors(UserDefinedProperties.GetEnumerator(), pd, _pdc);
				}
				else if (pd.Name.Equals(USERDEFINED_RELATIONSHIPS))
				{
					AddWSRRPropertiesDescriptors(UserDefinedRelationships.GetEnumerator(), pd, _pdc);
				}
				else
				{

					// Any other public property is passed through unchanged after the message and
					// trace.
					System.Windows.Forms.MessageBox.Show( pd.Name );
					Trace.WriteLine(String.Format(CultureInfo.CurrentCulture, "Wrong WSRRPropertiesDescriptor ", new object[] {}));
					_pdc.Add(pd);
				}
			}			
			return _pdc;
		}

		public PropertyDescriptorCollection GetProperties()
		{
			return GetProperties(null);
		}

		/// <summary>
		/// Every descriptor, expanded or not, is resolved against this instance.
		/// </summary>
		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		#endregion

		private void AddWSRRPropertiesDescriptors(IDictionaryEnumerator Enumerator, PropertyDescriptor pd, PropertyDescriptorCollection pdc)
		{
			// Hashtable enumeration order is unspecified, so rows are not added in the order the
			// names were read.
			while (Enumerator.MoveNext()) 
			{
				if (Enumerator.Value is WSRRPropertiesCollection)
				{
					WSRRPropertiesCollection wsrrPC = (WSRRPropertiesCollection) Enumerator.Value;
					// A name with one item passes that single WSRRPropertyItem to its descriptor;
					// a name with several passes the whole collection. For example, one value
					// gives the item, and three targets give the three-item collection.
					if (wsrrPC.Count == 1)
					{
						WSRRPropertiesDescriptor wsrrPropDesc= new WSRRPropertiesDescriptor(
							pd,
							Enumerator.Key.ToString(),
							((WSRRPropertiesCollection)Enumerator.Value)[0]);
						pdc.Add(wsrrPropDesc);
					}
					else
					{
						WSRRPropertiesDescriptor wsrrPropDesc= new WSRRPropertiesDescriptor(
							pd,
							Enumerator.Key.ToString(),
							Enumerator.Value);
						pdc.Add(wsrrPropDesc);
					}
				}
				else
				{	//I dont think it will occur
					System.Windows.Forms.MessageBox.Show( Enumerator.Value.GetType().ToString() );
					Trace.WriteLine(String.Format(CultureInfo.CurrentCulture, "Wrong WSRRPropertiesDescriptor ", new object[] {}));
					// A value that is not a collection still gets a descriptor with the raw value,
					// after the message and trace.
					WSRRPropertiesDescriptor wsrrPropDesc= new WSRRPropertiesDescriptor(
						pd,
						Enumerator.Key.ToString(),
						Enumerator.Value);
					pdc.Add(wsrrPropDesc);
				}
			}
		}

	}

}
