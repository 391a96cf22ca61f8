/*
 * Declares the axis, context and mouse-mode enums and the contract for a stacked line graph. The
 * graph is an ordered list of DecoratedLineGraph items that is also a graph surface, with
 * per-index proportions, a viewport, image displays, and events for additions, removals, swaps and
 * clearing.
 */
using System;
using System.Collections.Generic;
using Fennoro.Components.Graphing.ImageDisplay;
using System.Drawing;
using GraphingCore;
using ObservableCollections;
using ImageDisplays;
using OipData;

namespace Fennoro.Components.Graphing
{
  public enum AxisScalingOption
  {
    MinMax, FromModelLog, AutoScale
  }

  public enum AxisSide
  {
    Primary,
    Secondary
  }

  public enum AxisType
  {
    YAxis,
    XAxis
  }

  public enum AxisDirection
  {
    Vertical, Horizontal
  }

  public enum GraphContextType
  {
    /// <summary>
    /// Invalid is set to -1, so None is 0 and the default, Axis is 1, and ImageRect ends at 8.
    /// </summary>
    Invalid = -1,
    None,
    Axis,
    AxisMax,
    AxisMin,
    GraphLine,
    GraphArea,
    GraphBorder,
    StillImage,
    ImageRect
  }

  public enum GraphMouseMode
  {
    Normal,
    Zoom,
    Drag,
    /// <summary>
    /// None comes last with the value 3, and Normal (0) is the default.
    /// </summary>
    None
  }

  /// <summary>
  /// Being an IList&lt;DecoratedLineGraph&gt; gives the graphs the index order that Swap,
  /// GetProportion and SetProportion use.
  /// </summary>
  public interface IStackedLineGraph : IList<DecoratedLineGraph>, IGraphSurface
  {
    float IntraMargin { get; set; }
    float RecommendedIntraMargin { get; }
    bool FrameVisible { get; set; }

    event EventHandler IntraMarginChanged;
    event EventHandler RecommendedIntraMarginChanged;
    event EventHandler Cleared;
    event EventHandler Clearing;
    event EventHandler LogScaleChanged;
    event EventHandler<ItemEventArgs<DecoratedLineGraph>> GraphAdded;
    event EventHandler<ItemEventArgs<ImageDisplayBase>> ImageDisplayAdded;
    event EventHandler<ItemEventArgs<DecoratedLineGraph>> GraphRemoved;
    event EventHandler<GraphProportionChangedEventArgs> GraphProportionChanged;
    event EventHandler<ListItemsSwappedEventArgs<DecoratedLineGraph>> GraphsSwapped;
    event System.Collections.Specialized.NotifyCollectionChangedEventHandler GraphsChanged;

    /// <summary>
    /// Measurements take a Graphics, so sizes depend on that device, and vStart and vLen give the
    /// range to measure.
    /// </summary>
    float GetIntraMarginPU(Graphics g);
    SizeF GetMinSize(Graphics g, int vStart, int vLen);
    DecoratedLineGraph AddGraph();
    /// <summary>
    /// Draw takes its own vStart and vLen rather than the stored viewport, so a caller can render a
    /// different range.
    /// </summary>
    void Draw(Graphics g, RectangleF bound, int vStart, int vLen, bool inclAnnotations);
    void SetViewport(int start, int len);
    int ViewportStart { get; }
    int ViewportLength { get; }
    event EventHandler ViewportChanged;
    void Swap(int a, int b);

    float GetProportion(int index);
    void SetProportion(int index, float value);
    float[] ActualProportions { get; }

    /// <summary>
    /// These copy and sync methods take the concrete StackedLineGraph class, not this interface.
    /// </summary>
    void CopySettingsFromGraph(StackedLineGraph graph);
    void CopyYScalesFromGraph(StackedLineGraph graph);
    void CopyXScaleFromGraph(StackedLineGraph graph);
    void SyncMinMaxToGraph(StackedLineGraph graph);


    // OIP
    void ShowOipAltAxisDisplay(IEnumerable<OIPOpticalImage> stills, Func<double, OIPAxisValue> getValueFromNative);
    ImageDisplayBase AddSingleImageDisplay(OIPImageMonitor monitor, SingleImageDisplaySettings settings);
    OverlayedImageDisplay AddMultiImageDisplay(OIPImageMonitor monitor);
    ImageDisplayBase ImageDisplay { get; }

  }
}
