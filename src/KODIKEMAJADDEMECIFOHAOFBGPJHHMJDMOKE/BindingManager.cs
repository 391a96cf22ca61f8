using System;
using System.Collections.Generic;
using DataBinding;
using EventBindings;
using SeismicLog.Binding;
using SeismicLog.Collections;
using SeismicLog.Dependencies;

namespace KODIKEMAJADDEMECIFOHAOFBGPJHHMJDMOKE
{
    /// <summary>
    /// Starts every kind of binding for an owner. The list bindings it has seen created are
    /// disposed with it.
    /// </summary>
    public class MFKDABLLFMFCKIBGHDAAEBBNOLMLGEKALAPC : IBindingManager
    {
        private readonly ExpressionBinder binder;
        /// <summary>
        /// Only chains built on CreateParameters can add to this list. Other bindings made here are
        /// the caller's to dispose.
        /// </summary>
        private readonly List<IDisposable> bindings = new List<IDisposable>();

        public MFKDABLLFMFCKIBGHDAAEBBNOLMLGEKALAPC(ExpressionBinder binder)
        {
            this.binder = binder;
        }

        public IPropertyBindingExpression<TOwner> GetPropertyBindingExpression<TOwner>(TOwner owner)
        {
            return new GHEHHJADKLDAMONIDOKAODLGDIFNNOHBGOHD<TOwner>(owner, binder);
        }

        public IListBindingExpression<TOwner> GetListBindingExpression<TOwner>(TOwner owner)
        {
            return new DKLCJAJLMNFEEPEFIGIAKIGCNGKMFILGCLDF<TOwner>(CreateParameters(owner));
        }

        public IDisposable CreateSimpleListBinding<TSrc, TDst>(IObservableList<TSrc> sourceList, IList<TDst> targetList, Func<TSrc, TDst> converter)
        {
            // This binding is not recorded, so the caller must dispose it.
            return new HCGILGHNHKHFNBGHMCCKKNOMAMGKBFFINFDD<TSrc, TDst>(new ListSynchronizerInfo<TSrc, TDst>
            {
                BDKBNEJPCLOCMDPMBMKEHNEGMNBOPPMBJNOE = sourceList,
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

        private CIFHIKALGDAADIJPGLCNKAMFMGFJPMHGECOD<TOwner> CreateParameters<TOwner>(TOwner owner)
        {
            // bindings.Add is handed in as the notice, so a binding the chain reports is disposed
            // with this manager.
            return new CIFHIKALGDAADIJPGLCNKAMFMGFJPMHGECOD<TOwner>(owner, binder, bindings.Add);
        }

        public void Dispose()
        {
            // Disposed in the order they were created, then forgotten, so a second Dispose does
            // nothing.
            bindings.ForEach(b => b.Dispose());
            bindings.Clear();
        }
    }
}
