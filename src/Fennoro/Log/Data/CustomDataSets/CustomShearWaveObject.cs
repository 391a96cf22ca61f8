/*
 * Groups named shear wave data sets with the name of the one to show by default; the dictionary is
 * fixed at construction while the default name stays settable.
 */
namespace Fennoro.Log.Data.CustomDataSets
{
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;

	public class CustomShearWaveObject
	{
		private string uq;
		public string DefaultDataSet
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.uq; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.uq = value; }
		}

		private IDictionary<string, ShearWaveDataSet> ur;
		public IDictionary<string, ShearWaveDataSet> ShearWaveDataSets
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.ur; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			private set { this.ur = value; }
		}

		/// <summary>
		/// The dictionary reference is stored as given, so later changes by the caller show up
		/// here, and nothing checks that defaultSet is one of its keys.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CustomShearWaveObject(string defaultSet, IDictionary<string, ShearWaveDataSet> shearWaveDataSets)
		{
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
			DefaultDataSet = defaultSet;
			ShearWaveDataSets = shearWaveDataSets;
		}
	}
}
