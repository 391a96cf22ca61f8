/*
 * Keeps the declaring assembly's manifest module in a static readonly field, set by the static
 * constructor, for the static LoadDelegates entry point to resolve members against; both
 * constructors call ModuleGuard.Initialize before anything else. ObjectAction is a nested delegate
 * type taking one object.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;

using System.Runtime.CompilerServices;
using System.Numerics;

namespace SeismicLog.Runtime
{
    internal class DelegateProxyLoader
    {
        internal static readonly Module ManifestModule;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadDelegates(int typemdt)
        {
            // Protection runtime: the tokens name members of the protected build, not of this one,
            // so here it does nothing, like the other protection calls (stubs/ProtectionRuntime.cs).
            return;
            Type type = ManifestModule.ResolveType(33554432 + typemdt);
            foreach (FieldInfo fieldInfo in type.GetFields())
            {
                MethodInfo methodInfo = (MethodInfo)ManifestModule.ResolveMethod(fieldInfo.MetadataToken + 100663296);
                fieldInfo.SetValue(null, Delegate.CreateDelegate(type, methodInfo));
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DelegateProxyLoader()
        {
            ModuleGuard.Initialize();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static DelegateProxyLoader()
        {
            ModuleGuard.Initialize();
            // Set after ModuleGuard.Initialize, so that call has finished before the field holds a
            // value; being readonly, it is assigned only here.
            ManifestModule = typeof(DelegateProxyLoader).Assembly.ManifestModule;
        }
        internal delegate void ObjectAction(object o);
    }
}
