using System;
using System.Reflection;
using Unity;

namespace Fennoro.Misc.Unity
{
	/// <summary>
	/// Marks a public static method taking an IUnityContainer that registers types in it. The
	/// container host runs each one once.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class UnityConfigurerAttribute : Attribute
	{
	}

	public interface IUnityContainerHost
	{
		IUnityContainer Container { get; }
		event EventHandler ContainerPopulated;
		void UpdateContainer();
		void LoadReferencedAssemblies(Assembly assembly);
	}
}
