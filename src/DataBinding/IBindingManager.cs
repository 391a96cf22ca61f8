/*
 * Declares the fluent builder interfaces of a binding layer. IBindingManager hands out an
 * expression object for an owner, and each call returns a narrower interface until a final Add or
 * GetBinding. A property binding goes From then To (or To then From), then optionally
 * WithConversion, then modifiers such as triggers, defaults, extra targets, a latch or a
 * synchronizing object, and ends with Add, which returns the owner. Event, dictionary-item, list
 * and two-way bindings follow the same step-by-step shape through their own interfaces. Sources
 * and targets come in as monitors, as parameterless expressions, or as expressions over the owner,
 * and IValueProvider and UpdateLatch supply the untyped value and suppression contracts.
 */
using System;
using System.Linq.Expressions;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Synchronization;
using SeismicLog;
using SeismicLog.Collections;
using DataBinding.Bindings;

namespace DataBinding
{
  using Fennoro.Log.Data;

  /// <summary>
  /// First step of a property binding. Each of the three From and three To overloads takes a
  /// monitor, a parameterless expression, or an expression over TOwner, and starting with To lets
  /// the target type fix TDst before the source is chosen.
  /// </summary>
  public interface IPropertyBindingExpression<TOwner>
  {
    IPropertyBindingSource<TOwner, TSrc> From<TSrc>(IMonitor<TSrc> sourceMonitor);
    IPropertyBindingSource<TOwner, TSrc> From<TSrc>(Expression<Func<TSrc>> sourceExpr);
    IPropertyBindingSource<TOwner, TSrc> From<TSrc>(Expression<Func<TOwner, TSrc>> sourceExpr);
    /// <summary>
    /// Targets are typed as ISettableMonitor, while sources only need IMonitor.
    /// </summary>
    IPropertyBindingTarget<TOwner, TDst> To<TDst>(ISettableMonitor<TDst> target);
    IPropertyBindingTarget<TOwner, TDst> To<TDst>(Expression<Func<TDst>> targetExpr);
    IPropertyBindingTarget<TOwner, TDst> To<TDst>(Expression<Func<TOwner, TDst>> targetExpr);
  }

  /// <summary>
  /// Joins a watchable value with SetValue, so one object can stand as source or target. It is also
  /// IDisposable, so whoever holds one must dispose it.
  /// </summary>
  public interface ISettableMonitor<T> : IMonitor<T>, ISettable, IDisposable
  {
    void SetValue(T value);
  }


  public interface IBindingManager : IDisposable
  {
    /// <summary>
    /// Each Get...Expression call takes the owner instance that expressions of the form
    /// Func&lt;TOwner, T&gt; are evaluated against.
    /// </summary>
    IPropertyBindingExpression<TOwner> GetPropertyBindingExpression<TOwner>(TOwner owner);
    IListBindingExpression<TOwner> GetListBindingExpression<TOwner>(TOwner owner);
    /// <summary>
    /// Skips the fluent chain and returns an IDisposable directly, converting each source item with
    /// converter.
    /// </summary>
    IDisposable CreateSimpleListBinding<TSrc, TDst>(IObservableList<TSrc> sourceList, IList<TDst> targetList, Func<TSrc, TDst> converter);

    /// <summary>
    /// An IBindingVariable is an ISettableMonitor, so one variable can be the target of one binding
    /// through To(ISettableMonitor) and the source of another through From(IMonitor).
    /// </summary>
    IBindingVariable<T> CreateBindingVariable<T>();

    IEventBindingExpression<TBindingOwner> GetEventBindingExpression<TBindingOwner>(TBindingOwner owner);
    IDictionaryItemsEventBindingExpression<TBindingOwner> GetDictionaryItemsEventBindingExpression<TBindingOwner>(TBindingOwner owner);

    ITwoWayBindingExpression<TOwner> GetTwoWayBindingExpression<TOwner>(TOwner owner);
  }

  public interface IDictionaryItemsEventBindingExpression<TBindingOwner>
  {
    /// <summary>
    /// TValue is limited to reference types, and the dictionary can be given as a monitor, a closed
    /// expression or an expression over the owner.
    /// </summary>
    IDictionaryItemsEventSource<TBindingOwner, TKey, TValue> ToDict<TKey, TValue>(IMonitor<IObservableDictionary<TKey, TValue>> dictMonitor) where TValue : class;
    IDictionaryItemsEventSource<TBindingOwner, TKey, TValue> ToDict<TKey, TValue>(Expression<Func<IObservableDictionary<TKey, TValue>>> dictExpr) where TValue : class;
    IDictionaryItemsEventSource<TBindingOwner, TKey, TValue> ToDict<TKey, TValue>(Expression<Func<TBindingOwner, IObservableDictionary<TKey, TValue>>> dictExpr) where TValue : class;
  }

  public interface IDictionaryItemsEventBinding<TBindingOwner, TKey, TValue> where TValue : class
  {
    TBindingOwner Add(Action<IDisposable> bindingHandler);
  }

  public interface IEventBindingExpression<TBindingOwner>
  {
    /// <summary>
    /// Takes whichever object the monitor or expression yields as the event owner, and Handler then
    /// supplies the attach and detach callbacks for it.
    /// </summary>
    IEventOwnerBinding<TBindingOwner, TEventOwner> ToOwner<TEventOwner>(IMonitor<TEventOwner> eventOwnerMonitor) where TEventOwner : class;
    IEventOwnerBinding<TBindingOwner, TEventOwner> ToOwner<TEventOwner>(Expression<Func<TEventOwner>> eventOwnerExpr) where TEventOwner : class;
    IEventOwnerBinding<TBindingOwner, TEventOwner> ToOwner<TEventOwner>(Expression<Func<TBindingOwner, TEventOwner>> eventOwnerExpr) where TEventOwner : class;
  }

  public interface ITwoWayBindingExpression<TOwner>
  {
    /// <summary>
    /// Two-way bindings accept only expressions, not monitors. T is shared by both sides, so there
    /// is no conversion step.
    /// </summary>
    ITwoWayBinding<TOwner, T> From<T>(Expression<Func<T>> sourceExpr);
    ITwoWayBinding<TOwner, T> From<T>(Expression<Func<TOwner, T>> sourceExpr);
  }


  public interface IConvertedListBindingSource<TOwner, TSrc, TDst>
  {
    /// <summary>
    /// Untyped IList targets are accepted alongside IList&lt;TDst&gt;, in which case the element
    /// type is known only from TDst.
    /// </summary>
    IListBinding<TOwner, TSrc, TDst> To(Expression<Func<IList>> targetExpr);
    IListBinding<TOwner, TSrc, TDst> To(Expression<Func<TOwner, IList>> targetExpr);
    IListBinding<TOwner, TSrc, TDst> To(Expression<Func<IList<TDst>>> targetExpr);
    IListBinding<TOwner, TSrc, TDst> To(Expression<Func<TOwner, IList<TDst>>> targetExpr);
    IListBinding<TOwner, TSrc, TDst> To(IList<TDst> targetList);
  }

  public interface IEventOwnerBinding<TBindingOwner, TEventOwner> where TEventOwner : class
  {
    /// <summary>
    /// Both callbacks receive the TEventOwner instance.
    /// </summary>
    IEventHandlerBinding<TBindingOwner, TEventOwner> Handler(Action<TEventOwner> attachHandler, Action<TEventOwner> detachHandler);
  }

  public interface IListBindingSource<TOwner, TSrc>
  {
    /// <summary>
    /// The second overload also passes the owner to the converter, for conversions that depend on
    /// owner state.
    /// </summary>
    IConvertedListBindingSource<TOwner, TSrc, TDst> WithConversion<TDst>(Func<TSrc, TDst> converter);
    IConvertedListBindingSource<TOwner, TSrc, TDst> WithConversion<TDst>(Func<TOwner, TSrc, TDst> converter);
    /// <summary>
    /// To without WithConversion fixes TDst to TSrc, so the target list must hold the source item
    /// type.
    /// </summary>
    IListBinding<TOwner, TSrc, TSrc> To(IList<TSrc> targetList);
    IListBinding<TOwner, TSrc, TSrc> To(Expression<Func<IList>> targetExpr);
    IListBinding<TOwner, TSrc, TSrc> To(Expression<Func<TOwner, IList>> targetExpr);
    IListBinding<TOwner, TSrc, TSrc> To(Expression<Func<IList<TSrc>>> targetExpr);
    IListBinding<TOwner, TSrc, TSrc> To(Expression<Func<TOwner, IList<TSrc>>> targetExpr);
  }

  public interface IListBindingExpression<TOwner>
  {
    IListBindingSource<TOwner, TSrc> From<TSrc>(Expression<Func<TOwner, IObservableList<TSrc>>> sourceExpr);
    IListBindingSource<TOwner, TSrc> From<TSrc>(Expression<Func<IObservableList<TSrc>>> sourceExpr);
    IListBindingSource<TOwner, TSrc> From<TSrc>(IObservableList<TSrc> sourceList);
    /// <summary>
    /// Besides observable lists, a monitor of any IEnumerable&lt;TSrc&gt; can serve as the source.
    /// </summary>
    IListBindingSource<TOwner, TSrc> From<TSrc>(IMonitor<IEnumerable<TSrc>> sourceBinding);
  }

  public interface ITripleInputBinding<TOwner, TIn1, TIn2, TIn3, TDst>
  {
    /// <summary>
    /// The function already yields TDst, so the returned binding has TSrc equal to TDst and needs
    /// no conversion.
    /// </summary>
    IPropertyBinding<TOwner, TDst, TDst> WithFunc(Func<TIn1, TIn2, TIn3, TDst> func);
  }

  public interface IListBinding<TOwner, TSrc, TDst>
  {
    /// <summary>
    /// There are two ways to finish: Add returns the owner for further chaining, while GetBinding
    /// hands an IDisposable back to the caller.
    /// </summary>
    TOwner Add();
    IDisposable GetBinding();
  }

  public interface IPropertyBinding<TOwner, TSrc, TDst>
  {
    /// <summary>
    /// Each modifier returns the same interface, so modifiers chain in any order until Add ends the
    /// chain and returns the owner.
    /// </summary>
    IPropertyBinding<TOwner, TSrc, TDst> WithTrigger<TTrigger>(Expression<Func<TTrigger>> triggerExpr);
    IPropertyBinding<TOwner, TSrc, TDst> WithTrigger<TTrigger>(Expression<Func<TOwner, TTrigger>> triggerExpr);
    /// <summary>
    /// Applies a single trigger property expression to each object in owners, instead of one
    /// expression per trigger.
    /// </summary>
    IPropertyBinding<TOwner, TSrc, TDst> WithTriggers<TTriggerOwner, TTrigger>(IEnumerable<TTriggerOwner> owners, Expression<Func<TTriggerOwner, TTrigger>> triggerPropExpr);
    /// <summary>
    /// The default is typed as the source value TSrc, not the target value.
    /// </summary>
    IPropertyBinding<TOwner, TSrc, TDst> WithDefault(TSrc defaultValue);
    /// <summary>
    /// The AndTarget overloads add further targets of type TDst, either as expressions or as setter
    /// callbacks, one of which also receives the owner.
    /// </summary>
    IPropertyBinding<TOwner, TSrc, TDst> AndTarget(Expression<Func<TDst>> targetExpr);
    IPropertyBinding<TOwner, TSrc, TDst> AndTarget(Expression<Func<TOwner, TDst>> targetExpr);
    IPropertyBinding<TOwner, TSrc, TDst> AndTarget(Action<TDst> targetSetter);
    IPropertyBinding<TOwner, TSrc, TDst> AndTarget(Action<TOwner, TDst> targetSetter);
    IPropertyBinding<TOwner, TSrc, TDst> WithUpdateLatch(UpdateLatch latch);
    /// <summary>
    /// Takes an ISynchronizeInvoke, such as a Windows Forms control.
    /// </summary>
    IPropertyBinding<TOwner, TSrc, TDst> WithSynchronizingObject(ISynchronizeInvoke si);
    /// <summary>
    /// Because the chain returns the owner, the IDisposable is passed back through bindingAction
    /// instead.
    /// </summary>
    TOwner Add(Action<IDisposable> bindingAction);
  }

  public interface IConvertiblePropertyBinding<TOwner, TSrc, TDst> : IPropertyBinding<TOwner, TSrc, TDst>
  {
    /// <summary>
    /// Only single-source chains reach this interface. Multi-input chains end in WithFunc, whose
    /// result already has the target type.
    /// </summary>
    IPropertyBinding<TOwner, TSrc, TDst> WithConversion(Func<TSrc, TDst> converter);
    IPropertyBinding<TOwner, TSrc, TDst> WithConversion(Func<TOwner, TSrc, TDst> converter);
  }

  public interface IDoubleInputBinding<TOwner, TIn1, TIn2, TDst>
  {
    /// <summary>
    /// Returns the same interface, so a condition over both inputs can be set before WithFunc.
    /// </summary>
    IDoubleInputBinding<TOwner, TIn1, TIn2, TDst> WithUpdateCondition(Func<TIn1, TIn2, bool> predicate);
    IPropertyBinding<TOwner, TDst, TDst> WithFunc(Func<TIn1, TIn2, TDst> func);
  }

  /// <summary>
  /// A value that can be watched: the typed face of IValueProvider.
  /// </summary>
  public interface IMonitor<out T> : IValueProvider
  {
    /// <summary>
    /// Hides the untyped object Value with a typed one. Because T is declared out, the interface is
    /// covariant, so an IMonitor&lt;string&gt; can be used where an IMonitor&lt;object&gt; is
    /// expected.
    /// </summary>
    new T Value { get; }
  }

  /// <summary>
  /// Declares no members and only marks a type.
  /// </summary>
  public interface ISettable
  {
  }

  public interface IPropertyBindingSource<TOwner, TSrc>
  {
    IConvertiblePropertyBinding<TOwner, TSrc, TDst> To<TDst>(ISettableMonitor<TDst> target);
    IConvertiblePropertyBinding<TOwner, TSrc, TDst> To<TDst>(Expression<Func<TDst>> targetExpr);
    IConvertiblePropertyBinding<TOwner, TSrc, TDst> To<TDst>(Expression<Func<TOwner, TDst>> targetExpr);
  }

  public interface IPropertyBindingTarget<TOwner, TDst>
  {
    /// <summary>
    /// Overloads whose source is already TDst need no conversion, while the From&lt;TSrc&gt;
    /// overloads leave one to supply.
    /// </summary>
    IConvertiblePropertyBinding<TOwner, TDst, TDst> From(IMonitor<TDst> sourceElement);
    IConvertiblePropertyBinding<TOwner, TDst, TDst> From(Expression<Func<TDst>> sourceExpr);
    IConvertiblePropertyBinding<TOwner, TDst, TDst> From(Expression<Func<TOwner, TDst>> sourceExpr);
    IConvertiblePropertyBinding<TOwner, TSrc, TDst> From<TSrc>(IMonitor<TSrc> source);
    IConvertiblePropertyBinding<TOwner, TSrc, TDst> From<TSrc>(Expression<Func<TSrc>> sourceExpr);
    IConvertiblePropertyBinding<TOwner, TSrc, TDst> From<TSrc>(Expression<Func<TOwner, TSrc>> sourceExpr);
    /// <summary>
    /// Two to four inputs lead to a WithFunc step. The two-input expression overloads cover all
    /// four mixes of closed and owner-based expressions, while the mixed three-input overload takes
    /// only the owner-based form first.
    /// </summary>
    IDoubleInputBinding<TOwner, TIn1, TIn2, TDst> From<TIn1, TIn2>(IMonitor<TIn1> param1, IMonitor<TIn2> param2);
    ITripleInputBinding<TOwner, TIn1, TIn2, TIn3, TDst> From<TIn1, TIn2, TIn3>(IMonitor<TIn1> param1, IMonitor<TIn2> param2, IMonitor<TIn3> param3);
    ITripleInputBinding<TOwner, TIn1, TIn2, TIn3, TDst> From<TIn1, TIn2, TIn3>(Expression<Func<TOwner, TIn1>> param1Expr, Expression<Func<TIn2>> param2Expr, Expression<Func<TIn3>> param3Expr);
    IQuadrupleInputBinding<TOwner, TIn1, TIn2, TIn3, TIn4, TDst> From<TIn1, TIn2, TIn3, TIn4>(IMonitor<TIn1> param1, IMonitor<TIn2> param2, IMonitor<TIn3> param3, IMonitor<TIn4> param4);
    IDoubleInputBinding<TOwner, TIn1, TIn2, TDst> From<TIn1, TIn2>(Expression<Func<TIn1>> param1Expr, Expression<Func<TIn2>> param2Expr);
    IDoubleInputBinding<TOwner, TIn1, TIn2, TDst> From<TIn1, TIn2>(Expression<Func<TIn1>> param1Expr, Expression<Func<TOwner, TIn2>> param2Expr);
    IDoubleInputBinding<TOwner, TIn1, TIn2, TDst> From<TIn1, TIn2>(Expression<Func<TOwner, TIn1>> param1Expr, Expression<Func<TIn2>> param2Expr);
    IDoubleInputBinding<TOwner, TIn1, TIn2, TDst> From<TIn1, TIn2>(Expression<Func<TOwner, TIn1>> param1Expr, Expression<Func<TOwner, TIn2>> param2Expr);
    ITripleInputBinding<TOwner, TIn1, TIn2, TIn3, TDst> From<TIn1, TIn2, TIn3>(Expression<Func<TIn1>> param1Expr, Expression<Func<TIn2>> param2Expr, Expression<Func<TIn3>> param3Expr);
    IQuadrupleInputBinding<TOwner, TIn1, TIn2, TIn3, TIn4, TDst> From<TIn1, TIn2, TIn3, TIn4>(Expression<Func<TIn1>> param1Expr, Expression<Func<TIn2>> param2Expr, Expression<Func<TIn3>> param3Expr, Expression<Func<TIn4>> param4Expr);
  }

  public interface IBindingVariable<T> : ISettableMonitor<T>
  {
  }

  public interface IEventHandlerBinding<TBindingOwner, TEventOwner> where TEventOwner : class
  {
    TBindingOwner Add(Action<IDisposable> bindingAction);
  }

  public interface IDictionaryItemsEventSource<TBindingOwner, TKey, TValue> where TValue : class
  {
    /// <summary>
    /// The attach and detach callbacks each receive a dictionary value.
    /// </summary>
    IDictionaryItemsEventBinding<TBindingOwner, TKey, TValue> Handler(Action<TValue> attachHandler, Action<TValue> detachHandler);
  }

  /// <summary>
  /// Second step of a two-way binding: the member that follows the source and writes back to it.
  /// </summary>
  public interface ITwoWayBinding<TOwner, T>
  {
    ITwoWayBindingInitializer<TOwner, T> To(Expression<Func<T>> targetExpr);
    ITwoWayBindingInitializer<TOwner, T> To(Expression<Func<TOwner, T>> targetExpr);
  }

  /// <summary>
  /// Turns an expression over an owner into a closed expression over that owner instance.
  /// </summary>
  public interface ExpressionBinder
  {
    Expression<Func<T>> Bind<TOwner, T>(Expression<Func<TOwner, T>> expr, TOwner owner);
  }
}

namespace SeismicLog
{
  using System.ComponentModel;

  /// <summary>
  /// A value that can be watched, untyped.
  /// </summary>
  public interface IValueProvider
  {
    /// <summary>
    /// Untyped counterpart of IMonitor. ValueType reports the type to callers that only see object,
    /// and HasValue is reported separately from Value.
    /// </summary>
    object Value { get; }
    Type ValueType { get; }
    bool HasValue { get; }
    event EventHandler ValueChanged;
    /// <summary>
    /// A method, not a property: it is handed the ISynchronizeInvoke to use.
    /// </summary>
    void SynchronizingObject(ISynchronizeInvoke synchronizingObject);
  }
}

namespace Synchronization
{
  /// <summary>
  /// Suppresses updates while entered (SuspendCounter). Bindings sharing one latch do not feed
  /// each other's updates back.
  /// </summary>
  public interface UpdateLatch
  {
    void Enter();
    void Exit();
    bool GetIsSuspended();
    /// <summary>
    /// RunSuspended and RunIfNotSuspended take an action to run, as an alternative to calling Enter
    /// and Exit by hand.
    /// </summary>
    void RunSuspended(Action action);
    void RunIfNotSuspended(Action action);
  }
}
