/*
 * Defines two immutable change records: one for a switch between whole unit systems, and one for a
 * unit type whose old unit is replaced by a new one. Each takes all its values in the constructor
 * and stores them in readonly fields, so a record cannot change after it is built.
 */
using Fennoro.Log.Data;
using SeismicLog;
using System.Runtime.CompilerServices;

namespace DRARENEX
{
    public class UnitSystemChange
    {
        /// <summary>
        /// Nullable, unlike NewSystem, so a change can be built with no old system given.
        /// </summary>
        public readonly UnitSystem? OldSystem;
        public readonly UnitSystem NewSystem;

        [MethodImpl(MethodImplOptions.NoInlining)]
        #pragma warning disable 1591
        public UnitSystemChange(UnitSystem? oldSystem, UnitSystem newSystem)
        #pragma warning restore 1591
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            
            OldSystem = oldSystem;
            NewSystem = newSystem;
        }
    }

    public class UnitTypeChange
    {
        public readonly UnitType UnitType;
        public readonly IUnit OldUnit;
        public readonly IUnit NewUnit;

        [MethodImpl(MethodImplOptions.NoInlining)]
        #pragma warning disable 1591
        public UnitTypeChange(UnitType unitType, IUnit oldUnit, IUnit newUnit)
        #pragma warning restore 1591
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            
            UnitType = unitType;
            OldUnit = oldUnit;
            NewUnit = newUnit;
        }
    }
}
