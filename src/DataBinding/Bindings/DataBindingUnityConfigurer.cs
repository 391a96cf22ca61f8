/*
 * Registers the binding services with a Unity container: a BindingManager per resolve for
 * IBindingManager, one shared ConstantExpressionBinder for ExpressionBinder, and the open generic
 * ObservableList<> for IObservableList<>.
 */
using Fennoro.Misc.Unity;
using Unity;
using DataBinding;
using SeismicLog;
using SeismicLog.Collections;
using ObservableCollections;

namespace DataBinding.Bindings
{
	public static class DataBindingUnityConfigurer
    {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[UnityConfigurer]
		public static void Configure(IUnityContainer container)
		{
			container
				.RegisterType<IBindingManager, BindingManager>()
				.RegisterSingleton<ExpressionBinder, ConstantExpressionBinder>()
				.RegisterType(typeof(IObservableList<>), typeof(ObservableList<>));
        }
    }
}
