/*
 * Combines several strikes into one by adding their processed channel samples element by element.
 * The first strike added sets the channel count and sample length in Data. Later strikes are
 * summed into those arrays. Settings such as gain, depth and sample rate come from the first
 * strike. GetStackedStrike turns the running sums into a new strike that carries those settings.
 */
using Fennoro.Log.Data.Seismic;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Fennoro.Log.Data.Seismic.ShearWave
{
	public class ShearWaveStrikeStack : ISeismicStrikeStack
	{
		private IList<ISeismicStrike> _strikes;

		internal float[][] Data;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ShearWaveStrikeStack()
		{
			_strikes = new List<ISeismicStrike>();
		}

		/// <summary>
		/// Like the other settings below, this reads the first strike and falls back to zero, or
		/// the default direction, while no strike has been added.
		/// </summary>
		internal int PretriggerTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int? pretriggerTime;
				if (_strikes == null)
				{
					pretriggerTime = null;
				}
				else
				{
					pretriggerTime = _strikes.FirstOrDefault()?.PretriggerTime;
				}
				return pretriggerTime ?? 0;
			}
		}

		internal int LogTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int? logTime;
				if (_strikes == null)
				{
					logTime = null;
				}
				else
				{
					logTime = _strikes.FirstOrDefault()?.LogTime;
				}
				return logTime ?? 0;
			}
		}

		internal int Gain
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int? gain;
				if (_strikes == null)
				{
					gain = null;
				}
				else
				{
					gain = _strikes.FirstOrDefault()?.Gain;
				}
				return gain ?? 0;
			}
		}

		internal int SampleRate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int? sampleRate;
				if (_strikes == null)
				{
					sampleRate = null;
				}
				else
				{
					sampleRate = _strikes.FirstOrDefault()?.SampleRate;
				}
				return sampleRate ?? 0;
			}
		}

		internal float Depth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				float? depth;
				if (_strikes == null)
				{
					depth = null;
				}
				else
				{
					depth = _strikes.FirstOrDefault()?.Depth;
				}
				return depth ?? 0f;
			}
		}

		internal StrikeDirection Direction
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				StrikeDirection? direction;
				if (_strikes == null)
				{
					direction = null;
				}
				else
				{
					direction = _strikes.FirstOrDefault()?.Direction;
				}
				return direction ?? default(StrikeDirection);
			}
		}

		internal int Channels
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int? channels;
				if (_strikes == null)
				{
					channels = null;
				}
				else
				{
					channels = _strikes.FirstOrDefault()?.Channels;
				}
				return channels ?? 0;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddStrike(ISeismicStrike strike)
		{
			_strikes.Add(strike);
			// The first strike's processed channels, already shifted, inverted and possibly
			// filtered, are copied as the starting sums.
			if (Data == null)
			{
				Data = new float[strike.Channels][];
				for (int i = 0; i < strike.Channels; i++)
				{
					Data[i] = strike.GetChannelData(i).ToArray();
				}
				return;
			}
			// Later strikes add sample by sample over the first strike's channel count; e.g.
			// samples [1, 2] and [3, 4] stack to [4, 6]. The sums are never divided by the strike
			// count.
			for (int j = 0; j < Data.Length; j++)
			{
				float[] channelData = strike.GetChannelData(j).ToArray();
				for (int k = 0; k < channelData.Length; k++)
				{
					Data[j][k] += channelData[k];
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
			// The live array is returned, so a caller that writes to it changes the stack's sums.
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
