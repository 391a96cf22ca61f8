/*
 * Binds to a member access expression, exposing the member's value through a typed Value and a
 * boxed IValueProvider.Value and writing it through SetValue. Reads are cached: SetValueDirty only
 * sets a flag, and the next read of either getter refreshes both caches and clears it.
 * UpdateParent compares the boxed value before and after the base update and raises OnValueChanged
 * only on a change, including losing a value. Writes use reflection, marshalled to the
 * synchronizing object's thread when it requires invoke.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using DataBinding;
using SeismicLog;
using SeismicLog.Collections;

namespace DataBinding.Bindings
{
    public class ObserverBinding<T> : AbstractObserverBinding, IMonitor<T>, ISettableMonitor<T>, IDisposable, IValueProvider
    {
        private T cachedValue;
        private object cachedBoxedValue;
        private bool isValueDirty;

        /// <summary>
        /// The cast requires the lambda body to be a member access such as () =&gt; obj.Prop; any
        /// other body shape throws InvalidCastException here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObserverBinding(Expression<Func<T>> expression) : base((MemberExpression)expression.Body)
        {
        }
        object IValueProvider.Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (isValueDirty)
                {
                    RefreshCachedValue();
                }
                return cachedBoxedValue;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SetValueDirty()
        {
            isValueDirty = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void UpdateParent()
        {
            bool hadValue = HasValue;
            // Read through the caching getter so a pending dirty flag is resolved before the base
            // update, giving the value to compare against.
            object oldValue = ((IValueProvider)this).Value;
            base.UpdateParent();
            isValueDirty = false;
            if (!HasValue)
            {
                cachedBoxedValue = null;
                cachedValue = default(T);
                if (hadValue)
                {
                    OnValueChanged();
                }
            }
            else
            {
                cachedBoxedValue = ReadMemberValue();
                cachedValue = (T)cachedBoxedValue;
                // Uses Equals on the boxed values, so a new instance equal to the old one raises
                // no event; a change from null to non-null does.
                if ((((oldValue == null) ? (cachedBoxedValue != null) : (!oldValue.Equals(cachedBoxedValue)))))
                {
                    OnValueChanged();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetValue(T value)
        {
            // With no synchronizing object, or when already on its thread, the value is applied at
            // once; otherwise it is queued with BeginInvoke and applied later.
            if (GetSynchronizingObject() == null || !GetSynchronizingObject().InvokeRequired)
            {
                ApplyValue(value);
                return;
            }
            GetSynchronizingObject().BeginInvoke((Action)delegate
            {
                ApplyValue(value);
            }, new object[0]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyValue(T value)
        {
            if (GetParent() == null)
            {
                return;
            }
            if (member is FieldInfo)
            {
                ((FieldInfo)member).SetValue(GetParent(), value);
                return;
            }
            if (member is PropertyInfo)
            {
                ((PropertyInfo)member).SetValue(GetParent(), value, null);
                return;
            }
            throw new InvalidOperationException(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(9582));
        }

        public T Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (isValueDirty)
                {
                    RefreshCachedValue();
                }
                return cachedValue;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshCachedValue()
        {
            cachedBoxedValue = ReadMemberValue();
            T newValue;
            if (!HasValue)
            {
                newValue = default(T);
            }
            else
            {
                newValue = (T)cachedBoxedValue;
            }
            cachedValue = newValue;
            isValueDirty = false;
        }
    }
}
