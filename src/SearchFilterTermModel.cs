/*
 * Abstract base for the typed filter terms. It keeps the parameter name and operator in the same
 * property bag that each subclass uses for its own values. The XmlInclude attributes let
 * XmlSerializer write and read the listed subclasses wherever a member is declared as this base
 * type, as SearchFilterModel.SearchFilterTerm is.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using Obrotro.Console.Common;

namespace Obrotro.Console.SearchModels
{
    [Serializable]
    [XmlInclude(typeof(StringSearchFilterTerm))]
    [XmlInclude(typeof(StringListSearchFilterTerm))]
    [XmlInclude(typeof(DateSearchFilterTerm))]
    [XmlInclude(typeof(DateTimeSearchFilterTerm))]
    [XmlInclude(typeof(EnumSearchFilterTerm))]
    [XmlInclude(typeof(IntSearchFilterTerm))]
    [XmlInclude(typeof(LongSearchFilterTerm))]
    [XmlInclude(typeof(BoolSearchFilterTerm))]
    public abstract class SearchFilterTermModel : ModelBase, ICloneable
    {
        #region Public Properties

        public string ParameterName
        {
            [DebuggerStepThrough]
            get { return PropertyBag.GetAuto<string>(); }
            set { PropertyBag.SetAuto(value); }
        }

        /// <summary>
        /// Some subclasses set a default here in their constructors. Factories and callers may
        /// overwrite it afterwards.
        /// </summary>
        public SearchOperator Operator
        {
            [DebuggerStepThrough]
            get { return PropertyBag.GetAuto<SearchOperator>(); }
            set { PropertyBag.SetAuto(value); }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Copies the property bag and the plain fields, so subclass state kept in fields, such as
        /// EnumSearchFilterTerm's, is copied too.
        /// </summary>
        public virtual object Clone()
        {
            return CloneObjectWithPropertyBag();
        }

        #endregion
    }
}
