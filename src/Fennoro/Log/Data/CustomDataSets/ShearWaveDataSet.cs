/*
 * Pairs a collection of shear wave arrival series with a channel number; the series collection is
 * set once at construction, while Channel can be reassigned later with no range check.
 */
using System.Runtime.CompilerServices;

namespace Fennoro.Log.Data.CustomDataSets
{
	using Fennoro.Log.Data.Seismic;

	public class ShearWaveDataSet
	{
		private ShearWaveArrivalSeriesCollection uz;
		public ShearWaveArrivalSeriesCollection DataLines
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.uz; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			private set { this.uz = value; }
		}

		private int va;
		public int Channel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.va; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.va = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ShearWaveDataSet(ShearWaveArrivalSeriesCollection dataLines, int channel)
		{
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
			DataLines = dataLines;
			Channel = channel;
		}
	}
}
