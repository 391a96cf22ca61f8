using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Fennoro.Log.Data;
using System.Windows.Forms;

namespace DRARENEX
{
    /// <summary>
    /// Writes a log as text, converting each column from the log's native unit system; converters
    /// are built once on first write.
    /// </summary>
    public class DCPKLKCPNFMHMMEBEFNDLLCMIDDACDKJBAOB : PLBKOMHFADAKCMNJJDIPKEDFNJLMHHHKMNOP
    {
        private readonly AENJNMDFGFFBJPLFEIJIPHHBBLNKFBCLPBPL formatter;
        private readonly DEHBCOCNJINCGNAKKGHKKOAENOECCIFPBGJB columnRegistry;
        private IList<HEMFEJDLHOEKNOKPKEKGBHGCCFBPEIOLGDKJ> converters;
        private KPOMIJACMDLIHNJMOKFACJEDIGOMGJIMIGMG log;

        public DCPKLKCPNFMHMMEBEFNDLLCMIDDACDKJBAOB(AENJNMDFGFFBJPLFEIJIPHHBBLNKFBCLPBPL formatter, DEHBCOCNJINCGNAKKGHKKOAENOECCIFPBGJB columnRegistry)
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            if (formatter == null || columnRegistry == null)
                throw new ArgumentNullException();
            this.formatter = formatter;
            this.columnRegistry = columnRegistry;
        }

        /// <summary>
        /// The log can be attached only once and must be set before any write.
        /// </summary>
        public DCPKLKCPNFMHMMEBEFNDLLCMIDDACDKJBAOB IBHLNGFEOCLOEJKJPKLHCABKNNEBLFGLKDBO(KPOMIJACMDLIHNJMOKFACJEDIGOMGJIMIGMG log)
        {
            if (this.log != null)
                throw new InvalidOperationException();
            if (log == null)
                throw new ArgumentNullException(nameof(log));
            this.log = log;
            return this;
        }

        public void FKHAHAKLJOONGANFCNGNGLCMNKLEGAENEOOA(StreamWriter writer)
        {
            if (converters == null)
                CreateConverters();
            formatter.FKHAHAKLJOONGANFCNGNGLCMNKLEGAENEOOA(writer, converters);
        }

        public void HPFGFJBEGDPPHONFFHHCPLIADCDHJJMJNMPN(StreamWriter writer, float from, float to)
        {
            if (converters == null)
                CreateConverters();
            // Invariant culture keeps decimal separators the same whatever the machine locale.
            formatter.HPFGFJBEGDPPHONFFHHCPLIADCDHJJMJNMPN(writer, log, from, to, converters, CultureInfo.InvariantCulture);
        }

        public void OFELNPKKFGGKKFJKIJGCAKDDCFIBMAOEDPFJ(StreamWriter writer, float from, float to, bool option)
        {
            if (converters == null)
                CreateConverters();
            formatter.OFELNPKKFGGKKFJKIJGCAKDDCFIBMAOEDPFJ(writer, log, from, to, converters, CultureInfo.InvariantCulture, option);
        }

        private void CreateConverters()
        {
            UnitSystem unitSystem = log.MIEHPKPIIAEKIAALHAIEFKHCPOHBFBDCDKMP().ILFJJIHEPPGMOEPINGHFNECPDMAGDCCIKILN();
            IEnumerable<ColumnType> columnTypes = log.GLPNODEGLOBCKLJGOLBEEKHFAMMLMBAGHGNO().NMOHLPBLKJHOFCELBNGPJLPKGOEMHFDEKDPP();
            // One converter per column type, in the same order as the columns.
            converters = columnTypes.Select(type => GetConverter(type)).ToList().AsReadOnly();

            foreach (HEMFEJDLHOEKNOKPKEKGBHGCCFBPEIOLGDKJ converter in converters)
            {
                converter.NativeUnitSystem = unitSystem;
                // Each converter starts at the default unit of the log's own unit system.
                converter.CurrentUnit = converter.ValueType.GetDefaultUnit(unitSystem);
            }
        }

        private HEMFEJDLHOEKNOKPKEKGBHGCCFBPEIOLGDKJ GetConverter(ColumnType type)
        {
            return columnRegistry.CFPMDLDHBNOHNGCKNFGKFDBDNJLJEEHHODIG()[type].GetConverter();
        }
    }
}
