/*
 * Event data carrying one depth value, which the constructor stores through the Depth property;
 * the public setter lets it be replaced afterwards.
 */
using System;
using System.Runtime.CompilerServices;

namespace SeismicLog
{
    public class DepthChangedEventArgs : EventArgs
    {
        double _depth;
        public double Depth { [MethodImpl(MethodImplOptions.NoInlining)]
get => _depth; [MethodImpl(MethodImplOptions.NoInlining)]
set => _depth = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DepthChangedEventArgs(double depth)
            : base()
        {
            Depth = depth;
        }
    }
}
