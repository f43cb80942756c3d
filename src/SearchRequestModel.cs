/*
 * Describes one search call: the filter tree, a paging window given by StartingRecord and
 * RequiredCount, the sort order, a flag asking for a total count, and three sets of property
 * names. Clone produces a copy that shares no filter, sort or set with the original. ToString
 * prints a culture-independent summary.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Obrotro.Console.Common;

namespace Obrotro.Console.SearchModels
{
    [Serializable]
    public class SearchRequestModel : ICloneable
    {
        public SearchRequestModel()
        {
            // Defaults: RequiredCount is the largest int, a total count is requested, and
            // StartingRecord stays 0.
            RequiredCount = Int32.MaxValue;
            ReturnTotalRecordCount = true;
        }

        public SearchRequestModel(SearchFilter searchFilter)
            : this()
        {
            SearchFilter = searchFilter;
        }

        public SearchFilter SearchFilter { get; set; }
        public int StartingRecord { get; set; }
        public int RequiredCount { get; set; }
        public SortCriteria SortCriteria { get; set; }

        /// <summary>
        /// The set fields are not readonly, so Clone can swap fresh copies into the cloned
        /// instance.
        /// </summary>
        private HashSet<String> _requestedProperties = new HashSet<string>();

        public HashSet<String> RequestedProperties
        {
            get { return _requestedProperties; }
        }

        private HashSet<String> _requiredProperties = new HashSet<string>();

        public HashSet<String> RequiredProperties
        {
            get { return _requiredProperties; }
        }

        private HashSet<String> _requiredSdkProperties = new HashSet<string>();

        public HashSet<String> RequiredSdkProperties
        {
            get { return _requiredSdkProperties; }
        }

        public bool ReturnTotalRecordCount { get; set; }

        #region ICloneable Members

        public object Clone()
        {
            // MemberwiseClone copies every field, set references included, and keeps the runtime
            // type, so a SearchRequestModel<T> clones as one. The shared references are then
            // replaced below.
            var clone = (SearchRequestModel)MemberwiseClone();
            // A null filter or sort criteria stays null in the clone.
            if (SearchFilter != null)
            {
                clone.SearchFilter = (SearchFilter) SearchFilter.Clone();
            }
            if (SortCriteria != null)
            {
                clone.SortCriteria = (SortCriteria) SortCriteria.Clone();
            }

            // Without these three lines both objects would share each set, and adding a name to
            // the clone would change the original too.
            clone._requestedProperties = ListUtilities.DeepClone(_requestedProperties);
            clone._requiredProperties = ListUtilities.DeepClone(_requiredProperties);
            clone._requiredSdkProperties = ListUtilities.DeepClone(_requiredSdkProperties);
            return clone;
        }

        #endregion

        public override string ToString()
        {

            // A fresh request prints "SearchFilter: ()" because a null argument formats as empty,
            // and it prints "RequiredCount: 2147483647".
            return String.Format(CultureInfo.InvariantCulture,
                                 "RequestedProperties: {0}, " +
                                 "RequiredProperties: {1}, " +
                                 "SearchFilter: ({2}), " +
                                 "StartingRecord: {3}, " +
                                 "RequiredCount: {4}, " +
                                 "SortCriteria: {5}, " +
                                 "ReturnTotalRecordCount: {6}",
                                 ListUtilities.ValuesAsString(RequestedProperties),
                                 ListUtilities.ValuesAsString(RequiredProperties),
                                 SearchFilter,
                                 StartingRecord,
                                 RequiredCount,
                                 SortCriteria,
                                 ReturnTotalRecordCount
                );
        }
    }
}
