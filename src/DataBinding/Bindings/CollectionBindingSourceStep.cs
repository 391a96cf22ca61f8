/*
 * Selects the target of a list binding in a fluent chain. Each To overload records the chosen
 * target in the binding info, then hands the same parameters on. The overloads that take a
 * parameterless expression wrap it in a monitor stored in Info.Context. The overloads that take an
 * owner-relative expression are first bound against the owner. A concrete list is written to
 * Info.Target. The direct overloads return a new ListBindingAdder built from the parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using DataBinding;
using SeismicLog;
using SeismicLog.Collections;

namespace DataBinding.Bindings
{
	public class CollectionBindingSourceStep<TOwner,TSrc,TDst> : IConvertedListBindingSource<TOwner, TSrc, TDst>
	{
				/// <summary>
				/// Passed to every ListBindingAdder created here, after a To overload has written
				/// the chosen target into its Info.
				/// </summary>
				readonly BindingInfoParameters<TOwner, ListSynchronizerInfo<TSrc,TDst>> parameters;

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CollectionBindingSourceStep
(BindingInfoParameters<TOwner, ListSynchronizerInfo<TSrc, TDst>> bindingParams)
		{
						HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
			parameters = bindingParams;
		}

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public IListBinding<TOwner, TSrc, TDst> To
(Expression<Func<IList>> targetExpr)
		{
						// The context is set before the adder is constructed, so the adder
						// receives parameters that already name the target.
						parameters.     Info.    Context =     MonitorFactory.CreateMonitor
<IList>
(targetExpr);

			return 	 new 	 ListBindingAdder<TOwner, TSrc, TDst>(parameters)
;
		}

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public IListBinding<TOwner, TSrc, TDst> To
(Expression<Func<TOwner, IList>> targetExpr)
		{
						// Binds the expression to parameters.Owner; the binder's result then
						// decides which To overload records it.
						return To(parameters.    Binder.
    Bind
 <TOwner, IList>(targetExpr, parameters.Owner));
		}

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public IListBinding<TOwner, TSrc, TDst> To
(Expression<Func<IList<TDst>>> targetExpr)
		{
						parameters.     Info.    Context =     MonitorFactory.CreateMonitor
<IList<TDst>>
(targetExpr);

			return 	 new 	 ListBindingAdder<TOwner, TSrc, TDst>(parameters)
;
		}

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public IListBinding<TOwner, TSrc, TDst> To
(Expression<Func<TOwner, IList<TDst>>> targetExpr)
		{
						// Same as the untyped owner overload, but keeps the IList<TDst> element
						// type through binding.
						return To(parameters.    Binder.
    Bind
 <TOwner, IList<TDst>>(targetExpr, parameters.Owner));
		}

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public IListBinding<TOwner, TSrc, TDst> To
(IList<TDst> targetList)
		{
						// A concrete list needs no monitor, so it is stored in Target and Context
						// is not assigned.
						parameters.     Info.     Target =
						 targetList
;

			return 	 new 	 ListBindingAdder<TOwner, TSrc, TDst>(parameters)
;
		}
	}
}
