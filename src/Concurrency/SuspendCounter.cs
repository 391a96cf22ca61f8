/*
 * Tracks nested suspensions with a depth counter. Enter raises the depth and Exit lowers it, and
 * the counter reports suspended while the depth is above zero. RunSuspended brackets an action
 * with that pair, and RunIfNotSuspended skips its action while any suspension is open. Apply is a
 * separate chaining helper: it runs an action on an object and returns that same object.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO.Compression;
using System.Xml.Serialization;
using CollectionUtilities;
using Synchronization;
using System.Windows.Forms.VisualStyles;

namespace Concurrency
{
    public static class ObjectExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T Apply<T>(
            this T obj, 
            Action<T> action)
            where T : class
        {
            action(obj);
            return obj;
        }
    }

    public class SuspendCounter : UpdateLatch
    {
        /// <summary>
        /// Number of Enter calls not yet matched by Exit; starts at zero.
        /// </summary>
        private int depth;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Enter()
        {
            depth++;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Exit()
        {
            // An unbalanced Exit throws instead of driving the depth negative, so every Exit must
            // follow an earlier Enter.
            if (depth == 0)
                throw new InvalidOperationException();
            depth--;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName()]
        public bool GetIsSuspended()
        {
            return depth > 0;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RunSuspended(Action action)
        {
            // Nests with other Enter calls; the depth drops again once the action returns or throws.
            Enter();
            try
            {
                action();
            }
            finally
            {
                Exit();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RunIfNotSuspended(Action action)
        {
            if (!GetIsSuspended())
                action();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SuspendCounter()
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
        }
    }
}
