/*
 * Bundles two families of SWL data, each as named sets plus the name of its default set:
 * dissipation test sets hold SwlDataSet tables, while manual sets hold plain lists of depth/value
 * pairs. The dictionaries are fixed at construction, but both default names can be changed
 * afterward, and nothing here ties a default name to a key.
 */
namespace Fennoro.Log.Data.CustomDataSets
{
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;

	public class CustomSwlObject
	{
		private string us;
		public string DefaultDissipationTestSwlDataSet
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.us; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.us = value; }
		}
		private string uu;
		public string DefaultManualSwlDataSet
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.uu; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.uu = value; }
		}
		private IDictionary<string, SwlDataSet> uv;
		public IDictionary<string, SwlDataSet> DissipationTestDataSets
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.uv; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			private set { this.uv = value; }
		}
		/// <summary>
		/// Keyed by set name; each list keeps its pairs in the order the caller built it, with no
		/// sorting by depth here.
		/// </summary>
		private IDictionary<string, IList<ManualSwlData>> uw;
		public IDictionary<string, IList<ManualSwlData>> ManualDataSets
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.uw; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			private set { this.uw = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CustomSwlObject(string defaultDissipationTestSwlDataSet, string defaultManualSwlDataSet, IDictionary<string, SwlDataSet> dissipationTestDataSets, IDictionary<string, IList<ManualSwlData>> manualDataSets)
		{
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
			DefaultDissipationTestSwlDataSet = defaultDissipationTestSwlDataSet;
			DefaultManualSwlDataSet = defaultManualSwlDataSet;
			DissipationTestDataSets = dissipationTestDataSets;
			ManualDataSets = manualDataSets;
		}
	}

	/// <summary>
	/// A value type, so reading an element from a list yields a copy, and the private setters keep
	/// a pair unchanged after construction.
	/// </summary>
	public struct ManualSwlData
	{
		private float ux;
		public float Depth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.ux; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			private set { this.ux = value; }
		}
		private float uy;
		public float Value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.uy; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			private set { this.uy = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ManualSwlData(float depth, float value) : this()
		{
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
			Depth = depth;
			Value = value;
		}
	}
}
