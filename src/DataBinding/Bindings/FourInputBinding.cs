/*
 * Builds a binding whose target value is computed from four monitored inputs. The constructor
 * stores the inputs, WithUpdateCondition optionally records a predicate over them, and WithFunc
 * combines the function, predicate and inputs into a DerivedValue handed to CreateResultBinding.
 * The condition must be set before WithFunc to take effect.
 */
using System;
using System.Runtime.CompilerServices;
using DataBinding;
using SeismicLog;
using SeismicLog.Collections;

namespace DataBinding.Bindings {
    public class FourInputBinding<TOwner, TIn1, TIn2, TIn3, TIn4, TDst> : MultiInputBindingBase<TOwner, TDst>, IQuadrupleInputBinding<TOwner, TIn1, TIn2, TIn3, TIn4, TDst> {
#pragma warning disable 0414
        private readonly IMonitor<TIn1> arg0;
        private readonly IMonitor<TIn2> arg1;
        private readonly IMonitor<TIn3> arg2;
        private readonly IMonitor<TIn4> arg3;
#pragma warning restore 0414
        /// <summary>
        /// Stays null unless WithUpdateCondition is called, and is then passed to DerivedValue as
        /// it is.
        /// </summary>
        private Func<TIn1, TIn2, TIn3, TIn4, bool> predicate;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FourInputBinding(TOwner owner,
            ISettableMonitor<TDst> target,
            ExpressionBinder a,
            IMonitor<TIn1> param1,
            IMonitor<TIn2> param2,
            IMonitor<TIn3> param3,
            IMonitor<TIn4> param4) : base(owner, target, a) {
            MethodJitGuard.Instance.AssertThisMemberWasJitted();
            // A null in any of the four inputs rejects construction, with no parameter name given.
            if (param1 == null || param2 == null || param3 == null || param4 == null) {
                throw new ArgumentNullException();
            }
            this.arg0 = param1;
            this.arg1 = param2;
            this.arg2 = param3;
            this.arg3 = param4;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IQuadrupleInputBinding<TOwner, TIn1, TIn2, TIn3, TIn4, TDst> WithUpdateCondition(Func<TIn1, TIn2, TIn3, TIn4, bool> predicate) {
            // A later call replaces the earlier condition; returning this allows chaining into
            // WithFunc.
            this.predicate = predicate;
            return this;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IPropertyBinding<TOwner, TDst, TDst> WithFunc(Func<TIn1, TIn2, TIn3, TIn4, TDst> func) {
            // The predicate is read at this moment, so setting a condition after this call leaves
            // the returned binding unchanged.
            return CreateResultBinding(new DerivedValue<TIn1, TIn2, TIn3, TIn4, TDst>(func, predicate, this.arg0, this.arg1, this.arg2, this.arg3));
        }
    }
}
