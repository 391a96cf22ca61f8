using System;
using System.Runtime.CompilerServices;
namespace SeismicLog.Features {
    /// <summary>
    /// Three-source variant; it has no update condition, so the function is passed to the
    /// calculator without one.
    /// </summary>
    public class ThreeInputBinding<TOwner, TIn1, TIn2, TIn3, TDst> : BindingBase<TOwner, TDst>, IThreeInputBinding<TOwner, TIn1, TIn2, TIn3, TDst>
    {
        private readonly IValueSource<TIn1> source1;
        private readonly IValueSource<TIn2> source2;
        private readonly IValueSource<TIn3> source3;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ThreeInputBinding(TOwner owner, IValueTarget<TDst> target, BindingOptions options, IValueSource<TIn1> param1, IValueSource<TIn2> param2, IValueSource<TIn3> param3) : base(owner, target, options)
        {
            AppRuntime.Instance.EnsureInitialized();
            // All three sources are required; any null throws before the fields are assigned.
            if (param1 == null || param2 == null || param3 == null)
            {
                throw new ArgumentNullException();
            }
            source1 = param1;
            source2 = param2;
            source3 = param3;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IBindingChain<TOwner, TDst, TDst> WithFunc(Func<TIn1, TIn2, TIn3, TDst> func)
        {
            return WithSum(new ThreeInputCalculator<TIn1, TIn2, TIn3, TDst>(
                func,
                source1,
                source2,
                source3
            ));
        }
    }
}
