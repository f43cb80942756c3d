/*
 * Filter term holding an int value in the property bag, with Like as its operator until a caller
 * sets another.
 */
using System;
using System.Diagnostics;

namespace Obrotro.Console.SearchModels
{
    public sealed class IntSearchFilterTerm : SearchFilterTermModel
    {
        #region Constructors

        public IntSearchFilterTerm()
        {
            Operator = SearchOperator.Like;
        }

        #endregion

        #region Properties

        public int Value
        {
            [DebuggerStepThrough]
            get { return PropertyBag.GetAuto<int>(); }
            set { PropertyBag.SetAuto(value); }
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            // For example "Count GreaterThan 5" once the operator has been changed from the
            // default.
            return ParameterName + " " + Operator + " " + Value;
        }

        #endregion
    }
}
