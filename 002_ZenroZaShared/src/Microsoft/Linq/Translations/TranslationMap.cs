/*
 * Stores compiled translations keyed by the member a property lambda selects, and finds them again
 * from that property's getter method.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace Microsoft.Linq.Translations
{
    public class TranslationMap : Dictionary<MemberInfo, CompiledExpression>
    {
        internal static TranslationMap defaultMap = new TranslationMap();

        public void Add<T, TResult>(Expression<Func<T, TResult>> property, CompiledExpression<T, TResult> compiledExpression)
        {
            // The lambda must be a plain member access such as x => x.Name; any other body fails
            // the cast. Registering a member already present makes Dictionary.Add throw
            // ArgumentException.
            this.Add(((MemberExpression)property.Body).Member, compiledExpression);
        }

        public CompiledExpression<T, TResult> Add<T, TResult>(Expression<Func<T, TResult>> property, Expression<Func<T, TResult>> expression)
        {
            CompiledExpression<T, TResult> cr = new CompiledExpression<T, TResult>(expression);
            this.Add(property, cr);
            return cr;
        }

        public CompiledExpression<T, TResult> Get<T, TResult>(MethodBase method)
        {
            // Strips get_ from the getter's name to find the property. An unregistered property
            // makes the indexer throw KeyNotFoundException, and a mismatched T or TResult yields
            // null.
            var property = method.DeclaringType.GetProperty(method.Name.Replace("get_", string.Empty));
            return this[property] as CompiledExpression<T, TResult>;
        }


    }
}
