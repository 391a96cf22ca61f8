using Fennoro.Log.Data;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using SeismicLog;

namespace DRARENEX
{
    public static class UnitCatalog
    {
        /// <summary>
        /// Holds one unit: its quantity, its symbol, and how many of this unit make one base unit
        /// of the quantity. The base unit of each quantity is the entry with factor 1. Instances
        /// are immutable after construction.
        /// </summary>
        private class InternalUnitInformation : IUnit
        {
            private UnitType unitType;
            private string symbol;
            private double factor;
            private UnitSystem unitSystem;

            /// <summary>
            /// A unit given only a symbol is a base unit (factor 1) with a Neutral unit system.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public InternalUnitInformation(UnitType unitType, string symbol)
                : this(unitType, symbol, 1)
            {
            }

            /// <summary>
            /// Callers that omit the unit system get Neutral.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public InternalUnitInformation(UnitType unitType, string symbol, double factor)
                : this(unitType, symbol, factor, UnitSystem.Neutral)
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public InternalUnitInformation(UnitType unitType, string symbol, double factor, UnitSystem unitSystem)
            {
                this.unitType = unitType;
                this.symbol = symbol;
                this.factor = factor;
                this.unitSystem = unitSystem;
            }

            public UnitType UnitType
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return unitType; }
            }

            public string Symbol
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get { return symbol; }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public double GetFactor()
            {
                return factor;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public UnitSystem GetUnitSystem()
            {
                return unitSystem;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public double GetConversionFactor(IUnit other)
            {
                // Factors are only comparable within one quantity. Mixing quantities would give a
                // meaningless ratio, so this throws instead.
                if (UnitType != other.UnitType)
                {
                    throw new System.InvalidOperationException();
                }

                // The result is the multiplier that turns a value in this unit into the other
                // unit. Factors are counted per base unit, so with ft = 1 and m = 0.3048,
                // converting from ft gives 0.3048 / 1, and 100 ft becomes 30.48 m. Going back
                // gives 1 / 0.3048, about 3.2808. A zero factor here would produce infinity or NaN
                // rather than an exception.
                return other.GetFactor() / this.GetFactor();
            }

            /// <summary>
            /// Hashing uses the symbol only. Equals is not overridden, so two instances are still
            /// equal only when they are the same reference.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override int GetHashCode()
            {
                return symbol.GetHashCode();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override string ToString()
            {
                return Symbol;
            }
        }

        /// <summary>
        /// Maps each quantity to its units, which are read-only lists in declaration order. Only
        /// quantities that have at least one unit appear as keys.
        /// </summary>
        public static readonly IDictionary<UnitType, IList<IUnit>> UnitsByType;
        /// <summary>
        /// Maps a symbol to its unit. The lookup is exact and case-sensitive, because the default
        /// string comparer is used.
        /// </summary>
        public static readonly IDictionary<string, IUnit> UnitsBySymbol;

        public const double DKFDCKIFGMLFNHJCDDEEGOPHPOGNDDOIOECM = 2.54;
        public const double MdFactor = 10;
        public const double LNMLABIINIALGEILKAODLKCMOFDICKHMNAIN = 12;
        public const double PercentFactor = 100;
        public const double IHJIBDGDNBLBMHFJDLLAHEHAFFHJNBEINAAA = 1000;
        public const double MpaFactor = 6.89475729;
        public const double MDHDCAEIDJLJOKMDBNOHNFNEKKDJPANCOOGJ = 1000;
        public const double EIFLIBJFKOAMJCANLFOKBNJKLKPLFJLONOGK = 2000;
        public const double MilInFactor = 0.072;
        public const double RadiansPerDegree = 0.01745329251994329576923690768489;
        public const double MetersPerFoot = 0.3048;
        public const double BBMHABPMGOAOCKLNPGEMMLMADPAHABHONOFF = 60;
        public const double KMLGEDPBJIJOIHADOGBIGBDFJAJMICAEGPDC = 60;
        public const double AKOHBOFJHGEIDIKNLKPPFLJNMNLPJAOOCJNM = 24;
        public const double FtH2OFactor = 27.68;
        public const double MH2OFactor = 703.0719999999999;
        public const double InPerMinFactor = 1440;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static UnitCatalog()
        {
            // All factors in this list share one base per quantity, and that base is the entry
            // with factor 1. A new unit's factor must be stated as units per that base, not per
            // some other unit. Declaration order is kept in the per-quantity lists, so the first
            // unit listed for a quantity comes first there.
            var units = new List<IUnit>
            {
                new InternalUnitInformation(UnitType.Distance, "ft", 1, UnitSystem.English),
                new InternalUnitInformation(UnitType.Distance, "m", MetersPerFoot, UnitSystem.Metric),
                new InternalUnitInformation(UnitType.Distance, "dm", 3.048, UnitSystem.Metric),
                new InternalUnitInformation(UnitType.Pressure, "psi", 1, UnitSystem.English),
                new InternalUnitInformation(UnitType.Pressure, "mil.in", MilInFactor, UnitSystem.English),
                new InternalUnitInformation(UnitType.Pressure, "MPa", MpaFactor, UnitSystem.Metric),
                new InternalUnitInformation(UnitType.Pressure, "bar", 0.00689475729, UnitSystem.Metric),
                new InternalUnitInformation(UnitType.Pressure, "ftH2O", FtH2OFactor, UnitSystem.English),
                new InternalUnitInformation(UnitType.Pressure, "mH2O", MH2OFactor, UnitSystem.Metric),
                new InternalUnitInformation(UnitType.Conductivity, "k", 1),
                new InternalUnitInformation(UnitType.Conductivity, "md", MdFactor),
                new InternalUnitInformation(UnitType.Voltage, "mV", 1000),
                new InternalUnitInformation(UnitType.Voltage, "V", 1),
                new InternalUnitInformation(UnitType.Angle, "deg", 1),
                new InternalUnitInformation(UnitType.Angle, "rad", RadiansPerDegree),
                new InternalUnitInformation(UnitType.Ratio, string.Empty, 1),
                new InternalUnitInformation(UnitType.Percentage, "%", PercentFactor),
                new InternalUnitInformation(UnitType.Time, "hr", 1),
                new InternalUnitInformation(UnitType.Speed, "ft/hr", 1, UnitSystem.English),
                new InternalUnitInformation(UnitType.Speed, "in/min", InPerMinFactor, UnitSystem.English),
                new InternalUnitInformation(UnitType.Speed, "s/f", 0.016666666666666666, UnitSystem.English),
                new InternalUnitInformation(UnitType.Speed, "m/hr", 0.508, UnitSystem.Metric),
                new InternalUnitInformation(UnitType.Speed, "min/m", 0.00508, UnitSystem.Metric),
                new InternalUnitInformation(UnitType.Speed, "dm/min", 438.91200000000003, UnitSystem.Metric),
                new InternalUnitInformation(UnitType.Speed, "m/min", MetersPerFoot, UnitSystem.Metric),
                new InternalUnitInformation(UnitType.Speed, "cm/min", 5.08),
                new InternalUnitInformation(UnitType.Temperature, "degF", 1),
                new InternalUnitInformation(UnitType.Flow, "bpd", 1),
                new InternalUnitInformation(UnitType.Amps, "A", 1),
                new InternalUnitInformation(UnitType.Amps, "kA", 0.001),
                new InternalUnitInformation(UnitType.Resistance, "Ohm-m", 1),
                new InternalUnitInformation(UnitType.Resistance, "kOhm-m", 0.001)
            };
            // Distinct keeps first-seen order, so quantities are grouped in the order they first
            // appear above. Each group is a separate read-only list taken from the complete list,
            // which means adding a unit later to the local list would not reach it.
            UnitsByType = CollectionUtilities.DictionaryExtensions.AsReadOnly<UnitType, IList<IUnit>>(units.Select(ut => ut.UnitType).Distinct().Select(ut => new
            {
                UnitType = ut,
                Units = units.Where(ui => ui.UnitType == ut).ToList().AsReadOnly()
            }).ToDictionary(rec => rec.UnitType, rec => (IList<IUnit>)rec.Units));
            // ToDictionary throws if two units produce the same key. This runs in the static
            // constructor, so any exception here leaves the whole class unusable for the life of
            // the process.
            UnitsBySymbol = CollectionUtilities.DictionaryExtensions.AsReadOnly<string, IUnit>(units.ToDictionary(ui => ui.Symbol));
        }
    }
}
