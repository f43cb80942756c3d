using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using Obrotro.Console.Common;

namespace Obrotro.Console.SearchModels
{
    /// <summary>
    /// Class that represents a saved view using SearchFilters
    /// </summary>
    public sealed class AdvancedSearchModel : ModelBase, ICloneable
    {
        #region Fields

        /// <summary>
        /// Owned by this model and never replaced, so handlers bound to the collection stay valid
        /// for the model's lifetime.
        /// </summary>
        private readonly ObservableCollection<SearchFilterModel> _filters;

        #endregion

        #region Constructors

        public AdvancedSearchModel()
        {
            _filters = new ObservableCollection<SearchFilterModel>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The name of the saved search
        /// </summary>
        public string SearchName
        {
            get { return PropertyBag.GetAuto<string>(); }
            set { PropertyBag.SetAuto(value); }
        }

        /// <summary>
        /// Model that encapsulates the filters used to filter the current search view
        /// </summary>
        public ObservableCollection<SearchFilterModel> Filters
        {
            get { return _filters; }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Does a deep clone of the search filters as well
        /// </summary>
        public object Clone()
        {
            AdvancedSearchModel clone = new AdvancedSearchModel
                                            {
                                                SearchName = SearchName
                                            };

            foreach (SearchFilterModel filter in Filters)
            {
                // Each filter's Clone is relied on to copy its term, so a filter with a null term
                // throws here.
                clone.Filters.Add((SearchFilterModel)filter.Clone());
            }

            return clone;
        }

        #endregion
    }
}
