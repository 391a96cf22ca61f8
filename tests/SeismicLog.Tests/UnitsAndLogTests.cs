using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using DRARENEX;
using Fennoro.Log;
using Fennoro.Log.Data;
using SeismicLog.Columns;
using SeismicLog.Common;
using SeismicLog.Events;
using SeismicLog.Numerics;
using Xunit;

namespace SeismicLog.Tests
{
    public class UnitsAndLogTests
    {
        static IUnit U(string symbol) { return UnitCatalog.UnitsBySymbol[symbol]; }

        // A log format and type: Depth (the x column) and EC, native English units.
        class Format : ILogFormat, ILogTypeInfo
        {
            readonly IList<ColumnType> cols = new[] { ColumnType.Depth, ColumnType.EC };
            readonly IDictionary<ColumnType, int> indices = new Dictionary<ColumnType, int> { { ColumnType.Depth, 0 }, { ColumnType.EC, 1 } };
            public LogType LogType => LogType.EC;
            public ILogTypeInfo General => this;
            public string Name => "EC";
            public int GetColumnCount() => cols.Count;
            public IDictionary<ColumnType, int> GetColumnIndices() => indices;
            public IList<ColumnType> GetColumns() => cols;
            public IList<ColumnType> GetRequiredColumns() => cols;
            public ColumnType GetDepthColumn() => ColumnType.Depth;
            public UnitSystem GetNativeUnitSystem() => UnitSystem.English;
            public IList<ColumnDisplayType> GetColumnDisplayTypes() => null;
            public int GetDefaultFormatIndex() => 0;
            public IList<ILogFormat> GetFormats() => new ILogFormat[] { this };
            public ILogFormat GetDefaultFormat() => this;
        }

        // A root column on the project's column base.
        class Column : ColumnInfoBase, IColumnInfo
        {
            readonly IUnit english, metric;
            public Column(ColumnType type, IUnit english, IUnit metric) : base(vt => new Converter(vt)) { ColumnType = type; this.english = english; this.metric = metric; }
            public ColumnType ColumnType { get; }
            public override string Name => ColumnType.ToString();
            public override string UnitHandlerKey => ColumnType.ToString();
            public override IList<ColumnType> RequiredColumns => new[] { ColumnType };
            public override string ValueTypeKey => ColumnType.ToString();
            public override bool AcqGraphAnchoredAtZero => true;
            public override IUnit EnglishUnit => english;
            public override IUnit MetricUnit => metric;
            public override IDictionary<IUnit, PrecisionValue> UnitParams => new Dictionary<IUnit, PrecisionValue> { { english, new PrecisionValue(2) }, { metric, new PrecisionValue(1, 0.5) } };
            public override float GetNativeValue(ILogRow row) => row.GetColumn(ColumnType);
            public ColumnType Parent => ColumnType.None;
            public IColumnInfo ParentInfo => null;
            public ColumnTypeRel ParentRel => ColumnTypeRel.None;
            public IList<ColumnType> Children => new ColumnType[0];
            public IList<IColumnInfo> ChildrenInfo => new IColumnInfo[0];
            public IList<ColumnType> Descendants => Children;
            public IList<IColumnInfo> DescendantsInfo => ChildrenInfo;
            public ColumnType RootColumn => ColumnType;
            public IColumnInfo RootColumnInfo => this;
            public bool Equals(IColumnInfo other) => other.ColumnType == ColumnType;
        }

        class Converter : IUnitConverter
        {
            public Converter(IValueType valueType) { ValueType = valueType; }
            public event PropertyChangedEventHandler PropertyChanged;
            public IValueType ValueType { get; }
            public UnitSystem NativeUnitSystem { get; set; }
            public IUnit CurrentUnit { get; set; }
            public double ConvertFromNative(double value) => value * ValueType.GetDefaultUnit(NativeUnitSystem).GetConversionFactor(CurrentUnit);
            public double ConvertToNative(double value) => value / ValueType.GetDefaultUnit(NativeUnitSystem).GetConversionFactor(CurrentUnit);
            public string FormatConvertedValue(double value, IFormatProvider provider) => value.ToString("0.##", provider);
        }

        class Catalogue : ColumnInfoProviderBase
        {
            public Catalogue(params IColumnInfo[] columns) { SetColumnInfos(columns.ToDictionary(c => c.ColumnType)); }
        }

        static readonly Column Depth = new Column(ColumnType.Depth, U("ft"), U("m"));
        static readonly Column Ec = new Column(ColumnType.EC, U("V"), U("mV"));

        static FieldLog Log(params float[][] rows)
        {
            var log = new FieldLog("log", new Format());
            foreach (float[] row in rows) log.AddRow(row.ToList());
            return log;
        }

        [Fact]
        public void UnitTableConvertsWithinOneUnitTypeAndLooksUnitsUp()
        {
            Assert.Equal(30.48, 100 * U("ft").GetConversionFactor(U("m")), 6);
            Assert.Equal(30.48, 10 * U("ft").GetConversionFactor(U("dm")), 6);
            Assert.Equal(1000, U("V").GetConversionFactor(U("mV")), 6);
            Assert.Equal(0.001, U("A").GetConversionFactor(U("kA")), 9);
            Assert.Equal(UnitSystem.Metric, U("m").GetUnitSystem());
            Assert.Equal(new[] { "ft", "m", "dm" }, UnitCatalog.UnitsByType[UnitType.Distance].Select(u => u.Symbol));
            Assert.Equal(2, UnitCatalog.UnitsByType[UnitType.Resistance].Count);
            Assert.Throws<InvalidOperationException>(() => U("ft").GetConversionFactor(U("psi")));
            Assert.Throws<NotSupportedException>(() => UnitCatalog.UnitsBySymbol.Clear());
        }

        [Fact]
        public void UnitServiceGivesFactorsAndStepsAndMovesRegisteredConverters()
        {
            var settings = new UnitSettings(new UnitSettingsCore());
            var service = new TelemetryUnitManager(settings);
            Assert.Equal(1 / 0.3048, service.GetConversionFactor(Depth, UnitSystem.Metric), 4);
            Assert.False(service.HasConversion(Depth, UnitSystem.English));
            Assert.Equal(1f, service.GetDisplayFactor(Depth));
            var converter = Depth.GetConverter();
            service.RegisterConverter(converter);
            Assert.Same(U("ft"), converter.CurrentUnit);
            var told = new List<IUnit>();
            service.UnitChanged += (s, e) => told.Add(e.GetNewUnit(Depth));
            settings.DefaultUnitType = UnitSystem.Metric;
            Assert.Same(U("m"), converter.CurrentUnit);
            Assert.Equal(new[] { U("m") }, told);
            Assert.Equal(0.5f, service.GetDisplayFactor(Depth));
            Assert.True(service.HasConversion(Depth, UnitSystem.English));
            service.UnregisterConverter(converter);
            settings.DefaultUnitType = UnitSystem.English;
            Assert.Same(U("m"), converter.CurrentUnit);

            var combined = new SeismicLog.Units.CombinedUnitManager(settings, service);
            var senders = new List<object>();
            combined.DefaultTypeSpecifiedUnitChanged += (s, e) => senders.Add(s);
            combined.DefaultColumnSpecifiedUnitChanged += (s, e) => senders.Add(s);
            combined.UnitChanged += (s, e) => senders.Add(s);
            combined.SpecifyUnit(UnitType.Distance, U("dm"));
            combined.SpecifyUnit(ColumnType.EC, U("mV"));
            Assert.Equal(new object[] { combined, combined, combined, combined }, senders);
        }

        [Fact]
        public void UnitSettingsRaiseEventsAndResolveUnitsByColumnTypeAndCustomEntry()
        {
            var core = new UnitSettingsCore();
            var settings = new UnitSettings(core);
            var seen = new List<object>();
            settings.DefaultUnitTypeChanged += (s, e) => seen.Add(e.OldSystem + ">" + e.NewSystem);
            settings.DefaultTypeSpecifiedUnitChanged += (s, e) => seen.Add(e.UnitType + ":" + e.NewUnit);
            settings.DefaultColumnSpecifiedUnitChanged += (s, e) => seen.Add(e.ColumnType + ":" + e.OldUnit + ">" + e.NewUnit);
            settings.CustomUnits.Clearing += (s, e) => seen.Add("clearing");
            settings.CustomUnits.EntryChanged += (s, e) => seen.Add(e.GetKey());

            settings.DefaultUnitType = UnitSystem.Metric;
            Assert.Same(U("m"), settings.GetUnit(Depth));
            settings.SpecifyUnit(UnitType.Distance, U("dm"));
            Assert.Same(U("dm"), settings.GetUnit(Depth));
            settings.SpecifyUnit(ColumnType.Depth, U("ft"));
            Assert.Same(U("ft"), settings.GetSpecifiedUnit(Depth));
            settings.CustomUnits[Depth] = U("m");
            Assert.Same(U("m"), settings.GetUnit(Depth));
            Assert.Equal("m", core.CustomUnits["Depth"]);
            Assert.Throws<ArgumentException>(() => settings.CustomUnits[Depth] = U("psi"));
            settings.CustomUnits.Clear();
            settings.SpecifyUnit(ColumnType.Depth, null);
            Assert.Same(U("dm"), settings.GetUnit(Depth));
            Assert.Empty(core.CustomUnits);
            Assert.Equal(new object[] { ">Metric", "Distance:dm", "Depth:>ft", "Depth", "clearing", "Depth:ft>" }, seen);
            Assert.Same(U("m"), new UnitSettings(new UnitSettingsCore { CustomUnits = new Dictionary<string, string> { { "Depth", "m" } } }).GetUnit(Depth));
        }

        [Fact]
        public void LogKeepsRowsByDepthFindsAveragesAndRefusesNaNDepth()
        {
            var log = Log(new[] { 2f, 20f }, new[] { 1f, 10f }, new[] { 4f, 40f });
            int added = 0;
            log.RowAdded += (s, e) => added++;
            log.AddRow(new List<float> { 2f, 22f });
            Assert.Equal(1, added);
            Assert.Equal(new[] { 1f, 2f, 4f }, log.GetRows().Select(r => r.X));
            Assert.Equal(22f, log.GetRows()[1].GetColumn(ColumnType.EC));
            var locator = new NearestRowLocator();
            Assert.Equal(4f, locator.FindRow(log.GetRows(), 3.2f).X);
            Assert.Equal(1f, locator.FindRow(log.GetRows(), -5f).X);
            Assert.Null(locator.FindRow(new List<ILogRow>(), 1f));
            Assert.Equal(new[] { 7f / 3, 24f }, log.GetRows().AverageRow());
            Assert.Throws<InvalidOperationException>(() => log.AddRow(new List<float> { float.NaN, 1f }));
            Assert.Throws<ArgumentException>(() => log.AddRow(new List<float> { 5f }));
            Assert.True(log.IsCompatibleWith(log));
            Assert.True(Ec.IsAvailableForLog(log));
        }

        [Fact]
        public void SecondaryLogGivesTitlesOnlyForValueTypesThisLogLacks()
        {
            var log = Log();
            var secondary = new TitledLog();
            log.SetSecondaryLog(secondary);
            Assert.Equal("EC", log.GetValueTypeTitle(Ec));
            Assert.Equal("other Fluorescence", log.GetValueTypeTitle(new Column(ColumnType.Fluorescence, U("V"), U("V"))));
        }

        class TitledLog : FieldLog
        {
            public TitledLog() : base("other", new Format()) { }
            public override string GetValueTypeTitle(IValueType valueType) => "other " + valueType.Name;
        }

        [Fact]
        public void RowsAreWrittenAsTabSeparatedTextWithUnitsInTheHeader()
        {
            var log = Log(new[] { 1f, 10f }, new[] { 2f, float.NaN }, new[] { 3f, 30f });
            var writer = new LogRangeWriter(new FieldLogExporter(new NearestRowLocator()), new Catalogue(Depth, Ec)).AttachLog(log);
            var stream = new MemoryStream();
            using (var text = new StreamWriter(stream))
            {
                writer.WriteHeader(text);
                writer.WriteRange(text, 1.9f, 3f);
                writer.WriteRange(text, 3f);
            }
            Assert.Equal("Depth (ft)\tEC (V)\n2\t10\n3\t30\n3\t30\n", System.Text.Encoding.UTF8.GetString(stream.ToArray()).Replace("\r", ""));
            Assert.Throws<InvalidOperationException>(() => writer.AttachLog(log));
        }

        [Serializable]
        class Fields
        {
            int count;
            List<List<int>> groups;
            [SerializedName("label")] string name;
            [NonSerialized] string cache;
            System.Collections.ObjectModel.ReadOnlyCollection<string> tags = new List<string> { "x", "y" }.AsReadOnly();
            public Fields(int count, string name) { this.count = count; this.name = name; groups = new List<List<int>> { new List<int> { 1, 2 }, new List<int> { 3 } }; cache = name; }
            public string Show() => count + name + cache + string.Join("|", groups.Select(g => string.Join(",", g)));
            public string Tags() => string.Join(",", tags);
        }

        class Table { Dictionary<int, int> map = new Dictionary<int, int>(); }

        [Fact]
        public void FieldsAreWrittenAndReadBack()
        {
            var info = new SerializationInfo(typeof(Fields), new FormatterConverter());
            GenericListSerializer.SerializeFields(new Fields(3, "a"), typeof(Fields), info, new StreamingContext());
            Assert.Equal("a", info.GetString("label"));
            var back = (Fields)FormatterServices.GetUninitializedObject(typeof(Fields));
            GenericListSerializer.DeserializeFields(back, typeof(Fields), info, new StreamingContext());
            Assert.Equal("3a1,2|3", back.Show());
            Assert.Equal("x,y", back.Tags());
            Assert.Throws<SerializationException>(() => GenericListSerializer.SerializeFields(new Table(), typeof(Table), info, new StreamingContext()));
        }
    }
}
