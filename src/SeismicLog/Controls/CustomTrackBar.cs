/*
 * Maps a track bar's integer positions onto a float range ValueMin..ValueMax through one scale
 * factor. The factor is recomputed whenever the integer range or either float bound changes, so
 * ValueF converts in both directions.
 */
using System;
using System.Windows.Forms;

namespace SeismicLog.Controls
{
    public class CustomTrackBar : TrackBar
    {
        private float _valueMin;
        private float _valueScale;


        public CustomTrackBar()
        {
            _valueScale = 1;
            _valueMin = Minimum;
            _valueMax = Maximum;
            UpdateScale();
        }

        public int ValueRange
        {
            get { return this.Maximum - this.Minimum; }
            set
            {
                // A zero or negative range is rejected; the integer range then always starts at 0.
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
                Minimum = 0;
                Maximum = value;
                UpdateScale();
            }

        }

        public float ValueMin
        {
            get { return _valueMin; }
            set
            {
                _valueMin = value;
                UpdateScale();
            }
        }

        private float _valueMax;

        public float ValueMax
        {
            get { return _valueMax; }
            set
            {
                _valueMax = value;
                UpdateScale();
            }
        }

        public float ValueF
        {
            // With Minimum 0, Maximum 100, ValueMin 2 and ValueMax 4, the scale is 50, so position
            // 25 reads as 25 / 50 + 2 = 2.5.
            get { return ((float)Value - (float)Minimum) / _valueScale + _valueMin; }
            // The cast truncates toward zero, and a result outside Minimum..Maximum is rejected by
            // TrackBar.Value.
            set { Value = (int)((value - _valueMin) * _valueScale) + this.Minimum; }
        }


        private void UpdateScale()
        {
            // Skipping here avoids dividing by zero, and the previous scale is kept.
            if (this.Maximum == this.Minimum || _valueMax == _valueMin)
            {
                return;
            }
            _valueScale = ((float)(this.Maximum - this.Minimum) / (_valueMax - _valueMin));
        }
    }
}
