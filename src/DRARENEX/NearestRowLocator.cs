/*
 * Finds the index of the row whose X is nearest a value, by binary search over rows sorted by
 * ascending X; returns -1 for an empty table.
 */
using System.Collections.Generic;
using SeismicLog;

namespace DRARENEX
{
	public class NearestRowLocator : IRowLocator
	{
		public NearestRowLocator()
		{
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
		}

		public int FindRowIndex(IList<ILogRow> table, float x)
		{
			if (table.Count == 0)
				return -1;

			int low = 0;
			int high = table.Count - 1;
			float lowX = table[low].X;
			float highX = table[high].X;

			if (low == high || x <= lowX)
				return 0;
			if (x >= highX)
				return high;

			while (true)
			{
				int middle = (low + high) / 2;
				float middleX = table[middle].X;

				if (middleX > x)
				{
					if (middle - low < 2)
						return x - lowX < middleX - x ? low : middle;
					high = middle;
					highX = middleX;
				}
				else if (middleX < x)
				{
					// With X 0,10,20 and x 14: middle is 1, and 20-14=6 is not below 14-10=4, so 1
					// is returned; equal distances also go to middle.
					if (high - middle < 2)
						return highX - x < x - middleX ? high : middle;
					low = middle;
					lowX = middleX;
				}
				else
				{
					return middle;
				}
			}
		}
	}
}
