using System.Runtime.CompilerServices;

namespace LineGraphing
{
    public partial struct AxisRange
    {
        /// <summary>
        /// Takes the axis's current limits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private AxisRange(SeismicLog.IAxis axis)
        {
            Min = axis.Min;
            Max = axis.Max;
        }
    }
}
