/*
 * Generic form of a fixed value that stores one T and serves it typed through Value and untyped
 * through IValueProvider.Value. It reports typeof(T) as its type, and nothing checks the value, so
 * null is accepted for reference types.
 */
namespace SeismicLog {
    using DataBinding;

    public class ConstantValue<T> : IMonitor<T>, IValueProvider, System.IDisposable {
        readonly T value;

        public T Value {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => value;
        }

        /// <summary>
        /// Reports the type argument, not the runtime type of the stored value, so a
        /// ConstantValue&lt;object&gt; holding a string reports object.
        /// </summary>
        public System.Type ValueType {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => typeof(T);
        }

        /// <summary>
        /// Explicit implementation, so callers through IValueProvider get the value as object while
        /// the public Value stays typed as T.
        /// </summary>
        object IValueProvider.Value {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => value;
        }

        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public event System.EventHandler ValueChanged;

        /// <summary>
        /// True even when T is a reference type and the stored value is null.
        /// </summary>
        public bool HasValue {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose() {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SynchronizingObject(System.ComponentModel.ISynchronizeInvoke synchronizingObject) {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ConstantValue(T value) {
            // Same runtime initialization call as the non-generic constructor, made before the
            // value is stored.
            RuntimeSupport.Current.Initialize();
            this.value = value;
        }
    }
}
