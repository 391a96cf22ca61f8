/*
 * Records one column's switch from an old unit to a new unit, with every value set once in the
 * constructor and kept in readonly fields.
 */
using Fennoro.Log.Data;
using SeismicLog;
using System.Runtime.CompilerServices;

namespace DRARENEX
{
    public class ColumnUnitChange
    {
        public readonly ColumnType ColumnType;
        public readonly IUnit OldUnit;
        public readonly IUnit NewUnit;

        /// <summary>
        /// NoInlining keeps this constructor as its own call frame instead of folding it into
        /// callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        #pragma warning disable 1591
        public ColumnUnitChange(ColumnType columnType, IUnit oldUnit, IUnit newUnit)
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            
            ColumnType = columnType;
            OldUnit = oldUnit;
            NewUnit = newUnit;
        }
    }
}
