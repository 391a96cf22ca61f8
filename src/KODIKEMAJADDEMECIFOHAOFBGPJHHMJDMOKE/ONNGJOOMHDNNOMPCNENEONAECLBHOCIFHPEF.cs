using System.Runtime.CompilerServices;

namespace KODIKEMAJADDEMECIFOHAOFBGPJHHMJDMOKE
{
    /// <summary>
    /// Chaining helpers for binding initializers.
    /// </summary>
    public static class ONNGJOOMHDNNOMPCNENEONAECLBHOCIFHPEF
    {
        /// <summary>
        /// Add a new binding from the source monitor to the target monitor and get the owner in the return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TOwner IONDIDBIAEPBJCOJHDOHBBFCMGIGJHMHGNHF<TOwner, TSrc, TDst>(this NBICKJHLLHKOACEFAMKGEJAHEPNADLFCCLPH<TOwner, TSrc, TDst> initializer)
        {
            // Passing null is the default form of Add, where the binding uses no extra argument.
            return initializer.Add(null);
        }
    }
}
