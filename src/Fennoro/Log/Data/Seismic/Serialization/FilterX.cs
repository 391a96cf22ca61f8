using System;
using System.Runtime.CompilerServices;

namespace Fennoro.Log.Data.Seismic.Serialization
{
	/// <summary>
	/// Filters applied to strike samples before they are shown or stacked.
	/// </summary>
	public static class FilterX
	{
		/// <summary>
		/// Two-pole Butterworth low-pass (bilinear transform) over the samples, run once from the
		/// first sample to the last; rate and cut-off are in Hz.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double[] LowPassFilter(double[] x, double rateHz, double cutoffHz)
		{
			double k = Math.Tan(Math.PI * cutoffHz / rateHz);
			double norm = 1.0 / (1.0 + Math.Sqrt(2.0) * k + k * k);
			double b0 = k * k * norm;
			double b1 = 2.0 * b0;
			double a1 = 2.0 * (k * k - 1.0) * norm;
			double a2 = (1.0 - Math.Sqrt(2.0) * k + k * k) * norm;
			double[] y = new double[x.Length];
			double x1 = 0.0, x2 = 0.0, y1 = 0.0, y2 = 0.0;
			for (int i = 0; i < x.Length; i++)
			{
				y[i] = b0 * x[i] + b1 * x1 + b0 * x2 - a1 * y1 - a2 * y2;
				x2 = x1;
				x1 = x[i];
				y2 = y1;
				y1 = y[i];
			}
			return y;
		}
	}
}
