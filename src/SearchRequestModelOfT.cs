/*
 * Typed request that lets callers add requested and required property names from lambdas on T
 * instead of as strings.
 */
using System;
using System.Linq.Expressions;
using Obrotro.Console.Common;

namespace Obrotro.Console.SearchModels
{
    /// <summary>
    /// Model used to request the filtering of objects of a certain type
    /// </summary>
    public sealed class SearchRequestModel<T> : SearchRequestModel
    {
        /// <summary>
        /// this() implicitly runs the base empty constructor, so the paging and count defaults are
        /// in place before the filter is stored.
        /// </summary>
        public SearchRequestModel(SearchFilter searchFilter)
            : this()
        {
            SearchFilter = searchFilter;
        }

        public SearchRequestModel()
        {
            
        }

        public void AddRequestedProperty(Expression<Func<T, Object>> property)
        {
            // Adding a name that is already in the set has no effect.
            RequestedProperties.Add(ReflectionUtilities.GetPropertyName<T>(property));
        }
        
        public void AddRequiredProperty(Expression<Func<T, Object>> property)
        {
            RequiredProperties.Add(ReflectionUtilities.GetPropertyName<T>(property));
        }
    }
}
