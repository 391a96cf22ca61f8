/*
 * Groups several disposables so they are released together, raising a Disposing event first. The
 * constructor copies the sequence into a read-only list, so later changes to the caller's
 * collection are not seen. Dispose runs its work once: an explicit Dispose raises Disposing, marks
 * itself disposed, disposes each binding in list order and suppresses finalization, while the
 * finalizer path skips the event.
 */
namespace SeismicLog.Binding {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    public class CompositeBinding : IDisposable {
        private bool disposed;
        private readonly IEnumerable<IDisposable> bindings;
        private EventHandler disposingHandler;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CompositeBinding(IEnumerable<IDisposable> disposables) =>
          (disposed, bindings) = (
            false,
            disposables.ToList().AsReadOnly()
          );

        public event EventHandler Disposing {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add {
                // Lock-free compare-and-swap: if another thread replaced the delegate between the
                // read and the exchange, the loop retries with the newer value.
                var compareTo = disposingHandler;
                while (true) {
                    var original = compareTo;
                    var to = (EventHandler)Delegate.Combine(original, value);
                    compareTo = Interlocked.CompareExchange(ref disposingHandler, to, original);
                    if (ReferenceEquals(compareTo, original)) break;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove {
                var compareTo = disposingHandler;
                while (true) {
                    var original = compareTo;
                    var to = (EventHandler)Delegate.Remove(original, value);
                    compareTo = Interlocked.CompareExchange(ref disposingHandler, to, original);
                    if (ReferenceEquals(compareTo, original)) break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnDisposing() => disposingHandler?.Invoke(this, EventArgs.Empty);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose() => Dispose(true);

        [MethodImpl(MethodImplOptions.NoInlining)]
        ~CompositeBinding() => Dispose(false);

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing) {
            if (disposed) return;
            // Handlers run before any binding is disposed, so they still see the bindings intact.
            if (disposing) OnDisposing();
            // Set before the children are disposed so a Dispose call made from inside a binding's
            // Dispose returns early.
            disposed = true;
            foreach (var binding in bindings) binding.Dispose();
            if (disposing) GC.SuppressFinalize(this);
        }
    }
}
