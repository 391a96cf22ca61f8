/*
 * Builds list bindings through a fluent chain. ListBindingExpression records where the source list
 * comes from. ListBindingSource adds an element converter and hands the result to
 * CollectionBindingSourceStep, which binds the target. Each stage keeps a parameters object that
 * it derives from the previous stage's parameters: From puts a list or a monitor into a
 * ListBindingSourceInfo, and WithConversion maps that into a ListSynchronizerInfo holding the
 * converter. The To overloads that take no converter add an identity conversion, so every path to
 * a target goes through the converted step.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using DataBinding.Bindings;
using DataBinding;
using SeismicLog;
using SeismicLog.Collections;

namespace DataBinding.Bindings
{
    public class ListBindingExpression<TOwner> : IListBindingExpression<TOwner>
    {
        /// <summary>
        /// Holds the owner and binder, which every source created here is derived from.
        /// </summary>
        private readonly BindingParameters<TOwner> _bindingParams;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListBindingExpression(BindingParameters<TOwner> bindingParams)
        {
            this._bindingParams = bindingParams;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IListBindingSource<TOwner, TSrc> From<TSrc>(
            Expression<Func<TOwner, IObservableList<TSrc>>> sourceExpr
        )
        {
            // The binder turns the owner-relative expression into the form accepted by another
            // From overload, using the current Owner.
            return this.From<TSrc>(_bindingParams.Binder.Bind<TOwner, IObservableList<TSrc>>(sourceExpr, _bindingParams.Owner));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IListBindingSource<TOwner, TSrc> From<TSrc>(
            Expression<Func<IObservableList<TSrc>>> sourceExpr
        )
        {
            // A source given as an expression is stored as a monitor built from that expression,
            // not as a list.
            return this.CreateSourceBinding<TSrc>(

                vvv => { vvv.SourceMonitor = MonitorFactory.CreateMonitor<IObservableList<TSrc>>(sourceExpr); }
            );
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IListBindingSource<TOwner, TSrc> From<TSrc>(
            IObservableList<TSrc> sourceList
        )
        {
            // A fixed list sets only SourceList and leaves SourceMonitor untouched, so this source
            // is never re-resolved.
            return this.CreateSourceBinding<TSrc>(

                vvv => { vvv.SourceList = sourceList; }
            );
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IListBindingSource<TOwner, TSrc> From<TSrc>(
            IMonitor<System.Collections.Generic.IEnumerable<TSrc>> sourceBinding
        )
        {
            return this.CreateSourceBinding<TSrc>(

                vvv => { vvv.SourceMonitor = sourceBinding; }
            );
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ListBindingSource<TOwner, TSrc> CreateSourceBinding<TSrc>(
            Action<ListBindingSourceInfo<TSrc>> expressionInfoInitializer
        )
        {
            // Each From overload passes an initializer that sets one source field on the new info.
            // CopyAs gives the parameters their typed info form before that initializer runs.
            return new ListBindingSource<TOwner, TSrc>(
                _bindingParams.CopyAs<BindingInfoParameters<TOwner, ListBindingSourceInfo<TSrc>>>()
                    .ConfigureInfo(expressionInfoInitializer)
            );
        }
    }

    public class ListBindingSource<TOwner, TSrc> : IListBindingSource<TOwner, TSrc>
    {
        private readonly BindingInfoParameters<TOwner, ListBindingSourceInfo<TSrc>> _bindingParams;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListBindingSource(BindingInfoParameters<TOwner, ListBindingSourceInfo<TSrc>> bindingParams)
        {
            this._bindingParams = bindingParams;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IConvertedListBindingSource<TOwner, TSrc, TDst> WithConversion<TDst>(
            Func<TSrc, TDst> converter
        )
        {
            // MapInfo turns the source info into synchronizer info through CopyAs and then stores
            // the converter. Any source field set by From should carry over into the new info.
            return new CollectionBindingSourceStep<TOwner, TSrc, TDst>(_bindingParams.MapInfo<ListSynchronizerInfo<TSrc, TDst>>(

                    vvv => vvv.CopyAs<ListSynchronizerInfo<TSrc, TDst>>(

                        www => www.Converter = converter
                    )
                )
            );
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IConvertedListBindingSource<TOwner, TSrc, TDst> WithConversion<TDst>(
            Func<TOwner, TSrc, TDst> converter
        )
        {
            // The owner is read from the parameters each time an element is converted, not when
            // this method is called.
            return this.WithConversion<TDst>(

                v => converter(this._bindingParams.Owner, v)
            );
        }

        // API methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IListBinding<TOwner, TSrc, TSrc> To(
            Expression<Func<System.Collections.IList>> targetExpr
        )
        {
            // The identity converter makes TDst equal to TSrc, so an unconverted binding follows
            // the same path as a converted one.
            return this.WithConversion(v => v).To(targetExpr);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IListBinding<TOwner, TSrc, TSrc> To(
            Expression<Func<TOwner, System.Collections.IList>> targetExpr
        )
        {
            // The binder resolves the expression against the Owner, and the call then re-enters an
            // overload of To without an owner parameter.
            return To(_bindingParams.Binder.Bind<TOwner, System.Collections.IList>(targetExpr, _bindingParams.Owner));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IListBinding<TOwner, TSrc, TSrc> To(
            Expression<Func<System.Collections.Generic.IList<TSrc>>> targetExpr
        )
        {
            return this.WithConversion(v => v).To(targetExpr);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IListBinding<TOwner, TSrc, TSrc> To(
            Expression<Func<TOwner, System.Collections.Generic.IList<TSrc>>> targetExpr
        )
        {
            return this.WithConversion(v => v).To(targetExpr);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IListBinding<TOwner, TSrc, TSrc> To(
            System.Collections.Generic.IList<TSrc> targetList
        )
        {
            return this.WithConversion(v => v).To(targetList);
        }
    }



}
