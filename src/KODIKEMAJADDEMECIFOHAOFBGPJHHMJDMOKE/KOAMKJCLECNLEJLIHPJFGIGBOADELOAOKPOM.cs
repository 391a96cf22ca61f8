using Fennoro.Misc.Unity;
using Microsoft.Practices.Unity;

namespace KODIKEMAJADDEMECIFOHAOFBGPJHHMJDMOKE
{
	public static class KOAMKJCLECNLEJLIHPJFGIGBOADELOAOKPOM
    {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[UnityConfigurer]
		public static void BGJJGNLJPCEEHAFLEMKJMIAPBEBGHLFIGBFI(IUnityContainer container)
		{
			// RegisterSingleton shares one instance per container. The open generic mapping
			// resolves each closed interface to the implementation closed over the same type
			// argument.
			container
				.RegisterType<KIDBFAHKCKIBCCMPDCOHIBJCDCOOGHGAAPFC, MFKDABLLFMFCKIBGHDAAEBBNOLMLGEKALAPC>()
				.RegisterSingleton<JKCHOFKFNDOJKOKJPKBGNKHICOFJKDMODPMO, EIIEKCNJPEIEOMCAOAONIPKGCKEDOHHNEKPL>()
				.RegisterType(typeof(ADDPCNAGLKJJJPHMONJECLGPFAOLEMMLKJFM.MNNLDEBMHBDAIGICNHOOMGFJOPAKMAHPNLDP<>), typeof(ADDPCNAGLKJJJPHMONJECLGPFAOLEMMLKJFM.EMMHNLFEHDGPFGLPHGFLNALEFFIAMHHBGDAH<>));
        }
    }
}
