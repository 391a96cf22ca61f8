/*
 * Binds to an observable dictionary: keeps it, subscribes to its clearing and change events, and
 * attaches each value it already holds.
 */
namespace SeismicLog.Collection
{
 using SeismicLog.Collections;
 public partial class DictionaryValuesBinder<TKey,TValue>
 {
  [System.Runtime.CompilerServices.
    MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)
   ]void AttachDictionary(
    IObservableDictionary<TKey,TValue>dict)
  {
   // Once disposed, a table swapped in gets no handlers.
   if(disposed)
    return;
   dictionary=dict;
   dict.Clearing+=OnDictionaryClearing;
   dict.DictionaryChanged+=OnDictionaryChanged;
   // Values present before subscribing raise no event, hence this loop.
   foreach(var item in dict.Values)
    attachHandler(item);
  }
 }
}
