namespace IBM.WSRR.VSPackage.SRData {
    /// <summary>
    ///     <see cref="PropertyItem"/> is a data container.
    ///     Its used for defeining a property object or a parameter object.
    /// </summary>
    public class PropertyItem {

        #region Fields
        //key of the property object.
        private string key;

        //value of the property object.
        private string value;

        #endregion

        #region Constructors and Destructors 
        /// <summary>
        /// Constructor with key and value as parameters.
        /// </summary>
        /// <param name="key">
        /// Key of the property object.
        /// </param>
        /// <param name="value">
        /// Value of the property object.
        /// </param>
        public PropertyItem(string key, string value) {
            // Neither argument is checked, so a null key or value is stored as given.
            this.key = key;
            this.value = value;
        }

        #endregion
        #region Methods
        /// <summary>
        /// Returns the key of the property object.
        /// </summary>
        /// <returns>
        /// A string indicates the key of the property object.
        /// </returns>
        public string GetKey() {
            return key;
        }

        /// <summary>
        /// Sets the key of the property object.
        /// </summary>
        /// <param name="key">
        /// A string indicates the value that will be used as key.
        /// </param>
        public void SetKey(string key) {
            // The key can change after construction. Any table already keyed on the old key is not
            // updated.
            this.key = key;
        }

        /// <summary>
        /// Returns the value of the property object.
        /// </summary>
        /// <returns>
        /// A string indicates the value of the property object.
        /// </returns>
        public string GetValue() {
            return value;
        }

        /// <summary>
        /// Sets the value of the property object.
        /// </summary>
        /// <param name="value">
        /// A string indicates the value that will be used as value.
        /// </param>
        public void SetValue(string value) {
            // No validation is done here. Rules on values are applied when the item is added to an
            // object.
            this.value = value;
        } 
        #endregion

    }
}
