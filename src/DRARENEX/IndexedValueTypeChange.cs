/*
 * Event data for a log value type change that also carries an integer index; the constructor hands
 * kind, target and source to the base class, then stores the index, which callers read through
 * GetIndex.
 */
using SeismicLog;
using SeismicLog.Events;

namespace DRARENEX
{
    public class IndexedValueTypeChange : LogValueTypeChangedEventArgs
    {
        /// <summary>
        /// Only the constructor writes this, through the private SetIndex, so the index stays fixed
        /// after construction.
        /// </summary>
        private int index;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public int GetIndex()
        {
            return index;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        private void SetIndex(int value)
        {
            index = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IndexedValueTypeChange(Fennoro.Log.Data.LogValueTypeChangedKind kind, ILog source, IValueType target, int index) : base(kind, target, source)
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            // The index is stored only after the preceding static call returns.
            SetIndex(index);
        }
    }

}
