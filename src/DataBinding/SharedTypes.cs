/*
 * Declares the enumerations shared across several namespaces, plus one interface for unit
 * settings. The file holds no logic, so the values only carry meaning through the code that
 * switches on them or stores them.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Fennoro.Collection
{
  /// <summary>
  /// Members take the numbers 0 to 3 in the order written, so adding a member anywhere but the end
  /// renumbers those after it.
  /// </summary>
  public enum DictionaryChangedAction { AddKey, RemoveKey, ChangeKeyValue, Clear }
}

namespace Fennoro.Components
{
  public enum DeactivatedCause { Completed, LostFocus, Cancelled }
}

namespace Fennoro.Components.Imaging
{
  public enum ImageType { Standard, Still, PreTest, PostTest, Invalid }
}

namespace Fennoro.Log.Data
{

  public interface IUnitSettingsCore
  {
    /// <summary>
    /// The nullable type lets this setting hold no unit system at all, as well as English, Metric
    /// or Neutral.
    /// </summary>
    UnitSystem? DefaultUnitType { get; set; }
    Dictionary<string, string> CustomUnits { get; set; }
    void Save();
  }

  /// <summary>
  /// The Description attribute gives Speed the display text "Speed/Velocity" wherever
  /// DescriptionAttribute is read; the other members carry no such text.
  /// </summary>
  public enum UnitType { Distance, Pressure, Conductivity, Voltage, Angle, Ratio, Time, [Description("Speed/Velocity")]Speed, Temperature, Flow, Resistance, Amps, Percentage };
  public enum UnitSystem { English, Metric, Neutral };
  public enum ColumnTypeRel { None, Min, Max, ConvUnits, Baseline, Alias };
  public enum ColumnDisplayType { Standard, OipSingleImageDisplay, OipMultiImageDisplay };
  public enum LogValueTypeChangedKind { Availability, Values };

  public enum LogType
  {
    /// <summary>
    /// Members are numbered 0 upward in this order (EC is 0, Hpt 1), so any stored or compared
    /// numbers depend on this order staying fixed.
    /// </summary>
    EC, Hpt, Mip, MipResponse, HptDissipation, Cpt, HptPermeameter, HptPermeameterTime, ECTime, MipHpt, MipHptTime,
    FFD, FFDHpt, FFDTime, FFDHptTime, CptGregg, Veris, MipTimeLog, OpticalEC, Oip, OipTime, OipHpt, OipHptTime, ShearWave,
    /// <summary>
    /// Invalid is set apart at -1, so it never collides with a real log type however many members
    /// are appended.
    /// </summary>
    Invalid = -1
  }

  /// <summary>
  /// The short base type caps members at 32767, and the implicit numbering starting at Depth = 0
  /// makes position in the list part of each value.
  /// </summary>
  public enum ColumnType : short
  {
    Depth, EC, Rop, RopHpt, HptMin, HptMax, FlowMin, FlowMax, LineMin, LineMax, LineMip, TempMin, TempMax,
    Det1Min, Det1Max, Det2Min, Det2Max, Det3Min, Det3Max, Det4Min, Det4Max, Det1, Det2, Det3, Det4,
    Temp, Time, Hpt, Flow, Pump, RopCpt, TipPress, PorePress, Friction, Tilt,
    BotFlowMax, BotFlowMin, PermFlowMax, PermFlowMin, BotLineMax, BotLineMin, PermLineMax, PermLineMin, DiffPressMax, DiffPressMin,
    Line, BotFlow, PermFlow, BotLine, PermLine, DiffPress, K, DiffPressBaseline,
    DepthConv, RopConv, LineMipConv, HptMinConv, HptMaxConv, LineMinConv, LineMaxConv, HptConv, LineConv,
    HptAvg, FlowAvg, LineAvg, BotFlowAvg, PermFlowAvg, BotLineAvg, PermLineAvg, DiffPressAvg, HptAvgConv, LineAvgConv,
    TopTrans, TopTransMax, TopTransMin, TopTransAvg, TopFlow, TopFlowMax, TopFlowMin, TopFlowAvg,
    TopLine, TopLineMax, TopLineMin, TopLineAvg, BotTrans, BotTransMax, BotTransMin, BotTransAvg,
    TopTransBaseline, BotTransBaseline, PermFlowBaseline, ContResist, IsoResist, RawVolts, RawAmps, RawStringPot, MipFlow, HptDepth,
    LFFDMin, LFFDMax, HFFDMin, HFFDMax, RFFDMin, RFFDMax, HFFD, LFFD, RFFD, DupEC,
    Force, Red, IR, MoistSense, TempMoist, Speed, Nitrate, RawMoist, OM, CEC, MoistPer, SandPer, ClayPer, SiltPer, FPS,
    Fluorescence, Fluorescence2, OpticalPower, Photodiode, ShearWave, ShearWaveMin, ShearWaveMax, ShearWaveAvg,
    /// <summary>
    /// None is fixed at -1, outside the run of ordinary columns.
    /// </summary>
    None = -1
  }
}

namespace Fennoro.Log.Data.Seismic
{
  public enum ArrivalTimeSelectionType { Min, Max, Intersect }
  public enum ButterworthFilters { None, TwoPole, FourPole }
  public enum StrikeDirection { Left, Right, North, Transverse }
}

namespace Fennoro.Components.Graphing.ImageDisplay
{
  public enum DisplayImageType { Captured, Analyzed, Overlayed };
  public enum ImageDisplaySetting { ShowLargest, Minimum2, Minimum3 };
}

namespace Fennoro.Log.Data.Optical
{
  public enum OpticalStateGeneral { NoLighting, MainLighting, SecondaryLighting, TertiaryLighting, Off }
  public enum FilterRangeType { Hue, Saturation, Value }
  /// <summary>
  /// Off and None sit mid-list with fixed positions, so new states belong at the end to keep
  /// existing values unchanged.
  /// </summary>
  public enum OpticalStateSpecific { Camera, Camera265nm, Camera300nm, CameraVisible, Off, None, CameraIR, Camera275nm, Camera520nm, Camera525nm, Camera505nm }
}
