using System;
using Fennoro.Log.Data.Seismic.ShearWave;

namespace Recording
{
    /// <summary>
    /// Raised by ShearWaveLogRecorder.DataReceived for each sample row appended to the strike being
    /// recorded: the number of samples the strike now holds, and the strike.
    /// </summary>
    internal class StrikeDataEventArgs : EventArgs
    {
        private readonly int _sampleIndex;

        public StrikeDataEventArgs(int sampleIndex, float[] samples, ShearWaveStrike strike)
        {
            _sampleIndex = sampleIndex;
            Strike = strike;
        }

        public ShearWaveStrike Strike { get; private set; }

        public int GetSampleIndex()
        {
            return _sampleIndex;
        }
    }

    /// <summary>
    /// Raised by ShearWaveLogRecorder.StackStrikeCompleted when a strike recorded while stacking is
    /// complete: the stack it will join, and the strike.
    /// </summary>
    internal class StackStrikeEventArgs : EventArgs
    {
        private readonly ShearWaveStrikeStack _stack;
        private readonly ShearWaveStrike _strike;

        public StackStrikeEventArgs(ShearWaveStrikeStack stack, ShearWaveStrike strike)
        {
            _stack = stack;
            _strike = strike;
        }

        public ShearWaveStrikeStack GetStack()
        {
            return _stack;
        }

        public ShearWaveStrike BCFLBNDAJDPLADBHHFNLCHBMJALCPEDBGBMK()
        {
            return _strike;
        }
    }
}
