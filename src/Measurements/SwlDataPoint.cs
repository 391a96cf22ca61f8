/*
 * Addresses one SWL reading by set index and point index, the two keys SwlDataSet.Add uses to
 * place its value; the fields are public and mutable.
 */
using System;
using System.Runtime.CompilerServices;

namespace Measurements
{
    public struct SwlDataPoint
    {
        public Int32 SetIndex;
        public Int32 PointIndex;
        public Single Value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SwlDataPoint(Int32 setIndex, Int32 pointIndex, Single value)
		{
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
			SetIndex = setIndex;
			PointIndex = pointIndex;
			Value = value;
		}
    }
}
