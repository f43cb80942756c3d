using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Obrotro.Console.Common
{
    /// <summary>
    /// Holds the values of a model's properties, keyed by the name of the property that reads or
    /// writes them.
    /// </summary>
    public sealed class PropertyBag
    {
        #region Fields

        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        #endregion

        #region Methods

        /// <summary>
        /// A property that was never set reads as default(T).
        /// </summary>
        public T GetAuto<T>([CallerMemberName] string propertyName = null)
        {
            object value;
            return _values.TryGetValue(propertyName, out value) ? (T)value : default(T);
        }

        public void SetAuto<T>(T value, [CallerMemberName] string propertyName = null)
        {
            _values[propertyName] = value;
        }

        /// <summary>
        /// Gives a bag of its own with the same values.
        /// </summary>
        public PropertyBag Clone()
        {
            PropertyBag clone = new PropertyBag();
            ListUtilities.AddRange(clone._values, _values);
            return clone;
        }

        #endregion
    }
}
