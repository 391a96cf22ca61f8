/*
 * Holds one shear-wave strike: per-channel sample lists plus acquisition settings, stored as a
 * data contract. GetChannelData subtracts each channel's pre-trigger mean (DataShift) and flips
 * the sign if asked. When the parent log asks for filtering, it also applies a low-pass filter and
 * caches the result per channel. Changes to samples or pre-trigger time mark the shift stale and
 * drop the filter cache. A stack builds a new strike from its summed channels through
 * GetStackedStrike.
 */
using Fennoro.Log.Data.Seismic;
using Fennoro.Log.Data.Seismic.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Marshal = System.Runtime.InteropServices.Marshal;

namespace Fennoro.Log.Data.Seismic.ShearWave
{
	[DataContract]
	internal class ShearWaveStrike : ISeismicStrike
	{
		private int _preTriggeTime;

		[DataMember]
		public int PretriggerTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _preTriggeTime;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_preTriggeTime = value;
				// The pre-trigger window decides which samples form the baseline, so the shift
				// must be recomputed and filtered channels discarded.
				_dataIsDirty = true;
				_filteredData = new List<float>[_channels];
			}
		}

		[DataMember]
		public int LogTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[DataMember]
		public int Gain
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[DataMember]
		public int SampleRate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[DataMember]
		public float Depth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[DataMember]
		public StrikeDirection Direction
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		public bool InvertWave;

		private bool _dataIsDirty;

		private float[] _dataShift;

		public float[] DataShift
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (_dataIsDirty || _dataShift == null)
				{
					// Each channel's offset is the mean of its first SampleRate × PretriggerTime
					// samples; e.g. SampleRate 4 and PretriggerTime 25 average the first 100. The
					// array stays cached until _dataIsDirty is set.
					_dataShift = _data.Select(ShiftDataList).ToArray();
					_dataIsDirty = false;
				}
				return _dataShift;
			}
		}

		private int _channels;

		[DataMember]
		public int Channels
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _channels;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// A new channel count discards all samples and filtered copies; slots stay null
				// until AppendData fills them.
				_channels = value;
				_data = new List<float>[value];
				_filteredData = new List<float>[value];
			}
		}

		private List<float>[] _data;

		[DataMember(Name = "Data")]
		private List<float>[] Data
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _data;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_data = value;
				// This makes the shift recompute after samples are assigned, including by
				// deserialization.
				_dataIsDirty = true;
			}
		}

		internal List<float>[] RawData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _data;
			}
		}

		private ShearWaveLog _parentLog;

		private int _currentFilteredCutoff;

		private List<float>[] _filteredData;

		private bool _invertedFilter;

		public ShearWaveLog ParentLog
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _parentLog;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
				_parentLog = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ShearWaveStrike()
		{
			_dataIsDirty = true;
			Channels = 2;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetChannelName(int index)
		{
			return ChannelNames.Skip(index).First();
		}

		public IEnumerable<string> ChannelNames
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				string[] names = new string[Channels];
				// Each channel first gets a numbered name (index plus one); the first four are
				// then overridden, and the third name depends on whether exactly three channels
				// exist.
				for (int i = 0; i < Channels; i++)
				{
					names[i] = string.Format(StringTable.Get(16782), i + 1);
				}
				if (Channels > 0)
				{
					names[0] = StringTable.Get(16808);
				}
				if (Channels > 1)
				{
					names[1] = StringTable.Get(16814);
				}
				if (Channels > 2)
				{
					names[2] = ((Channels == 3) ? StringTable.Get(16828) : StringTable.Get(16820));
				}
				if (Channels > 3)
				{
					names[3] = StringTable.Get(16834);
				}
				return names;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerable<float> GetChannelData(int channel)
		{
			// Samples are re-based and negated when InvertWave is set, e.g. sample 5 with shift 2
			// becomes 3, or -3 inverted; the sequence is lazy and re-evaluates on each
			// enumeration.
			IEnumerable<float> source = _data.Skip(channel).First().Select(x => (x - DataShift[channel]) * (InvertWave ? -1 : 1));
			if (ParentLog == null || !ParentLog.Filter)
			{
				return source;
			}
			// A different cutoff or inversion invalidates every cached channel, so the cache is
			// replaced and the new settings recorded.
			if (_currentFilteredCutoff != ParentLog.FilterFrequencyCutoff || _invertedFilter != InvertWave)
			{
				_filteredData = new List<float>[Channels];
				_currentFilteredCutoff = ParentLog.FilterFrequencyCutoff;
				_invertedFilter = InvertWave;
			}
			// Each channel is filtered lazily on first request and reused until the cutoff,
			// inversion, samples or pre-trigger time change.
			if (_filteredData[channel] == null || _filteredData[channel].Count == 0)
			{
				// SampleRate times 1000 is passed as the filter's sampling frequency; results are
				// narrowed back to float.
				_filteredData[channel] = FilterX.LowPassFilter(source.Select(x => (double)x).ToArray(), (double)(SampleRate * 1000), (double)_currentFilteredCutoff).Select(x => (float)x).ToList();
			}
			return _filteredData[channel];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public float GetMax(int channel)
		{
			return GetChannelData(channel).Max();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public float GetMin(int channel)
		{
			return GetChannelData(channel).Min();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal int AppendData(float[] data)
		{
			if (_data == null)
			{
				throw new NullReferenceException(StringTable.Get(16842));
			}
			if (_data.Length != _channels)
			{
				throw new InvalidOperationException(StringTable.Get(16902));
			}
			// data must hold at least Channels values; entry i goes to channel i, so each call
			// adds one sample per channel.
			for (int i = 0; i < Channels; i++)
			{
				if (_data[i] == null)
				{
					_data[i] = new List<float>();
				}
				_data[i].Add(data[i]);
			}
			_dataIsDirty = true;
			_filteredData = new List<float>[_channels];
			// Returns the new sample count, read from channel zero.
			return _data[0]?.Count ?? 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static ShearWaveStrike GetStackedStrike(ShearWaveStrikeStack strikeStack)
		{
			// Channels is assigned first so its setter sizes the arrays before PretriggerTime
			// resets the filter cache; _data then takes copies of the stack's sums, so the two
			// share no lists.
			return new ShearWaveStrike
			{
				Channels = strikeStack.Channels,
				Depth = strikeStack.Depth,
				Direction = strikeStack.Direction,
				Gain = strikeStack.Gain,
				LogTime = strikeStack.LogTime,
				PretriggerTime = strikeStack.PretriggerTime,
				SampleRate = strikeStack.SampleRate,
				_data = strikeStack.Data.Select(x => x.ToList()).ToArray()
			};
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private float ShiftDataList(List<float> list)
		{
			// An empty window, from a zero product or an empty channel, gives Average nothing to
			// average, and it throws InvalidOperationException.
			return list.Take(SampleRate * PretriggerTime).Average();
		}
	}
}
