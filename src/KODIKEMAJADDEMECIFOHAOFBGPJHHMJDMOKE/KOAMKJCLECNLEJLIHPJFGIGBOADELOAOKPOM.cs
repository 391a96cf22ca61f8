using Fennoro.Misc.Unity;
using Unity;
using DataBinding;
using SeismicLog;
using SeismicLog.Collections;
using ObservableCollections;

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
				.RegisterType<IBindingManager, MFKDABLLFMFCKIBGHDAAEBBNOLMLGEKALAPC>()
				.RegisterSingleton<ExpressionBinder, EIIEKCNJPEIEOMCAOAONIPKGCKEDOHHNEKPL>()
				.RegisterType(typeof(IObservableList<>), typeof(ObservableList<>));
        }
    }
}
