using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using DMOKMPNPLGMFMJMFOOFFKIKMCBIEOLIPOLCI;
using HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA;

namespace KODIKEMAJADDEMECIFOHAOFBGPJHHMJDMOKE
{
    public static class ExpressionParameterExtensions
    {
        /// <summary>
        /// Fixes the single parameter of a one-argument expression to the given value, giving a
        /// parameterless expression.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Expression<Func<TRet>> BindParameter<TParam, TRet>(this Expression<Func<TParam, TRet>> expr, JKCHOFKFNDOJKOKJPKBGNKHICOFJKDMODPMO parameterCache, TParam value)
        {
            return parameterCache.GHKMINLFENBHLAFOIAHGFMELJGPNKBMLPDBB<TParam, TRet>(expr, value);
        }
    }
}
