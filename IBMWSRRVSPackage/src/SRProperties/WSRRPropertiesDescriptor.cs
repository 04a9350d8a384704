using System;
using System.ComponentModel;

namespace IBM.WSRR.VSPackage.SRProperties
{
    /// <summary>
    /// One read-only grid row of a WSRRProperties group, named after the key. It takes the
    /// group's attributes (so its category), and its value is either one WSRRPropertyItem, shown
    /// as that item's value, or a WSRRPropertiesCollection, which the grid expands.
    /// </summary>
    internal class WSRRPropertiesDescriptor : PropertyDescriptor
    {
        PropertyDescriptor groupDescriptor = null;
        object value = null;

        public WSRRPropertiesDescriptor(PropertyDescriptor pd, string name, object value)
            : base(name, GetAttributes(pd))
        {
            this.groupDescriptor = pd;
            this.value = value;
        }

        private static Attribute[] GetAttributes(PropertyDescriptor pd)
        {
            Attribute[] attributes = new Attribute[pd.Attributes.Count];
            pd.Attributes.CopyTo(attributes, 0);
            return attributes;
        }

        #region Overrides

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get
            {
                return groupDescriptor.ComponentType;
            }
        }

        /// <summary>
        /// A collection shows the description of its first item.
        /// </summary>
        public override string Description
        {
            get
            {
                if (value is WSRRPropertyItem)
                {
                    return ((WSRRPropertyItem)value).GetDescription();
                }
                if (value is WSRRPropertiesCollection)
                {
                    return ((WSRRPropertiesCollection)value)[0].GetDescription();
                }
                return base.Description;
            }
        }

        public override object GetValue(object component)
        {
            if (value is WSRRPropertyItem)
            {
                return ((WSRRPropertyItem)value).GetValue();
            }
            return value;
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override Type PropertyType
        {
            get
            {
                if (value is WSRRPropertyItem)
                {
                    return typeof(string);
                }
                return value.GetType();
            }
        }

        /// <summary>
        /// Reset and set do nothing, matching IsReadOnly and CanResetValue.
        /// </summary>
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
