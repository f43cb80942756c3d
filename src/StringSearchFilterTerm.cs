/*
 * Filter term holding a string value in the property bag. The empty constructor defaults the
 * operator to Like.
 */
using System;
using System.Diagnostics;

namespace Obrotro.Console.SearchModels
{
    [Serializable]
    public sealed class StringSearchFilterTerm : SearchFilterTermModel
    {
        #region Constructors

        public StringSearchFilterTerm()
        {
            Operator = SearchOperator.Like;
        }

        /// <summary>
        /// Does not chain to the empty constructor, so Like is not set here; the factories assign
        /// the operator themselves.
        /// </summary>
        public StringSearchFilterTerm(string value)
        {
            Value = value;
        }

        #endregion

        #region Properties

        public string Value
        {
            [DebuggerStepThrough]
            get { return PropertyBag.GetAuto<string>(); }
            set { PropertyBag.SetAuto(value); }
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            return ParameterName + " " + Operator + " " + Value;
        }

        #endregion
    }
}
