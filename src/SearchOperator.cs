/*
 * Lists the comparisons a filter term can carry, plus a helper that marks which operators count as
 * unary.
 */
using System;

namespace Obrotro.Console.SearchModels
{
    public enum SearchOperator
    {
        Equals,
        NotEquals,
        LessThan,
        GreaterThan,
        Like,
        NotLike,
        StartsWith,
        EndsWith,
        None,
        Any,
        Contains,
        ContainsLike,
        ContainsStartsWith,
        ContainsEndsWith,
        NotContains,
        In,
        NotIn,
        IsWithin,
        IsNotWithin
    }

    public static class SearchOperatorExtensions
    {
        public static bool IsUnary(this SearchOperator searchOp)
        {
            // Only Any and None return true; every other member, In and IsWithin included, returns
            // false.
            return searchOp == SearchOperator.Any || searchOp == SearchOperator.None;
        }
    }
}
