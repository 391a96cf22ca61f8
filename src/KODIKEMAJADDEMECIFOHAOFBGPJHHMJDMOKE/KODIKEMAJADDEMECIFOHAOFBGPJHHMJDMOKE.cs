using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using KODIKEMAJADDEMECIFOHAOFBGPJHHMJDMOKE;
using DataBinding;
using SeismicLog;
using SeismicLog.Collections;

namespace KODIKEMAJADDEMECIFOHAOFBGPJHHMJDMOKE
{
    /// <summary>
    /// First step of the fluent chain. It fixes the source collection and returns a step where a
    /// conversion or a target list is chosen next.
    /// </summary>
    public class DKLCJAJLMNFEEPEFIGIAKIGCNGKMFILGCLDF<TOwner> : IListBindingExpression<TOwner>
    {
        private readonly CIFHIKALGDAADIJPGLCNKAMFMGFJPMHGECOD<TOwner> _bindingParams;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DKLCJAJLMNFEEPEFIGIAKIGCNGKMFILGCLDF(CIFHIKALGDAADIJPGLCNKAMFMGFJPMHGECOD<TOwner> bindingParams)
        {
            this._bindingParams = bindingParams;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IListBindingSource<TOwner, TSrc> From<TSrc>(
            Expression<Func<TOwner, IObservableList<TSrc>>> sourceExpr
        )
        {
            // The owner-relative expression is bound to the stored owner value first, then passed
            // on to another From overload.
            return this.From<TSrc>(_bindingParams.KHAPAANPPHLFCDDLOIMPHFCFFABECJBOEMCD.Bind<TOwner, IObservableList<TSrc>>(sourceExpr, _bindingParams.MEIGDFKNNGLFDOOEKKKCFEANFKBHDGFIJBOG));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IListBindingSource<TOwner, TSrc> From<TSrc>(
            Expression<Func<IObservableList<TSrc>>> sourceExpr
        )
        {
            // The expression is wrapped before it is stored in the same member that the
            // existing-binding overload fills directly.
            return this.CreateSourceBinding<TSrc>(

                vvv => { vvv.FHFENIOPKGLDKHKIFMJDIKDDNOINNFBDDIKG = OHMMIJMFMBGFHLLCHOMOEPCMDPOGFHOEIIIL.ENJPNOFBMJLFMLPHOJHOIOPFHLEJJMGLCPNI<IObservableList<TSrc>>(sourceExpr); }
            );
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IListBindingSource<TOwner, TSrc> From<TSrc>(
            IObservableList<TSrc> sourceList
        )
        {
            return this.CreateSourceBinding<TSrc>(

                vvv => { vvv.BDKBNEJPCLOCMDPMBMKEHNEGMNBOPPMBJNOE = sourceList; }
            );
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IListBindingSource<TOwner, TSrc> From<TSrc>(
            IMonitor<System.Collections.Generic.IEnumerable<TSrc>> sourceBinding
        )
        {
            return this.CreateSourceBinding<TSrc>(

                vvv => { vvv.FHFENIOPKGLDKHKIFMJDIKDDNOINNFBDDIKG = sourceBinding; }
            );
        }

        /// <summary>
        /// Shared by the From overloads. Each one passes an initializer that decides which source
        /// member gets set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private OFFMHBPLMLAIHJNOHDHJCMKEMAKIGODJOODO<TOwner, TSrc> CreateSourceBinding<TSrc>(
            Action<EAOJELJHMMDDACOAOGBAOAGCGGGOLAEPKIMB<TSrc>> expressionInfoInitializer
        )
        {
            return new OFFMHBPLMLAIHJNOHDHJCMKEMAKIGODJOODO<TOwner, TSrc>(
                _bindingParams.MDMADLJMDGBOJGJIDPFFALKBJBJIKKGGBOCA<DCJILJKBBDKMDMLKGNDPAADGABFPDGBLBBLG<TOwner, EAOJELJHMMDDACOAOGBAOAGCGGGOLAEPKIMB<TSrc>>>()
                    .LLBCGDPIJKGLEHMOIDNNOJEKNMJKPKPDPDCP(expressionInfoInitializer)
            );
        }
    }

    /// <summary>
    /// Second step: the source is fixed. Either add a conversion or go straight to a target, in
    /// which case the item type stays TSrc.
    /// </summary>
    public class OFFMHBPLMLAIHJNOHDHJCMKEMAKIGODJOODO<TOwner, TSrc> : IListBindingSource<TOwner, TSrc>
    {
        private readonly DCJILJKBBDKMDMLKGNDPAADGABFPDGBLBBLG<TOwner, EAOJELJHMMDDACOAOGBAOAGCGGGOLAEPKIMB<TSrc>> _bindingParams;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OFFMHBPLMLAIHJNOHDHJCMKEMAKIGODJOODO(DCJILJKBBDKMDMLKGNDPAADGABFPDGBLBBLG<TOwner, EAOJELJHMMDDACOAOGBAOAGCGGGOLAEPKIMB<TSrc>> bindingParams)
        {
            this._bindingParams = bindingParams;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IConvertedListBindingSource<TOwner, TSrc, TDst> WithConversion<TDst>(
            Func<TSrc, TDst> converter
        )
        {
            // The outer initializer configures the new parameters. The inner one only attaches the
            // converter.
            return new CollectionBindingSourceStep<TOwner, TSrc, TDst>(_bindingParams.OMIOMDILDIMBPKNHNJGOAAGPHGBDMMAJFJJK<ListSynchronizerInfo<TSrc, TDst>>(

                    vvv => vvv.MDMADLJMDGBOJGJIDPFFALKBJBJIKKGGBOCA<ListSynchronizerInfo<TSrc, TDst>>(

                        www => www.Converter = converter
                    )
                )
            );
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IConvertedListBindingSource<TOwner, TSrc, TDst> WithConversion<TDst>(
            Func<TOwner, TSrc, TDst> converter
        )
        {
            // The owner value is read each time the wrapped converter runs, not when the binding
            // is built.
            return this.WithConversion<TDst>(

                v => converter(this._bindingParams.MEIGDFKNNGLFDOOEKKKCFEANFKBHDGFIJBOG, v)
            );
        }

        // API methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IListBinding<TOwner, TSrc, TSrc> To(
            Expression<Func<System.Collections.IList>> targetExpr
        )
        {
            // With no conversion an identity converter is used, so source and target items are the
            // same objects.
            return this.WithConversion(v => v).To(targetExpr);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IListBinding<TOwner, TSrc, TSrc> To(
            Expression<Func<TOwner, System.Collections.IList>> targetExpr
        )
        {
            // The owner-relative target is bound to the stored owner value and then handed to
            // another To overload.
            return To(_bindingParams.KHAPAANPPHLFCDDLOIMPHFCFFABECJBOEMCD.Bind<TOwner, System.Collections.IList>(targetExpr, _bindingParams.MEIGDFKNNGLFDOOEKKKCFEANFKBHDGFIJBOG));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IListBinding<TOwner, TSrc, TSrc> To(
            Expression<Func<System.Collections.Generic.IList<TSrc>>> targetExpr
        )
        {
            return this.WithConversion(v => v).To(targetExpr);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IListBinding<TOwner, TSrc, TSrc> To(
            Expression<Func<TOwner, System.Collections.Generic.IList<TSrc>>> targetExpr
        )
        {
            return this.WithConversion(v => v).To(targetExpr);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IListBinding<TOwner, TSrc, TSrc> To(
            System.Collections.Generic.IList<TSrc> targetList
        )
        {
            return this.WithConversion(v => v).To(targetList);
        }
    }



}
