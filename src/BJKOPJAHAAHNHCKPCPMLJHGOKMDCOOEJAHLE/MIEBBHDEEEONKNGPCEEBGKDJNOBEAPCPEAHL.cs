using System.Threading;
using System.Runtime.CompilerServices;
namespace BJKOPJAHAAHNHCKPCPMLJHGOKMDCOOEJAHLE
{
    public partial class MIEBBHDEEEONKNGPCEEBGKDJNOBEAPCPEAHL<T>
    {
        private partial class Node
        {
            public T Value;
            public MIEBBHDEEEONKNGPCEEBGKDJNOBEAPCPEAHL<T>.Node Next;
            [MethodImpl(MethodImplOptions.NoInlining)]
            public Node() : this(default(T), null)
            {
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public Node(T val) : this(val, null)
            {
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public Node(T val, MIEBBHDEEEONKNGPCEEBGKDJNOBEAPCPEAHL<T>.Node next)
            {
                Value = val;
                Next = next;
            }
        }
        /// <summary>
        /// head is a sentinel: items start at head.Next, and the queue is empty when that is null.
        /// A dequeue moves head on to the node it takes, which becomes the new sentinel.
        /// </summary>
        private MIEBBHDEEEONKNGPCEEBGKDJNOBEAPCPEAHL<T>.Node head;
        private MIEBBHDEEEONKNGPCEEBGKDJNOBEAPCPEAHL<T>.Node tail;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MIEBBHDEEEONKNGPCEEBGKDJNOBEAPCPEAHL()
        {
            head = new MIEBBHDEEEONKNGPCEEBGKDJNOBEAPCPEAHL<T>.Node();
            tail = head;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool FHIMKCBMMLEGMADDLBFMJGIOOEIGEGEGALEN()
        {
            return head.Next == null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void JCFBDOAIGBHLDOOAMIIHDONMNCEAEALFOHPJ(T val)
        {
            MIEBBHDEEEONKNGPCEEBGKDJNOBEAPCPEAHL<T>.Node node = new MIEBBHDEEEONKNGPCEEBGKDJNOBEAPCPEAHL<T>.Node(val);
            MIEBBHDEEEONKNGPCEEBGKDJNOBEAPCPEAHL<T>.Node lastNode;
            while (true)
            {
                lastNode = tail;
                MIEBBHDEEEONKNGPCEEBGKDJNOBEAPCPEAHL<T>.Node next = lastNode.Next;
                // Re-reading tail confirms that lastNode and next form a consistent snapshot. If
                // tail moved meanwhile, start over.
                if (tail != lastNode)
                {
                    continue;
                }
                if (next == null)
                {
                    // Succeeds only if no other thread appended first. Otherwise retry.
                    if (Interlocked.CompareExchange<MIEBBHDEEEONKNGPCEEBGKDJNOBEAPCPEAHL<T>.Node>(ref tail.Next, node, null) == null)
                    {
                        break;
                    }
                }
                else
                {
                    // Tail lags behind a node another thread linked, so help advance it before
                    // retrying.
                    Interlocked.CompareExchange<MIEBBHDEEEONKNGPCEEBGKDJNOBEAPCPEAHL<T>.Node>(ref tail, next, lastNode);
                }
            }
            // Failure is harmless here, because another thread already advanced tail.
            Interlocked.CompareExchange<MIEBBHDEEEONKNGPCEEBGKDJNOBEAPCPEAHL<T>.Node>(ref tail, node, lastNode);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public T ENFDBKPACBPGHFMJIINOPMGAMPEDPBOCLBJM()
        {
            MIEBBHDEEEONKNGPCEEBGKDJNOBEAPCPEAHL<T>.Node firstNode;
            MIEBBHDEEEONKNGPCEEBGKDJNOBEAPCPEAHL<T>.Node sentinel;
            while ((firstNode = (sentinel = head).Next) != null)
            {
                // If tail still points at the sentinel, a node was linked after it but tail was
                // not advanced yet: help advance it, so tail never refers to a removed node.
                Interlocked.CompareExchange<MIEBBHDEEEONKNGPCEEBGKDJNOBEAPCPEAHL<T>.Node>(ref tail, firstNode, sentinel);
                // Only the thread whose exchange succeeds takes this node. The others loop and
                // reload head.
                if (Interlocked.CompareExchange<MIEBBHDEEEONKNGPCEEBGKDJNOBEAPCPEAHL<T>.Node>(ref head, firstNode, sentinel) == sentinel)
                {
                    return firstNode.Value;
                }
            }
            // An empty queue yields default(T), which is indistinguishable from a stored default.
            return default(T);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public T JPDPGFDMADPKAJBMINCPPDDKGLJHCGJNNFOE()
        {
            MIEBBHDEEEONKNGPCEEBGKDJNOBEAPCPEAHL<T>.Node firstNode = head.Next;
            if (firstNode != null)
            {
                return firstNode.Value;
            }
            return default(T);
        }
    }
}
