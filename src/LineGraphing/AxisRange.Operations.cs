/*
 * Models a one-dimensional axis interval with float bounds, where NaN in both bounds marks an
 * empty range. Ranges come from the static factories, grow with Include (and Union over a
 * sequence), and are then turned into display bounds by Padded or Rounded. Both chain RoundToStep,
 * then AroundMinimum when the rounded span is zero, then WidenIfNarrow. The NaN-ignoring helpers
 * let an empty range take on the first real value it includes. ApplyTo copies a finished range
 * onto an axis only when both bounds are numbers.
 */
using System.Collections.Generic;
using System.Linq;
using LineGraphing;
using System.Runtime.CompilerServices;

namespace LineGraphing
{
    public static class AxisRangeExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AxisRange Union(this IEnumerable<AxisRange> ranges)
        {
            // Starts from the NaN empty range, so an empty sequence yields an empty range, and the
            // first element's real bounds replace the NaNs.
            return ranges.Aggregate(AxisRange.CreateEmpty(), (total, next) => total.Include(next));
        }
    }

    public partial struct AxisRange
    {
        public float Max;
        public float Min;
        private const double MagnitudeOffset = 3d;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public float GetSpan()
        {
            return Max - Min;
        }

        public float Center
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetSpan() / 2 + Min; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(float value)
        {
            // An empty range (both bounds NaN) contains only NaN, and a range with a single NaN
            // bound contains nothing.
            if (float.IsNaN(Min))
            {
                return float.IsNaN(Max) && float.IsNaN(value);
            }
            else if (float.IsNaN(Max))
            {
                return false;
            }

            return value >= Min && value <= Max;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(AxisRange other)
        {
            // Checking both endpoints is enough for an interval; an empty other range is contained
            // only by an empty range, since only that one contains NaN.
            return Contains(other.Max) && Contains(other.Min);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private AxisRange(float min, float max)
        {
            Min = min;
            Max = max;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyTo(SeismicLog.IAxis axis)
        {
            // A range with either bound NaN, including the empty range, leaves the axis unchanged.
            if (float.IsNaN(Min) || float.IsNaN(Max))
            {
                return;
            }

            axis.Min = Min;
            axis.Max = Max;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AxisRange FromAxis(SeismicLog.IAxis axis)
        {
            return new AxisRange(axis);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AxisRange FromBounds(float min, float max)
        {
            return new AxisRange(min, max);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AxisRange FromStart(float start, float length)
        {
            // A negative length gives Min greater than Max; no ordering is enforced.
            return new AxisRange(start, start + length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AxisRange CreateEmpty()
        {
            return new AxisRange(float.NaN, float.NaN);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static float MinIgnoringNaN(float first, float second)
        {
            // Treats NaN as missing: one NaN argument returns the other, and two NaNs return NaN,
            // which keeps empty ranges empty where System.Math.Min would propagate NaN.
            if (float.IsNaN(first))
            {
                return second;
            }
            else if (float.IsNaN(second))
            {
                return first;
            }

            return System.Math.Min(first, second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static float MaxIgnoringNaN(float first, float second)
        {
            if (float.IsNaN(first))
            {
                return second;
            }
            else if (float.IsNaN(second))
            {
                return first;
            }

            return System.Math.Max(first, second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AxisRange Include(AxisRange other)
        {
            // Takes the outer bounds of both ranges; 2..5 including 4..9 gives 2..9, and including
            // an empty range returns the same bounds.
            return new AxisRange(MinIgnoringNaN(Min, other.Min), MaxIgnoringNaN(Max, other.Max));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AxisRange Include(float value)
        {
            // An empty range including 7 becomes the zero-span range 7..7, which Padded and
            // Rounded later expand through AroundMinimum.
            return new AxisRange(MinIgnoringNaN(Min, value), MaxIgnoringNaN(Max, value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AxisRange RoundToStep()
        {
            // A zero span is returned unchanged, because its base-10 logarithm would be negative
            // infinity.
            if (0 == GetSpan())
            {
                return this;
            }

            // The step is the power of ten one decade below the span's magnitude; a span of 37
            // gives floor(1.57) - 1 = 0, so the step is 1.
            double exponent = System.Math.Floor(System.Math.Log(GetSpan(), 10)) - 1;
            double step = System.Math.Pow(10, exponent);

            // More than 80 steps means the grid is too fine, so the step moves up a decade; 5..95
            // has span 90, the step becomes 10, and the range rounds to 0..100.
            if (GetSpan() > 80 * step)
            {
                step *= 10;
            }

            // Min is floored and Max ceiled, so the result always covers the original range; with
            // step 1, 3.2..40.2 becomes 3..41.
            return new AxisRange((float)(System.Math.Floor(Min / step) * step), (float)(System.Math.Ceiling(Max / step) * step));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AxisRange WidenIfNarrow()
        {
            // Inverted ranges are returned as they are.
            float low = Min, high = Max;
            if (low > high)
            {
                return new AxisRange(Min, Max);
            }

            float f = high - low;
            float c = f / 2 + low;

            // The exponent comes from the center's magnitude. A logarithm within 0.00001 of an
            // integer is rounded, so float error near exact powers of ten is not floored a decade
            // too low. Otherwise it is floored, and subtracting 3 makes the cell width three
            // decades below the center.
            double e = System.Math.Log(c, 10);
            double d = System.Math.Round(e);
            e = System.Math.Abs(e - d) < 0.00001 ? d : System.Math.Floor(e);
            e -= 3;

            float rng = (float)System.Math.Pow(10, e);
            // Only spans no wider than one cell are replaced. For 1000..1000.5 the center is
            // 1000.25, the cell width is 1, and the steps below move i from 999 to 1000, giving
            // 1000..1001.
            if (f <= rng)
            {
                float off = rng / 2;
                int i = (int)System.Math.Floor((c - off) / rng);
                float rngStart = i * rng;
                if (rngStart >= c)
                {
                    i--;
                    rngStart = i * rng;
                }

                float rngEnd = (i + 1) * rng;
                if (rngEnd <= c)
                {
                    i++;
                    rngStart = i * rng;
                    rngEnd = (i + 1) * rng;
                }

                // If no single cell strictly surrounds the center, this falls back to a two-cell
                // window starting one cell below the center.
                if (rngStart >= c || rngEnd <= c)
                {
                    i = (int)System.Math.Floor((c - rng) / rng);
                    rngStart = i * rng;
                    if (rngStart >= c)
                    {
                        i--;
                        rngStart = i * rng;
                    }

                    rngEnd = (i + 2) * rng;
                    if (rngEnd <= c)
                    {
                        i++;
                        rngStart = i * rng;
                        rngEnd = (i + 2) * rng;
                    }
                }

                return new AxisRange(rngStart, rngEnd);
            }

            return new AxisRange(Min, Max);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AxisRange Padded()
        {
            if (float.IsNaN(Max))
            {
                return this;
            }

            // Extends only Max by 10% of the span before rounding, so 0..50 becomes 0..55.
            AxisRange copy = new AxisRange(Min, Max + .10f * GetSpan());

            AxisRange abb = copy.RoundToStep();
            // A zero-span result, such as a single included value, is expanded to neighbouring
            // power-of-ten bounds.
            if (abb.GetSpan() == 0)
            {
                abb = abb.AroundMinimum();
            }

            return abb.WidenIfNarrow();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AxisRange Rounded()
        {
            if (float.IsNaN(Max))
            {
                return this;
            }

            AxisRange abb = RoundToStep();
            if (0 == abb.GetSpan())
            {
                abb = abb.AroundMinimum();
                // When the expanded range straddles zero, Min is pinned to 0; a 0..0 range becomes
                // -10..10 and then 0..10.
                if (abb.Contains(0))
                {
                    abb.Min = 0;

                    return abb.WidenIfNarrow();
                }
            }

            return abb.WidenIfNarrow();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AxisRange AroundMinimum()
        {
            float min = Min, max = Max;

            // A zero minimum has no magnitude to scale by, so fixed bounds -10..10 are used.
            if (min == 0)
            {
                min = -10;
                max = 10;
            }
            else
            {
                // Scales to the decade above the value's digit exponent and brackets it. For 0.25
                // the exponent is -2 and the scale is 0.1, so floor(2.5) and ceil(2.5) give
                // 0.2..0.3. For 5 the scale is 10, giving 0..10.
                int pow = GetExponent(min);
                double scale = System.Math.Pow(10, pow + 1);
                double ratio = min / scale;
                double lower = System.Math.Floor(ratio), upper = System.Math.Ceiling(ratio);
                min = (float)(scale * lower);
                max = (float)(scale * upper);
            }

            return new AxisRange(min, max);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetExponent(double value)
        {
            // Matches the value's text form with a pattern of integer digits, decimal digits and
            // suffixes. A nonempty decimal part yields minus its digit count, so "0.25" gives -2.
            // A text of "0" with no decimal part yields 0.
            var matcher = new System.Text.RegularExpressions.Regex(@"^(([0-9]*)(\.([0-9]*))?(?!%))|([0-9]*)%|([eE][\+\-]?)([0-9]+)$");
            var m = matcher.Match(value.ToString());

            int e = 0;
            string intPart = "0";
            string decPart = "0";
            int o = 0;
            if (m.Groups[2].Success)
            {
                intPart = m.Groups[2].Value;
                decPart = m.Groups[4].Value;
                o = m.Groups[3].Length;
            }
            else if (m.Groups[5].Success)
            {
                intPart = m.Groups[5].Value;
                o = m.Groups[6].Length;
            }
            else if (m.Groups[7].Success)
            {
                decPart = m.Groups[7].Value;
            }

            // Treats the value as zero magnitude when both captured parts read "0".
            if ("0" == intPart && "0" == decPart)
            {
                return 0;
            }

            if ("0" == decPart)
            {
                e = o;
            }
            else
            {
                e = -decPart.Length;
            }

            if (m.Groups[8].Success)
            {
                e += int.Parse(m.Groups[9].Value);
            }

            return e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (!(obj is AxisRange))
            {
                return false;
            }

            AxisRange other = (AxisRange)obj;

            // Float equality makes NaN bounds compare unequal, so an empty range is not equal to
            // another empty range, or even to itself; the == operator behaves the same way.
            return Max == other.Max && Min == other.Min;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(AxisRange left, AxisRange right)
        {
            return left.Max == right.Max && left.Min == right.Min;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(AxisRange left, AxisRange right)
        {
            return left.Max != right.Max || left.Min != right.Min;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
