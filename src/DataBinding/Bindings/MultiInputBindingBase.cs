/*
 * Turns a monitor of a value computed from several inputs into a binding that writes each result
 * into a target held since construction, together with an owner and an ExpressionBinder. Because
 * the constructor and CreateResultBinding are protected, only derived classes build and use it.
 */
using System.Linq.Expressions;
using DataBinding;
using SeismicLog;
using SeismicLog.Collections;

namespace DataBinding.Bindings
{
public abstract class MultiInputBindingBase<TOwner, TDst>
{
    private readonly TOwner _owner;
    private readonly ISettableMonitor<TDst> _target;
    private readonly ExpressionBinder _context;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected MultiInputBindingBase(TOwner owner, ISettableMonitor<TDst> target, ExpressionBinder context)
    {
        HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
        _owner = owner;
        _target = target;
        _context = context;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected IPropertyBinding<TOwner, TDst, TDst> CreateResultBinding(IMonitor<TDst> funcResult)
    {
        // The converter is the identity (v) => v because the result already has type TDst; the
        // setter closes over _target, so every value the result monitor produces is written
        // through SetValue.
        return new PropertyBinding<TOwner, TDst, TDst>(_owner, funcResult, (v) => _target.SetValue(v), (v) => v, _context);
    }
}
}
