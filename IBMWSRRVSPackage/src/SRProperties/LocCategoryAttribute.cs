using System;
using System.ComponentModel;

namespace IBM.WSRR.VSPackage.SRProperties
{
    /// <summary>
    /// A property grid category whose text is the resource "Properties_Category_" plus the name
    /// given, for example "Properties_Category_PredefinedProperties".
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class LocCategoryAttribute : CategoryAttribute
    {
        public LocCategoryAttribute(string category) : base(category)
        {
        }

        protected override string GetLocalizedString(string value)
        {
            return NLS.WSRRProperties.ResourceManager.GetString("Properties_Category_" + value, NLS.WSRRProperties.Culture);
        }
    }
}
