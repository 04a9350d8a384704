using System;
using System.Drawing.Design; 
using System.ComponentModel;
using System.Windows.Forms.Design;

using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;


namespace IBM.WSRR.VSPackage.SRProperties
{
    /// <summary>
    /// A collection of WSRR Properties that is html editor aware.
    /// This was adapted from Microsoft Demo package as was here as 
    /// a starting point for us. 
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class WSRRPropertiesCollection : System.Collections.CollectionBase, ICustomTypeDescriptor
    {

        /// <summary>
        /// Add new item to collection
        /// </summary>
        public void Add(WSRRPropertyItem prop)
        {

            // Items go in through Add, so the indexer and GetProperties expect WSRRPropertyItem
            // entries.
            List.Add(prop);
        }


        /// <summary>
        /// Remove item from collection
        /// </summary>
        public void Remove(WSRRPropertyItem prop)
        {
            List.Remove(prop);
        }

        /// <summary>
        /// Indexer for collection
        /// </summary>
        public WSRRPropertyItem this[int index]
        {
            get
            {
                return (WSRRPropertyItem)List[index];
            }
        }



           // We need to supply automation folks with our scriptable properties.
           // The following ICustomTypeDescriptor implementation makes this 
           // possible.  
    #region ICustomTypeDescriptor impl'n


        /// <summary>
        /// Get class name
        /// </summary>
        public string GetClassName()
        {
            // Passing true makes TypeDescriptor skip this instance's own ICustomTypeDescriptor,
            // which stops these calls looping back into this class.
            return TypeDescriptor.GetClassName(this, true);
        }

        /// <summary>
        /// GetAttributes
        /// </summary>
        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        /// <summary>
        /// GetComponentName
        /// </summary>
        public String GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        /// <summary>
        /// GetConverter
        /// </summary>
        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        /// <summary>
        /// GetDefaultEvent
        /// </summary>
        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        /// <summary>
        /// GetDefaultProperty
        /// </summary>
        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        /// <summary>
        /// GetEditor
        /// </summary>
        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        /// <summary>
        /// GetEvents
        /// </summary>
        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        /// <summary>
        /// GetEvents
        /// </summary>
        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        /// <summary>
        /// GetPropertyOwner
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // The collection itself owns every item descriptor.
            return this;
        }

        /// <summary>
        /// GetProperties
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The attribute filter is ignored; every item is always returned.
            return GetProperties();
        }

        /// <summary>
        /// GetProperties
        /// </summary>
        public PropertyDescriptorCollection GetProperties()
        {
            PropertyDescriptorCollection attributesCollection = new PropertyDescriptorCollection(null);
            // One descriptor per index, built at call time, so the grid shows each item as its own
            // row. After Add or Remove the grid needs a new call to see the change.
            for (int i = 0; i < List.Count; i++)
            {
                WSRRPropertiesCollectionDescriptor pd = new WSRRPropertiesCollectionDescriptor(this, i);
                attributesCollection.Add(pd);
            }
            return attributesCollection;
        }

        /// <summary>
        /// ToString
        /// </summary>
        public override string ToString() 
        {
            // The collapsed grid row shows the first item's value, or an empty string when the
            // collection is empty.
            if (Count > 0) 
            {
                return this[0].GetValue();
            }
            return "";
        }
    #endregion

    }
}
