/*
 * Hands out builders for property, list, event, dictionary-item event and two-way bindings of one
 * owner, all sharing the ExpressionBinder given to the constructor. List and two-way builders get
 * a BindingParameters whose callback is this manager's bindings.Add. Each binding they register
 * therefore lands in the list and is disposed with the manager. The other builders and the simple
 * list binding are not tracked here and must be disposed by whoever holds them.
 */
using System;
using System.Collections.Generic;
using DataBinding;
using EventBindings;
using SeismicLog.Binding;
using SeismicLog.Collections;
using SeismicLog.Dependencies;

namespace DataBinding.Bindings
{
    /// <summary>
    /// Starts every kind of binding for an owner. The list bindings it has seen created are
    /// disposed with it.
    /// </summary>
    public class BindingManager : IBindingManager
    {
        private readonly ExpressionBinder binder;
        /// <summary>
        /// Filled only through the callback that CreateParameters passes on; emptied by Dispose.
        /// </summary>
        private readonly List<IDisposable> bindings = new List<IDisposable>();

        public BindingManager(ExpressionBinder binder)
        {
            this.binder = binder;
        }

        public IPropertyBindingExpression<TOwner> GetPropertyBindingExpression<TOwner>(TOwner owner)
        {
            return new PropertyBindingExpression<TOwner>(owner, binder);
        }

        public IListBindingExpression<TOwner> GetListBindingExpression<TOwner>(TOwner owner)
        {
            return new ListBindingExpression<TOwner>(CreateParameters(owner));
        }

        /// <summary>
        /// The returned binding is not added to the disposal list, so the caller must dispose it to
        /// stop it following the source.
        /// </summary>
        public IDisposable CreateSimpleListBinding<TSrc, TDst>(IObservableList<TSrc> sourceList, IList<TDst> targetList, Func<TSrc, TDst> converter)
        {
            return new ListBinding<TSrc, TDst>(new ListSynchronizerInfo<TSrc, TDst>
            {
                SourceList = sourceList,
                Target = targetList,
                Converter = converter
            });
        }

        public IBindingVariable<T> CreateBindingVariable<T>()
        {
            return new SimpleDependencyProvider<T>();
        }

        public IEventBindingExpression<TBindingOwner> GetEventBindingExpression<TBindingOwner>(TBindingOwner owner)
        {
            return new EventOwnerSelector<TBindingOwner>(owner, binder);
        }

        public IDictionaryItemsEventBindingExpression<TBindingOwner> GetDictionaryItemsEventBindingExpression<TBindingOwner>(TBindingOwner owner)
        {
            return new BindingBuilder<TBindingOwner>(owner, binder);
        }

        public ITwoWayBindingExpression<TOwner> GetTwoWayBindingExpression<TOwner>(TOwner owner)
        {
            return new TwoWayBindingExpression<TOwner>(CreateParameters(owner));
        }

        private BindingParameters<TOwner> CreateParameters<TOwner>(TOwner owner)
        {
            return new BindingParameters<TOwner>(owner, binder, bindings.Add);
        }

        public void Dispose()
        {
            // Clearing after disposing means a second Dispose call disposes nothing again.
            bindings.ForEach(b => b.Dispose());
            bindings.Clear();
        }
    }
}
