/*
 * Filter term that carries an attribute name instead of a value, with In as its default operator.
 */
using System;
using System.Diagnostics;

namespace Obrotro.Console.SearchModels
{
    public sealed class PowerShellVariableSearchFilterTerm
        : SearchFilterTermModel
    {
        #region Constructors

        public PowerShellVariableSearchFilterTerm()
        {
            Operator = SearchOperator.In;
        }

        /// <summary>
        /// Chains to the empty constructor so the In operator is set before the attribute name is
        /// stored.
        /// </summary>
        public PowerShellVariableSearchFilterTerm(string attributeName)
            : this()
        {
            AttributeName = attributeName;
        }

        #endregion

        #region Public Properties

        public string AttributeName
        {
            [DebuggerStepThrough]
            get { return PropertyBag.GetAuto<string>(); }
            set { PropertyBag.SetAuto(value); }
        }

        #endregion
    }
}
