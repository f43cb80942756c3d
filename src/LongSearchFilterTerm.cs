/*
 * Filter term holding a long value in the property bag, with Like as its operator until a caller
 * sets another.
 */
using System;
using System.Diagnostics;

namespace Obrotro.Console.SearchModels
{
    public sealed class LongSearchFilterTerm : SearchFilterTermModel
    {
        #region Constructors

        public LongSearchFilterTerm()
        {
            Operator = SearchOperator.Like;
        }

        #endregion

        #region Properties

        public long Value
        {
            [DebuggerStepThrough]
            get { return PropertyBag.GetAuto<long>(); }
            set { PropertyBag.SetAuto(value); }
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            // A long prints in full digits, for example "Size GreaterThan 4294967296".
            return ParameterName + " " + Operator + " " + Value;
        }

        #endregion
    }
}
