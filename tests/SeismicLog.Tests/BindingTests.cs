/*
 * xUnit tests for the data-binding layer: property, event, dictionary, list and two-way bindings
 * built through IBindingManager's fluent expressions, DerivedValue recomputation, the Unity
 * container host, a read-only dictionary decorator and LockFreeQueue. Each test builds its own
 * manager over a ConstantExpressionBinder and drives changes through Probe, whose setters always
 * raise PropertyChanged, so bindings see every assignment. The assertions fix when a binding
 * pushes a value, when it stops (on disposal of the binding or of the manager), and what happens
 * on a missing path or a refused update. Only BindingTestConfigurer holds shared static state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Concurrency;
using DataBinding;
using Fennoro.Misc.Unity;
using DataBinding.Bindings;
using ObservableCollections;
using SeismicLog.Collections;
using SeismicLog.Dependencies;
using SeismicLog.UnityMethods;
using Unity;
using Xunit;

namespace SeismicLog.Tests
{
    /// <summary>
    /// The UnityConfigurer attribute marks this method to be run by the container host. Configured
    /// is static and never reset, so the container test reads it first and then expects exactly one
    /// more call.
    /// </summary>
    public static class BindingTestConfigurer
    {
        public static int Configured;

        [UnityConfigurer]
        public static void CountConfiguration(IUnityContainer container)
        {
            Configured++;
        }
    }

    public class BindingTests
    {
        public class Probe : INotifyPropertyChanged
        {
            double depth;
            string text;
            Probe next;
            public event PropertyChangedEventHandler PropertyChanged;
            public event EventHandler Ping;
            public double Depth { get { return depth; } set { depth = value; Raise("Depth"); } }
            public string Text { get { return text; } set { text = value; Raise("Text"); } }
            public Probe Next { get { return next; } set { next = value; Raise("Next"); } }
            public ObservableList<int> Items { get; set; }
            /// <summary>
            /// Counts how often this exact delegate is subscribed to Ping, so a handler added twice
            /// can be told from one added once. It gives 0 when Ping has no subscribers, because
            /// the event field is then null.
            /// </summary>
            public int Pings(EventHandler h) { return Ping == null ? 0 : Ping.GetInvocationList().Count(d => d.Equals(h)); }
            void Raise(string name) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name)); }
        }

        /// <summary>
        /// Returns a fresh manager on each call, so no test shares bindings or disposal with
        /// another.
        /// </summary>
        static IBindingManager Manager()
        {
            return new BindingManager(new ConstantExpressionBinder());
        }

        [Fact]
        public void PropertyBindingFollowsTheSourceUntilDisposed()
        {
            var source = new Probe { Depth = 1 };
            var target = new Probe();
            IDisposable binding = null;
            // The expression returns the target it was begun with. Add hands the new binding to
            // the callback, which is the only way the test gets hold of it to dispose it.
            var owner = Manager().GetPropertyBindingExpression(target)
                .From(() => source.Depth).To(t => t.Text).WithConversion(d => d.ToString("0.0")).Add(b => binding = b);
            Assert.Same(target, owner);
            // The value is pushed as soon as the binding is added: 1 formatted with "0.0" gives
            // "1.0".
            Assert.Equal("1.0", target.Text);
            source.Depth = 2;
            Assert.Equal("2.0", target.Text);
            binding.Dispose();
            source.Depth = 3;
            Assert.Equal("2.0", target.Text);
        }

        [Fact]
        public void PropertyBindingRulesDefaultsConversionOnceAndLatch()
        {
            var holder = new Probe();
            var target = new Probe();
            var extra = new List<string>();
            var latch = new SuspendCounter();
            // To may come before From. The path reads Depth through holder.Next, which is still
            // null here.
            var step = Manager().GetPropertyBindingExpression(target).To(t => t.Text).From(() => holder.Next.Depth);
            step.WithConversion(d => d.ToString());
            // Once a conversion is set, a second conversion on the same step is refused.
            Assert.Throws<InvalidOperationException>(() => step.WithConversion((Func<double, string>)(d => "")));
            // No parent for Depth yet, so the default stands in; a change of the path's middle is seen.
            step.WithDefault(-1).AndTarget(extra.Add).WithUpdateLatch(latch).Add(null);
            Assert.Equal("-1", target.Text);
            holder.Next = new Probe { Depth = 5 };
            Assert.Equal("5", target.Text);
            // The change to 6 made while the latch is suspended is dropped, not replayed
            // afterwards. The text stays "5" and the extra target has received only -1 and 5.
            latch.RunSuspended(() => holder.Next.Depth = 6);
            Assert.Equal("5", target.Text);
            // AndTarget receives every pushed value as well, in the order it was pushed.
            Assert.Equal(new[] { "-1", "5" }, extra);
            // An update that throws still ends the suspension.
            Assert.Throws<InvalidOperationException>(() => latch.RunSuspended(() => throw new InvalidOperationException()));
            holder.Next.Depth = 7;
            Assert.Equal("7", target.Text);
        }

        [Fact]
        public void DerivedValueRecomputesOnlyOnChangeAndWhenAllowed()
        {
            var a = new SimpleDependencyProvider<int> { Value = 1 };
            var b = new SimpleDependencyProvider<int> { Value = 2 };
            int evaluations = 0, notices = 0;
            // The arguments are the function, an update condition over the inputs, then the
            // providers. Trace: 1 + 2 = 3, read twice with one evaluation, so the value is cached.
            // Setting b to 5 gives 6 with one notice. Setting b to -1 fails y >= 0, so 6 stays and
            // the function is not even called. Setting a to its current value 1 causes nothing.
            // The result is two evaluations and one notice.
            var sum = new DerivedValue<int, int, int>((x, y) => { evaluations++; return x + y; }, (x, y) => y >= 0, a, b);
            sum.ValueChanged += (s, e) => notices++;
            Assert.Equal(3, sum.Value);
            Assert.Equal(3, sum.Value);
            Assert.Equal(1, evaluations);
            b.Value = 5;
            Assert.Equal(6, sum.Value);
            b.Value = -1;
            Assert.Equal(6, sum.Value);
            a.Value = 1;
            Assert.Equal(new[] { 2, 1 }, new[] { evaluations, notices });

            var four = new SimpleDependencyProvider<int> { Value = 4 };
            var target = new Probe();
            // Trace over a = 1, b = -1, four = 4 and the constant 10: the sum is 14. Setting four
            // to 6 gives 16. Setting a to 0 fails w > 0, so 16 stays.
            Manager().GetPropertyBindingExpression(target).To(t => t.Depth)
                .From(a, b, four, new ConstantValue<int>(10)).WithUpdateCondition((w, x, y, z) => w > 0)
                .WithFunc((w, x, y, z) => w + x + y + z).Add(null);
            Assert.Equal(14, target.Depth);
            four.Value = 6;
            Assert.Equal(16, target.Depth);
            a.Value = 0;
            Assert.Equal(16, target.Depth);
        }

        [Fact]
        public void DerivedValueOfAMissingInputDependsOnWhetherTheInputCanBeNull()
        {
            var holder = new Probe();
            // While holder.Next is null, the string path hands null to the function, so length has
            // the value -1. The double path has no null to give, so depth has no value and its
            // untyped Value is null.
            var length = new DerivedValue<string, int>(s => s == null ? -1 : s.Length, MonitorFactory.CreateMonitor(() => holder.Next.Text));
            var depth = new DerivedValue<double, double>(d => d * 2, MonitorFactory.CreateMonitor(() => holder.Next.Depth));
            Assert.True(length.HasValue);
            Assert.Equal(-1, length.Value);
            Assert.False(depth.HasValue);
            Assert.Null(((IValueProvider)depth).Value);
            holder.Next = new Probe { Depth = 2, Text = "abc" };
            // Once the path is complete, both values recompute: "abc" gives 3 and 2 * 2 gives 4.
            Assert.Equal(new object[] { 3, true, 4.0 }, new object[] { length.Value, depth.HasValue, depth.Value });
        }

        [Fact]
        public void EventHandlerMovesWithTheMonitoredOwner()
        {
            var holder = new Probe { Next = new Probe() };
            var first = holder.Next;
            EventHandler handler = (s, e) => { };
            IDisposable binding = null;
            // The handler follows whatever holder.Next currently is. It moves from first to second
            // when Next changes, is removed when Next becomes null, returns to first with it, and
            // is removed by Dispose.
            Manager().GetEventBindingExpression(holder).ToOwner(h => h.Next)
                .Handler(p => p.Ping += handler, p => p.Ping -= handler).Add(b => binding = b);
            Assert.Equal(1, first.Pings(handler));
            var second = new Probe();
            holder.Next = second;
            Assert.Equal(new[] { 0, 1 }, new[] { first.Pings(handler), second.Pings(handler) });
            holder.Next = null;
            Assert.Equal(0, second.Pings(handler));
            holder.Next = first;
            binding.Dispose();
            Assert.Equal(0, first.Pings(handler));
        }

        [Fact]
        public void DictionaryBindingFollowsAddedRemovedAndReplacedValues()
        {
            IObservableDictionary<string, Probe> dict = new ObservableDictionary<string, Probe>();
            var a = new Probe();
            dict.Add("a", a);
            var attached = new HashSet<Probe>();
            // Each value gets one attach and one detach. The Assert inside each handler fails if a
            // value is attached twice or detached while not attached. Replacing the value under
            // "a" with c detaches a and attaches c.
            Manager().GetDictionaryItemsEventBindingExpression(this).ToDict(() => dict)
                .Handler(p => Assert.True(attached.Add(p)), p => Assert.True(attached.Remove(p))).Add(null);
            Assert.Equal(new[] { a }, attached);
            var b = new Probe();
            var c = new Probe();
            dict["b"] = b;
            dict["a"] = c;
            Assert.True(attached.SetEquals(new[] { b, c }));
            dict.Remove("b");
            Assert.Equal(new[] { c }, attached);
            dict.Clear();
            Assert.Empty(attached);
        }

        [Fact]
        public void ListBindingMirrorsTheSourceThroughTheConverter()
        {
            var source = new ObservableList<int> { 1, 2 };
            var target = new List<string>();
            var owner = new Probe();
            // Trace: the source starts as [1, 2] and Text becomes "#". Inserting 5 at index 1
            // gives [1, 5, 2], removing at 0 gives [5, 2], and setting index 1 to 7 gives [5, 7].
            // The target is "#5", "#7", each converted with the owner's Text at the time of the
            // change.
            Manager().GetListBindingExpression(owner).From(source).WithConversion((o, i) => o.Text + i).To(target).Add();
            owner.Text = "#";
            source.Insert(1, 5);
            source.RemoveAt(0);
            source[1] = 7;
            Assert.Equal(new[] { "#5", "#7" }, target);
            source.Clear();
            Assert.Empty(target);
        }

        [Fact]
        public void ListBindingFollowsItsSourceAndTargetMonitors()
        {
            var owner = new Probe { Items = new ObservableList<int> { 1 } };
            var untyped = new ArrayList { "old" };
            var manager = Manager();
            // The untyped ArrayList target is filled with the source items as soon as the binding
            // is created.
            var binding = manager.GetListBindingExpression(owner).From(o => o.Items).To(() => untyped).GetBinding();
            Assert.Equal(new object[] { 1 }, untyped.ToArray());
            // Items raises no change notice, so a new list is picked up only through a new binding.
            var plain = new SimpleDependencyProvider<IEnumerable<int>> { Value = new[] { 3, 4 } };
            var target = new List<int>();
            manager.GetListBindingExpression(owner).From(plain).To(target).Add();
            // Giving the provider a new list rebinds the target to it. The target becomes [8],
            // then follows the new list's own Add to [8, 9].
            plain.Value = new ObservableList<int> { 8 };
            ((IList<int>)plain.Value).Add(9);
            Assert.Equal(new[] { 8, 9 }, target);
            // After the manager is disposed, the ArrayList no longer follows changes to Items.
            manager.Dispose();
            owner.Items.Add(2);
            Assert.Equal(new object[] { 1 }, untyped.ToArray());
            var simple = new List<int>();
            // The simple binding converts at once: Items, now [1, 2], gives [-1, -2].
            manager.CreateSimpleListBinding(owner.Items, simple, i => -i);
            Assert.Equal(new[] { -1, -2 }, simple);
        }

        [Fact]
        public void TwoWayBindingKeepsBothMembersEqual()
        {
            var left = new Probe { Text = "a" };
            var right = new Probe();
            IDisposable binding = null;
            // Changes flow both ways while the binding lives. After Dispose, neither side follows
            // the other.
            Manager().GetTwoWayBindingExpression(left).From(l => l.Text).To(() => right.Text).Add(b => binding = b);
            Assert.Equal("a", right.Text);
            left.Text = "b";
            Assert.Equal("b", right.Text);
            right.Text = "c";
            Assert.Equal("c", left.Text);
            binding.Dispose();
            right.Text = "d";
            Assert.Equal("c", left.Text);
        }

        [Fact]
        public void ContainerHostRunsConfigurersOnceAndResolvesTheBindingManager()
        {
            // IBindingManager resolves before any UpdateContainer. UpdateContainer runs the
            // configurer exactly once more. ExpressionBinder is one shared instance, and the host
            // resolves as itself.
            using (var host = new UnityContainerHost())
            {
                int before = BindingTestConfigurer.Configured;
                var manager = host.Container.Resolve<IBindingManager>();
                Assert.IsType<BindingManager>(manager);
                host.UpdateContainer();
                Assert.Equal(before + 1, BindingTestConfigurer.Configured);
                Assert.Same(host.Container.Resolve<ExpressionBinder>(), host.Container.Resolve<ExpressionBinder>());
                Assert.Same(host, host.Container.Resolve<IUnityContainerHost>());
                Assert.IsType<ObservableList<int>>(host.Container.Resolve<IObservableList<int>>());
            }
            // Configurers run before the container is first asked for still get it.
            using (var host = new UnityContainerHost())
            {
                host.UpdateContainer();
                Assert.IsType<BindingManager>(host.Container.Resolve<IBindingManager>());
            }
        }

        [Fact]
        public void ReadOnlyDecoratorRefusesEveryChange()
        {
            var inner = new Dictionary<int, string> { { 1, "a" } };
            // Reads pass through to the inner dictionary. Every change throws
            // NotSupportedException, and the inner dictionary keeps only key 1.
            var dict = new ReadOnlyDictionaryDecorator<int, string>(inner);
            Assert.Equal("a", dict[1]);
            Assert.Throws<NotSupportedException>(() => dict.Add(2, "b"));
            Assert.Throws<NotSupportedException>(() => dict[1] = "b");
            Assert.Throws<NotSupportedException>(() => dict.Remove(1));
            Assert.Throws<NotSupportedException>(() => dict.Clear());
            Assert.Equal(new[] { 1 }, inner.Keys);
        }
    
        [Fact]
        public void QueueHandsItemsOverInOrderBetweenTwoThreads()
        {
            // On an empty queue, Dequeue returns null instead of throwing. Peek returns the head
            // without removing it.
            var queue = new LockFreeQueue<string>();
            Assert.True(queue.IsEmpty());
            Assert.Null(queue.Dequeue());
            queue.Enqueue("a");
            queue.Enqueue("b");
            Assert.Equal("a", queue.Peek());
            Assert.Equal(new[] { "a", "b", null }, new[] { queue.Dequeue(), queue.Dequeue(), queue.Dequeue() });

            const int count = 50000;
            // Two producers tagged x and y both finish before the queue is drained. Their items
            // may interleave, so order is checked per tag: each tag's items must come out in the
            // order that producer enqueued them.
            var producers = new[] { "x", "y" }.Select(tag => new System.Threading.Thread(() =>
            {
                for (int i = 0; i < count; i++)
                    queue.Enqueue(tag + i);
            })).ToList();
            producers.ForEach(t => t.Start());
            producers.ForEach(t => t.Join());
            var received = new List<string>();
            while (!queue.IsEmpty())
                received.Add(queue.Dequeue());
            foreach (var tag in new[] { "x", "y" })
                Assert.Equal(Enumerable.Range(0, count).Select(i => tag + i), received.Where(r => r[0] == tag[0]));

            // A consumer draining while the producer adds loses nothing and keeps the order.
            received.Clear();
            var producer = new System.Threading.Thread(() =>
            {
                for (int i = 0; i < count; i++)
                    queue.Enqueue("z" + i);
            });
            producer.Start();
            // The loop stops once every item has arrived, or once the producer has ended and the
            // queue is empty. If an item were lost, the loop would end with a short list instead
            // of spinning forever.
            while (received.Count < count && (producer.IsAlive || !queue.IsEmpty()))
            {
                if (!queue.IsEmpty())
                    received.Add(queue.Dequeue());
            }
            Assert.Equal(Enumerable.Range(0, count).Select(i => "z" + i), received);
        }
    }
}
