/*
 * Filter term whose value is a relative SearchDateOption window rather than a fixed instant, kept
 * in the property bag. The empty constructor lets a serializer create an instance before it sets
 * the properties.
 */
using System;
using System.Diagnostics;

namespace Obrotro.Console.SearchModels
{
    [Serializable]
    public sealed class DateSearchFilterTerm : SearchFilterTermModel
    {
        #region Constructors

        public DateSearchFilterTerm()
        {
            
        }

        public DateSearchFilterTerm(SearchDateOption searchDateOption)
        {
            SearchDateOption = searchDateOption;
        }

        #endregion

        #region Properties

        public SearchDateOption SearchDateOption
        {
            [DebuggerStepThrough]
            get { return PropertyBag.GetAuto<SearchDateOption>(); }
            set { PropertyBag.SetAuto(value); }
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            // The enum prints as its member name, for example "Modified IsWithin Last7Days".
            return ParameterName + " " + Operator + " " + SearchDateOption;
        }

        #endregion
    }
}
