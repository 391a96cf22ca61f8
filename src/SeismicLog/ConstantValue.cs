/*
 * Wraps one fixed object with a declared type behind IValueProvider. The constructor checks the
 * pair once, and afterwards the value and type are read back unchanged.
 */
namespace SeismicLog {
    public class ConstantValue : IValueProvider, System.IDisposable {
        readonly System.Type valueType;
        readonly object value;

        public System.Type ValueType {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => valueType;
        }

        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public event System.EventHandler ValueChanged;

        public object Value {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => value;
        }

        /// <summary>
        /// Always true, since the constructor cannot finish without a value that fits the declared
        /// type.
        /// </summary>
        public bool HasValue {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose() {
        }

        /// <summary>
        /// Accepts a synchronizing object and keeps nothing from it, as there is no state that
        /// would use it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SynchronizingObject(System.ComponentModel.ISynchronizeInvoke synchronizingObject) {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ConstantValue(System.Type type, object value) {
            // Called before any argument check, so it runs even when the constructor then throws.
            RuntimeSupport.Current.Initialize();
            if (null == type) {
                throw new System.ArgumentNullException();
            }
            // IsInstanceOfType returns false for null, so a null value is rejected for every type.
            // A derived instance passes, e.g. a string for typeof(object), while a boxed long for
            // typeof(int) throws.
            if (!type.IsInstanceOfType(value)) {
                throw new System.InvalidOperationException();
            }

            valueType = type;
            this.value = value;
        }
    }
}
