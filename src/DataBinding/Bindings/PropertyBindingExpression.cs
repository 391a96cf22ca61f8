using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using DataBinding;
using SeismicLog;
using SeismicLog.Collections;

namespace DataBinding.Bindings
{
    /// <summary>
    /// Starting point for a binding on one owner; each From or To overload turns its argument into
    /// a monitor and returns a builder for the other side.
    /// </summary>
    public class PropertyBindingExpression<TOwner> : IPropertyBindingExpression<TOwner>
    {
        private readonly TOwner _owner;
        private readonly ExpressionBinder _monitorFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PropertyBindingExpression(TOwner owner, ExpressionBinder monitorFactory)
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            _owner = owner;
            _monitorFactory = monitorFactory;
        }

        /// <summary>
        /// Binds the owner using a source monitor instance.
        /// </summary>
        /// <typeparam name="TSrc">The type of the source value.</typeparam>
        /// <param name="sourceMonitor">Source monitor that monitoring a value.</param>
        /// <returns>Created binding builder.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IPropertyBindingSource<TOwner, TSrc> From<TSrc>(IMonitor<TSrc> sourceMonitor)
        {
            // A new builder is made on each call, so separate From calls on one instance produce
            // separate bindings.
            return new PropertyBindingSource<TOwner, TSrc>(_owner, sourceMonitor, _monitorFactory);
        }

        /// <summary>
        /// Binds the owner using a captured or static source property expression.
        /// </summary>
        /// <typeparam name="TSrc">The type of the source value.</typeparam>
        /// <param name="sourceExpr">The source property expression.</param>
        /// <returns>Created binding builder.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IPropertyBindingSource<TOwner, TSrc> From<TSrc>(Expression<Func<TSrc>> sourceExpr)
        {
            // An expression without a parameter is turned into a monitor without the owner, since
            // any instance it reads is captured inside the expression itself.
            return From(MonitorFactory.CreateMonitor<TSrc>(sourceExpr));
        }

        /// <summary>
        /// Binds the owner using an instance property expression.
        /// </summary>
        /// <typeparam name="TSrc">The type of the source value.</typeparam>
        /// <param name="sourceExpr">The source property expression.</param>
        /// <returns>Created binding builder.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IPropertyBindingSource<TOwner, TSrc> From<TSrc>(Expression<Func<TOwner, TSrc>> sourceExpr)
        {
            // An expression with a parameter is evaluated against the stored owner, so the monitor
            // follows that owner's property.
            return From(_monitorFactory.Bind<TOwner, TSrc>(sourceExpr, _owner));
        }

        /// <summary>
        /// Binds the owner using a target monitor instance.
        /// </summary>
        /// <typeparam name="TDst">The type of the destination value.</typeparam>
        /// <param name="target">Destination monitor that monitoring a value.</param>
        /// <returns>Created binding builder.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IPropertyBindingTarget<TOwner, TDst> To<TDst>(ISettableMonitor<TDst> target)
        {
            return new PropertyBindingTarget<TOwner, TDst>(_owner, target, _monitorFactory);
        }

        /// <summary>
        /// Binds the owner using a captured or static target property expression.
        /// </summary>
        /// <typeparam name="TDst">The type of the destination value.</typeparam>
        /// <param name="targetExpr">The target property expresssion.</param>
        /// <returns>Created binding builder.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IPropertyBindingTarget<TOwner, TDst> To<TDst>(Expression<Func<TDst>> targetExpr)
        {
            // Converted the same way as the source expression, but by the target-side conversion,
            // since the value here is written rather than only read.
            return To(MonitorFactory.CreateSettableMonitor<TDst>(targetExpr));
        }

        /// <summary>
        /// Binds the owner using an instance property expression.
        /// </summary>
        /// <typeparam name="TDst">The type of the destination value.</typeparam>
        /// <param name="targetExpr">The target property expresssion.</param>
        /// <returns>Created binding builder.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IPropertyBindingTarget<TOwner, TDst> To<TDst>(Expression<Func<TOwner, TDst>> targetExpr)
        {
            return To(_monitorFactory.Bind<TOwner, TDst>(targetExpr, _owner));
        }
    }
}
