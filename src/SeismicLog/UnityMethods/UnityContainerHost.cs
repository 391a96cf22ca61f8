/*
 * Hosts a Unity container that is created on first access and registered inside itself together
 * with this host. The host then scans loaded assemblies for public static methods marked with
 * UnityConfigurerAttribute and invokes each one with the container. _configuredAssemblies records
 * the scanned assemblies, so later UpdateContainer calls configure only newly loaded ones, and
 * each call ends by raising ContainerPopulated. Disposal releases the container and blocks further
 * access. The UnityHelper extensions wrap factory delegates in InjectionFactory registrations,
 * either transient or as container-controlled singletons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;

using Unity;
using Unity.Injection;
using Unity.Lifetime;

using Fennoro.Misc.Unity;

using SeismicLog.Runtime;

namespace SeismicLog.UnityMethods
{
    public class UnityContainerHost : IUnityContainerHost, IDisposable
    {
        /// <summary>
        /// Used as a set: keys are assemblies whose configurers have run, and the values are always
        /// null.
        /// </summary>
        private Dictionary<Assembly, object> _configuredAssemblies;
        private bool _disposed;
		 private IUnityContainer _container ;
		private
		 EventHandler _containerPopulated;
        
        public IUnityContainer Container
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_disposed)
                {
					throw new ObjectDisposedException(StringTable.Get(41904));
				}
				if (_container == null)
				{
					// _container is assigned before UpdateContainer runs, so the nested Container
					// read inside it returns this instance instead of creating another and
					// recursing.
					_container = new UnityContainer();
					// Externally controlled lifetime keeps the container from disposing these two
					// instances when the container itself is disposed.
					_container.RegisterInstance<IUnityContainer>(_container, 
							new ExternallyControlledLifetimeManager()).RegisterInstance<IUnityContainerHost>(this, 
							new ExternallyControlledLifetimeManager());
						
					UpdateContainer();
				}
				return _container;
            }
        }
		
		
		public event EventHandler ContainerPopulated
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Lock-free add: if another thread changes the field between the read and
				// CompareExchange, the loop retries with the newer value, so no subscription is
				// lost.
				EventHandler current = _containerPopulated;
				EventHandler expected;
				do
				{
					expected = current;
					EventHandler combined = (EventHandler)Delegate.Combine(expected, value);
					current = Interlocked.CompareExchange(ref _containerPopulated, combined, expected);
				}
				while (current != expected);
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				EventHandler current = _containerPopulated;
				EventHandler expected;
				do
				{
					expected = current;
					EventHandler remaining = (EventHandler)Delegate.Remove(expected, value);
					current = Interlocked.CompareExchange(ref _containerPopulated, remaining, expected);
				}
				while (current != expected);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnContainerPopulated()
		{
			if (_containerPopulated != null)
			{
				_containerPopulated(this, EventArgs.Empty);
			}
		}

		
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateContainer()
        {
            if (_disposed)
            {
				throw new ObjectDisposedException(StringTable.Get(41932));
			}
			// On a fresh host this read creates the container, and the getter runs a full scan
			// through a nested UpdateContainer call before this loop starts.
			IUnityContainer container = Container;
			Type ucaType = typeof(UnityConfigurerAttribute);
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				// An assembly is recorded only after all its configurers return, so if one throws,
				// the exception propagates and the assembly is scanned again on the next call.
				if (!_configuredAssemblies.ContainsKey(assembly))
				{
					// Only attributes declared directly on the method count; each configurer must
					// accept one argument the container can be passed as, or Invoke throws, and
					// any return value is ignored.
					foreach (MethodInfo configurer in from mi in assembly.GetTypes().SelectMany((Type t) => t.
							GetMethods(BindingFlags.Static | BindingFlags.Public))
						where mi.GetCustomAttributes(ucaType, inherit: false).Length != 0
						select mi)
					{
						// Configurers receive the container read once above, before scanning.
						configurer.Invoke(null, new object[1] { container });
					}
					_configuredAssemblies.Add(assembly, null);
				}
			}
			OnContainerPopulated();
        }
		
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadReferencedAssemblies(Assembly assembly)
        {
			AppDomain currentDomain = AppDomain.CurrentDomain;
			IEnumerable<AssemblyName> unloadedRefs = null;
			Func<IEnumerable<AssemblyName>> findUnloadedRefs = () =>
			{
				List<string> loadedNames = (from a in AppDomain.CurrentDomain.GetAssemblies()
					select a.FullName).ToList();
				unloadedRefs = from an in assembly.GetReferencedAssemblies()
					where !loadedNames.Contains(an.FullName)
					select an;
				return unloadedRefs;
			};
			// Each pass rebuilds the loaded-name list, so a reference drops out once it is loaded.
			// For example, with references A and B where A is already loaded, the first pass loads
			// B and the second finds none. Only direct references are followed.
			while (findUnloadedRefs().Any())
			{
				AssemblyName an = unloadedRefs.First();
				currentDomain.Load(an);
			}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        ~UnityContainerHost()
        {
            // The finalizer path only marks the host disposed; the container is released only by
            // an explicit Dispose.
            Dispose(disposing: false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Dispose(disposing: true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            if (disposing && _container != null)
            {
                _container.Dispose();
                _container = null;
            }
            if (disposing)
            {
                GC.SuppressFinalize(this);
            }
            _disposed = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UnityContainerHost()
        {
            ModuleGuard.Initialize();
            _configuredAssemblies = new Dictionary<Assembly, object>();
        }
    }
}

namespace Fennoro.Misc.Unity
{
	public static class UnityHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IUnityContainer RegisterFactory<TOut, TIn>(this IUnityContainer unity, Func<IUnityContainer, Func<TIn, TOut>> factory)
		{
			// T is inferred as Func<TIn, TOut>, so resolving that function type calls factory with
			// the resolving container.
			return unity.RegisterType(factory);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IUnityContainer RegisterFactory<TOut, TIn1, TIn2>(this IUnityContainer unity, Func<IUnityContainer, Func<TIn1, TIn2, TOut>> factory)
		{
			return unity.RegisterType(factory);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IUnityContainer RegisterType<T>(this IUnityContainer unity, Func<IUnityContainer, T> factory)
		{
			return unity.RegisterType<T>(new InjectionFactory((IUnityContainer c) => factory(c)));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IUnityContainer RegisterSingleton<T>(this IUnityContainer unity, Func<IUnityContainer, T> factory)
		{
			// ContainerControlledLifetimeManager keeps the first result and returns it on later
			// resolves.
			return unity.RegisterType<T>(new ContainerControlledLifetimeManager(), new InjectionFactory((IUnityContainer c) => factory(c)));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IUnityContainer RegisterSingleton<TInt, TObj>(this IUnityContainer unity)
		{
			return unity.RegisterType(typeof(TInt), typeof(TObj), new ContainerControlledLifetimeManager(), Array.Empty<InjectionMember>());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IUnityContainer RegisterSingleton<TObj>(this IUnityContainer unity)
		{
			return unity.RegisterType<TObj>(new ContainerControlledLifetimeManager(), Array.Empty<InjectionMember>());
		}
	}
}
