/*
 * Exposes the watched member's current value as Value and caches it, rereading by reflection only
 * after the base class marks it dirty on a change notification. When the parent object is
 * replaced, the value is reread at once and ValueChanged is raised only if the value differs.
 */
#region Using Directives

using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

#endregion

using DataBinding;
using SeismicLog;
using SeismicLog.Collections;
namespace DataBinding.Bindings
{
    public class ObserverBindingWrapper :
        AbstractObserverBinding, IValueProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObserverBindingWrapper(MemberExpression expression) : base(expression)
        {
        }

        public object Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Lazy reread: a member-change notification only sets the flag, so reflection runs
                // on the next read of Value.
                if (isValueDirty)
                {
                    cachedValue = ReadMemberValue();
                    isValueDirty = false;
                }
                return cachedValue;
            }
        }
        private object cachedValue;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SetValueDirty()
        {
            isValueDirty = true;
        }
        private bool isValueDirty;
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void UpdateParent()
        {
            // State is captured before the base swaps parents so that old and new values can be
            // compared afterwards.
            var hadValue = HasValue;
            var previousValue = cachedValue;
            base.UpdateParent();
            // Clearing the flag is fine here because the value is read directly below, or set to
            // null.
            isValueDirty = false;
            if (!HasValue)
            {
                cachedValue = null;
                // Losing the parent raises a change only if a parent existed before.
                if (hadValue)
                {
                    OnValueChanged();
                }
            }
            else
            {
                cachedValue = ReadMemberValue();
                // Compared with Equals, so a new parent holding an equal value raises nothing. For
                // example, old 5 and new 5 stay silent, while old null and new 5 raise.
                if (previousValue == null ? cachedValue != null :
                    !previousValue.Equals(cachedValue))
                {
                    OnValueChanged();
                }
            }
        }
    }

}
