/*
 * Pairs a lambda expression with its compiled delegate, so a property's logic can be both run in
 * memory and read as an expression tree. The non-generic base lets pairs of different generic
 * types sit in one dictionary. DefaultTranslationOf registers pairs in the shared map through
 * Property(p).Is(e) and looks them up and runs them through Evaluate.
 */
namespace Microsoft.Linq.Translations {
	using System;
	using System.Collections.Concurrent;
	using System.Dynamic;
	using System.Linq.Expressions;
	using System.Reflection;
    using System.Runtime.CompilerServices;

	public abstract class CompiledExpression {
		protected CompiledExpression() {}

        internal abstract LambdaExpression BoxedGet { get; }
	}

	public sealed class CompiledExpression<T, TResult> : CompiledExpression {
		readonly Func<T, TResult> function;
		readonly Expression<Func<T, TResult>> expression;

		public CompiledExpression() { }
		public CompiledExpression(Expression<Func<T, TResult>> expression) {
			this.expression = expression;
			// Compiles once at construction, so Evaluate only invokes the cached delegate.
			this.function = expression.Compile();
		}

		/// <summary>
		/// Gives untyped access to the stored tree for code that holds only the base type.
		/// </summary>
		internal override LambdaExpression BoxedGet { get { return expression; } }

		public TResult Evaluate(T instance) {
			return this.function(instance);
		}
	}

	/*
	 * Classes for the default mapping for connecting methods with default translations.
	 */
	public static class DefaultTranslationOf<T> {
        /// <summary>
        /// Looks the translation up by its getter method and runs the stored delegate. The property
        /// must already be registered with matching T and TResult.
        /// </summary>
        public static TResult Evaluate<TResult>(T instance, MethodBase method) {
            var translation = TranslationMap.defaultMap.Get<T,TResult>(method);
            return translation.Evaluate(instance);
        }
		public static CompiledExpression<T, TResult> Property<TResult>(Expression<Func<T, TResult>> property, Expression<Func<T, TResult>> expression) {
			return TranslationMap.defaultMap.Add(property, expression);
		}
		public static IncompletePropertyTranslation<TResult> Property<TResult>(Expression<Func<T, TResult>> property) {
			return new IncompletePropertyTranslation<TResult>(property);
		}
		/// <summary>
		/// Holds the property expression until Is supplies the translation, which enables the
		/// Property(p).Is(e) form.
		/// </summary>
		public class IncompletePropertyTranslation<TResult> {
			readonly Expression<Func<T, TResult>> property;

			internal IncompletePropertyTranslation(Expression<Func<T, TResult>> property) {
				this.property = property;
			}
			public CompiledExpression<T, TResult> Is(Expression<Func<T, TResult>> expression) {
				return DefaultTranslationOf<T>.Property(this.property, expression);
			}
		}
	}
}
