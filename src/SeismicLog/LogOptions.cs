/*
 * Holds the on/off visibility flags for the log's display, map, column and report views as four
 * classes of public bool fields that callers read and set directly. Each constructor calls
 * RuntimeGuard.Instance.Verify before it switches flags on. Only ColumnOptions can be copied,
 * through ICloneable.
 */
using System;
using System.Runtime.CompilerServices;
using System.ServiceModel;
namespace SeismicLog
{
    public class DisplayOptions
    {
        public bool ShowGrid;
        public bool ShowLegend;
        public bool ShowToolTips;

        /// <summary>
        /// NoInlining keeps this constructor as its own call frame, so the JIT never folds it into
        /// the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DisplayOptions()
        {
            // Verify runs before any field is assigned, so if it throws, the new expression fails
            // and no instance reaches the caller.
            RuntimeGuard.Instance.Verify();
            ShowGrid = true;
            ShowLegend = true;
            ShowToolTips = true;
        }
    }

    /// <summary>
    /// The flags are separate from DisplayOptions and ReportOptions, so each view can switch its
    /// fields independently.
    /// </summary>
    public class MapOptions
    {
        public bool ShowLatitude;
        public bool ShowLongitude;
        public bool ShowMagnitude;
        public bool ShowDepth;
        public bool ShowRegion;
        public bool ShowEventTime;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MapOptions()
        {
            RuntimeGuard.Instance.Verify();
            ShowLatitude = true;
            ShowLongitude = true;
            ShowMagnitude = true;
            ShowDepth = true;
            ShowRegion = true;
            ShowEventTime = true;
        }
    }

    /// <summary>
    /// Only this options class implements ICloneable, so a caller can edit a working copy and keep
    /// or discard it.
    /// </summary>
    public class ColumnOptions : ICloneable
    {
        public bool ShowDate;
        public bool ShowTime;
        public bool ShowStation;
        public bool ShowLatitude;
        public bool ShowElevation;
        public bool ShowLongitude;
        public bool ShowChannel;
        public bool ShowComponent;
        public bool ShowSampleRate;
        public bool ShowGain;
        public bool ShowMagnitude;
        public bool ShowMagnitudeType;
        public bool ShowDepth;
        public bool ShowDistance;
        public bool ShowAzimuth;
        public bool ShowBackAzimuth;
        public bool ShowPArrival;
        public bool ShowSArrival;
        public bool ShowDuration;
        public bool ShowAmplitude;
        public bool ShowPeriod;
        public bool ShowFrequency;
        public bool ShowIntensity;
        public bool ShowQuality;
        public bool ShowOperator;
        public bool ShowComment;
        public bool ShowEventId;
        public bool ShowRegion;
        public bool ShowSource;
        public bool ShowStatus;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Object Clone()
        {
            // MemberwiseClone makes a shallow copy, but every field is a bool value, so the copy
            // shares no state: changing a flag on it leaves the source unchanged. The result is
            // typed Object, so callers cast it back to ColumnOptions.
            return MemberwiseClone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ColumnOptions()
        {
            RuntimeGuard.Instance.Verify();
            ShowDate = true;
            ShowTime = true;
            ShowStation = true;
            ShowLatitude = true;
            ShowElevation = true;
            ShowLongitude = true;
            ShowChannel = true;
            ShowComponent = true;
            ShowSampleRate = true;
            ShowGain = true;
            ShowMagnitude = true;
            ShowMagnitudeType = true;
            ShowDepth = true;
            ShowDistance = true;
            ShowAzimuth = true;
            ShowBackAzimuth = true;
            ShowPArrival = true;
            ShowSArrival = true;
            ShowDuration = true;
            ShowAmplitude = true;
            ShowPeriod = true;
            ShowFrequency = true;
            ShowIntensity = true;
            ShowQuality = true;
            ShowComment = true;
            ShowEventId = true;
            ShowRegion = true;
            ShowSource = true;
            ShowStatus = true;
        }
    }

    /// <summary>
    /// Carries the same latitude, longitude, magnitude, depth and event-time flags as MapOptions,
    /// without ShowRegion.
    /// </summary>
    public class ReportOptions
    {
        public bool ShowLatitude;
        public bool ShowLongitude;
        public bool ShowMagnitude;
        public bool ShowDepth;
        public bool ShowEventTime;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportOptions()
        {
            RuntimeGuard.Instance.Verify();
            ShowLatitude = true;
            ShowLongitude = true;
            ShowMagnitude = true;
            ShowDepth = true;
            ShowEventTime = true;
        }
    }
}
