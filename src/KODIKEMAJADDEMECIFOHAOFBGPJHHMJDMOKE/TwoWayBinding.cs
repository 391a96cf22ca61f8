using System;
using System.Linq.Expressions;
using BJKOPJAHAAHNHCKPCPMLJHGOKMDCOOEJAHLE;
using DataBinding;

namespace KODIKEMAJADDEMECIFOHAOFBGPJHHMJDMOKE
{
    /// <summary>
    /// Last step of a two-way binding.
    /// </summary>
    public interface AAMPLENNKJJBDCHLKGIKOCCKJDABKIOKONNB<TOwner, T>
    {
        TOwner Add(Action<IDisposable> bindingHandler);
    }

    /// <summary>
    /// Keeps two members equal: the second takes the first's value at once, and afterwards each
    /// takes the other's when it changes.
    /// </summary>
    public class MDNDBBFIJEDOJKMOMBKJJENHNALLGKIHANGP<T> : IDisposable
    {
        private readonly OHEAGGEJCNDAIHIJGNALPKJKMOBMMMJLNLAP<T> first;
        private readonly OHEAGGEJCNDAIHIJGNALPKJKMOBMMMJLNLAP<T> second;
        // Held while one side is written, so the change it causes there is not written back.
        private readonly SuspendCounter updating = new SuspendCounter();

        public MDNDBBFIJEDOJKMOMBKJJENHNALLGKIHANGP(OHEAGGEJCNDAIHIJGNALPKJKMOBMMMJLNLAP<T> first, OHEAGGEJCNDAIHIJGNALPKJKMOBMMMJLNLAP<T> second)
        {
            this.first = first;
            this.second = second;
            Copy(first, second);
            first.ValueChanged += OnFirstChanged;
            second.ValueChanged += OnSecondChanged;
        }

        private void OnFirstChanged(object sender, EventArgs e)
        {
            Copy(first, second);
        }

        private void OnSecondChanged(object sender, EventArgs e)
        {
            Copy(second, first);
        }

        private void Copy(OHEAGGEJCNDAIHIJGNALPKJKMOBMMMJLNLAP<T> from, OHEAGGEJCNDAIHIJGNALPKJKMOBMMMJLNLAP<T> to)
        {
            if (!from.HasValue)
            {
                return;
            }
            updating.RunIfNotSuspended(() => updating.RunSuspended(() => to.SetValue(from.Value)));
        }

        public void Dispose()
        {
            first.ValueChanged -= OnFirstChanged;
            second.ValueChanged -= OnSecondChanged;
            first.Dispose();
            second.Dispose();
        }
    }

    /// <summary>
    /// Entry point of a two-way binding: From names the source member.
    /// </summary>
    public class TwoWayBindingExpression<TOwner> : ITwoWayBindingExpression<TOwner>
    {
        private readonly CIFHIKALGDAADIJPGLCNKAMFMGFJPMHGECOD<TOwner> bindingParams;

        public TwoWayBindingExpression(CIFHIKALGDAADIJPGLCNKAMFMGFJPMHGECOD<TOwner> bindingParams)
        {
            this.bindingParams = bindingParams;
        }

        public ITwoWayBinding<TOwner, T> From<T>(Expression<Func<T>> sourceExpr)
        {
            return new TwoWayBindingSource<TOwner, T>(bindingParams.MDMADLJMDGBOJGJIDPFFALKBJBJIKKGGBOCA<DCJILJKBBDKMDMLKGNDPAADGABFPDGBLBBLG<TOwner, ExpressionSource<T>>>()
                .LLBCGDPIJKGLEHMOIDNNOJEKNMJKPKPDPDCP(source => source.PHBCIGHFDCLJPGHKOOAPHFEFACJAMOJIGPHG = sourceExpr));
        }

        public ITwoWayBinding<TOwner, T> From<T>(Expression<Func<TOwner, T>> sourceExpr)
        {
            return From(bindingParams.KHAPAANPPHLFCDDLOIMPHFCFFABECJBOEMCD.Bind(sourceExpr, bindingParams.MEIGDFKNNGLFDOOEKKKCFEANFKBHDGFIJBOG));
        }
    }

    /// <summary>
    /// Second step of a two-way binding: To names the member kept equal to the source.
    /// </summary>
    public class TwoWayBindingSource<TOwner, T> : ITwoWayBinding<TOwner, T>
    {
        private readonly DCJILJKBBDKMDMLKGNDPAADGABFPDGBLBBLG<TOwner, ExpressionSource<T>> bindingParams;

        public TwoWayBindingSource(DCJILJKBBDKMDMLKGNDPAADGABFPDGBLBBLG<TOwner, ExpressionSource<T>> bindingParams)
        {
            this.bindingParams = bindingParams;
        }

        public AAMPLENNKJJBDCHLKGIKOCCKJDABKIOKONNB<TOwner, T> To(Expression<Func<T>> targetExpr)
        {
            bindingParams.HFCDJLKKOOBKDOEMPEGDCODOIONNBIAKEECF.ValueExpression = targetExpr;
            return new ExpressionSourceInitializer<TOwner, T>(bindingParams);
        }

        public AAMPLENNKJJBDCHLKGIKOCCKJDABKIOKONNB<TOwner, T> To(Expression<Func<TOwner, T>> targetExpr)
        {
            return To(bindingParams.KHAPAANPPHLFCDDLOIMPHFCFFABECJBOEMCD.Bind(targetExpr, bindingParams.MEIGDFKNNGLFDOOEKKKCFEANFKBHDGFIJBOG));
        }
    }
}
