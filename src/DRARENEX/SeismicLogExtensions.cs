using System.Collections.Generic;
using System.Linq;

using Fennoro.Log.Data;

namespace DRARENEX {
    public static class SeismicLogExtensions
    {
        public static IEnumerable<GBLNBLGIECOIPPMBEOMGEFEBFNHBGIBNGEAI>
        EnumerateChainData(
            this KPOMIJACMDLIHNJMOKFACJEDIGOMGJIMIGMG log
        ) {
            // One data item per log in the chain, in the same order as EnumerateChain.
            return
                log.EnumerateChain().
                Select(l => l.GLPNODEGLOBCKLJGOLBEEKHFAMMLMBAGHGNO());
        }

        public static IEnumerable<KPOMIJACMDLIHNJMOKFACJEDIGOMGJIMIGMG>
        EnumerateChain(
            this KPOMIJACMDLIHNJMOKFACJEDIGOMGJIMIGMG log
        ) {
            // Yields this log first, then each log reached through the chaining call, ending at
            // the first null link; a null log gives an empty sequence.
            if (log != null) {
                return Enumerable.Concat(
                    Enumerable.Repeat(log, 1),
                    EnumerateChain(log.PODJOPIJHGMKDFALJBNDDPJEBOBGMGPPEJKM())
                );
            }
            return Enumerable.Empty<KPOMIJACMDLIHNJMOKFACJEDIGOMGJIMIGMG>();
        }
    }
}
