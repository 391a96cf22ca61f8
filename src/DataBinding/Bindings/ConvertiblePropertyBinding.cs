/*
 * A binding whose source-to-target converter is supplied after construction through a fluent call.
 * The base is built with a null converter, and WithConversion fills it in once, before the binding
 * is running. The owner-aware overload wraps its delegate so that it also receives the owner.
 */
using System;
using DataBinding;
using SeismicLog;
using SeismicLog.Collections;

namespace DataBinding.Bindings
{
    public class ConvertiblePropertyBinding<TOwner, TSrc, TDst> : PropertyBinding<TOwner, TSrc, TDst>, IConvertiblePropertyBinding<TOwner, TSrc, TDst>, IPropertyBinding<TOwner, TSrc, TDst>
    {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ConvertiblePropertyBinding(TOwner owner, IMonitor<TSrc> source, Action<TDst> targetSetter, ExpressionBinder service)
            : base(owner, source, targetSetter, null, service)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IPropertyBinding<TOwner, TSrc, TDst> WithConversion(Func<TSrc, TDst> converter)
        {
            // A second call, or any call once GetRunningBinding returns a binding, throws, so the
            // converter can only be attached once and before the binding runs.
            if (null != Converter ||
                null != GetRunningBinding())
                throw new InvalidOperationException();

            Converter = converter;

            return this;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IPropertyBinding<TOwner, TSrc, TDst> WithConversion(Func<TOwner, TSrc, TDst> converter)
        {
			// Owner is read each time the converter runs, not when this overload is called.
			return WithConversion(srcVal => converter(Owner, srcVal));
        }
    }
}
