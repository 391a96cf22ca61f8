/*
 * Holds an immutable pair of 0–255 bounds plus a filter type, and derives scaled bounds from them:
 * degrees for hue, a 0–1 fraction otherwise. Serialize and FromStream round-trip only the raw
 * bounds and type, as twelve bytes, and the scaled values are rebuilt by the constructor.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace Fennoro.Log.Data.Optical {
    public class LineFilterRange {
        public readonly int Min, Max;
        public readonly double Radmin, RadMax;
        public readonly FilterRangeType FilterType;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LineFilterRange(int min, int max, FilterRangeType type) {
            FilterType = type;
            Max = max;
            Min = min;

            // Hue maps 0..255 onto 0..360, e.g. 128 gives 128/255*360 ≈ 180.7; every other type
            // maps onto 0..1, e.g. 128 gives ≈ 0.502.
            switch(type) {
                case FilterRangeType.Hue:
                    Radmin = ((min / 255.0f) * 360.0f); //turn into degrees
                    RadMax = ((max / 255.0f) * 360.0f);
                    break;
                default:
                    Radmin = min / 255f;
                    RadMax = max / 255.0f;
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(LineFilterRange filter) {
            // Only raw fields are compared, since the scaled ones follow from them; a null
            // argument throws NullReferenceException.
            return Min == filter.Min && Max == filter.Max && FilterType == filter.FilterType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MemoryStream Serialize() {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);

            // Three 4-byte ints in the order FromStream reads them; the returned stream is left
            // positioned at its end.
            writer.Write(Min);
            writer.Write(Max);
            writer.Write((int)FilterType);

            return stream;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LineFilterRange FromStream(Stream data) {
            try { 
                // Rewinding lets a freshly serialized stream be read directly; disposing the
                // reader also closes data, and any read failure, e.g. fewer than 12 bytes, becomes
                // a bare InvalidOperationException.
                data.Position = 0;
                using(BinaryReader reader = new BinaryReader(data)) {
                    var min = reader.ReadInt32();
                    var max = reader.ReadInt32();
                    var type = reader.ReadInt32();

                    return new LineFilterRange(min, max, (FilterRangeType)type);
                }
            } catch(Exception) {
                throw new InvalidOperationException();
            }
        }
    }
}
