namespace Obrotro.Console.Common
{
    /// <summary>
    /// Base of the models whose properties are kept in a PropertyBag.
    /// </summary>
    public abstract class ModelBase
    {
        #region Fields

        private PropertyBag _propertyBag = new PropertyBag();

        #endregion

        #region Properties

        /// <summary>
        /// Protected, so it stays out of the XML of a saved view.
        /// </summary>
        protected PropertyBag PropertyBag
        {
            get { return _propertyBag; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gives a copy of the same runtime type: its plain fields are copied as they are, and it
        /// gets a PropertyBag of its own holding the same values.
        /// </summary>
        protected object CloneObjectWithPropertyBag()
        {
            ModelBase clone = (ModelBase)MemberwiseClone();
            clone._propertyBag = _propertyBag.Clone();
            return clone;
        }

        #endregion
    }
}
