/*
 * Holds one elevation in two unit systems, read-only after construction.
 */
using System.Runtime.CompilerServices;

namespace Fennoro.Log.Data.CustomDataSets
{
	public class CustomElevationObject
	{

		private float uo;
		public float Metric
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.uo; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			private set { this.uo = value; }
		}
		private float up;
		public float English
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.up; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			private set { this.up = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CustomElevationObject(float english, float metric)
		{
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
			English = english;
			Metric = metric;
		}
	}
}
