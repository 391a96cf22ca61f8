using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Fennoro.Log.Data.Seismic.ShearWave
{
	/// <summary>
	/// The strikes taken at one depth, kept per side in the order they were added; the latest
	/// strike of a side is the one that stands for it.
	/// </summary>
	[DataContract(Name = "ShearWaveDepthTest")]
	[KnownType(typeof(ShearWaveStrike))]
	public class ShearWaveDepthTestCollection
	{
		[DataMember(Name = "Left")]
		private List<ISeismicStrike> _leftStrikes;

		[DataMember(Name = "Right")]
		private List<ISeismicStrike> _rightStrikes;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ShearWaveDepthTestCollection()
		{
			_leftStrikes = new List<ISeismicStrike>();
			_rightStrikes = new List<ISeismicStrike>();
		}

		[DataMember]
		public float Depth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		public IEnumerable<ISeismicStrike> LeftStrikes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _leftStrikes;
		}

		public IEnumerable<ISeismicStrike> RightStrikes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _rightStrikes;
		}

		public ISeismicStrike LeftStrike
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _leftStrikes.LastOrDefault();
		}

		public ISeismicStrike RightStrike
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _rightStrikes.LastOrDefault();
		}

		/// <summary>
		/// The left strike, or the right one when the depth has no left strike.
		/// </summary>
		public ISeismicStrike Default
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => LeftStrike ?? RightStrike;
		}

		/// <summary>
		/// Only the left and right sides hold strikes; any other direction gives null.
		/// </summary>
		public ISeismicStrike this[StrikeDirection direction]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				switch (direction)
				{
					case StrikeDirection.Left:
						return LeftStrike;
					case StrikeDirection.Right:
						return RightStrike;
					default:
						return null;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(ISeismicStrike strike)
		{
			switch (strike.Direction)
			{
				case StrikeDirection.Left:
					_leftStrikes.Add(strike);
					break;
				case StrikeDirection.Right:
					_rightStrikes.Add(strike);
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(strike));
			}
		}
	}
}
