using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Obrotro.Console.Common
{
    public static class ReflectionUtilities
    {
        #region Methods

        /// <summary>
        /// Reads the property name from a lambda such as x => x.Id, where a value-typed property
        /// comes boxed to object.
        /// </summary>
        public static string GetPropertyName<T>(Expression<Func<T, object>> property)
        {
            return GetPropertyName<T, object>(property);
        }

        /// <summary>
        /// Throws ArgumentException when the lambda is not a property access.
        /// </summary>
        public static string GetPropertyName<T, TProperty>(Expression<Func<T, TProperty>> property)
        {
            Expression body = property.Body;
            UnaryExpression conversion = body as UnaryExpression;
            if (conversion != null && (conversion.NodeType == ExpressionType.Convert ||
                                       conversion.NodeType == ExpressionType.ConvertChecked))
            {
                body = conversion.Operand;
            }

            MemberExpression member = body as MemberExpression;
            if (member == null || !(member.Member is PropertyInfo))
            {
                throw new ArgumentException("The expression is not a property access: " + property, "property");
            }

            return member.Member.Name;
        }

        #endregion
    }
}
