/*
 * Filter term that pairs a parameter name and operator with a true or false value kept in the
 * property bag.
 */
using System;
using System.Diagnostics;

namespace Obrotro.Console.SearchModels
{
    [Serializable]
    public sealed class BoolSearchFilterTerm : SearchFilterTermModel
    {
        public bool Value
        {
            [DebuggerStepThrough]
            get { return PropertyBag.GetAuto<bool>(); }
            set { PropertyBag.SetAuto(value); }
        }

        public override string ToString()
        {
            // A bool prints as True or False, for example "Enabled Equals True".
            return ParameterName + " " + Operator + " " + Value;
        }
    }
}
