/*
 * Reads the member name out of a lambda, so x => x.Depth gives "Depth".
 */
namespace SeismicLog {
    public static class PropertyNameHelper {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetPropertyName<T, TProp>(System.Linq.Expressions.Expression<System.Func<T, TProp>> propertyExpr) {
            // The cast throws InvalidCastException when the body is not a member access, e.g. x =>
            // x.Depth + 1.
            return ((System.Linq.Expressions.MemberExpression)propertyExpr.Body).Member.Name;
        }

        /// <summary>
        /// The instance only lets the compiler infer T and is never read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetPropertyName<T, TProp>(this T instance, System.Linq.Expressions.Expression<System.Func<T, TProp>> propertyExpr) => GetPropertyName<T, TProp>(propertyExpr);
    }
}
