using System.IO;
using System.Runtime.CompilerServices;
namespace DRARENEX
{
	/// <summary>
	/// Overloads that write from a given X with no upper bound, passing NaN as the end.
	/// </summary>
	public static class JIGEKCHKHKHLDPEBKFCKGCDLCIECGNLLFMCL
	{
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void HPFGFJBEGDPPHONFFHHCPLIADCDHJJMJNMPN(this PLBKOMHFADAKCMNJJDIPKEDFNJLMHHHKMNOP data, StreamWriter writer, float from) => 
                data.HPFGFJBEGDPPHONFFHHCPLIADCDHJJMJNMPN(
                    writer, from, float.NaN);
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void OFELNPKKFGGKKFJKIJGCAKDDCFIBMAOEDPFJ(this PLBKOMHFADAKCMNJJDIPKEDFNJLMHHHKMNOP data, StreamWriter writer, float from, bool option) => 
                data.OFELNPKKFGGKKFJKIJGCAKDDCFIBMAOEDPFJ(
                    writer, from, float.NaN, option);
	}
}
