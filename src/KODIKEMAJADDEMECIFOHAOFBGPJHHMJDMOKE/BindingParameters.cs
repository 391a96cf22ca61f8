using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DataBinding;
using SeismicLog;
using SeismicLog.Collections;

namespace KODIKEMAJADDEMECIFOHAOFBGPJHHMJDMOKE
{
    /// <summary>
    /// What every step of one fluent chain shares: the expression binder, the owner, and whom to
    /// tell when the chain has created its binding.
    /// </summary>
    public class CIFHIKALGDAADIJPGLCNKAMFMGFJPMHGECOD<TOwner>
    {
        public ExpressionBinder KHAPAANPPHLFCDDLOIMPHFCFFABECJBOEMCD;
        public TOwner MEIGDFKNNGLFDOOEKKKCFEANFKBHDGFIJBOG;
        private Action<IDisposable> bindingCreated;

        public CIFHIKALGDAADIJPGLCNKAMFMGFJPMHGECOD()
        {
        }

        public CIFHIKALGDAADIJPGLCNKAMFMGFJPMHGECOD(TOwner owner, ExpressionBinder binder, Action<IDisposable> bindingCreated)
        {
            MEIGDFKNNGLFDOOEKKKCFEANFKBHDGFIJBOG = owner;
            KHAPAANPPHLFCDDLOIMPHFCFFABECJBOEMCD = binder;
            this.bindingCreated = bindingCreated;
        }

        /// <summary>
        /// New parameters of another kind for the same owner, binder and notice.
        /// </summary>
        public T MDMADLJMDGBOJGJIDPFFALKBJBJIKKGGBOCA<T>() where T : CIFHIKALGDAADIJPGLCNKAMFMGFJPMHGECOD<TOwner>, new()
        {
            T parameters = new T();
            parameters.MEIGDFKNNGLFDOOEKKKCFEANFKBHDGFIJBOG = MEIGDFKNNGLFDOOEKKKCFEANFKBHDGFIJBOG;
            parameters.KHAPAANPPHLFCDDLOIMPHFCFFABECJBOEMCD = KHAPAANPPHLFCDDLOIMPHFCFFABECJBOEMCD;
            parameters.bindingCreated = bindingCreated;
            return parameters;
        }

        /// <summary>
        /// Tells that the chain has created its binding.
        /// </summary>
        public void HCIJHNJPBAAILFMICBBEFLICLKHOMNGONIDD(IDisposable binding)
        {
            if (bindingCreated != null)
            {
                bindingCreated(binding);
            }
        }
    }

    /// <summary>
    /// The shared parameters and what the chain has gathered so far.
    /// </summary>
    public class DCJILJKBBDKMDMLKGNDPAADGABFPDGBLBBLG<TOwner, TInfo> : CIFHIKALGDAADIJPGLCNKAMFMGFJPMHGECOD<TOwner> where TInfo : new()
    {
        public TInfo HFCDJLKKOOBKDOEMPEGDCODOIONNBIAKEECF = new TInfo();

        public DCJILJKBBDKMDMLKGNDPAADGABFPDGBLBBLG<TOwner, TNext> OMIOMDILDIMBPKNHNJGOAAGPHGBDMMAJFJJK<TNext>(Func<TInfo, TNext> next) where TNext : new()
        {
            var parameters = MDMADLJMDGBOJGJIDPFFALKBJBJIKKGGBOCA<DCJILJKBBDKMDMLKGNDPAADGABFPDGBLBBLG<TOwner, TNext>>();
            parameters.HFCDJLKKOOBKDOEMPEGDCODOIONNBIAKEECF = next(HFCDJLKKOOBKDOEMPEGDCODOIONNBIAKEECF);
            return parameters;
        }

        public DCJILJKBBDKMDMLKGNDPAADGABFPDGBLBBLG<TOwner, TInfo> LLBCGDPIJKGLEHMOIDNNOJEKNMJKPKPDPDCP(Action<TInfo> initializer)
        {
            initializer(HFCDJLKKOOBKDOEMPEGDCODOIONNBIAKEECF);
            return this;
        }
    }

    /// <summary>
    /// The source of a list binding: an observable list, or a monitor of a sequence.
    /// </summary>
    public class EAOJELJHMMDDACOAOGBAOAGCGGGOLAEPKIMB<T>
    {
        public IObservableList<T> BDKBNEJPCLOCMDPMBMKEHNEGMNBOPPMBJNOE;
        public IMonitor<IEnumerable<T>> FHFENIOPKGLDKHKIFMJDIKDDNOINNFBDDIKG;

        public EAOJELJHMMDDACOAOGBAOAGCGGGOLAEPKIMB()
        {
        }

        public EAOJELJHMMDDACOAOGBAOAGCGGGOLAEPKIMB(EAOJELJHMMDDACOAOGBAOAGCGGGOLAEPKIMB<T> info)
        {
            BDKBNEJPCLOCMDPMBMKEHNEGMNBOPPMBJNOE = info.BDKBNEJPCLOCMDPMBMKEHNEGMNBOPPMBJNOE;
            FHFENIOPKGLDKHKIFMJDIKDDNOINNFBDDIKG = info.FHFENIOPKGLDKHKIFMJDIKDDNOINNFBDDIKG;
        }

        /// <summary>
        /// A copy of this source as a fuller kind of info, then set up by the initializer.
        /// </summary>
        public TInfo MDMADLJMDGBOJGJIDPFFALKBJBJIKKGGBOCA<TInfo>(Action<TInfo> initializer) where TInfo : EAOJELJHMMDDACOAOGBAOAGCGGGOLAEPKIMB<T>
        {
            TInfo info = (TInfo)Activator.CreateInstance(typeof(TInfo), this);
            initializer(info);
            return info;
        }
    }

    /// <summary>
    /// The source side of a two-way binding.
    /// </summary>
    public class NEEGCNLEHDHDLCNLHLLKJEMKBBDOAJKFFFDJ<T>
    {
        public Expression<Func<T>> PHBCIGHFDCLJPGHKOOAPHFEFACJAMOJIGPHG;
    }
}
