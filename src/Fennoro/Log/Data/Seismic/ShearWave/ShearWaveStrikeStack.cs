using Fennoro.Log.Data.Seismic;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Fennoro.Log.Data.Seismic.ShearWave
{
	/// <summary>
	/// Sums repeated strikes channel by channel; header values always come from the first strike
	/// added.
	/// </summary>
	public class ShearWaveStrikeStack : ISeismicStrikeStack
	{
		private IList<ISeismicStrike> _strikes;

		internal float[][] Data;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ShearWaveStrikeStack()
		{
			_strikes = new List<ISeismicStrike>();
		}

		internal int PretriggerTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int? obj;
				if (_strikes == null)
				{
					obj = null;
				}
				else
				{
					ISeismicStrike obj2 = _strikes.FirstOrDefault();
					obj = obj2?.PretriggerTime;
				}
				// With no strikes every header property falls back to zero or the default value.
				return obj ?? 0;
			}
		}

		internal int LogTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int? obj;
				if (_strikes == null)
				{
					obj = null;
				}
				else
				{
					ISeismicStrike obj2 = _strikes.FirstOrDefault();
					obj = obj2?.LogTime;
				}
				return obj ?? 0;
			}
		}

		internal int Gain
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int? obj;
				if (_strikes == null)
				{
					obj = null;
				}
				else
				{
					ISeismicStrike obj2 = _strikes.FirstOrDefault();
					obj = obj2?.Gain;
				}
				return obj ?? 0;
			}
		}

		internal int SampleRate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int? obj;
				if (_strikes == null)
				{
					obj = null;
				}
				else
				{
					ISeismicStrike obj2 = _strikes.FirstOrDefault();
					obj = obj2?.SampleRate;
				}
				return obj ?? 0;
			}
		}

		internal float Depth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				float? num;
				if (_strikes == null)
				{
					num = null;
				}
				else
				{
					ISeismicStrike obj = _strikes.FirstOrDefault();
					num = obj?.Depth;
				}
				return num ?? 0f;
			}
		}

		internal StrikeDirection Direction
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				StrikeDirection? obj;
				if (_strikes == null)
				{
					obj = null;
				}
				else
				{
					ISeismicStrike obj2 = _strikes.FirstOrDefault();
					obj = obj2?.Direction;
				}
				return obj ?? default(StrikeDirection);
			}
		}

		internal int Channels
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int? obj;
				if (_strikes == null)
				{
					obj = null;
				}
				else
				{
					ISeismicStrike obj2 = _strikes.FirstOrDefault();
					obj = obj2?.Channels;
				}
				return obj ?? 0;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddStrike(ISeismicStrike strike)
		{
			_strikes.Add(strike);
			if (Data == null)
			{
				// The first strike fixes the channel count and each channel's length for the whole
				// stack.
				Data = new float[strike.Channels][];
				for (int i = 0; i < strike.Channels; i++)
				{
					// Stacks processed samples, with baseline, inversion and filter already
					// applied, not raw data.
					Data[i] = strike.GetChannelData(i).ToArray();
				}
				return;
			}
			// Later strikes add only into existing channels; a longer channel overruns the first
			// strike's array and throws, while a shorter one leaves the tail unchanged.
			for (int j = 0; j < Data.Length; j++)
			{
				float[] array = strike.GetChannelData(j).ToArray();
				for (int k = 0; k < array.Length; k++)
				{
					Data[j][k] += array[k];
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ISeismicStrike GetStackedStrike()
		{
			return Fennoro.Log.Data.Seismic.ShearWave.ShearWaveStrike.GetStackedStrike(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public float[] GetChannelData(int channel)
		{
			// Returns the live summed array, so changes made by the caller alter the stack.
			return Data[channel];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public float GetMin(int channel)
		{
			return Data[channel].Min();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public float GetMax(int channel)
		{
			return Data[channel].Max();
		}
	}
}
