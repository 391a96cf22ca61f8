using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DataBinding;
using SeismicLog;
using SeismicLog.Collections;

namespace DataBinding.Bindings
{
    /// <summary>
    /// What every step of one fluent chain shares: the expression binder, the owner, and whom to
    /// tell when the chain has created its binding.
    /// </summary>
    public class BindingParameters<TOwner>
    {
        public ExpressionBinder Binder;
        public TOwner Owner;
        private Action<IDisposable> bindingCreated;

        public BindingParameters()
        {
        }

        public BindingParameters(TOwner owner, ExpressionBinder binder, Action<IDisposable> bindingCreated)
        {
            Owner = owner;
            Binder = binder;
            this.bindingCreated = bindingCreated;
        }

        /// <summary>
        /// New parameters of another kind for the same owner, binder and notice.
        /// </summary>
        public T CopyAs<T>() where T : BindingParameters<TOwner>, new()
        {
            T parameters = new T();
            parameters.Owner = Owner;
            parameters.Binder = Binder;
            parameters.bindingCreated = bindingCreated;
            return parameters;
        }

        /// <summary>
        /// Tells that the chain has created its binding.
        /// </summary>
        public void NotifyBindingCreated(IDisposable binding)
        {
            if (bindingCreated != null)
            {
                bindingCreated(binding);
            }
        }
    }

    /// <summary>
    /// The shared parameters and what the chain has gathered so far.
    /// </summary>
    public class BindingInfoParameters<TOwner, TInfo> : BindingParameters<TOwner> where TInfo : new()
    {
        public TInfo Info = new TInfo();

        public BindingInfoParameters<TOwner, TNext> MapInfo<TNext>(Func<TInfo, TNext> next) where TNext : new()
        {
            var parameters = CopyAs<BindingInfoParameters<TOwner, TNext>>();
            parameters.Info = next(Info);
            return parameters;
        }

        public BindingInfoParameters<TOwner, TInfo> ConfigureInfo(Action<TInfo> initializer)
        {
            initializer(Info);
            return this;
        }
    }

    /// <summary>
    /// The source of a list binding: an observable list, or a monitor of a sequence.
    /// </summary>
    public class ListBindingSourceInfo<T>
    {
        public IObservableList<T> SourceList;
        public IMonitor<IEnumerable<T>> SourceMonitor;

        public ListBindingSourceInfo()
        {
        }

        public ListBindingSourceInfo(ListBindingSourceInfo<T> info)
        {
            SourceList = info.SourceList;
            SourceMonitor = info.SourceMonitor;
        }

        /// <summary>
        /// A copy of this source as a fuller kind of info, then set up by the initializer.
        /// </summary>
        public TInfo CopyAs<TInfo>(Action<TInfo> initializer) where TInfo : ListBindingSourceInfo<T>
        {
            TInfo info = (TInfo)Activator.CreateInstance(typeof(TInfo), this);
            initializer(info);
            return info;
        }
    }

    /// <summary>
    /// The source side of a two-way binding.
    /// </summary>
    public class TwoWaySourceInfo<T>
    {
        public Expression<Func<T>> SourceExpression;
    }
}
