/*
 * Keeps two callbacks in step with the values of whichever observable dictionary a monitor
 * currently supplies, running attach for values that enter and detach for values that leave. An
 * event-owner binding calls AttachDictionary and DetachDictionary as the monitored dictionary
 * comes and goes. While a dictionary is attached, its change and clearing events send added,
 * replaced, removed and cleared values to the handlers. Dispose tears down that binding once.
 */
using System;
namespace SeismicLog.Collection
{
 using SeismicLog.Collections;
 using DataBinding;
 using DataBinding.Bindings;
 public partial class DictionaryValuesBinder<TKey,TValue>:
  IDisposable where TValue:class
 {
  readonly IDisposable dictionaryBinding;
  readonly Action<TValue>attachHandler;
  readonly Action<TValue>detachHandler;
  IObservableDictionary<TKey,TValue>
   dictionary;
  /// <summary>
  /// Once set, every event handler returns early, so no callbacks run after disposal.
  /// </summary>
  bool disposed;
  [System.Runtime.CompilerServices.
    MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)
   ]public DictionaryValuesBinder(
    IMonitor<IObservableDictionary<TKey,TValue>>
     dictMonitor,Action<TValue>attachHandler,Action<TValue>detachHandler)
  {
   RuntimeGuard.Instance.EnsureInitialized();
   // Any of the three arguments being null throws before the binding is created.
   if(dictMonitor==null||attachHandler==null||detachHandler==null)
    throw new System.ArgumentNullException();
   this.attachHandler=attachHandler;
   this.detachHandler=detachHandler;
   dictionaryBinding=
    new EventOwnerBinding<
     IObservableDictionary<TKey,TValue>>(dictMonitor,
     AttachDictionary,
     DetachDictionary);
  }
  [System.Runtime.CompilerServices.
    MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)
   ]void DetachDictionary(
    IObservableDictionary<TKey,TValue>dict)
  {
   if(disposed)
    return;
   // Unsubscribing before walking the values keeps events from arriving while the old values are
   // detached.
   dict.Clearing-=OnDictionaryClearing;
   dict.DictionaryChanged-=OnDictionaryChanged;
   foreach(var item in dict.Values)
    detachHandler(item);
   dictionary=null;
  }
  [System.Runtime.CompilerServices.
    MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)
   ]void OnDictionaryChanged(
    object sender,
    DictionaryChangedEventArgs<TKey,TValue>e)
  {
   if(disposed)
    return;
   // ChangeKeyValue runs both branches, so replacing A with B on one key calls detach(A) and then
   // attach(B); null values are skipped.
   if(e.Action==
    Fennoro.Collection.DictionaryChangedAction.RemoveKey||
    e.Action==
    Fennoro.Collection.DictionaryChangedAction.ChangeKeyValue)
   {if(e.OldValue!=null)detachHandler(e.OldValue);}
   if(
    e.Action==
    Fennoro.Collection.DictionaryChangedAction.AddKey||
    e.Action==
    Fennoro.Collection.DictionaryChangedAction.ChangeKeyValue)
   if(e.NewValue!=null)attachHandler(e.NewValue);
  }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices
   .MethodImplOptions.NoInlining)]
  void OnDictionaryClearing(
   object sender,System.EventArgs e)
  {
   if(disposed)
    return;
   // Runs before the dictionary empties, so the values still present can be detached.
   foreach(var item in dictionary.Values)
    detachHandler(item);
  }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices
   .MethodImplOptions.NoInlining)]
  public void Dispose(){Dispose(true);}
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices
   .MethodImplOptions.NoInlining)]
  ~DictionaryValuesBinder(){Dispose(false);}
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices
   .MethodImplOptions.NoInlining)]
  protected virtual void Dispose(bool disposing)
  {
   if(disposed)
    return;
   // The flag is set only after this call, so handlers still run while the binding is disposed.
   dictionaryBinding.Dispose();
   disposed=true;
   if(disposing)System.GC.SuppressFinalize(this);
  }
 }
 public static class BindingInitializerExtensions
 {
  /// <summary>
  /// Passes null to Add and returns its result.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices
   .MethodImplOptions.NoInlining)]
  public static TBindingOwner AddEmpty
   <TBindingOwner,TEventOwner>(
   this IEventHandlerBinding<TBindingOwner,TEventOwner>
   initializer)where TEventOwner:class
  {return initializer.Add(null);}
 }
}
