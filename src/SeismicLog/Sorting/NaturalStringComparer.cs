/*
 * Orders strings so that embedded digit runs compare by numeric value ("file2" before "file10")
 * while other runs compare as text. Compare walks both strings in step, taking one run of digits
 * or non-digits from each with ReadChunk. It stops at the first pair of runs that differ.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace SeismicLog.Sorting
{
	// This class implements a simple string comparer that will 
	// compare and sort integer inside a string
	// The class implements the IComparer interface. 

	public class NaturalStringComparer : System.Collections.Generic.IComparer<object>
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public NaturalStringComparer()
		{
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int Compare(object x, object y)
		{
			string left = x as string;
			if (left == null)
			{
				// Any argument that is not a string, including null, makes the pair compare as
				// equal.
				return 0;
			}
			string right = y as string;
			if (right == null)
			{
				return 0;
			}

			int leftLength = left.Length;
			int rightLength = right.Length;
			int leftPosition = 0;
			int rightPosition = 0;

			while (leftPosition < leftLength && rightPosition < rightLength)
			{
				string leftChunk = ReadChunk(left, ref leftPosition);
				string rightChunk = ReadChunk(right, ref rightPosition);

				int result;
				if (char.IsDigit(leftChunk[0]) && char.IsDigit(rightChunk[0]))
				{
					// Leading zeros are stripped so that the longer remaining run is the larger
					// number: "007" vs "12" becomes "7" vs "12", and length 1 < 2 gives a negative
					// result. Equal lengths fall back to ordinal digit order, so runs of any
					// length compare without parsing.
					string leftNumber = leftChunk.TrimStart('0');
					string rightNumber = rightChunk.TrimStart('0');
					result = leftNumber.Length.CompareTo(rightNumber.Length);
					if (result == 0)
					{
						result = string.CompareOrdinal(leftNumber, rightNumber);
					}
				}
				else
				{
					// A digit run against a text run, or two text runs, uses the culture-sensitive
					// string comparison.
					result = leftChunk.CompareTo(rightChunk);
				}

				if (result != 0)
				{
					return result;
				}
			}
			// When every compared run is equal, the longer string sorts later: "a01" vs "a1" gives
			// 3 - 2 = 1, and "" vs "a" gives -1.
			return leftLength - rightLength;
		}

		// Reads a run of characters that are either all digits or all non-digits
		private static string ReadChunk(string text, ref int position)
		{
			// The position must lie inside the text. The first character fixes the run type, and
			// every chunk holds at least one character, so chunk[0] in Compare always exists.
			int start = position;
			bool isDigit = char.IsDigit(text[position]);
			position++;
			while (position < text.Length && char.IsDigit(text[position]) == isDigit)
			{
				position++;
			}
			return text.Substring(start, position - start);
		}
	}
}
