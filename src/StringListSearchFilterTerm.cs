/*
 * Filter term for a list-typed property that holds a single string value in the property bag.
 */
using System.Diagnostics;

namespace Obrotro.Console.SearchModels
{
    public sealed class StringListSearchFilterTerm : SearchFilterTermModel
    {
        public StringListSearchFilterTerm()
        {
            
        }

        /// <summary>
        /// Neither constructor sets an operator, unlike StringSearchFilterTerm's empty constructor.
        /// </summary>
        public StringListSearchFilterTerm(string value)
        {
            Value = value;
        }

        public string Value
        {
            [DebuggerStepThrough]
            get { return PropertyBag.GetAuto<string>(); }
            set { PropertyBag.SetAuto(value); }
        }

        public override string ToString()
        {
            return ParameterName + " " + Operator + " " + Value;
        }
    }
}
