/*
 * Extends a single-input derived value to two, three and four monitored inputs, each class adding
 * one input on top of the one before it through inheritance. Every level stores its own input
 * monitor, subscribes to that monitor's ValueChanged and forwards the change to the inherited
 * OnParameterChanged, so a change in any input reaches the same recomputation path. HasAllParams
 * and SetParamsSynchronizingObject handle this level's input and then call down the chain, while
 * EvaluateResult and ShouldUpdateResult replace the lower level's version and read all inputs
 * themselves. Public constructors chain through the protected ones and call InitializeParams once,
 * from the most derived level, after the evaluation delegate is stored.
 */
using System;
using System.IO.Ports;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using Microsoft.Win32;
using DataBinding;
using SeismicLog;
using SeismicLog.Collections;

namespace DataBinding.Bindings {
    /// <summary>
    /// The first input is read through the inherited source field, so source.Value stands for the
    /// TIn1 argument everywhere below.
    /// </summary>
    public class DerivedValue<TIn1,
                              TIn2, TResult> :
        DerivedValue<TIn1, TResult> {
        /*╔══════════╗
          ║ Dynamics ║
          ╚══════════╝  */
        private static readonly bool
        Param2MayBeEmpty;

        /*╔════════════╗
          ║ Properties ║
          ╚════════════╝  */
        private readonly Func<TIn1, TIn2,
            TResult> _evaluate;
        /// <summary>
        /// Optional filter; when it is null, ShouldUpdateResult lets every recomputation through.
        /// </summary>
        private readonly Func<TIn1, TIn2,
            bool> _shouldUpdate;

        /*╔══════════╗
          ║ Child(s) ║
          ╚══════════╝  */
        protected readonly IMonitor<TIn2>
            Param2;

        /*╔══════════════╗
          ║ Constructors ║
          ╚══════════════╝  */
        static DerivedValue() {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.
            GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            // A static field in a generic class exists once per closed type, so this flag is
            // computed once for each combination of type arguments and depends only on TIn2;
            // TResult merely selects the ComputedValue class whose helper is called.
            Param2MayBeEmpty =
                ComputedValue<TResult>.
                IsNullableType(typeof(TIn2));
        }

        /// <summary>
        /// Protected so that the three-input class can chain to it without supplying a delegate; it
        /// does not call InitializeParams, leaving that to the public constructor of the most
        /// derived class.
        /// </summary>
        protected DerivedValue(
                        IMonitor<TIn1> param1,
                        IMonitor<TIn2> param2) :
                    base(param1) {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.
            GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            if (param2 == null) {
                throw new ArgumentNullException();
            }
            Param2 = param2;
            // Param2 is stored before subscribing, so the handler path can read Param2 whenever it
            // fires.
            Param2.ValueChanged +=
                OnParamValueChanged;
        }

        public DerivedValue(
            Func<TIn1, TIn2, TResult> func,
            IMonitor<TIn1> param1,
            IMonitor<TIn2> param2) :
            this(param1, param2) {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.
            GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            if (func == null) {
                throw new ArgumentNullException();
            }
            // On a three- or four-input instance this field stays unset, because those classes
            // reach this class only through the protected constructor and override EvaluateResult
            // with their own delegate.
            _evaluate = func;
            // Called last so that both inputs and _evaluate are in place before the inherited
            // initialization runs.
            InitializeParams();
        }

        public DerivedValue(
            Func<TIn1, TIn2, TResult> func,
            Func<TIn1, TIn2, bool> shouldUpdateFunc,
            IMonitor<TIn1> param1,
            IMonitor<TIn2> param2) :
            this(func, param1, param2) {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.
            GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            // Assigned only after the chained constructor, including its InitializeParams call,
            // has finished, so during that call _shouldUpdate is still null and ShouldUpdateResult
            // returns true.
            _shouldUpdate = shouldUpdateFunc;
        }

        /*╔══════════╗
          ║ Override ║
          ╚══════════╝  */
        protected override bool HasAllParams() {
            // An input counts as present when its monitor has a value or its type allows an empty
            // value; with the base returning true and Param2.HasValue false, the result is true if
            // Param2MayBeEmpty is true and false otherwise. The base check runs first and
            // short-circuits.
            return base.HasAllParams() &&
                (Param2.HasValue ||
                DerivedValue<TIn1, TIn2, TResult>.
                Param2MayBeEmpty);
        }

        protected override TResult EvaluateResult() {
            // Replaces the lower level's evaluation entirely; inputs are passed in declaration
            // order, source first.
            return _evaluate(
                source.Value,
                Param2.Value);
        }

        protected override bool ShouldUpdateResult() {
            // The null check short-circuits, so the filter is only invoked when one was supplied.
            return _shouldUpdate == null ||
                _shouldUpdate(
                    source.Value,
                    Param2.Value);
        }

        protected override void SetParamsSynchronizingObject(
            ISynchronizeInvoke synchronizingObject) {
            // This level's input is set first, then the base call walks down the chain, so every
            // input monitor receives the same synchronizing object.
            Param2.SynchronizingObject(synchronizingObject);
            base.SetParamsSynchronizingObject(synchronizingObject);
        }

        /*╔══════════════════╗
          ║ Event Listeners ║
          ╚══════════════════╝  */
        private void OnParamValueChanged(
            object sender, EventArgs e) {
            // Each level has its own private handler subscribed only to its own input, and every
            // handler funnels into the same inherited method.
            OnParameterChanged();
        }
    } // DerivedValue

    /*╔════════════════════════╗
      ║ Derived Class — Three  ║
      ╚════════════════════════╝  */
    public class DerivedValue<TIn1,
                              TIn2, TIn3, TResult> :
        DerivedValue<TIn1, TIn2, TResult> {
        /*╔══════════╗
          ║ Dynamics ║
          ╚══════════╝  */
        private static readonly bool Param3MayBeEmpty;

        /*╔════════════╗
          ║ Properties ║
          ╚════════════╝  */
        private readonly Func<TIn1, TIn2, TIn3,
            TResult> _evaluate;
        /// <summary>
        /// Separate from the two-input class's private filter, which stays null on this type
        /// because only the two-input public constructor would assign it.
        /// </summary>
        private readonly Func<TIn1, TIn2, TIn3,
            bool> _shouldUpdate;

        /*╔══════════╗
          ║ Child(s) ║
          ╚══════════╝  */
        protected readonly IMonitor<TIn3>
            Param3;

        /*╔══════════════╗
          ║ Constructors ║
          ╚══════════════╝  */
        static DerivedValue() {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.
            GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            // Same per-closed-type rule as the two-input flag, applied to TIn3.
            Param3MayBeEmpty =
                ComputedValue<TResult>.
                IsNullableType(typeof(TIn3));
        }

        /// <summary>
        /// Chains to the two-input protected constructor, which checks and subscribes param2 first,
        /// so a null param2 throws before param3 is examined.
        /// </summary>
        protected DerivedValue(
                IMonitor<TIn1> param1,
                IMonitor<TIn2> param2,
                IMonitor<TIn3> param3) :
            base(param1,
                 param2) {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.
            GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            if (param3 == null) {
                throw new ArgumentNullException();
            }
            Param3 = param3;
            Param3.ValueChanged +=
            OnParamValueChanged;
        }

        public DerivedValue(
            Func<TIn1, TIn2, TIn3, TResult> func,
            IMonitor<TIn1> param1,
            IMonitor<TIn2> param2,
            IMonitor<TIn3> param3) :
            this(param1, param2, param3) {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.
            GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            if (func == null) {
                throw new ArgumentNullException();
            }
            _evaluate = func;
            // InitializeParams runs here and not in the two-input constructors, since this
            // constructor reaches them only through their protected overload.
            InitializeParams();
        }

        public DerivedValue(
            Func<TIn1, TIn2, TIn3, TResult> func,
            Func<TIn1, TIn2, TIn3, bool> shouldUpdateFunc,
            IMonitor<TIn1> param1,
            IMonitor<TIn2> param2,
            IMonitor<TIn3> param3) :
            this(func, param1, param2, param3) {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.
            GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            // As in the two-input class, the filter is stored after InitializeParams has already
            // run with it still null.
            _shouldUpdate = shouldUpdateFunc;
        }

        /*╔══════════╗
          ║ Override ║
          ╚══════════╝  */
        protected override bool HasAllParams() {
            // Because base.HasAllParams recurses, all three inputs must each pass the same
            // has-a-value-or-may-be-empty test.
            return base.HasAllParams() &&
                (Param3.HasValue ||
                DerivedValue<TIn1, TIn2, TIn3, TResult>.
                Param3MayBeEmpty);
        }

        protected override TResult EvaluateResult() {
            // Overrides the two-input evaluation, so the two-input _evaluate is never called on
            // this type.
            return _evaluate(
                source.Value,
                Param2.Value,
                Param3.Value);
        }

        protected override bool ShouldUpdateResult() {
            // Replaces the lower filter; the two-input ShouldUpdateResult is not consulted.
            return _shouldUpdate == null ||
                _shouldUpdate(
                    source.Value,
                    Param2.Value,
                    Param3.Value);
        }

        protected override void SetParamsSynchronizingObject(
            ISynchronizeInvoke synchronizingObject) {
            // Same order as the lower level: Param3 here, then Param2 and the lower inputs via the
            // base call.
            Param3.SynchronizingObject(synchronizingObject);
            base.SetParamsSynchronizingObject(synchronizingObject);
        }

        /*╔══════════════════╗
          ║ Event Listeners ║
          ╚══════════════════╝  */
        private void OnParamValueChanged(
            object sender, EventArgs e) {
            // Forwards Param3 changes into the same inherited recomputation path as the other
            // inputs.
            OnParameterChanged();
        }
    } // DerivedValue

    /*╔═════════════════════════╗
      ║ Derived Class — Four    ║
      ╚═════════════════════════╝  */
    public class DerivedValue<TIn1,
                              TIn2, TIn3, TIn4,
                              TResult> :
        DerivedValue<TIn1, TIn2, TIn3, TResult> {
        /*╔══════════╗
          ║ Dynamics ║
          ╚══════════╝  */
        private static readonly bool Param4MayBeEmpty;

        /*╔════════════╗
          ║ Properties ║
          ╚════════════╝  */
        private readonly Func<TIn1, TIn2, TIn3, TIn4,
            TResult> _evaluate;
        private readonly Func<TIn1, TIn2, TIn3, TIn4,
            bool> _shouldUpdate;

        /*╔══════════╗
          ║ Child(s) ║
          ╚══════════╝  */
        protected readonly IMonitor<TIn4>
            Param4;

        /*╔══════════════╗
          ║ Constructors ║
          ╚══════════════╝  */
        static DerivedValue() {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.
            GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            // Same per-closed-type rule, applied to TIn4.
            Param4MayBeEmpty =
                ComputedValue<TResult>.
                IsNullableType(typeof(TIn4));
        }

        /// <summary>
        /// Chains to the three-input protected constructor, so param2 and param3 are checked and
        /// subscribed before param4.
        /// </summary>
        protected DerivedValue(
                IMonitor<TIn1> param1,
                IMonitor<TIn2> param2,
                IMonitor<TIn3> param3,
                IMonitor<TIn4> param4) :
            base(param1,
                 param2,
                 param3) {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.
            GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            if (param4 == null) {
                throw new ArgumentNullException();
            }
            Param4 = param4;
            Param4.ValueChanged +=
                OnParamValueChanged;
        }

        public DerivedValue(
            Func<TIn1, TIn2, TIn3, TIn4, TResult> func,
            IMonitor<TIn1> param1,
            IMonitor<TIn2> param2,
            IMonitor<TIn3> param3,
            IMonitor<TIn4> param4) :
            this(param1,
                 param2,
                 param3,
                 param4) {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.
            GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            if (func == null) {
                throw new ArgumentNullException();
            }
            _evaluate = func;
            // The single InitializeParams call of the whole chain happens here, after all four
            // inputs are subscribed and _evaluate is stored.
            InitializeParams();
        }

        public DerivedValue(
            Func<TIn1, TIn2, TIn3, TIn4, TResult> func,
            Func<TIn1, TIn2, TIn3, TIn4, bool> shouldUpdateFunc,
            IMonitor<TIn1> param1,
            IMonitor<TIn2> param2,
            IMonitor<TIn3> param3,
            IMonitor<TIn4> param4) :
            this(func,
                 param1,
                 param2,
                 param3,
                 param4) {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.
            GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            // Assigned after InitializeParams has run, so the filter applies only to later
            // recomputations.
            _shouldUpdate = shouldUpdateFunc;
        }

        /*╔══════════╗
          ║ Override ║
          ╚══════════╝  */
        protected override bool HasAllParams() {
            // With four inputs where only Param3 lacks a value, this returns true only if
            // Param3MayBeEmpty is true, since that check happens in the recursive base call.
            return base.HasAllParams() &&
                (Param4.HasValue ||
                DerivedValue<TIn1, TIn2, TIn3, TIn4, TResult>.
                Param4MayBeEmpty);
        }

        protected override TResult EvaluateResult() {
            return _evaluate(
                source.Value,
                Param2.Value,
                Param3.Value,
                Param4.Value);
        }

        protected override bool ShouldUpdateResult() {
            // Replaces every lower filter, all of which stay null on this type; only this
            // four-argument predicate decides.
            return _shouldUpdate == null ||
                   _shouldUpdate(
                    source.Value,
                    Param2.Value,
                    Param3.Value,
                    Param4.Value);

        }

        protected override void SetParamsSynchronizingObject(
            ISynchronizeInvoke synchronizingObject) {
            // Param4 is set first, then the base call reaches Param3, Param2 and the lowest input
            // in turn.
            Param4.SynchronizingObject(synchronizingObject);
            base.SetParamsSynchronizingObject(synchronizingObject);
        }

        /*╔══════════════════╗
          ║ Event Listeners ║
          ╚══════════════════╝  */
        private void OnParamValueChanged(
            object sender, EventArgs e) {
            // Param4 changes reach the same inherited recomputation as changes to any lower input.
            OnParameterChanged();
        }
    } // DerivedValue


}
