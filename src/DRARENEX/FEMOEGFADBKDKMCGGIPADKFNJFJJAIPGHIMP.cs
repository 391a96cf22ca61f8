using System;
using System.Runtime.CompilerServices;
using Fennoro.Log.Data;

namespace DRARENEX
{
    /// <summary>
    /// Carries the value type that an event reports as changed.
    /// </summary>
    public class
    ValueTypeEventArgs : EventArgs
    {
        public KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD
        ValueType { get; private set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValueTypeEventArgs(
            KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD valueType
        ) {
            this.ValueType = valueType;
        }
    }
}
