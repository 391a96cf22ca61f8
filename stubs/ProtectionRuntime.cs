// Stand-in for the code's protection runtime: the start-up and integrity calls that the original
// build's protector answered. Each one has an empty body here; they guard nothing.

namespace HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA
{
    /// <summary>
    /// Every method here has an empty body and every field holds a fresh instance, so each start-up
    /// or check call, static or through an instance, returns at once and does nothing.
    /// </summary>
    public static class IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN
    {
        public static void GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG() { }
    }
}

namespace RuntimeSupport
{
    public static class RuntimeInitializer
    {
        public static void EnsureInitialized() { }
    }
}

namespace SeismicLog
{
    public sealed class RuntimeInitializer
    {
        public static readonly RuntimeInitializer Instance = new RuntimeInitializer();
        public void Initialize() { }
    }

    public sealed class RuntimeSupport
    {
        public static readonly RuntimeSupport Current = new RuntimeSupport();
        public void Initialize() { }
        public void EnsureInitialized() { }
    }

    public sealed class RuntimeGuard
    {
        public static readonly RuntimeGuard Instance = new RuntimeGuard();
        public static void Initialize() { }
        public void Verify() { }
        public void EnsureInitialized() { }
    }

    public static class RuntimeInit
    {
        public static readonly Runner Instance = new Runner();

        public sealed class Runner
        {
            public void Run() { }
        }

        public static class Loader
        {
            public static void Initialize() { }
        }
    }

    public sealed class AppRuntime
    {
        public static readonly AppRuntime Instance = new AppRuntime();
        public void EnsureInitialized() { }
    }
}

namespace SeismicLog.Runtime
{
    public static class Bootstrap
    {
        public static void EnsureInitialized() { }
    }
}

namespace SeismicLog.Protection
{
    public static class ModuleInitializer
    {
        public static void Initialize() { }
    }
}

namespace SeismicLog.Startup
{
    public static class Initializer
    {
        public static void Initialize() { }
    }
}

namespace SeismicLog.Common
{
    public static class ReflectionHelpers
    {
        public static void EnsureReferencingAssemblyAllowed() { }
    }
}

namespace SeismicData
{
    public sealed class AppRuntime
    {
        public static readonly AppRuntime Instance = new AppRuntime();
        public void EnsureInitialized() { }
    }
}

namespace SeismicLog.Runtime
{
    public static class ModuleGuard
    {
        public static void Initialize() { }
    }
}

namespace DataBinding.Bindings
{
    public sealed class MethodJitGuard
    {
        public static readonly MethodJitGuard Instance = new MethodJitGuard();
        public void AssertThisMemberWasJitted() { }
    }
}
