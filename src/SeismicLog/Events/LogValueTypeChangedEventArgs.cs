using System;
using System.ComponentModel;
using System.Linq;

using SeismicLog.Common;
using Fennoro.Log.Data;

using SeismicLog;

namespace SeismicLog.Events
{
    /// <summary>
    /// The arguments for the event raised when the value type of a logger changes.
    /// </summary>
    public class LogValueTypeChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Describes the change which invoked this event.
        /// </summary>
        public readonly LogValueTypeChangedKind Kind;

        /// <summary>
        /// The sub-detector for which values have changed.
        /// </summary>
        public readonly IValueType SubDetector;

        /// <summary>
        /// The logger whose value type changed.
        /// </summary>
        public readonly ILog Logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="LogValueTypeChangedEventArgs"/> class.
        /// </summary>
        /// <param name="lvtck">The change that occured.</param>
        /// <param name="subdet">The sub-detector for which values changed.</param>
        /// <param name="logger">The logger whose value type changed.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LogValueTypeChangedEventArgs(LogValueTypeChangedKind lvtck, IValueType subdet, ILog logger)
        {
            // Runs before any argument check, so it applies even when the arguments would be
            // rejected.
            ReflectionHelpers.EnsureReferencingAssemblyAllowed();
            // A cast integer can carry any value into an enum parameter, so only values actually
            // defined on LogValueTypeChangedKind are accepted; an undefined number, including an
            // unnamed combination, is rejected.
            if (!Enum.GetValues(typeof(LogValueTypeChangedKind)).Cast<LogValueTypeChangedKind>().Contains(lvtck))
            {
                throw new InvalidEnumArgumentException(nameof(lvtck), (int)lvtck, typeof(LogValueTypeChangedKind));
            }
            // Either reference being null rejects the call, but the exception names neither
            // parameter.
            if (subdet == null || logger == null)
            {
                throw new ArgumentNullException();
            }
            // Fields are set only after every check passes, so a constructed instance always holds
            // a defined kind and non-null detector and logger.
            this.Kind = lvtck;
            this.SubDetector = subdet;
            this.Logger = logger;
        }
    }
}
