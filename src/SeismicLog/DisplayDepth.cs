/*
 * Immutable pairing of a depth and its unit with a display string that is formatted from both
 * once, in the constructor, so Text always matches them.
 */
using System.Runtime.CompilerServices;

namespace SeismicLog
{
    public struct DisplayDepth
    {
        public readonly double Depth;
        public readonly string Text;
        public readonly string Unit;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DisplayDepth(double depth, string unit)
        {
            Depth = depth;
            Unit = unit;
            Text = string.Format(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(26516), depth, unit);
        }
    }
}
