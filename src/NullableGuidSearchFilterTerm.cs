/*
 * Filter term whose value may be a Guid or null, starting with Equals as its operator.
 */
using System;
using System.Diagnostics;

namespace Obrotro.Console.SearchModels
{
    /// <summary>
    /// This class is here to serve types which have a Guid? property.
    /// </summary>
    public sealed class NullableGuidSearchFilterTerm : SearchFilterTermModel
    {
        #region Constructors

        public NullableGuidSearchFilterTerm()
        {
            Operator = SearchOperator.Equals;
        }

        #endregion

        #region Properties

        public Guid? Value
        {
            [DebuggerStepThrough]
            get { return PropertyBag.GetAuto<Guid?>(); }
            set { PropertyBag.SetAuto(value); }
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            // A null Value concatenates as an empty string, giving "OwnerId Equals " with a
            // trailing space. A Guid prints in its 36-character hyphenated form.
            return ParameterName + " " + Operator + " " + Value;
        }

        #endregion
    }
}
