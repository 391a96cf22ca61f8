/*
 * Stores one sample of a custom column, a value paired with its depth in both unit systems, fixed
 * at construction because every setter is private.
 */
namespace Fennoro.Log.Data.CustomDataSets
{
	using System.Runtime.CompilerServices;

	public class CustomColumnPoints
	{

		private float uh;
		public float EnglishDepth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.uh; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			private set { this.uh = value; }
		}
		private float uj;
		public float MetricDepth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.uj; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			private set { this.uj = value; }
		}
		private float uk;
		public float Value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.uk; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			private set { this.uk = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CustomColumnPoints(float englishDepth, float metricDepth, float value)
		{
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
			EnglishDepth = englishDepth;
			MetricDepth = metricDepth;
			Value = value;
		}
	}
}
