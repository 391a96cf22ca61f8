/*
 * Holds SWL readings as a two-level table, mapping set index to point index to value, and grows it
 * one reading at a time through Add.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Fennoro.Log.Data.CustomDataSets
{
	using Measurements;

    public class SwlDataSet
    {
		private IDictionary<Int32, IDictionary<Int32, Single>> vb;
		public IDictionary<Int32, IDictionary<Int32, Single>> DataPoints
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.vb; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			private set { this.vb = value; }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(SwlDataPoint data)
		{
			if (!DataPoints.ContainsKey(data.SetIndex))
			{
				DataPoints.Add(data.SetIndex, new Dictionary<Int32, Single>());
			}

			IDictionary<Int32, Single> dataSet = DataPoints[data.SetIndex];

			if (dataSet.ContainsKey(data.PointIndex))
			{
				dataSet[data.PointIndex] = data.Value;
			}
			else
			{
				dataSet.Add(data.PointIndex, data.Value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SwlDataSet(IDictionary<Int32, IDictionary<Int32, Single>> dataPoints)
		{
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
			DataPoints = dataPoints;
		}
	}
}
