/*
 * Turns a one-parameter expression into a parameterless one by passing the expression and a fixed
 * value to the given ExpressionBinder's Bind, which produces the whole result.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA;
using DataBinding;
using SeismicLog;
using SeismicLog.Collections;

namespace DataBinding.Bindings
{
    public static class ExpressionParameterExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Expression<Func<TRet>> BindParameter<TParam, TRet>(this Expression<Func<TParam, TRet>> expr, ExpressionBinder parameterCache, TParam value)
        {
            return parameterCache.Bind<TParam, TRet>(expr, value);
        }
    }
}
