/*
 * Extension methods that follow a log through its secondary logs, giving the chain as a sequence
 * of logs or of their formats.
 */
using System.Collections.Generic;
using System.Linq;

using Fennoro.Log.Data;
using SeismicLog;

namespace DRARENEX {
    public static class SeismicLogExtensions
    {
        public static IEnumerable<ILogFormat>
        EnumerateChainData(
            this ILog log
        ) {
            return
                log.EnumerateChain().
                Select(l => l.GetFormat());
        }

        public static IEnumerable<ILog>
        EnumerateChain(
            this ILog log
        ) {
            // A null log ends the recursion, so a null receiver gives an empty sequence; otherwise
            // the log comes first, then the chain built from its secondary log.
            if (log != null) {
                return Enumerable.Concat(
                    Enumerable.Repeat(log, 1),
                    EnumerateChain(log.GetSecondaryLog())
                );
            }
            return Enumerable.Empty<ILog>();
        }
    }
}
