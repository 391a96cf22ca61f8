/*
 * Holds three ordered lists of LineFilterRange, one each for hue, saturation and value, and
 * converts them to text and to a length-prefixed binary form. The constructor is the only place
 * that checks each range's FilterType against its list. Deserialize builds its result through that
 * constructor, so data read back is checked the same way. Serialize and Deserialize mirror each
 * other section by section and use LineFilterRange.Serialize and LineFilterRange.FromStream for
 * each element.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fennoro.Log.Data.Optical;

namespace SeismicLog
{
    public class OpticalStateConfigurationRangeRestriction
    {
        private readonly List<LineFilterRange> _huerange;
        private readonly List<LineFilterRange> _satRange;
        private readonly List<LineFilterRange> _valRange;

        public List<LineFilterRange> HueRange { get { return _huerange; } }
        public List<LineFilterRange> SatRange { get { return _satRange; } }
        public List<LineFilterRange> ValRange { get { return _valRange; } }

        /// <summary>
        /// A null argument gives an empty list, and each sequence keeps its order. Any range whose
        /// FilterType does not match its argument throws ArgumentOutOfRangeException, so a hue
        /// range passed as sat stops construction.
        /// </summary>
        public OpticalStateConfigurationRangeRestriction(IEnumerable<LineFilterRange> hue,
            IEnumerable<LineFilterRange> sat, IEnumerable<LineFilterRange> val)
        {
            _huerange = new List<LineFilterRange>();
            _satRange = new List<LineFilterRange>();
            _valRange = new List<LineFilterRange>();

            if (hue != null)
            {
                foreach (var i in hue)
                {
                    if (i.FilterType != FilterRangeType.Hue) throw new ArgumentOutOfRangeException();
                    _huerange.Add(i);
                }
            }

            if (sat != null)
            {
                foreach (var i in sat)
                {
                    if (i.FilterType != FilterRangeType.Saturation) throw new ArgumentOutOfRangeException();
                    _satRange.Add(i);
                }
            }

            if (val != null)
            {
                foreach (var i in val)
                {
                    if (i.FilterType != FilterRangeType.Value) throw new ArgumentOutOfRangeException();
                    _valRange.Add(i);
                }
            }
        }

        /// <summary>
        /// Two instances are equal only when all three lists match element by element in the same
        /// order, so the same ranges listed in another order compare unequal. A null argument gives
        /// false.
        /// </summary>
        public bool Equals(OpticalStateConfigurationRangeRestriction a)
        {
            if (a == null) return false;

            // Checking the counts first keeps the index loops below within the bounds of both
            // lists.
            if (_huerange.Count != a._huerange.Count || _satRange.Count != a._satRange.Count || _valRange.Count != a._valRange.Count)
                return false;

            for (int i = 0; i < _huerange.Count; i++)
            {
                if (!_huerange[i].Equals(a._huerange[i])) return false;
            }

            for (int i = 0; i < _satRange.Count; i++)
            {
                if (!_satRange[i].Equals(a._satRange[i])) return false;
            }

            for (int i = 0; i < _valRange.Count; i++)
            {
                if (!_valRange[i].Equals(a._valRange[i])) return false;
            }

            return true;
        }

        public override string ToString()
        {
            return $"HUE:[{EvalRanges(_huerange)}] SAT:[{EvalRanges(_satRange)}] VAL:[{EvalRanges(_valRange)}]";
        }

        /// <summary>
        /// Joins each range as Min-Max with a pipe, so hue ranges 0-10 and 20-30 give "0-10|20-30".
        /// An empty list gives "none", which also keeps Aggregate from throwing on an empty
        /// sequence.
        /// </summary>
        private string EvalRanges(List<LineFilterRange> ranges)
        {
            if (ranges.Count > 0)
            {
                return ranges.Select(item => $"{item.Min}-{item.Max}").Aggregate((acc, next) => acc + "|" + next);
            }

            return "none";
        }

        /// <summary>
        /// For hue, then saturation, then value, writes an Int32 count followed by each range as an
        /// Int32 byte length and its bytes. One hue range and nothing else yields count 1, that
        /// range's length and bytes, then 0 and 0. The writer is not disposed, so the returned
        /// stream stays open with its position at the end.
        /// </summary>
        public MemoryStream Serialize()
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(stream);

            bw.Write(_huerange.Count);
            foreach (var r in _huerange)
            {
                using (var s = r.Serialize())
                {
                    var b = s.ToArray();
                    // The length prefix lets Deserialize hand each range exactly its own bytes.
                    bw.Write(b.Length);
                    bw.Write(b);
                }
            }

            bw.Write(_satRange.Count);
            foreach (var r in _satRange)
            {
                using (var s = r.Serialize())
                {
                    var b = s.ToArray();
                    bw.Write(b.Length);
                    bw.Write(b);
                }
            }

            bw.Write(_valRange.Count);
            foreach (var r in _valRange)
            {
                using (var s = r.Serialize())
                {
                    var b = s.ToArray();
                    bw.Write(b.Length);
                    bw.Write(b);
                }
            }

            return stream;
        }

        public static OpticalStateConfigurationRangeRestriction Deserialize(Stream stream)
        {
            try
            {
                var h = new List<LineFilterRange>();
                var s = new List<LineFilterRange>();
                var v = new List<LineFilterRange>();

                // Reading starts at offset zero, so a stream just returned by Serialize, with its
                // position at the end, can be passed in directly. The stream must support seeking.
                stream.Position = 0x0;
                // Disposing the reader also closes the caller's stream.
                using (var br = new BinaryReader(stream))
                {
                    var hc = br.ReadInt32();
                    for (int i = 0; i < hc; i++)
                    {
                        var length = br.ReadInt32();
                        // Each range is decoded from a stream holding only its own bytes, so one
                        // range's decoder cannot read into the next entry.
                        using (var s1 = new MemoryStream(br.ReadBytes(length)))
                        {
                            h.Add(LineFilterRange.FromStream(s1));
                        }
                    }

                    var sc = br.ReadInt32();
                    for (int i = 0; i < sc; i++)
                    {
                        var length = br.ReadInt32();
                        using (var s1 = new MemoryStream(br.ReadBytes(length)))
                        {
                            s.Add(LineFilterRange.FromStream(s1));
                        }
                    }

                    var vc = br.ReadInt32();
                    for (int i = 0; i < vc; i++)
                    {
                        var length = br.ReadInt32();
                        using (var s1 = new MemoryStream(br.ReadBytes(length)))
                        {
                            v.Add(LineFilterRange.FromStream(s1));
                        }
                    }

                    // Building through the constructor re-checks each range's FilterType against
                    // its section.
                    return new OpticalStateConfigurationRangeRestriction(h, s, v);
                }
            }
            catch
            {
                // Any failure, such as a short stream, a bad length or a FilterType in the wrong
                // section, is rethrown as a bare InvalidOperationException without the original
                // exception.
                throw new InvalidOperationException();
            }
        }
    }
}
