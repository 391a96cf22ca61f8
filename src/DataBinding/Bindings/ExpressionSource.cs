/*
 * Describes a two-way binding source whose value is given by a parameterless expression. It adds
 * that expression to what TwoWaySourceInfo carries.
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
    public class ExpressionSource<T> : TwoWaySourceInfo<T>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExpressionSource()
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
        }

        /// <summary>
        /// ExpressionSourceInitializer.Add reads a ValueExpression through its parameters' Info and
        /// wraps it in the binding's second ObserverBinding.
        /// </summary>
        public Expression<Func<T>> ValueExpression;
    }
}
