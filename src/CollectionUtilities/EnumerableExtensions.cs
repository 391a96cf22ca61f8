/*
 * Turns sequences into observable lists, and joins two sequences into one concatenated observable
 * list. Either input that already is an observable list is used directly, and any other input is
 * first loaded into a new ObservableList through CollectionHelpers.AddRange.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Xml.Serialization;
using System.Collections;
using ObservableCollections;
using SeismicLog.Collections;

namespace CollectionUtilities
{
    public static class EnumerableExtensions
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IObservableList<T> ToCollection<T>(this IEnumerable<T> enumerable)
        {
            return CollectionHelpers.AddRange(new ObservableList<T>(), enumerable);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IObservableList<T> Concatenate<T>(this IEnumerable<T> coll1, IEnumerable<T> coll2)
        {
            IObservableList<T> c = coll1 as IObservableList<T>;
            IObservableList<T> a = coll2 as IObservableList<T>;
            var b = c;
            // ToCollection runs only for a side whose cast above gave null, so an input that is
            // already observable is passed in without being copied.
            return new ConcatenatedList<T>(b ?? coll1.ToCollection(), a ?? coll2.ToCollection());
        }
    }
}
