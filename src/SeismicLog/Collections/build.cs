// AxisValue is the axis hit record and IAnnotation the overlay the graphs' annotation lists hold.
using AxisValue = LineGraphing.AxisValue;
using IAnnotation = SeismicLog.SeismogramDisplay.SyntheticDisplay.SyntheticMedia;
using SeismicLog.Collections;
using SeismicLog.Graphing;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Compression;
using System.Numerics;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Windows.Forms;

namespace SeismicLog.Collections {
    /// <summary>
    /// Pairs a generic dictionary with two notifications: a plain Clearing event and a
    /// DictionaryChanged event whose arguments carry the key and value types. ICollection and both
    /// IEnumerable interfaces are already implied by IDictionary, so listing them changes nothing
    /// for implementers.
    /// </summary>
    public interface IObservableDictionary<TKey, TValue> : ICollection<KeyValuePair<TKey, TValue>>, IDictionary<TKey, TValue>, System.Collections.IEnumerable, IEnumerable<KeyValuePair<TKey, TValue>> {
        event EventHandler Clearing;
        event EventHandler<DictionaryChangedEventArgs<TKey, TValue>> DictionaryChanged;
    }
    /// <summary>
    /// Besides the standard CollectionChanged from INotifyCollectionChanged, implementers expose
    /// typed per-item events, so a listener can use either the general change notification or the
    /// item-level ones.
    /// </summary>
    public interface IObservableList<T> : ICollection<T>, IList<T>, IEnumerable<T>, INotifyCollectionChanged, System.Collections.IEnumerable {
        event EventHandler Clearing;
        event EventHandler Cleared;
        event EventHandler<ListItemEventArgs<T>> ItemRemoved;
        event EventHandler<ListItemEventArgs<T>> ItemInserted;
        event EventHandler<ListItemChangedEventArgs<T>> ItemChanged;
    }
    /// <summary>
    /// Non-generic counterpart of the generic observable dictionary, built on
    /// System.Collections.IDictionary and using the non-generic DictionaryChangedEventArgs.
    /// </summary>
    public interface IObservableDictionary : System.Collections.IDictionary, System.Collections.ICollection, System.Collections.IEnumerable {
        event EventHandler Clearing;
        event EventHandler<DictionaryChangedEventArgs> DictionaryChanged;
    }
}
namespace SeismicLog.Graphing {
    /// <summary>
    /// Most settable properties here have a matching Changed event. Font, Invoke, Invalidate and
    /// the Disposed event have the same signatures as members of System.Windows.Forms.Control, so a
    /// Control subclass already provides them.
    /// </summary>
    public interface IGraphBase {
        IAxis XAxis { get; }
        IAxis AltXAxis { get; }
        System.Drawing.Color GraphBackColor { get; set; }
        float Margin { get; set; }
        bool UsesAutoMargins { get; set; }
        float RecommendedMargin { get; }
        IGraphLineCollection GraphLines { get; }
        bool XAxisVertical { get; set; }
        System.Drawing.Color GridColor { get; set; }
        bool GridVisible { get; set; }
        float GridXSpacing { get; set; }
        float GridYSpacing { get; set; }
        bool AltXAxisInUse { get; }
        System.Drawing.Font Font { get; set; }
        event EventHandler OrientationChanged;
        event EventHandler MarginChanged;
        event EventHandler RecommendedMarginChanged;
        event EventHandler UsesAutoMarginsChanged;
        event EventHandler GridColorChanged;
        event EventHandler GridVisibleChanged;
        event EventHandler GridXSpacingChanged;
        event EventHandler GridYSpacingChanged;
        event EventHandler GraphBackColorChanged;
        event EventHandler MinSizeChanged;
        event EventHandler AutoScaled;
        event EventHandler ElevationModeChanged;
        event EventHandler LogScaleChanged;
        /// <summary>
        /// AutoScaling passes CancelEventArgs, so a handler can set Cancel to ask that the
        /// auto-scale not run.
        /// </summary>
        event System.EventHandler<CancelEventArgs> AutoScaling;
        /// <summary>
        /// The suspend call has two resume overloads; the bool on the second is a choice that the
        /// plain overload does not expose.
        /// </summary>
        void SuspendGraphEvents();
        void ResumeGraphEvents();
        void ResumeGraphEvents(bool p0);
        void AutoScale();
        void Draw(System.Drawing.Graphics p0, System.Drawing.RectangleF p1);
        void Draw(System.Drawing.Graphics p0, System.Drawing.RectangleF p1, bool p2);
        /// <summary>
        /// The first float is passed separately from the params array y, so a call supplies one
        /// leading value followed by any number of y values, including none.
        /// </summary>
        void AddPoints(float p0, params float[] y);
        float GetMarginPU(System.Drawing.Graphics p0);
        System.Drawing.SizeF GetMinSize(System.Drawing.Graphics p0);
        object Invoke(System.Delegate p0, object[] p1);
        object Invoke(System.Delegate p0);
        void SuspendPaint();
        void ResumePaint(bool p0);
        void ForceUpdate(bool p0);
        void Invalidate();
        event EventHandler Disposed;
        bool Logarithmic { get; set; }
        bool ElevationMode { get; set; }
        bool IsCrossSectGraph { get; set; }
        bool IsOverlayGraph { get; set; }
        bool AnnotationsVisible { get; set; }
        event EventHandler AnnotationsVisibleChanged;
        /// <summary>
        /// Annotations can be changed through these methods or read through the Annotations list;
        /// RemoveAnnotation works either by index or by instance.
        /// </summary>
        void ClearAnnotations();
        void AddAnnotation(IAnnotation p0);
        void RemoveAnnotation(int p0);
        void RemoveAnnotation(IAnnotation p0);
        IList<IAnnotation> Annotations { get; }
    }
    /// <summary>
    /// Extends the base graph contract with Y axes, drawing and cloning through ICloneable. Text,
    /// TextChanged and an Invalidated event of type InvalidateEventHandler also have the same
    /// signatures as members of Control.
    /// </summary>
    public interface IGraph : IGraphBase, ICloneable {
        IAxis YAxis { get; }
        IAxis AltYAxis { get; }
        bool AltYAxisInUse { get; }
        void DrawGraph(System.Drawing.Graphics p0, System.Drawing.RectangleF p1, bool p2);
        void DrawGraph(System.Drawing.Graphics p0, System.Drawing.RectangleF p1);
        /// <summary>
        /// All four bounds are passed by ref, so callers must assign each variable first, and the
        /// implementation may both read and replace them.
        /// </summary>
        void GetAutoScaleRange(ref AxisValue p0, ref AxisValue p1, ref AxisValue p2, ref AxisValue p3);
        void SortLines();
        string Text { get; set; }
        event EventHandler TextChanged;
        event System.Windows.Forms.InvalidateEventHandler Invalidated;
        Fennoro.Components.Graphing.IStackedLineGraph Parent { get; }
        Fennoro.Log.Data.ColumnDisplayType DisplayType { get; }
    }
    /// <summary>
    /// The bool on AttachToGraph is not explained by the signature; detaching comes from
    /// IAttachment's DetachFromGraph, which takes no graph argument.
    /// </summary>
    public interface IGraphAttachment : IAttachment, System.IDisposable, System.Runtime.Serialization.ISerializable {
        void AttachToGraph(IGraph p0, bool p1);
    }
    /// <summary>
    /// Unlike graph attachments, this does not extend IAttachment. It can be tied to several lines
    /// at once, tracked through GraphLines, IsAttachedTo and DetachFromAllGraphLines.
    /// </summary>
    public interface IGraphLineAttachment : System.IDisposable, System.Runtime.Serialization.ISerializable {
        IList<IGraphLine> GraphLines { get; }
        void AttachToGraphLine(IGraphLine p0, bool p1);
        void DetachFromGraphLine(IGraphLine p0);
        void DetachFromAllGraphLines();
        bool IsAttachedTo(IGraphLine p0);
        bool IsAttached { get; }
    }
    /// <summary>
    /// Add takes no arguments and returns the line it creates. AddPoints has the same shape as the
    /// graph-level AddPoints.
    /// </summary>
    public interface IGraphLineCollection : ICollection<IGraphLine>, IList<IGraphLine>, System.Collections.IEnumerable, IEnumerable<IGraphLine> {
        event EventHandler<ListItemEventArgs<IGraphLine>> ItemAdded;
        event EventHandler<ListItemEventArgs<IGraphLine>> ItemRemoved;
        event EventHandler Cleared;
        event EventHandler Clearing;
        event EventHandler Sorted;
        IGraph Parent { get; }
        IGraphLine Add();
        void AddPoints(float p0, params float[] y);
        /// <summary>
        /// Sort and ResetOrder are separate operations, and Sorted is the only order-related event
        /// this contract declares.
        /// </summary>
        void Sort();
        void ResetOrder();
    }
    public interface IAxisLabelFormatter {
        /// <summary>
        /// The int passed with each value is extra formatting input. TryParseValue follows the try
        /// pattern: it returns success, and the out parameter must be assigned on every return.
        /// </summary>
        string FormatValue(float p0, int p1);
        bool TryParseValue(string p0, out float p1);
        event EventHandler AxisLabelChanged;
        string AxisLabel { get; }
    }
    /// <summary>
    /// Uses the usual sender-and-arguments delegate shape for graph context notifications.
    /// </summary>
    public delegate void GraphContextEventHandler(object sender, GraphContextEventArgs e);
    /// <summary>
    /// Read-only description of a point on the graph: an integer Location alongside float
    /// ClientLocation and GraphLocation, plus whichever axis, line, region, header or control it
    /// concerns.
    /// </summary>
    public interface IGraphContext {
        System.Drawing.Point Location { get; }
        Fennoro.Components.Graphing.GraphContextType Type { get; }
        object Item { get; }
        object Data { get; }
        System.Drawing.PointF ClientLocation { get; }
        System.Drawing.PointF GraphLocation { get; }
        IAxis Axis { get; }
        IGraphLine GraphLine { get; }
        IGraphRegion Region { get; }
        IGraphRegion ParentRegion { get; }
        Fennoro.Components.Graphing.IStackedLineGraphControl Control { get; }
        IGraphHeader Header { get; }
    }
    public interface IStackedGraphAttachment : IAttachment, System.IDisposable, System.Runtime.Serialization.ISerializable {
        void AttachToGraph(Fennoro.Components.Graphing.IStackedLineGraph p0, bool p1);
    }
    /// <summary>
    /// Shared base for graph and stacked-graph attachments. Because it includes ISerializable,
    /// every implementer must supply GetObjectData.
    /// </summary>
    public interface IAttachment : System.IDisposable, System.Runtime.Serialization.ISerializable {
        bool IsInitialized { get; }
        void DetachFromGraph();
    }
}
