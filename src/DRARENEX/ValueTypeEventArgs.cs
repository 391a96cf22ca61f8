/*
 * Event arguments that carry one value type, set by the constructor and read-only outside the
 * class.
 */
using System;
using System.Runtime.CompilerServices;
using Fennoro.Log.Data;
using SeismicLog;

namespace DRARENEX
{
    public class
    ValueTypeEventArgs : EventArgs
    {
        public IValueType
        ValueType { get; private set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValueTypeEventArgs(
            IValueType valueType
        ) {
            this.ValueType = valueType;
        }
    }
}
