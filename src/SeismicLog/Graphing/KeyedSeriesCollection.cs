/*
 * Holds an ordered list of graph series for one line graph and raises add, remove, clear and sort
 * events as that list changes. When a parent graph is set, removing, clearing and sorting mark its
 * data invalid, and most events are sent through the parent's ProcessEvent rather than invoked
 * directly. Without a parent, events go straight to their handlers and the parameterless Add
 * throws. ResetOrder and Sort share a flag, so sorting is skipped while orders are being
 * renumbered.
 */
using System;
using System.Collections.Generic;
using CollectionEvents = ObservableCollections;
namespace SeismicLog.Graphing
{
[System.Reflection.DefaultMember("Item")]
public class KeyedSeriesCollection : System.Collections.Generic.ICollection<LineGraphing.IGraphSeries>, System.Collections.Generic.IList<LineGraphing.IGraphSeries>, ISeriesCollection, System.Collections.Generic.IEnumerable<LineGraphing.IGraphSeries>, System.Collections.ICollection, System.Collections.IList, System.Collections.IEnumerable
{
/// <summary>
/// Backing store, and the only place series are kept; every member reads or changes this list.
/// </summary>
System.Collections.Generic.List<LineGraphing.IGraphSeries>
m_List = null;
/// <summary>
/// Null when built with the public constructor, and every parent-dependent step checks for that.
/// </summary>
Fennoro.Components.Graphing.SingleLineGraph
m_Parent = null;
/// <summary>
/// True only while ResetOrder renumbers series, so Sort does nothing during that loop.
/// </summary>
bool m_ResettingOrder;
public event System.EventHandler<CollectionEvents.ItemEventArgs<LineGraphing.IGraphSeries>> ItemAdded;
public event System.EventHandler<CollectionEvents.ItemEventArgs<LineGraphing.IGraphSeries>> ItemRemoved;
public event System.EventHandler Cleared;
public event System.EventHandler Clearing;
public event System.EventHandler Sorted;
public KeyedSeriesCollection() : this(null) {
m_List = new System.Collections.Generic.List<LineGraphing.IGraphSeries>();
}
internal KeyedSeriesCollection(
Fennoro.Components.Graphing.SingleLineGraph a)
{
m_Parent = a;
m_List = new System.Collections.Generic.List<LineGraphing.IGraphSeries>();
}
public Fennoro.Components.Graphing.SingleLineGraph GetParent()
{
return m_Parent;
}
LineGraphing.ISeriesParentGraph ISeriesCollection.Parent
{
get {
return m_Parent;
}
}
/// <summary>
/// The new line gets the current Count, which is the index it will take once added. For example,
/// with two series it is built with 2.
/// </summary>
public LineGraphing.GraphLine Add()
{
if (m_Parent == null) {
throw new System.InvalidOperationException(
);
}
LineGraphing.GraphLine a = new LineGraphing.GraphLine(
m_Parent, Count);
Add(a);
return a;
}
/// <summary>
/// Each y value goes to the series at its position, keyed by the shared x. AddPoints(2f, 5f, 7f)
/// adds 2→5 to series 0 and 2→7 to series 1. With fewer series than values, GetItem throws for an
/// index out of range.
/// </summary>
public void AddPoints(float a, params float[] y)
{
int b = 0;
foreach (float e in y) {
LineGraphing.IGraphSeries d = (GetItem(b));
((System.Collections.Generic.IDictionary<float, float>)d).Add(a, e);
b++;
}
}
public int Count
{
get {
return m_List.Count;
}
}
public bool IsSynchronized
{
get {
return ((System.Collections.ICollection)m_List).IsSynchronized;
}
}
public object SyncRoot
{
get {
return this;
}
}
public void CopyTo(System.Array a
, int b)
{
((System.Collections.ICollection)m_List).CopyTo(a, b);
}
public System.Collections.IEnumerator GetEnumerator()
{
return (System.Collections.IEnumerator)m_List.GetEnumerator();
}
public bool IsFixedSize
{
get {
return false;
}
}
public bool IsReadOnly
{
get {
return false;
}
}
/// <summary>
/// Writes by index through either IList indexer throw; SetItem replaces an item without raising any
/// event.
/// </summary>
object System.Collections.IList.this[int a]
{
get {
return m_List[a];
}
set {
throw new System.NotSupportedException();
}
}
/// <summary>
/// An empty list yields null for any index. Otherwise a bad index throws from the list.
/// </summary>
public LineGraphing.IGraphSeries GetItem(int a)
{
if (m_List.Count == 0) {
return null;
}
return m_List[a];
}
public void SetItem(int a, LineGraphing.IGraphSeries b)
{
m_List[a] = b;
}
/// <summary>
/// Only GraphLine instances are accepted here, and the returned index is the appended item's
/// position.
/// </summary>
int System.Collections.IList.Add(object a)
{
LineGraphing.GraphLine b = a as LineGraphing.GraphLine;
if (b == null) {
throw new System.InvalidOperationException(
);
}
Add(b);
return (Count - 1);
}
/// <summary>
/// Clearing is raised directly before items go, while Cleared follows the parent routing.
/// </summary>
public void Clear()
{
if (Clearing != null) {
Clearing(this, System.EventArgs.Empty);
}
m_List.Clear();
if (GetParent() != null) {
GetParent().DataIsValid = false;
if (Cleared != null) {
GetParent().ProcessEvent(
Cleared, new object[] { this, System.EventArgs.Empty });
}
} else {
if (Cleared != null) {
Cleared(this, System.EventArgs.Empty);
}
}
}
bool System.Collections.IList.Contains(
object a)
{
return ((System.Collections.IList)m_List).Contains(a);
}
int System.Collections.IList.IndexOf(
object a)
{
return ((System.Collections.IList)m_List).IndexOf(a);
}
void System.Collections.IList.Insert(int a, object b)
{
LineGraphing.IGraphSeries c = b as LineGraphing.IGraphSeries;
if (c == null) {
throw new System.InvalidOperationException(
);
}
Insert(a, c);
}
/// <summary>
/// Unlike Add, this raises ItemAdded directly and leaves the parent's data flag untouched.
/// </summary>
public void Insert(int a, LineGraphing.IGraphSeries b)
{
m_List.Insert(a, b);
if (ItemAdded != null) {
CollectionEvents.ItemEventArgs<LineGraphing.IGraphSeries> c=
new CollectionEvents.ItemEventArgs<LineGraphing.IGraphSeries>(b, a);
ItemAdded(this, c);
}
}
public void Remove(object a)
{
if (!(a is LineGraphing.IGraphSeries)) {
throw new System.InvalidOperationException();
}
Remove((LineGraphing.IGraphSeries)a);
}
/// <summary>
/// The index is captured before removal, since IndexOf gives -1 once the item is gone. No event
/// fires for an absent item.
/// </summary>
public bool Remove(LineGraphing.IGraphSeries a)
{
CollectionEvents.ItemEventArgs<LineGraphing.IGraphSeries> b = null;
if ((m_List.Contains(a) && (ItemRemoved != null))) {
b = new CollectionEvents.ItemEventArgs<LineGraphing.IGraphSeries>(
a, m_List.IndexOf(a));
}
bool c = m_List.Remove(a);
if (GetParent() != null) {
GetParent().DataIsValid = false;
}
if ((ItemRemoved != null)
&& (b != null)) {
if (GetParent() != null) {
GetParent().ProcessEvent(ItemRemoved, new object[] { this, b });
} else {
ItemRemoved(this, b);
}
}
return c;
}
/// <summary>
/// The event args are built before removal so they hold the removed item. A bad index still throws
/// from RemoveAt.
/// </summary>
public void RemoveAt(int a)
{
CollectionEvents.ItemEventArgs<LineGraphing.IGraphSeries> b = null;
if (((a >= 0) && (a < m_List.Count) && (ItemRemoved != null))) {
b = new CollectionEvents.ItemEventArgs<LineGraphing.IGraphSeries>(m_List[a], a);
}
m_List.RemoveAt(a);
if (GetParent() != null) {
GetParent().DataIsValid = false;
}
if ((b != null) && (ItemRemoved != null)) {
ItemRemoved(this, b);
}
}
/// <summary>
/// Uses the default comparer, so the series must be comparable or List.Sort throws.
/// </summary>
public void Sort()
{
if (!m_ResettingOrder) {
m_List.Sort();
if (GetParent() != null) {
GetParent().DataIsValid = false;
if (Sorted != null) {
GetParent().ProcessEvent(
Sorted, new object[] { this, System.EventArgs.Empty });
}
} else {
if (Sorted != null) {
Sorted(this, System.EventArgs.Empty);
}
}
}
}
public bool Contains(LineGraphing.IGraphSeries a)
{
return m_List.Contains(a);
}
public void ResetOrder()
{
int a = 0;
m_ResettingOrder = true;
// Every item must be a LineGraphing.GraphLine or the cast throws. Three series get Order 0, 1 and 2 in
// list order.
foreach (LineGraphing.IGraphSeries k in m_List) {
((LineGraphing.GraphLine)k).Order = a;
a++;
}
m_ResettingOrder = false;
}
LineGraphing.IGraphSeries ISeriesCollection.Add()
{
return Add();
}
public int IndexOf(LineGraphing.IGraphSeries a)
{
return m_List.IndexOf(a);
}
/// <summary>
/// Indexes at or past Count return null instead of throwing; negative ones still throw.
/// </summary>
LineGraphing.IGraphSeries System.Collections.Generic.IList<LineGraphing.IGraphSeries>.this[int a]
{
get {
if ((a >= m_List.Count)) {
return null;
}
return m_List[a];
}
set {
throw new System.NotSupportedException();
}
}
/// <summary>
/// After the add, Count-1 is the new item's index.
/// </summary>
public void Add(LineGraphing.IGraphSeries a)
{
m_List.Add(a);
if (ItemAdded != null) {
CollectionEvents.ItemEventArgs<LineGraphing.IGraphSeries> b=
new CollectionEvents.ItemEventArgs<LineGraphing.IGraphSeries>(a, Count-1);
if (ItemAdded != null) {
if (GetParent() != null) {
GetParent().ProcessEvent(
ItemAdded, new object[] { this, b });
} else {
ItemAdded(this, b);
}
}
}
}
public void CopyTo(LineGraphing.IGraphSeries[] a, int b)
{
m_List.CopyTo(a, b);
}
System.Collections.Generic.IEnumerator<LineGraphing.IGraphSeries>
System.Collections.Generic.IEnumerable<LineGraphing.IGraphSeries>.GetEnumerator()
{
return (System.Collections.Generic.IEnumerator<LineGraphing.IGraphSeries>)
m_List.GetEnumerator();
}
}
}
