using System;
using System.Linq.Expressions;
using Concurrency;
using DataBinding;

namespace DataBinding.Bindings
{
    /// <summary>
    /// Last step of a two-way binding.
    /// </summary>
    public interface ITwoWayBindingInitializer<TOwner, T>
    {
        TOwner Add(Action<IDisposable> bindingHandler);
    }

    /// <summary>
    /// Keeps two members equal: the second takes the first's value at once, and afterwards each
    /// takes the other's when it changes.
    /// </summary>
    public class TwoWayBinding<T> : IDisposable
    {
        private readonly ObserverBinding<T> first;
        private readonly ObserverBinding<T> second;
        // Held while one side is written, so the change it causes there is not written back.
        private readonly SuspendCounter updating = new SuspendCounter();

        public TwoWayBinding(ObserverBinding<T> first, ObserverBinding<T> second)
        {
            this.first = first;
            this.second = second;
            Copy(first, second);
            first.ValueChanged += OnFirstChanged;
            second.ValueChanged += OnSecondChanged;
        }

        private void OnFirstChanged(object sender, EventArgs e)
        {
            Copy(first, second);
        }

        private void OnSecondChanged(object sender, EventArgs e)
        {
            Copy(second, first);
        }

        private void Copy(ObserverBinding<T> from, ObserverBinding<T> to)
        {
            if (!from.HasValue)
            {
                return;
            }
            updating.RunIfNotSuspended(() => updating.RunSuspended(() => to.SetValue(from.Value)));
        }

        public void Dispose()
        {
            first.ValueChanged -= OnFirstChanged;
            second.ValueChanged -= OnSecondChanged;
            first.Dispose();
            second.Dispose();
        }
    }

    /// <summary>
    /// Entry point of a two-way binding: From names the source member.
    /// </summary>
    public class TwoWayBindingExpression<TOwner> : ITwoWayBindingExpression<TOwner>
    {
        private readonly BindingParameters<TOwner> bindingParams;

        public TwoWayBindingExpression(BindingParameters<TOwner> bindingParams)
        {
            this.bindingParams = bindingParams;
        }

        public ITwoWayBinding<TOwner, T> From<T>(Expression<Func<T>> sourceExpr)
        {
            return new TwoWayBindingSource<TOwner, T>(bindingParams.CopyAs<BindingInfoParameters<TOwner, ExpressionSource<T>>>()
                .ConfigureInfo(source => source.SourceExpression = sourceExpr));
        }

        public ITwoWayBinding<TOwner, T> From<T>(Expression<Func<TOwner, T>> sourceExpr)
        {
            return From(bindingParams.Binder.Bind(sourceExpr, bindingParams.Owner));
        }
    }

    /// <summary>
    /// Second step of a two-way binding: To names the member kept equal to the source.
    /// </summary>
    public class TwoWayBindingSource<TOwner, T> : ITwoWayBinding<TOwner, T>
    {
        private readonly BindingInfoParameters<TOwner, ExpressionSource<T>> bindingParams;

        public TwoWayBindingSource(BindingInfoParameters<TOwner, ExpressionSource<T>> bindingParams)
        {
            this.bindingParams = bindingParams;
        }

        public ITwoWayBindingInitializer<TOwner, T> To(Expression<Func<T>> targetExpr)
        {
            bindingParams.Info.ValueExpression = targetExpr;
            return new ExpressionSourceInitializer<TOwner, T>(bindingParams);
        }

        public ITwoWayBindingInitializer<TOwner, T> To(Expression<Func<TOwner, T>> targetExpr)
        {
            return To(bindingParams.Binder.Bind(targetExpr, bindingParams.Owner));
        }
    }
}
