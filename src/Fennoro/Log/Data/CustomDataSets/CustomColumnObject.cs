/*
 * Holds one custom log column: a title, a unit label and a list of depth-keyed points, built
 * through a constructor that Newtonsoft.Json also uses when deserializing. FullTitle derives a
 * display label from the two strings.
 */
using Fennoro.Log.Data.CustomDataSets;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Fennoro.Log.Data.CustomDataSets
{
	public class CustomColumnObject
	{

		private string ul;
		public string Title
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.ul; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.ul = value; }
		}
		/// <summary>
		/// Built fresh on each get, so Title "Tip" with Units "MPa" gives "Tip (MPa)", and a null
		/// Units gives "Tip ()".
		/// </summary>
		public string FullTitle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Title + " (" + Units + ")"; }
		}
		private string um;
		public string Units
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.um; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.um = value; }
		}
		private IList<CustomColumnPoints> un;
		public IList<CustomColumnPoints> Points
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.un; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.un = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[JsonConstructor]
		public CustomColumnObject(string title, string units, List<CustomColumnPoints> points)
		{
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
			Title = title;
			Units = units;
			Points = points;
		}
	}
}
