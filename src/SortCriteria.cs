using System;
using System.ComponentModel;

namespace Obrotro.Console.SearchModels
{
    /// <summary>
    /// The property a search request sorts by, and in which direction.
    /// </summary>
    [Serializable]
    public sealed class SortCriteria : ICloneable
    {
        #region Properties

        public string PropertyName { get; set; }

        public ListSortDirection SortDirection { get; set; }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion

        /// <summary>
        /// Gives text such as "Name Descending".
        /// </summary>
        public override string ToString()
        {
            return PropertyName + " " + SortDirection;
        }
    }
}
