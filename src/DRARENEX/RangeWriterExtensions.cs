/*
 * Overloads for IRangeWriter that omit the upper bound and pass float.NaN as the to value; how NaN
 * is read is left to the implementation.
 */
using System.IO;
using System.Runtime.CompilerServices;
using SeismicLog;

namespace DRARENEX
{
	public static class RangeWriterExtensions
	{
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteRange(this IRangeWriter data, StreamWriter writer, float from) => 
                data.WriteRange(
                    writer, from, float.NaN);
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteRows(this IRangeWriter data, StreamWriter writer, float from, bool option) => 
                data.WriteRows(
                    writer, from, float.NaN, option);
	}
}
