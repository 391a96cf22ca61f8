/*
 * Turns lambda expression trees into value providers. A member access either reuses a monitor the
 * lambda captured, when the lambda reads that monitor's Value property, or is wrapped in an
 * observer binding. A constant becomes a fixed value. A ConvertTo call on an
 * IExtendedDictionary<,> becomes a dictionary item provider whose receiver and argument are built
 * recursively. Any other shape throws InvalidOperationException; the non-generic CreateMonitor
 * handles the bare subexpressions for that recursion.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using DataBinding;
using SeismicLog;
using SeismicLog.Collections;

namespace DataBinding.Bindings
{
    public static class MonitorFactory
    {
		/// <summary>
		/// Computed once in the static constructor; TryGetDependencyFromMember compares member
		/// names against it so that () =&gt; m.Value resolves to m itself instead of a new
		/// observer.
		/// </summary>
		static readonly string ValuePropertyName;

		static MonitorFactory()
		{
			ValuePropertyName =
				PropertyNameHelper.GetPropertyName<IMonitor<int>, int>(
					cste => cste.Value);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static ISettableMonitor<TProp> CreateSettableMonitor<TProp>(Expression<Func<TProp>> expression)
        {
            if (expression.Body is MemberExpression)
            {
                var mex = (MemberExpression)expression.Body;

				// The as-cast yields null when the captured monitor is not settable, and the code
				// then falls back to a new ObserverBinding.
				var constExpr = TryGetDependencyFromMember(mex) as ISettableMonitor<TProp>;

				if (null != constExpr)
                    return constExpr;

				return new ObserverBinding<TProp>(expression);
            }

            if (expression.Body is MethodCallExpression)
            {
				var methodCallExpr = TryCreateConversion<TProp>((MethodCallExpression)expression.Body);

				if (null != methodCallExpr)
                    return methodCallExpr;
            }

            // Constant bodies reach this throw too, because this settable path has no constant
            // case, as do ConvertTo calls that fail the dictionary test.
            throw new InvalidOperationException("Invalid expression for Dependency<>.");
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static IValueProvider CreateMonitor(Expression expression)
		{
			if (expression is MemberExpression)
				return CreateMemberDependency((MemberExpression)expression);

			if (expression is ConstantExpression)
				return new ConstantValue(((ConstantExpression)expression).Type, ((ConstantExpression)expression).Value);

			if (expression is MethodCallExpression)
			{
				var methodCallExpr =
					TryCreateConversion((MethodCallExpression)expression);

				if (null != methodCallExpr)
					return methodCallExpr;
			}

			throw new InvalidOperationException("Invalid expression for DependencyValue.");
        }
        
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static IMonitor<TProp> CreateMonitor<TProp>(Expression<Func<TProp>> expression)
        {
            if (expression.Body is MemberExpression)
            {
                var mex = (MemberExpression)expression.Body;

				var constExpr = TryGetDependencyFromMember(mex) as IMonitor<TProp>;

				if (null != constExpr)
					return constExpr;

				return new ObserverBinding<TProp>(expression);
            }

            if (expression.Body is ConstantExpression)
            {
                var cex = (ConstantExpression)expression.Body;

                // The cast unboxes the constant, so a null constant with a value-type TProp throws
                // NullReferenceException.
                return new ConstantValue<TProp>((TProp)cex.Value);
            }

            if (expression.Body is MethodCallExpression)
            {
				var methodCallExpr = TryCreateConversion<TProp>((MethodCallExpression)expression.Body);

				if (null != methodCallExpr)
                    return methodCallExpr;
            }


            throw new InvalidOperationException("Invalid expression for DependencyValue.");
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static IValueProvider TryCreateConversion(MethodCallExpression callExpr)
        {
			// The match is by method name only; any method named ConvertTo qualifies if its
			// receiver implements IExtendedDictionary<,>.
			if (callExpr.Method.Name != "ConvertTo")
				return null;

			// The receiver's declared type is tested first, then its interfaces, so both a
			// variable typed as IExtendedDictionary<,> and a class implementing it match.
			var type =
				new[] { callExpr.Object.Type }
					.Concat(callExpr.Object.Type.GetInterfaces())
					.FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(CollectionUtilities.IExtendedDictionary<,>));

			if (null == type)
				return null;

			var typeArgs = type.GetGenericArguments();

			// The receiver and the first argument each go back through CreateMonitor, so either
			// can be a captured monitor, a constant, an observed member or a nested ConvertTo.
			return new DictionaryItemProvider(CreateMonitor(callExpr.Object), CreateMonitor(callExpr.Arguments[0]));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static ISettableMonitor<TValue> TryCreateConversion<TValue>(MethodCallExpression callExpr)
        {
			if (callExpr.Method.Name != "ConvertTo")
				return null;

			var type =
				new[] { callExpr.Object.Type }
					.Concat(callExpr.Object.Type.GetInterfaces())
					.FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(CollectionUtilities.IExtendedDictionary<,>));

			if (null == type)
				return null;

			var typeArgs = type.GetGenericArguments();

			// Same test as the non-generic overload, but the result is settable and typed as
			// TValue.
			return new DictionaryItemMonitor<TValue>(CreateMonitor(callExpr.Object), CreateMonitor(callExpr.Arguments[0]));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static IValueProvider CreateMemberDependency(MemberExpression memberExpr) =>
			TryGetDependencyFromMember(memberExpr) ?? new ObserverBindingWrapper(memberExpr);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static IValueProvider TryGetDependencyFromMember(MemberExpression memberExpr)
        {
			// The object whose member is read must be a constant or a field of a constant; a local
			// variable captured by the lambda appears in the tree as a field of a constant closure
			// object.
			var constExpr =
				(memberExpr.Expression as ConstantExpression) ??
				(EvaluateCapturedField(memberExpr.Expression as MemberExpression));

			if (null == constExpr)
				return null;

			// Only property reads qualify; a field read returns null.
			var memberProp = memberExpr.Member as PropertyInfo;
			if (null == memberProp)
				return null;

			// Example: a property of type int expects IMonitor<int>,
			// matched exactly or through an implemented interface.
			var expectedType = typeof(IMonitor<>).MakeGenericType(memberProp.PropertyType);

			if (constExpr.Type == expectedType ||
				constExpr.Type.GetInterfaces().Contains(expectedType))
			{
				// Example: for an IMonitor<int> m, the lambda () => m.Value has property type int,
				// so the expected type is IMonitor<int>, which matches, and m is returned. Other
				// properties of that type fall back to observation.
				if (memberProp.Name == ValuePropertyName)
					return (IValueProvider)constExpr.Value;
			}

			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static ConstantExpression EvaluateCapturedField(MemberExpression memberExpr)
        {
			if (null == memberExpr)
				return null;

			// Only one level is resolved: a field of a field of a constant yields null here.
			var constExpr = (memberExpr.Expression as ConstantExpression);
			if (constExpr == null)
				return null;

			var memberField = memberExpr.Member as FieldInfo;
			if (null == memberField)
				return null;

			// The field is read when the monitor is built, so a later reassignment of the captured
			// variable is not seen.
			var fieldValue =
				memberField
					.GetValue(constExpr.Value);

			// The declared field type, not the runtime type, is what TryGetDependencyFromMember
			// checks against IMonitor<>.
			return Expression.Constant(fieldValue, memberField.FieldType);
		}
	}
}
