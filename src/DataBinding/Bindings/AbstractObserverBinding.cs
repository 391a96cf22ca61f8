/*
 * Watches one field or property reached through a member expression. A monitor built from the
 * expression's inner part supplies the parent object, and this binding subscribes to that parent's
 * change notification for the member, so it can mark the value stale and raise ValueChanged.
 * Whenever the monitor reports a new parent, UpdateParent unhooks the old parent and hooks the new
 * one, and HasValue records whether a non-null parent is present. Subclasses supply SetValueDirty
 * and read the member through ReadMemberValue. Notifications go through an optional synchronizing
 * object when raised from another thread.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;

#endregion

using DataBinding;
using SeismicLog;
using SeismicLog.Collections;
namespace DataBinding.Bindings
{
    public abstract class AbstractObserverBinding : IDisposable
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ISynchronizeInvoke GetSynchronizingObject()
        {
            return synchronizingObject; 
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected object GetParent()
        {
            return parent; 
        }
        /// <summary>
        /// The watched field or property. Its Name is matched against PropertyChanged names and is
        /// used to look up a dedicated change event on the parent type.
        /// </summary>
        protected readonly MemberInfo member;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AbstractObserverBinding(MemberExpression expression)
        {
            member = expression.Member;
            // Only fields and properties are accepted, and valueType is taken from the member's
            // declared type; any other member kind, such as a method, throws.
            switch (member.MemberType)
            {
                case MemberTypes.Field:
                    valueType = ((FieldInfo)member).FieldType;
                    break;
                case MemberTypes.Property:
                    valueType = ((PropertyInfo)member).PropertyType;
                    break;
                default:
                    throw new ArgumentException(
                        EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(9466));
            }
            // The order matters: FindChangeEvent reads the monitor's ValueType, UpdateParent then
            // needs changeEvent to attach, and the monitor subscription comes last so no parent
            // change is handled before the first parent is in place.
            parentObserver = MonitorFactory.CreateMonitor(expression.Expression);
            FindChangeEvent();
            UpdateParent();
            parentObserver.ValueChanged += OnParentObserverValueChanged;
        }
        protected abstract void SetValueDirty();
        public Type ValueType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return valueType; }
        }
        private readonly Type valueType;

        public bool HasValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return hasValue; }
        }
        private bool hasValue;
        private bool disposed;
        private readonly IValueProvider parentObserver;
        private EventInfo changeEvent;
        private object parent;
        private ISynchronizeInvoke synchronizingObject;

        public event EventHandler ValueChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Lock-free add: the combine is retried until no other thread has replaced the
                // delegate between the read and the CompareExchange.
                var current = valueChanged;
                EventHandler previous;
                do
                {
                    previous = current;
                    var combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref valueChanged, combined, previous);
                } while (current != previous);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                // Same retry loop as add, so concurrent subscribe and unsubscribe calls never lose
                // each other's changes.
                var current = valueChanged;
                EventHandler previous;
                do
                {
                    previous = current;
                    var combined = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref valueChanged, combined, previous);
                } while (current != previous);
            }
        }
        private EventHandler valueChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnValueChanged()
        {
            // Returns early when nothing is subscribed. With no synchronizing object, or when
            // already on its thread, handlers run inline; otherwise RaiseValueChanged is queued
            // with BeginInvoke.
            var handler = valueChanged;
            if (handler == null)
            {
                return;
            }
            var invoker = synchronizingObject;

            if (invoker == null ||
                !invoker.InvokeRequired)
            {
                valueChanged(this, EventArgs.Empty);
            }
            else
            {
                invoker.BeginInvoke(
                    new Action(RaiseValueChanged),
                    new object[]
                    {
                    });
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SynchronizingObject(ISynchronizeInvoke synchronizeInvoke)
        {
            // Once a non-null object is set, later calls return without changing this binding or
            // its monitor. The object is forwarded to the parent monitor so its notifications use
            // the same thread.
            if (synchronizingObject != null)
            {
                return;
            }
            synchronizingObject = synchronizeInvoke;
            parentObserver.SynchronizingObject(synchronizeInvoke);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Dispose(true);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        ~AbstractObserverBinding()
        {
            Dispose(false);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag makes repeated calls no-ops and also stops the handlers below from
            // reacting once disposal has started.
            if (disposed)
            {
                return;
            }
            disposed = true;
            // Handlers are removed only on an explicit Dispose; from the finalizer, only the flag
            // is set.
            if (disposing)
            {
                parentObserver.ValueChanged -= OnParentObserverValueChanged;
                if (hasValue)
                {
                    DetachParent();
                }
                GC.SuppressFinalize(this);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void UpdateParent()
        {
            // Detach before reading the new parent, because DetachParent works on the parent field
            // as it stands now.
            if (hasValue)
            {
                DetachParent();
            }
            parent = parentObserver.Value;
            // A null parent leaves HasValue false, so ReadMemberValue returns null and nothing is
            // attached.
            hasValue = parent != null;
            if (hasValue)
            {
                AttachParent();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected object ReadMemberValue()
        {
            // Without a parent this returns null; otherwise the field or property is read by
            // reflection from the current parent. The final throw is reached only if member is
            // neither kind, which the constructor already rules out.
            if (!HasValue)
            {
                return null;
            }
            var field = member as FieldInfo;
            if (field != null)
            {
                return field.GetValue(parent);
            }
            var property = member as PropertyInfo;
            if (property != null)
            {
                return property.GetValue(parent, null);
            }
            throw new InvalidOperationException();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AttachParent()
        {
            // A dedicated change event found by FindChangeEvent takes priority. PropertyChanged is
            // used only when there is none, and a parent that offers neither is not observed at
            // all.
            if (null != changeEvent)
            {
                changeEvent.AddEventHandler(parent,
                    new EventHandler(OnParentMemberChanged));
                return;
            }
            if (parent is INotifyPropertyChanged)
            {
                ((INotifyPropertyChanged) parent).PropertyChanged +=
                    OnParentPropertyChanged;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DetachParent()
        {
            // Mirrors AttachParent. A new EventHandler for the same instance method compares equal
            // to the one added, so RemoveEventHandler removes it.
            if (null != changeEvent)
            {
                changeEvent.RemoveEventHandler(parent,
                    new EventHandler(OnParentMemberChanged));
                return;
            }
            if (parent is INotifyPropertyChanged)
            {
                ((INotifyPropertyChanged) parent).PropertyChanged -=
                    OnParentPropertyChanged;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (disposed)
            {
                return;
            }
            // Notifications for other properties of the parent are ignored; for example, when
            // watching Name, a PropertyChanged for Age returns here.
            if (e.PropertyName != member.Name)
            {
                return;
            }
            SetValueDirty();
            OnValueChanged();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnParentMemberChanged(object sender, EventArgs e)
        {
            if (disposed)
            {
                return;
            }
            // The dedicated event belongs to this member alone, so no name check is needed.
            SetValueDirty();
            OnValueChanged();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IEnumerable<Type> GetAllInterfaces(Type type)
        {
            // Recursively yields each interface and then its own base interfaces. An interface
            // reached by several paths appears more than once, which FindChangeEvent removes with
            // Distinct.
            foreach (var item in type.GetInterfaces())
            {
                yield return item;
                foreach (var item2 in GetAllInterfaces(item))
                {
                    yield return item2;
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FindChangeEvent()
        {
            // Uses the parent's declared type from the monitor, not the runtime object, so the
            // event is chosen once at construction.
            var type = parentObserver.ValueType;
            IEnumerable<MemberInfo> members = null;
            // GetMember on an interface does not search inherited interfaces, so the type and
            // every base interface are searched one by one. For classes, a public instance lookup
            // already includes inherited events. In both cases the event name is formed from
            // member.Name with a format string.
            if (type.IsInterface)
            {
                members = Enumerable.Repeat(type, 1).Concat(GetAllInterfaces(type)).Distinct().SelectMany(
                    GetChangeEventMembers);
            }
            else
            {
                members = type.GetMember(
                    string.Format(
                        EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(9534),
                        member.Name), MemberTypes.Event,
                    BindingFlags.Instance | BindingFlags.Public);
            }
            // The first matching event wins. If there is none, changeEvent stays null and
            // AttachParent falls back to INotifyPropertyChanged.
            var eventInfo = members.Where(m => m is EventInfo).Cast<EventInfo>().FirstOrDefault();
            if (null != eventInfo)
            {
                changeEvent = eventInfo;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnParentObserverValueChanged(object sender, EventArgs e)
        {
            if (disposed)
            {
                return;
            }
            // Something earlier in the expression chain changed, so the parent may now be a
            // different instance; rebind to it.
            UpdateParent();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RaiseValueChanged()
        {
            // Runs on the synchronizing object's thread and reads the delegate again, because
            // subscribers may have changed since the call was queued.
            var handler = valueChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IEnumerable<MemberInfo> GetChangeEventMembers(Type type)
        {
            return type.GetMember(string.Format(
                EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(9558),
                member.Name), MemberTypes.Event,
                BindingFlags.Instance | BindingFlags.Public);
        }
    }
}
