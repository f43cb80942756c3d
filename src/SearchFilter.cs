/*
 * Builds search criteria as a tree: SearchFilterGroup nodes join child filters with Or or And, and
 * each SearchFilterModel leaf wraps one typed filter term. The static factories on
 * SearchFilterModel take a parameter name either as a string or from a property lambda through
 * ReflectionUtilities, set the operator and value, and return the leaf. The multi-value factories
 * wrap one leaf per value in a group. Clone copies the tree recursively, and ToString renders it
 * as nested, parenthesised text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Serialization;
using Obrotro.Console.Common;

namespace Obrotro.Console.SearchModels
{
    /// <summary>
    /// Common base of groups and leaves. Clone is abstract, so each node type must copy itself,
    /// which lets a group clone a mixed tree without knowing its node types.
    /// </summary>
    public abstract class SearchFilter : ICloneable
    {
        #region ICloneable Members

        public abstract object Clone();

        #endregion
    }

    /// <summary>
    /// Inner node whose children are combined by SearchType. Children may themselves be groups, so
    /// trees can nest to any depth.
    /// </summary>
    public sealed class SearchFilterGroup : SearchFilter
    {
        #region Fields

        /// <summary>
        /// Never handed out directly: GetChildren returns a copy, so only the constructors and
        /// AddFilter change this list.
        /// </summary>
        private readonly IList<SearchFilter> _children;

        #endregion

        #region Constructors

        /// <summary>
        /// Chains to the one-argument constructor first, so _children exists before the supplied
        /// filters are added. A null sequence throws ArgumentNullException; an empty one leaves an
        /// empty group.
        /// </summary>
        public SearchFilterGroup(SearchGroupType searchType,
                                 IEnumerable<SearchFilter> children)
            : this(searchType)
        {
            if (children == null)
            {
                throw new ArgumentNullException("children");
            }
            ListUtilities.AddRange(_children, children);
        }

        public SearchFilterGroup(SearchGroupType searchType)
        {
            SearchType = searchType;
            _children = new List<SearchFilter>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setter is private, so the join type is fixed at construction; Clone and ToString
        /// reuse it.
        /// </summary>
        public SearchGroupType SearchType { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Appends in call order. ToString and Clone visit children in that same order.
        /// </summary>
        public void AddFilter(SearchFilter searchFilter)
        {
            _children.Add(searchFilter);
        }

        /// <summary>
        /// Returns a new list on each call, so callers may change it without affecting the group.
        /// </summary>
        public IList<SearchFilter> GetChildren()
        {
            return _children.ToList<SearchFilter>();
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Builds a fresh group of the same type and adds a clone of each child, recursing through
        /// nested groups, so the copy shares no nodes with the original.
        /// </summary>
        public override object Clone()
        {
            SearchFilterGroup group = new SearchFilterGroup(SearchType);
            foreach (SearchFilter filter in GetChildren())
            {
                group.AddFilter((SearchFilter) filter.Clone());
            }
            return group;
        }

        #endregion

        public override string ToString()
        {
            // Joins the parenthesised children with the type name and no spaces. Two leaves give
            // "(Name Like a)Or(Name Like b)". A nested group adds its own parentheses, and an
            // empty group yields an empty string.
            return string.Join(SearchType.ToString(),
                               _children.Select(x => "(" + x.ToString() + ")")
                               .ToArray());
        }
    }

    /// <summary>
    /// Leaf node that carries exactly one filter term; the factories below are the usual way to
    /// build it.
    /// </summary>
    [Serializable]
    public sealed class SearchFilterModel : SearchFilter
    {
        #region Properties

        /// <summary>
        /// Declared as the abstract base so that any term subclass fits. XML serialization of this
        /// property relies on the XmlInclude list on SearchFilterTermModel.
        /// </summary>
        public SearchFilterTermModel SearchFilterTerm { get; set; }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Copies the term through its own Clone. The "as" cast gives a null term if that Clone
        /// returned something other than a SearchFilterTermModel.
        /// </summary>
        public override object Clone()
        {
            return new SearchFilterModel
                       {
                           SearchFilterTerm =
                               SearchFilterTerm.Clone() as
                               SearchFilterTermModel
                       };
        }

        /// <summary>
        /// Names the parameter from a string-typed property lambda. The operator is assigned in the
        /// initializer, after the term's value constructor has run.
        /// </summary>
        public static SearchFilterModel CreateStringSearchFilter<T>(
            Expression<Func<T, string>> property,
            SearchOperator searchOperator,
            string value)
        {
            return new SearchFilterModel
                       {
                           SearchFilterTerm =
                               new StringSearchFilterTerm
                                   (
                                   value)
                                   {
                                       ParameterName = ReflectionUtilities.GetPropertyName<T, string>(property),
                                       Operator = searchOperator
                                   }
                       };
        }

        /// <summary>
        /// Although the property is an array, the value is a single string, stored in a
        /// StringListSearchFilterTerm with the operator handling used by the string factory.
        /// </summary>
        public static SearchFilterModel CreateStringListSearchFilter<T>
            (
            Expression<Func<T, string[]>> property,
            SearchOperator searchOperator,
            string value)
        {
            return new SearchFilterModel
                       {
                           SearchFilterTerm =
                               new StringListSearchFilterTerm
                                   (
                                   value)
                                   {
                                       ParameterName = ReflectionUtilities.GetPropertyName<T, string[]>(property),
                                       Operator = searchOperator
                                   }
                       };
        }

        /// <summary>
        /// Overload with an object-typed lambda, for naming properties that are not typed as string
        /// while still filtering on a string value. A lambda that returns a string binds to the
        /// earlier overload instead, because its return type matches exactly.
        /// </summary>
        public static SearchFilterModel CreateStringSearchFilter<T>(
            Expression<Func<T, object>> property,
            SearchOperator searchOperator,
            string value)
        {
            return new SearchFilterModel
                       {
                           SearchFilterTerm =
                               new StringSearchFilterTerm
                                   (
                                   value)
                                   {
                                       ParameterName = ReflectionUtilities.GetPropertyName<T>(property),
                                       Operator = searchOperator
                                   }
                       };
        }

        /// <summary>
        /// Same as the array overload, but for properties typed IList&lt;string&gt;.
        /// </summary>
        public static SearchFilterModel CreateStringListSearchFilter<T>
            (
            Expression<Func<T, IList<string>>> property,
            SearchOperator searchOperator,
            string value)
        {
            return new SearchFilterModel
                       {
                           SearchFilterTerm =
                               new StringListSearchFilterTerm
                                   (
                                   value)
                                   {
                                       ParameterName = ReflectionUtilities.GetPropertyName<T, IList<string>>(property),
                                       Operator = searchOperator
                                   }
                       };
        }

        /// <summary>
        /// Variant for when no lambda is available; the parameter name is used exactly as given.
        /// </summary>
        public static SearchFilterModel CreateStringListSearchFilter
            (
            string parameterName,
            SearchOperator searchOperator,
            string value)
        {
            return new SearchFilterModel
                       {
                           SearchFilterTerm =
                               new StringListSearchFilterTerm
                                   (
                                   value)
                                   {
                                       ParameterName = parameterName,
                                       Operator = searchOperator
                                   }
                       };
        }

        /// <summary>
        /// Stores the Guid as text: Guid.ToString() gives the 36-character lowercase hyphenated
        /// form, and that string goes into a StringSearchFilterTerm rather than a Guid-typed term.
        /// </summary>
        public static SearchFilterModel CreateGuidSearchFilter<T>
            (
            Expression<Func<T, Guid>> property,
            SearchOperator searchOperator,
            Guid value)
        {
            return new SearchFilterModel
                       {
                           SearchFilterTerm =
                               new StringSearchFilterTerm
                                   (
                                   value.ToString())
                                   {
                                       ParameterName = ReflectionUtilities.GetPropertyName<T, Guid>(property),
                                       Operator = searchOperator
                                   }
                       };
        }

        /// <summary>
        /// Builds an Or group with one Guid leaf per value, in the given order. Three ids give
        /// three children; no ids give an empty group that prints as an empty string.
        /// </summary>
        public static SearchFilter CreateGuidOrSearchFilter<T>(
            Expression<Func<T, Guid>> property,
            SearchOperator searchOperator,
            params Guid[] values)
        {
            SearchFilterGroup group = new SearchFilterGroup(SearchGroupType.Or);
            foreach (Guid value in values)
            {
                group.AddFilter(
                    CreateGuidSearchFilter(property, searchOperator, value));
            }

            return group;
        }

        /// <summary>
        /// Leaf for a relative date: value names a window such as Last24Hours, not a fixed point in
        /// time.
        /// </summary>
        public static SearchFilterModel CreateDateSearchFilter<T>(
            Expression<Func<T, object>> property,
            SearchOperator searchOperator,
            SearchDateOption value)
        {
            return new SearchFilterModel
                       {
                           SearchFilterTerm =
                               new DateSearchFilterTerm
                                   ( value)
                                   {
                                       ParameterName = ReflectionUtilities.GetPropertyName<T>(property),
                                       Operator = searchOperator
                                   }
                       };
        }
        
        /// <summary>
        /// Variant of the relative-date factory for a parameter named as text.
        /// </summary>
        public static SearchFilterModel CreateDateSearchFilter
            (
            string parameterName,
            SearchOperator searchOperator,
            SearchDateOption value)
        {
            return new SearchFilterModel
                       {
                           SearchFilterTerm =
                               new DateSearchFilterTerm
                                   (
                                   value)
                                   {
                                       ParameterName = parameterName,
                                       Operator = searchOperator
                                   }
                       };
        }

        /// <summary>
        /// Leaf for an absolute date, storing exactly the DateTime passed in.
        /// </summary>
        public static SearchFilterModel CreateDateTimeSearchFilter<T>(
            Expression<Func<T, Object>> property,
            SearchOperator searchOperator,
            DateTime value)
        {
            return new SearchFilterModel
                       {
                           SearchFilterTerm =
                               new DateTimeSearchFilterTerm
                                   (
                                   value)
                                   {
                                       ParameterName = ReflectionUtilities.GetPropertyName<T>(property),
                                       Operator = searchOperator
                                   }
                       };
        }

        /// <summary>
        /// Variant of the absolute-date factory for a parameter named as text.
        /// </summary>
        public static SearchFilterModel CreateDateTimeSearchFilter
            (
            string parameterName,
            SearchOperator searchOperator,
            DateTime value)
        {
            return new SearchFilterModel
                       {
                           SearchFilterTerm =
                               new DateTimeSearchFilterTerm
                                   (
                                   value)
                                   {
                                       ParameterName = parameterName,
                                       Operator = searchOperator
                                   }
                       };
        }

        /// <summary>
        /// Variant of the string factory with the name taken as given; nothing checks that such a
        /// property exists.
        /// </summary>
        public static SearchFilterModel CreateStringSearchFilter(
            string propertyName,
            SearchOperator searchOperator,
            string value)
        {
            return new SearchFilterModel
                       {
                           SearchFilterTerm =
                               new StringSearchFilterTerm
                                   (
                                   value) {
                                              ParameterName = propertyName,
                                              Operator = searchOperator
                                          }
                       };
        }

        /// <summary>
        /// The EnumSearchFilterTerm constructor sets Value, whose setter fills the type-name and
        /// member-name strings at once, so the leaf can be serialized without further steps.
        /// </summary>
        public static SearchFilterModel CreateEnumSearchFilter(string parameterName,
            SearchOperator searchOperator, Enum value)
        {
            return new SearchFilterModel()
            {
                SearchFilterTerm =
                    new EnumSearchFilterTerm(value) 
                    {
                        ParameterName = parameterName,
                        Operator = searchOperator
                    }
            };
        }

        /// <summary>
        /// Same as the variant above, but takes the parameter name from a property lambda.
        /// </summary>
        public static SearchFilterModel CreateEnumSearchFilter<T>(
            Expression<Func<T, Object>> property,
            SearchOperator searchOperator,
            Enum value)
        {
            return new SearchFilterModel
                       {
                           SearchFilterTerm =
                               new EnumSearchFilterTerm(value)
                                   {ParameterName = ReflectionUtilities.GetPropertyName<T>(property), Operator = searchOperator}
                       };
        }

        /// <summary>
        /// Sets only the parameter name and the attribute name; the operator stays In, as set by
        /// the term's constructor.
        /// </summary>
        public static SearchFilterModel CreatePoshVarSearchFilter<T>(
          string attributeName,
          Expression<Func<T, Object>> property)
        {
            return new SearchFilterModel
                       {
                           SearchFilterTerm =
                               new PowerShellVariableSearchFilterTerm(
                               attributeName)
                               {ParameterName = ReflectionUtilities.GetPropertyName<T>(property)}
                       };
        }

        /// <summary>
        /// The supplied operator replaces the default of Like that the constructor sets.
        /// </summary>
        public static SearchFilterModel CreateIntSearchFilter<T>(
            Expression<Func<T, Object>> property,
            SearchOperator searchOperator,
            int value)
        {
            return new SearchFilterModel
                       {
                           SearchFilterTerm = new IntSearchFilterTerm
                                                  {
                                                      Value = value,
                                                      ParameterName = ReflectionUtilities.GetPropertyName<T>(property),
                                                      Operator = searchOperator
                                                  }
                       };
        }

        /// <summary>
        /// Counterpart of the factory above for a parameter named as text; the initializer again
        /// overwrites the Like default.
        /// </summary>
        public static SearchFilterModel CreateIntSearchFilter(
            string parameterName,
            SearchOperator searchOperator,
            int value)
        {
            return new SearchFilterModel
                       {
                           SearchFilterTerm = new IntSearchFilterTerm
                                                  {
                                                      Value = value,
                                                      ParameterName = parameterName,
                                                      Operator = searchOperator
                                                  }
                       };
        }

        /// <summary>
        /// The object initializer runs after the constructor, so searchOperator replaces the Like
        /// default here as well.
        /// </summary>
        public static SearchFilterModel CreateLongSearchFilter<T>(
            Expression<Func<T, Object>> property,
            SearchOperator searchOperator,
            long value)
        {
            return new SearchFilterModel
                       {
                           SearchFilterTerm = new LongSearchFilterTerm
                                                  {
                                                      Value = value,
                                                      ParameterName = ReflectionUtilities.GetPropertyName<T>(property),
                                                      Operator = searchOperator
                                                  }
                       };
        }

        /// <summary>
        /// Counterpart of the long factory above for a parameter named as text.
        /// </summary>
        public static SearchFilterModel CreateLongSearchFilter(
            string propertyName,
            SearchOperator searchOperator,
            long value)
        {
            return new SearchFilterModel
                       {
                           SearchFilterTerm = new LongSearchFilterTerm
                                                  {
                                                      Value = value,
                                                      ParameterName = propertyName,
                                                      Operator = searchOperator
                                                  }
                       };
        }

        /// <summary>
        /// BoolSearchFilterTerm sets no operator of its own, so the leaf's operator is exactly
        /// searchOperator.
        /// </summary>
        public static SearchFilterModel CreateBoolSearchFilter<T>(
            Expression<Func<T, object>> property,
            SearchOperator searchOperator,
            bool value)
        {
            return new SearchFilterModel
            {
                SearchFilterTerm = new BoolSearchFilterTerm
                {
                    Value = value,
                    ParameterName = ReflectionUtilities.GetPropertyName<T>(property),
                    Operator = searchOperator
                }
            };
        }
        public static SearchFilterModel CreateBoolSearchFilter(
            string parameterName,
            SearchOperator searchOperator,
            bool value)
        {
            return new SearchFilterModel
            {
                SearchFilterTerm = new BoolSearchFilterTerm
                {
                    Value = value,
                    ParameterName = parameterName,
                    Operator = searchOperator
                }
            };
        }


        /// <summary>
        /// Or group of enum leaves, one per value, all with the same property and operator. Two
        /// values give "(Status Equals A)Or(Status Equals B)".
        /// </summary>
        public static SearchFilter CreateEnumOrSearchFilter<T>(
             Expression<Func<T, object>> property,
             SearchOperator searchOperator,
             params Enum [] values)
        {
            SearchFilterGroup group = new SearchFilterGroup(SearchGroupType.Or);
            foreach (Enum value in values)
            {
                group.AddFilter(CreateEnumSearchFilter(property, searchOperator, value));
            }

            return group;
        }

        /// <summary>
        /// Builds the same leaves as the Or variant above, joined by And instead.
        /// </summary>
        public static SearchFilter CreateEnumAndSearchFilter<T>(
            Expression<Func<T, object>> property,
            SearchOperator searchOperator,
            params Enum [] values)
        {
            SearchFilterGroup group = new SearchFilterGroup(SearchGroupType.And);
            foreach (Enum value in values)
            {
                group.AddFilter(CreateEnumSearchFilter(property, searchOperator, value));
            }

            return group;
        }
        /// <summary>
        /// Calls the string-lambda overload once per value, giving an Or group of
        /// StringSearchFilterTerm leaves in argument order.
        /// </summary>
        public static SearchFilter CreateStringOrSearchFilter<T>(
            Expression<Func<T, string>> property, 
            SearchOperator searchOperator,
            params string[] values)
        {
            SearchFilterGroup group = new SearchFilterGroup(SearchGroupType.Or);
            foreach (string value in values)
            {
                group.AddFilter(
                    CreateStringSearchFilter(property, searchOperator, value));
            }

            return group;
        }

        /// <summary>
        /// Or group of int leaves. Each leaf's operator is searchOperator, not the Like default.
        /// </summary>
        public static SearchFilter CreateIntOrSearchFilter<T>(
            Expression<Func<T, object>> property, 
            SearchOperator searchOperator,
            params int[] values)
        {
            SearchFilterGroup group = new SearchFilterGroup(SearchGroupType.Or);
            foreach (int value in values)
            {
                group.AddFilter(CreateIntSearchFilter(property, searchOperator, value));
            }

            return group;
        }

        /// <summary>
        /// Delegates to the term, so a leaf prints as, for example, "Name Like abc", and a group
        /// wraps it in parentheses.
        /// </summary>
        public override string ToString()
        {
            return SearchFilterTerm.ToString();
        }

        #endregion
    }

    /// <summary>
    /// Holds only an operator choice, with no parameter name or value.
    /// </summary>
    public class SearchFilterOperator
    {
        public SearchOperator Operator { get; set; }
    }
}
