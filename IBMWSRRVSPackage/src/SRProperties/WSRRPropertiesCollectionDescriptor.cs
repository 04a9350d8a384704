/*
 * Presents one element of a property collection as a read-only component-model property named "#"
 * plus its index. Description, value and type are read from the collection each time they are
 * requested, so the descriptor reflects whatever item sits at that index when it is asked.
 */
using System;
using System.ComponentModel;

namespace IBM.WSRR.VSPackage.SRProperties
{
    internal class WSRRPropertiesCollectionDescriptor : PropertyDescriptor
    {
        WSRRPropertiesCollection collection = null;
        int index = -1;

        /// <summary>
        /// The base name "#0", "#1" and so on matches what Name returns, and no attributes are
        /// passed.
        /// </summary>
        public WSRRPropertiesCollectionDescriptor(WSRRPropertiesCollection coll, int idx)
            : base("#" + idx.ToString(), null)
        {
            collection = coll;
            index = idx;
        }

        #region Overrides

        public override AttributeCollection Attributes
        {
            get
            {
                return new AttributeCollection(new Attribute[] { });
            }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get
            {
                return collection.GetType();
            }
        }

        /// <summary>
        /// Returns an empty label rather than the "#index" name.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return "";
            }
        }

        public override string Description
        {
            get
            {
                WSRRPropertyItem item = collection[index];
                return(item.GetDescription());
            }
        }

        /// <summary>
        /// The component argument is ignored. The value always comes from the item at the stored
        /// index of the collection given to the constructor.
        /// </summary>
        public override object GetValue(object component)
        {
            WSRRPropertyItem item = collection[index];
            return item.GetValue();
        }

        /// <summary>
        /// Together with SetValue and ResetValue doing nothing and CanResetValue returning false,
        /// this means edits are never applied.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override string Name
        {
            get { return "#" + index.ToString(); }
        }

        /// <summary>
        /// Reports the runtime type of the item itself, not the type of the value that GetValue
        /// returns.
        /// </summary>
        public override Type PropertyType
        {
            get
            {
                return collection[index].GetType();
            }
        }

        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
        	return false;
        }

        public override void SetValue(object component, object value)
        {
        }

        #endregion
    }   
}
