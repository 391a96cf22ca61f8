using System;

namespace KODIKEMAJADDEMECIFOHAOFBGPJHHMJDMOKE
{
    /// <summary>
    /// Dependency whose converter is optional and can be set at most once through WithConversion.
    /// The constructor always starts it with none.
    /// </summary>
    public class JAMDPNLLCFJAEGMLJGBEKHJCDOJPLGKBGAIK<TOwner, TSrc, TDst> : MLEMKNHANBNKFBPGIAOHHHLKDLIJOLOEPEMO<TOwner, TSrc, TDst>, NGDHPEDBLJHBMNFFJIIFBEIIONFFPLDPFOHG<TOwner, TSrc, TDst>, NBICKJHLLHKOACEFAMKGEJAHEPNADLFCCLPH<TOwner, TSrc, TDst>
    {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public JAMDPNLLCFJAEGMLJGBEKHJCDOJPLGKBGAIK(TOwner owner, ELPEBEOOBHPGLLMNJFKDPFCBLDDDFCEBOIID<TSrc> source, Action<TDst> targetSetter, JKCHOFKFNDOJKOKJPKBGNKHICOFJKDMODPMO service)
            : base(owner, source, targetSetter, null, service)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NBICKJHLLHKOACEFAMKGEJAHEPNADLFCCLPH<TOwner, TSrc, TDst> WithConversion(Func<TSrc, TDst> converter)
        {
            // Refuses a second converter. Also refuses one while the base method below returns a
            // non-null value.
            if (null != LDDELACOILAFDDDLNJGNLAHLLBGHMKGBMOKK ||
                null != BEHCBJNCKOCAHDGBNIFAJJEFHDHIPLJBEHJL())
                throw new InvalidOperationException();

            LDDELACOILAFDDDLNJGNLAHLLBGHMKGBMOKK = converter;

            return this;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NBICKJHLLHKOACEFAMKGEJAHEPNADLFCCLPH<TOwner, TSrc, TDst> WithConversion(Func<TOwner, TSrc, TDst> converter)
        {
			// The lambda reads the base member each time the conversion runs, not once here.
			return WithConversion(srcVal => converter(MEIGDFKNNGLFDOOEKKKCFEANFKBHDGFIJBOG, srcVal));
        }
    }
}
