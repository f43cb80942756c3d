using System;
using System.Collections.Generic;

namespace Obrotro.Console.SearchModels
{
    /// <summary>
    /// Wrapper used to return the search results
    /// </summary>
    public sealed class SearchResultModel<T>
    {
        /// <summary>
        /// Results of a search
        /// </summary>
        public IList<T> Results { get; set; }

        /// <summary>
        /// The total number of results satisfying the filter criteria
        /// </summary>
        public int TotalAvailable { get; set; }

        /// <summary>
        /// Zero-based index of Results[0] within the full result set, to pair with TotalAvailable.
        /// </summary>
        public int ResultsStartingIndex { get; set; }
    }
}
