namespace SeismicLog.Dependencies {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using DataBinding;

    /// <Summary>
    /// A simple <c><see cref="T:INotifyValueChanged"/><typeparamref name="T"/></c> sub-dependency provider.
    /// <para>On value change the <c><see cref="E:ValueChanged"/></c> event is triggered. If synchronizing object is provided, the change of value and
    /// event trigger are invoked asynchronously on that object. Even if the function is called by many threads simultaneously at the same time, the value
    /// changes and event triggers in the same order as the calls of <c><see cref="P:Value"/></c> property setter have been made.</para>
    /// </Summary>
    public class SimpleDependencyProvider<T> : ISettableMonitor<T>,
        IMonitor<T>, IBindingVariable<T>, IDisposable, IValueProvider {

        /// <Summary>
        /// Actual dependency value.
        /// </Summary>
        T currentValue;
        /// <summary>
        /// Value of <typeparamref name="T"/> equality comparer used.
        /// </summary>
        static readonly EqualityComparer<T> comparer =
                EqualityComparer<T>.Default;

        /// <summary>
        /// <c><see cref="P:Value"/></c> property set forwarding action.
        /// </summary>
        void SetValueCore (T value) {
            // Writing a value equal to the current one changes nothing and raises no ValueChanged.
            // When the setter is queued, this check runs when the queued call executes, against
            // the value current then.
            if (comparer.Equals (currentValue, value))
                return;
            // The value is stored before the event is raised, so handlers that read Value see the
            // new value.
            currentValue = value;
            OnValueChanged ();
        }

        /// <summary>
        /// Called whenever <c><see cref="P:Value"/></c> value changes to trigger <c><see cref="E:ValueChanged"/></c> event.
        /// </summary>
        protected virtual void OnValueChanged () {
            if (ValueChanged != null)
                ValueChanged (this, EventArgs.Empty);
        }

        /// <Summary>
        /// Gets or sets <typeparamref name="T"/> dependency value.
        /// </Summary>
        public T Value {
            get { return currentValue; }
            set {
                // Runs inline when there is no synchronizing object or the caller is already on
                // its thread. Otherwise the change is queued with BeginInvoke and the setter
                // returns at once, so a read straight after may still return the old value.
                if (synchronizingObject == null || !synchronizingObject.InvokeRequired)
                    SetValueCore(value);
                else
                    synchronizingObject.BeginInvoke((Action)(() => SetValueCore(value)), new object[0]);
            }
        }

        /// <Summary>
        /// Triggers whenever <c><see cref="P:Value"/></c> value changes.
        /// </Summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Sets the <c><see cref="P:Value"/></c> property.
        /// </summary>
        void ISettableMonitor<T>.SetValue (T value) {
            // Goes through the Value setter so this path follows the same threading and equality
            // rules.
            Value = value;
        }

        /// <summary>
        /// Gets <typeparamref name="T"/> dependency type.
        /// </summary>
        public Type ValueType { get { return typeof (T); } }

        /// <summary>
        /// Gets <see cref="P:Value"/> property wrapped as an <c><see cref="T:Object"/></c> type.
        /// </summary>
        object IValueProvider.Value {get { return Value;} }

        /// <summary>
        /// Always returns <c>true</c>.
        /// </summary>
        public bool HasValue {get { return true;} }

        /// <summary>
        /// Currently does nothing.
        /// </summary>
        public void Dispose () { }

        /// <Summary>
        /// Synchronizing object used for <c><see cref="P:Value"/></c> setter and <c><see cref="E:ValueChanged"/></c> event triggering.
        /// <para>Can be set only once, subsequent calls are ignored.</para>
        /// </Summary>
        ISynchronizeInvoke synchronizingObject;
        /// <summary>
        /// Sets synchronizing object used for <c><see cref="P:Value"/></c> setter and <c><see cref="E:ValueChanged"/></c> event triggering.
        /// </summary>
        public void SynchronizingObject (ISynchronizeInvoke a) {
            // Only the first non-null argument is kept. Passing null leaves the field unset, so a
            // later call can still set it.
            if (synchronizingObject == null)
                synchronizingObject = a;
        }
    }
}
