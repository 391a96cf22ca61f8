/*
 * Pairs a double with an integer precision, both fixed once construction ends since their setters
 * are private. The shorter constructors chain to the two-argument one, defaulting precision to 1
 * and the value to NaN.
 */
using System;
using System.Runtime.CompilerServices;

using SeismicLog.Resources;
using SeismicLog.Runtime;

namespace SeismicLog.Numerics
{
    public class PrecisionValue
    {
        public const int MaxPrecision = 15;

        private int precision;

        private double value;

        /// <summary>
        /// Delegates to the two-argument constructor, so RuntimeGuard.Initialize runs there first
        /// and again in this body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrecisionValue() : this(1, double.NaN)
        {
            RuntimeGuard.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrecisionValue(int a) : this(a, double.NaN)
        {
            RuntimeGuard.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrecisionValue(int a, double b)
        {
            RuntimeGuard.Initialize();
            // Only values above MaxPrecision are rejected; zero and negative precisions pass, e.g.
            // 16 throws while -3 is stored.
            if (a > MaxPrecision)
            {
                throw new ArgumentOutOfRangeException(StringTable.Get(15690));
            }

            Precision = a;
            SetValue(b);
        }

        public int Precision
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return precision;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                precision = value;
            }
        }

        /// <summary>
        /// Returns the stored value as given, without rounding it to Precision.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetValue()
        {
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetValue(double a)
        {
            this.value = a;
        }
    }
}
