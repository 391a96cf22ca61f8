/*
 * Starts a fluent binding toward one settable target on behalf of an owner, with source values
 * supplied to From either as monitors or as expressions. Parameterless expressions become monitors
 * through MonitorFactory.CreateMonitor, and expressions taking the owner are bound against _owner
 * through the ExpressionBinder. Expression overloads convert their arguments and delegate to other
 * From overloads, while monitor overloads build the binding. One source gives a same-type or
 * convertible single binding; two to four sources give a multi-input binding.
 */
using System;
using System.Linq.Expressions;
using DataBinding;
using SeismicLog;
using SeismicLog.Collections;
using SeismicLog.Features;

namespace DataBinding.Bindings
{
public class PropertyBindingTarget<TOwner, TDst> :IPropertyBindingTarget<TOwner, TDst>
{
    private readonly TOwner _owner;
    /// <summary>
    /// Single-source bindings reach this only through a SetValue lambda, while multi-input bindings
    /// are handed the object itself.
    /// </summary>
    private readonly ISettableMonitor<TDst> _target;
    private readonly ExpressionBinder _context;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public PropertyBindingTarget(TOwner owner, ISettableMonitor<TDst> target, ExpressionBinder context)
    {
        HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
        _owner = owner;
        _target = target;
        _context = context;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public IConvertiblePropertyBinding<TOwner, TDst, TDst> From(IMonitor<TDst> sourceElement)
    {
        // When the argument is already IMonitor<TDst> and no type arguments are written, C#
        // overload resolution picks this non-generic method over From<TSrc>, so same-type sources
        // end up here.
        return new SameTypePropertyBinding<TOwner, TDst>(_owner, sourceElement, (v) => _target.SetValue(v), _context);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public IConvertiblePropertyBinding<TOwner, TDst, TDst> From(Expression<Func<TDst>> sourceExpr)
    {
        // Calling From without type arguments lands on the non-generic monitor overload, giving a
        // SameTypePropertyBinding.
        return From(MonitorFactory.CreateMonitor<TDst>(sourceExpr));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public IConvertiblePropertyBinding<TOwner, TDst, TDst> From(Expression<Func<TOwner, TDst>> sourceExpr)
    {
        // The owner-taking expression is bound to _owner first, so the resulting monitor reads
        // from that specific owner.
        return From(_context.Bind<TOwner, TDst>(sourceExpr, _owner));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public IConvertiblePropertyBinding<TOwner, TSrc, TDst> From<TSrc>(IMonitor<TSrc> source)
    {
        // Writing the type argument explicitly excludes the non-generic overloads, so
        // From<TDst>(monitor) still yields a ConvertiblePropertyBinding even though the types
        // match.
        return new ConvertiblePropertyBinding<TOwner, TSrc, TDst>(_owner, source, (v) => _target.SetValue(v), _context);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public IConvertiblePropertyBinding<TOwner, TSrc, TDst> From<TSrc>(Expression<Func<TSrc>> sourceExpr)
    {
        // The explicit type argument keeps this on the generic path, unlike the overload at 60.
        return From<TSrc>(MonitorFactory.CreateMonitor<TSrc>(sourceExpr));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public IConvertiblePropertyBinding<TOwner, TSrc, TDst> From<TSrc>(Expression<Func<TOwner, TSrc>> sourceExpr)
    {
        return From<TSrc>(_context.Bind<TOwner, TSrc>(sourceExpr, _owner));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public IDoubleInputBinding<TOwner, TIn1, TIn2, TDst> From<TIn1, TIn2>(IMonitor<TIn1> param1, IMonitor<TIn2> param2)
    {
        // Owner, target and context go to the multi-input binding unchanged, followed by the
        // inputs in their given order.
        return new TwoInputBinding<TOwner, TIn1, TIn2, TDst>(_owner, _target, _context, param1, param2);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ITripleInputBinding<TOwner, TIn1, TIn2, TIn3, TDst> From<TIn1, TIn2, TIn3>(IMonitor<TIn1> param1, IMonitor<TIn2> param2, IMonitor<TIn3> param3)
    {
        return new ThreeInputBinding<TOwner, TIn1, TIn2, TIn3, TDst>(_owner, _target, _context, param1, param2, param3);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ITripleInputBinding<TOwner, TIn1, TIn2, TIn3, TDst> From<TIn1, TIn2, TIn3>(Expression<Func<TOwner, TIn1>> param1Expr, Expression<Func<TIn2>> param2Expr, Expression<Func<TIn3>> param3Expr)
    {
        // Only the first, owner-taking expression is bound here; the other two expressions are
        // passed on unchanged.
        return From<TIn1, TIn2, TIn3>(_context.Bind<TOwner, TIn1>(param1Expr, _owner), param2Expr, param3Expr);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public IQuadrupleInputBinding<TOwner, TIn1, TIn2, TIn3, TIn4, TDst> From<TIn1, TIn2, TIn3, TIn4>(IMonitor<TIn1> param1, IMonitor<TIn2> param2, IMonitor<TIn3> param3, IMonitor<TIn4> param4)
    {
        return new FourInputBinding<TOwner, TIn1, TIn2, TIn3, TIn4, TDst>(_owner, _target, _context, param1, param2, param3, param4);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public IDoubleInputBinding<TOwner, TIn1, TIn2, TDst> From<TIn1, TIn2>(Expression<Func<TIn1>> param1Expr, Expression<Func<TIn2>> param2Expr)
    {
        // Each expression becomes its own monitor, keeping its position as first or second input.
        return From<TIn1, TIn2>(MonitorFactory.CreateMonitor<TIn1>(param1Expr), MonitorFactory.CreateMonitor<TIn2>(param2Expr));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public IDoubleInputBinding<TOwner, TIn1, TIn2, TDst> From<TIn1, TIn2>(Expression<Func<TIn1>> param1Expr, Expression<Func<TOwner, TIn2>> param2Expr)
    {
        // Only the second, owner-taking expression is bound here; the first stays an expression
        // for the overload called next.
        return From<TIn1, TIn2>(param1Expr, _context.Bind<TOwner, TIn2>(param2Expr, _owner));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public IDoubleInputBinding<TOwner, TIn1, TIn2, TDst> From<TIn1, TIn2>(Expression<Func<TOwner, TIn1>> param1Expr, Expression<Func<TIn2>> param2Expr)
    {
        // Mirror of the previous overload: the first expression is bound to _owner and the second
        // passes on unchanged.
        return From<TIn1, TIn2>(_context.Bind<TOwner, TIn1>(param1Expr, _owner), param2Expr);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public IDoubleInputBinding<TOwner, TIn1, TIn2, TDst> From<TIn1, TIn2>(Expression<Func<TOwner, TIn1>> param1Expr, Expression<Func<TOwner, TIn2>> param2Expr)
    {
        // Both expressions take the owner, but only the second is bound here; the first passes on
        // unchanged to the next overload called.
        return From<TIn1, TIn2>(param1Expr, _context.Bind<TOwner, TIn2>(param2Expr, _owner));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ITripleInputBinding<TOwner, TIn1, TIn2, TIn3, TDst> From<TIn1, TIn2, TIn3>(Expression<Func<TIn1>> param1Expr, Expression<Func<TIn2>> param2Expr, Expression<Func<TIn3>> param3Expr)
    {
        // Three independent monitors are created in order and passed to the three-input monitor
        // overload.
        return From<TIn1, TIn2, TIn3>(MonitorFactory.CreateMonitor<TIn1>(param1Expr), MonitorFactory.CreateMonitor<TIn2>(param2Expr), MonitorFactory.CreateMonitor<TIn3>(param3Expr));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public IQuadrupleInputBinding<TOwner, TIn1, TIn2, TIn3, TIn4, TDst> From<TIn1, TIn2, TIn3, TIn4>(Expression<Func<TIn1>> param1Expr, Expression<Func<TIn2>> param2Expr, Expression<Func<TIn3>> param3Expr, Expression<Func<TIn4>> param4Expr)
    {
        // Same conversion as the three-input overload, extended to a fourth input.
        return From<TIn1, TIn2, TIn3, TIn4>(MonitorFactory.CreateMonitor<TIn1>(param1Expr), MonitorFactory.CreateMonitor<TIn2>(param2Expr), MonitorFactory.CreateMonitor<TIn3>(param3Expr), MonitorFactory.CreateMonitor<TIn4>(param4Expr));
    }
}
}
