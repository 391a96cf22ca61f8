using DataBinding;
using SeismicLog;
using SeismicLog.Collections;
namespace DataBinding.Bindings {
    using System;
    using System.Collections.Generic;
    using CollectionUtilities;
    using HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA;

    /// <summary>
    /// Settings for a list synchronizer: the target list and the item converter.
    /// </summary>
    /// <typeparam name="TSrc">The source item type.</typeparam>
    /// <typeparam name="TDst">The destination item type.</typeparam>
    public class ListSynchronizerInfo<TSrc, TDst> : ListBindingSourceInfo<TSrc> {
        public ListSynchronizerInfo() {
            IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
        }

        public ListSynchronizerInfo(ListBindingSourceInfo<TSrc> info) : base(info) {
            IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
        }

        public IValueProvider Context;
        /// <summary>
        /// Public mutable fields with no validation. Target and Converter may be null here.
        /// </summary>
        public IList<TDst> Target;
        /// <summary>
        /// A null Converter is a valid setting.
        /// </summary>
        public Func<TSrc, TDst> Converter;
    }
}
