/*
 * Keeps attach and detach actions applied to whichever object a monitor currently holds. Each
 * ValueChanged from the monitor detaches from the previous owner and attaches to the new one.
 * Dispose stops listening and detaches from the last owner.
 */
using DataBinding;
using SeismicLog;
using SeismicLog.Collections;
namespace DataBinding.Bindings
{
    using System;

    public class EventOwnerBinding<TEventOwner> : IDisposable where TEventOwner : class
    {
        private readonly IMonitor<TEventOwner> ownerMonitor;
        private readonly Action<TEventOwner> attachHandler;
        private readonly Action<TEventOwner> detachHandler;
        private bool disposed;
        private TEventOwner currentOwner;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EventOwnerBinding(IMonitor<TEventOwner> ownerMonitor, Action<TEventOwner> attachHandler, Action<TEventOwner> detachHandler)
        {
            if (ownerMonitor == null || attachHandler == null || detachHandler == null)
            {
                throw new ArgumentNullException();
            }
            this.ownerMonitor = ownerMonitor;
            this.attachHandler = attachHandler;
            this.detachHandler = detachHandler;
            // Binding before subscribing attaches to the initial owner without waiting for a
            // change.
            this.RebindOwner();
            this.ownerMonitor.ValueChanged += new System.EventHandler(this.OnOwnerValueChanged);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RebindOwner()
        {
            // Detaching comes first, so when the monitor returns the same object it ends up
            // attached once. Null owners are skipped on both sides.
            if (this.currentOwner != null)
            {
                this.detachHandler(this.currentOwner);
            }
            this.currentOwner = this.ownerMonitor.Value;
            if (this.currentOwner != null)
            {
                this.attachHandler(this.currentOwner);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            this.Dispose(true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        ~EventOwnerBinding()
        {
            // The finalizer only marks the binding disposed. Detaching and unsubscribing happen
            // only on an explicit Dispose.
            this.Dispose(false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }
            this.disposed = true;
            if (disposing)
            {
                // A new delegate built from the same instance and method compares equal, so this
                // removes the handler added in the constructor.
                this.ownerMonitor.ValueChanged -= new System.EventHandler(this.OnOwnerValueChanged);
                if (this.currentOwner != null)
                {
                    this.detachHandler(this.currentOwner);
                    this.currentOwner = null;
                }
                GC.SuppressFinalize(this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnOwnerValueChanged(object sender, EventArgs e)
        {
            // A change can still arrive after Dispose, for example one that
            // ComputedValue.OnValueChanged already queued with BeginInvoke using its captured
            // handler.
            if (this.disposed)
            {
                return;
            }
            this.RebindOwner();
        }
    }
}
