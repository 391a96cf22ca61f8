using System.Threading;
using System.Runtime.CompilerServices;
namespace Concurrency
{
    public partial class LockFreeQueue<T>
    {
        private partial class Node
        {
            public T Value;
            public LockFreeQueue<T>.Node Next;
            [MethodImpl(MethodImplOptions.NoInlining)]
            public Node() : this(default(T), null)
            {
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public Node(T val) : this(val, null)
            {
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public Node(T val, LockFreeQueue<T>.Node next)
            {
                Value = val;
                Next = next;
            }
        }
        /// <summary>
        /// head is a sentinel: items start at head.Next, and the queue is empty when that is null.
        /// A dequeue moves head on to the node it takes, which becomes the new sentinel.
        /// </summary>
        private LockFreeQueue<T>.Node head;
        private LockFreeQueue<T>.Node tail;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LockFreeQueue()
        {
            head = new LockFreeQueue<T>.Node();
            tail = head;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsEmpty()
        {
            return head.Next == null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Enqueue(T val)
        {
            LockFreeQueue<T>.Node node = new LockFreeQueue<T>.Node(val);
            LockFreeQueue<T>.Node lastNode;
            while (true)
            {
                lastNode = tail;
                LockFreeQueue<T>.Node next = lastNode.Next;
                // Re-reading tail confirms that lastNode and next form a consistent snapshot. If
                // tail moved meanwhile, start over.
                if (tail != lastNode)
                {
                    continue;
                }
                if (next == null)
                {
                    // Succeeds only if no other thread appended first. Otherwise retry.
                    if (Interlocked.CompareExchange<LockFreeQueue<T>.Node>(ref tail.Next, node, null) == null)
                    {
                        break;
                    }
                }
                else
                {
                    // Tail lags behind a node another thread linked, so help advance it before
                    // retrying.
                    Interlocked.CompareExchange<LockFreeQueue<T>.Node>(ref tail, next, lastNode);
                }
            }
            // Failure is harmless here, because another thread already advanced tail.
            Interlocked.CompareExchange<LockFreeQueue<T>.Node>(ref tail, node, lastNode);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public T Dequeue()
        {
            LockFreeQueue<T>.Node firstNode;
            LockFreeQueue<T>.Node sentinel;
            while ((firstNode = (sentinel = head).Next) != null)
            {
                // If tail still points at the sentinel, a node was linked after it but tail was
                // not advanced yet: help advance it, so tail never refers to a removed node.
                Interlocked.CompareExchange<LockFreeQueue<T>.Node>(ref tail, firstNode, sentinel);
                // Only the thread whose exchange succeeds takes this node. The others loop and
                // reload head.
                if (Interlocked.CompareExchange<LockFreeQueue<T>.Node>(ref head, firstNode, sentinel) == sentinel)
                {
                    return firstNode.Value;
                }
            }
            // An empty queue yields default(T), which is indistinguishable from a stored default.
            return default(T);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public T Peek()
        {
            LockFreeQueue<T>.Node firstNode = head.Next;
            if (firstNode != null)
            {
                return firstNode.Value;
            }
            return default(T);
        }
    }
}
