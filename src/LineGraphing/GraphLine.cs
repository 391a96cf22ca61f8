#region Using Statements

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using System.Linq;
using Fennoro.Components.Graphing;
using System.Collections;

#endregion Using Statements

namespace LineGraphing
{
    /// <summary>
    /// Class provides ability to control line rendering within an associated 
    /// <see cref="Fennoro.Components.Graphing.SingleLineGraph"/> instance.
    /// </summary>
    /// <remarks>
    /// Though rudimentary in design, this class can represent a two-dimensional line fairly well.
    /// Each point of a line exists of two components (x and y), which are paired as key/value. The pairs
    /// are arranged internally in a sorted list according to their key/x-component, which may allow you
    /// to gain favorable performance increase when searching for a range of points in large data sets.
    /// </remarks>
    public class GraphLine :
        ICollection<KeyValuePair<float, float>>,
        IDictionary<float, float>,
        IGraphSeries,
        IEnumerable<KeyValuePair<float, float>>,
        SeismicLog.Editing.IPropertiesEditorOwner,
        IComparable,
        SeismicLog.IGraphLine,
        IEnumerable
    {
        #region Private Variables

        SortedList<float, float> data = new SortedList<float, float>();
        /// <summary>
        /// Flat list of x boundaries, taken in pairs: even index is the first key of a run of
        /// non-NaN values, the next odd index is its last key. A lone valid point is stored as the
        /// same key twice. The list stays in ascending order, e.g. keys 0,10,20,30 with a NaN at 20
        /// give [0,10,30,30].
        /// </summary>
        List<float> validRanges = new List<float>();
        string name;
        SingleLineGraph graph;
        bool visible;
        bool fillVisible;
        bool barsVisible;
        bool lineVisible;
        bool pointsVisible;
        int order;
        Common.Utils.ShapeType pointsShape;
        float pointsSize;
        Color pointsLineColor;
        Color pointsFillColor;
        bool squareLines;
        bool swapXY;
        bool hiddenFromPropertiesList;
        GraphicsPath pointsPath;
        SolidBrush fillBrush;
        SolidBrush barsBrush;
        SolidBrush pointsBrush;
        Pen pointsPen;
        Pen linePen;
        Color fillColor;
        byte fillAlpha;
        float fillBaseline;
        Color barsColor;
        byte barsAlpha;
        float barsBaseline;
        float barsWidth = 1f;
        string barsAlignment = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(28962);
        float minY = float.NaN;
        bool minMaxValid = true;
        float maxY = float.NaN;
        bool useAltX;
        bool useAltY;
        GraphLinePropertiesEditor propertiesEditor;
        SeismicLog.Editing.PropertiesDialogForm propertiesDialog;
        List<GraphicsPath> linePaths = new List<GraphicsPath>();
        List<GraphicsPath> fillPaths = new List<GraphicsPath>();
        bool linePathsDirty = true;
        bool fillPathsDirty = true;
        bool barsDirty = true;

        static ReadOnlyCollection<Color> lineColors = new List<Color>()
        {
            Color.Black, Color.DarkGreen, Color.MidnightBlue, Color.Crimson,
            Color.Maroon, Color.LightSeaGreen, Color.SaddleBrown, Color.Purple
        }.AsReadOnly();
        static ReadOnlyCollection<Color> fillColors = new List<Color>()
        {
            Color.LightGray, Color.DarkSeaGreen, Color.LightSteelBlue, Color.LightPink,
            Color.LightCoral, Color.MediumTurquoise, Color.SandyBrown, Color.Plum
        }.AsReadOnly();

        string logName = "";
        string infText = "";
        string filePath = "";
        float auxValue = float.NaN;
        bool isCustom;
        object tag;

        # endregion

        #region Constructors

        GraphLine()
        {
            // A series cannot be created without a graph.
            throw new InvalidOperationException();
        }

        public GraphLine(SingleLineGraph graph) : this(graph, 0)
        {
        }

        public GraphLine(SingleLineGraph graph, int order)
        {
            // Every later member reads graph, so a null graph is refused here.
            if(graph == null)
                throw new ArgumentNullException(
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(28978),
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(28986));

            name = string.Format(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(29078), order + 1);
            this.graph = graph;
            this.order = order;

            visible = true;
            pointsVisible = false;
            lineVisible = true;
            fillVisible = false;

            // Default colours cycle through the eight entries by order.
            linePen = new Pen(lineColors[order % lineColors.Count], 1.75f);
            linePen.LineJoin = LineJoin.Bevel;

            fillColor = fillColors[order % fillColors.Count];
            fillAlpha = 70;
            fillBrush = new SolidBrush(Color.FromArgb(fillAlpha, fillColor));

            barsColor = lineColors[order % lineColors.Count];
            barsAlpha = 70;
            barsBrush = new SolidBrush(Color.FromArgb(barsAlpha, barsColor));

            // The & 7 mask matches % 8 for the eight colours. Orders 4 to 7 of each cycle get
            // white-filled markers, and the shape cycles through the first four values; order 5
            // gives LightSeaGreen, white fill, shape 1.
            pointsLineColor = lineColors[order & 7];
            pointsFillColor = (order & 7) > 3 ? Color.White : pointsLineColor;
            pointsPen = new Pen(pointsLineColor, 0f);
            pointsBrush = new SolidBrush(pointsFillColor);
            pointsShape = (Common.Utils.ShapeType)(order & 3);
            pointsSize = 3f;
            pointsPath = Common.Utils.CreateShapePath(pointsShape, pointsSize);

            propertiesEditor = new GraphLinePropertiesEditor(this);

            // Both x axes and both y axes are subscribed; the handlers keep only the side this
            // series uses.
            graph.XAxis.RangeChanged += new EventHandler(XAxis_RangeChanged);
            graph.AltXAxis.RangeChanged += new EventHandler(XAxis_RangeChanged);
            graph.YAxis.RangeChanged += new EventHandler(YAxis_RangeChanged);
            graph.AltYAxis.RangeChanged += new EventHandler(YAxis_RangeChanged);
        }

        #endregion Constructors

        #region Public Events

        public event EventHandler<SeismicLog.ValueEventArgs<SeismicLog.GraphPermissionTypes.ZoomPermissions>> UserPermissionsNeeded;

        public event EventHandler OrderChanged;
        public event EventHandler VisibleChanged;

        public event EventHandler LineColorChanged;
        public event EventHandler LineVisibleChanged;
        public event EventHandler LineStyleChanged;
        public event EventHandler LineWidthChanged;

        public event EventHandler FillAlphaChanged;
        public event EventHandler FillColorChanged;
        public event EventHandler FillVisibleChanged;
        public event EventHandler FillBaselineChanged;

        public event EventHandler PointsLineColorChanged;
        public event EventHandler PointsFillColorChanged;
        public event EventHandler PointsVisibleChanged;
        public event EventHandler PointsShapeChanged;
        public event EventHandler PointsSizeChanged;

        public event EventHandler NameChanged;
        public event EventHandler UseAltXChanged;
        public event EventHandler UseAltYChanged;

        public event EventHandler BarsAlphaChanged;
        public event EventHandler BarsColorChanged;
        public event EventHandler BarsVisibleChanged;
        public event EventHandler BarsBaselineChanged;
        public event EventHandler BarsWidthChanged;
        public event EventHandler BarsAlignmentChanged;
        #endregion Public Events

        #region Protected Methods

        protected virtual void OnUserPermissionsNeeded(SeismicLog.ValueEventArgs<SeismicLog.GraphPermissionTypes.ZoomPermissions> e)
        { if(UserPermissionsNeeded != null) UserPermissionsNeeded(this, e); }

        protected void OnOrderChanged() 
        { if(OrderChanged != null) Graph.ProcessEvent(OrderChanged, new object[] { this, EventArgs.Empty }); }
        protected void OnVisibleChanged() 
        { if(VisibleChanged != null) Graph.ProcessEvent(VisibleChanged, new object[] { this, EventArgs.Empty }); }
        
        protected void OnLineColorChanged() 
        { if(LineColorChanged != null) Graph.ProcessEvent(LineColorChanged, new object[] { this, EventArgs.Empty }); }
        protected void OnLineStyleChanged() 
        { if(LineStyleChanged != null) Graph.ProcessEvent(LineStyleChanged, new object[] { this, EventArgs.Empty }); }        
        protected void OnLineVisibleChanged() 
        { if(LineVisibleChanged != null) Graph.ProcessEvent(LineVisibleChanged, new object[] { this, EventArgs.Empty }); }
        protected void OnLineWidthChanged() 
        { if(LineWidthChanged != null) Graph.ProcessEvent(LineWidthChanged, new object[] { this, EventArgs.Empty }); }

        protected void OnFillColorChanged() 
        { if(FillColorChanged != null) Graph.ProcessEvent(FillColorChanged, new object[] { this, EventArgs.Empty }); }
        protected void OnFillAlphaChanged() 
        { if(FillAlphaChanged != null) Graph.ProcessEvent(FillAlphaChanged, new object[] { this, EventArgs.Empty }); }
        protected void OnFillBaselineChanged() 
        { if(FillBaselineChanged != null) Graph.ProcessEvent(FillBaselineChanged, new object[] { this, EventArgs.Empty }); }
        protected void OnFillVisibleChanged() 
        { if(FillVisibleChanged != null) Graph.ProcessEvent(FillVisibleChanged, new object[] { this, EventArgs.Empty }); }

        protected void OnPointsLineColorChanged() 
        { if(PointsLineColorChanged != null) Graph.ProcessEvent(PointsLineColorChanged, new object[] { this, EventArgs.Empty }); }
        protected void OnPointsFillColorChanged() 
        { if(PointsFillColorChanged != null) Graph.ProcessEvent(PointsFillColorChanged, new object[] { this, EventArgs.Empty }); }
        protected void OnPointsVisibleChanged() 
        { if(PointsVisibleChanged != null) Graph.ProcessEvent(PointsVisibleChanged, new object[] { this, EventArgs.Empty }); }
        protected void OnPointsShapeChanged() 
        { if(PointsShapeChanged != null) Graph.ProcessEvent(PointsShapeChanged, new object[] { this, EventArgs.Empty }); }
        protected void OnPointsSizeChanged() 
        { if(PointsSizeChanged != null) Graph.ProcessEvent(PointsSizeChanged, new object[] { this, EventArgs.Empty }); }

        protected void OnNameChanged() 
        { if(NameChanged != null) Graph.ProcessEvent(NameChanged, new object[] { this, EventArgs.Empty }); }
        protected void OnUseAltXChanged() 
        { if (UseAltXChanged != null) Graph.ProcessEvent(UseAltXChanged, new object[] { this, EventArgs.Empty }); }
        protected void OnUseAltYChanged() 
        { if (UseAltYChanged != null) Graph.ProcessEvent(UseAltYChanged, new object[] { this, EventArgs.Empty }); }

        protected void OnBarsAlphaChanged() 
        { if(BarsAlphaChanged != null) Graph.ProcessEvent(BarsAlphaChanged, new object[] { this, EventArgs.Empty }); }
        protected void OnBarsColorChanged() 
        { if(BarsColorChanged != null) Graph.ProcessEvent(BarsColorChanged, new object[] { this, EventArgs.Empty }); }
        protected void OnBarsVisibleChanged() 
        { if(BarsVisibleChanged != null) Graph.ProcessEvent(BarsVisibleChanged, new object[] { this, EventArgs.Empty }); }
        protected void OnBarsBaselineChanged() 
        { if(BarsBaselineChanged != null) Graph.ProcessEvent(BarsBaselineChanged, new object[] { this, EventArgs.Empty }); }
        protected void OnBarsWidthChanged() 
        { if(BarsWidthChanged != null) Graph.ProcessEvent(BarsWidthChanged, new object[] { this, EventArgs.Empty }); }
        protected void OnBarsAlignmentChanged()
        { if(BarsAlignmentChanged != null) Graph.ProcessEvent(BarsAlignmentChanged, new object[] { this, EventArgs.Empty }); }
        #endregion

        #region Appearance Properties

        ///<exclude/>
        public bool HiddenFromPropertiesList
        {
            get { return hiddenFromPropertiesList; }
            set { hiddenFromPropertiesList = value; }
        }

        ///<exclude/>
        public SeismicLog.GraphPermissionTypes.ZoomPermissions UserPermissions
        {
            get
            {
                SeismicLog.ValueEventArgs<SeismicLog.GraphPermissionTypes.ZoomPermissions> args =
                    new SeismicLog.ValueEventArgs<SeismicLog.GraphPermissionTypes.ZoomPermissions>();
                OnUserPermissionsNeeded(args);
                // Subscribers may supply permissions through the event arguments; if none does,
                // the graph's permissions apply.
                return args.GetValue() ?? Graph.UserPermissions.GetZoom();
            }
        }

        /// <summary>
        /// Gets or sets whether the graphic data is visible.
        /// </summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                // Changing Visible always repaints; the part toggles below repaint only while the
                // series is visible.
                if(visible != value)
                {
                    visible = value;
                    graph.DataIsValid = false;
                    graph.Invalidate();
                    OnVisibleChanged();
                }
            }
        }

        public bool FillVisible
        {
            get { return fillVisible; }
            set
            {
                if(fillVisible != value)
                {
                    fillVisible = value;
                    if(visible)
                    {
                        graph.DataIsValid = false;
                        graph.Invalidate();
                    }
                    OnFillVisibleChanged();
                }
            }
        }

        public bool BarsVisible
        {
            get { return barsVisible; }
            set
            {
                if(barsVisible != value)
                {
                    barsVisible = value;
                    if(visible)
                    {
                        graph.DataIsValid = false;
                        graph.Invalidate();
                    }
                    OnBarsVisibleChanged();
                }
            }
        }

        public bool LineVisible
        {
            get { return lineVisible; }
            set
            {
                if(lineVisible != value)
                {
                    lineVisible = value;
                    if(visible)
                    {
                        graph.DataIsValid = false;
                        graph.Invalidate();
                    }
                    OnLineVisibleChanged();
                }
            }
        }

        public bool PointsVisible
        {
            get { return pointsVisible; }
            set
            {
                if(pointsVisible != value)
                {
                    pointsVisible = value;
                    if(visible)
                    {
                        graph.DataIsValid = false;
                        graph.Invalidate();
                    }
                    OnPointsVisibleChanged();
                }
            }
        }

        public int Order
        {
            get { return order; }
            set
            {
                if(order != value)
                {
                    order = value;
                    // The graph sorts its lines by Order through CompareTo, so it re-sorts after a
                    // change.
                    OnOrderChanged();
                    graph.SortLines();
                }
            }
        }

        public bool SquareLines
        {
            get { return squareLines; }
            set
            {
                if(value != squareLines)
                {
                    squareLines = value;
                    graph.DataIsValid = false;
                    graph.Invalidate();
                    OnLineStyleChanged();
                }
            }
        }

        ///<exclude/>
        public bool SwapXY
        {
            get { return swapXY; }
            set
            {
                if(swapXY != value)
                {
                    swapXY = value;
                    graph.DataIsValid = false;
                    graph.Invalidate();
                }
            }
        }

        public Color LineColor
        {
            get { return linePen.Color; }
            set
            {
                if(value != linePen.Color)
                {
                    linePen.Color = value;
                    graph.DataIsValid = false;
                    graph.Invalidate();
                    OnLineColorChanged();
                }
            }
        }

        public DashStyle LineStyle
        {
            get { return linePen.DashStyle; }
            set
            {
                if(value != linePen.DashStyle)
                {
                    linePen.DashStyle = value;
                    graph.DataIsValid = false;
                    graph.Invalidate();
                    OnLineStyleChanged();
                }
            }
        }

        public float LineWidth
        {
            get { return linePen.Width; }
            set
            {
                if(value != linePen.Width)
                {
                    linePen.Width = value;
                    graph.DataIsValid = false;
                    graph.Invalidate();
                    OnLineWidthChanged();
                }
            }
        }

        public Common.Utils.ShapeType PointsShape
        {
            get { return pointsShape; }
            set
            {
                if(pointsShape != value)
                {
                    pointsShape = value;
                    pointsPath = Common.Utils.CreateShapePath(value, pointsSize);
                    OnPointsShapeChanged();
                    if(visible && pointsVisible)
                    {
                        graph.DataIsValid = false;
                        graph.Invalidate();
                    }
                }
            }
        }

        public float PointsSize
        {
            get { return pointsSize; }
            set
            {
                if(pointsSize != value)
                {
                    // Size must be positive. Assigning the current size returns before this check.
                    if(value <= 0f)
                        throw new ArgumentOutOfRangeException();
                    pointsSize = value;
                    pointsPath = Common.Utils.CreateShapePath(pointsShape, value);
                    if(visible && pointsVisible)
                    {
                        graph.DataIsValid = false;
                        graph.Invalidate();
                    }
                    OnPointsSizeChanged();
                }
            }
        }

        public Color PointsLineColor
        {
            get { return pointsLineColor; }
            set
            {
                if(pointsLineColor != value)
                {
                    pointsLineColor = value;
                    pointsPen.Color = value;
                    if(visible && pointsVisible)
                    {
                        graph.DataIsValid = false;
                        graph.Invalidate();
                    }
                    OnPointsLineColorChanged();
                }
            }
        }

        public Color PointsFillColor
        {
            get { return pointsFillColor; }
            set
            {
                if(pointsFillColor != value)
                {
                    pointsFillColor = value;
                    pointsBrush.Color = value;
                    if(visible && pointsVisible)
                    {
                        graph.DataIsValid = false;
                        graph.Invalidate();
                    }
                    OnPointsFillColorChanged();
                }
            }
        }

        public Color FillColor
        {
            get { return fillColor; }
            set
            {
                if(value != fillColor)
                {
                    fillColor = value;
                    // The fill brush always uses fillAlpha; any alpha in the assigned colour is
                    // replaced.
                    fillBrush.Color = Color.FromArgb(fillAlpha, fillColor);
                    graph.DataIsValid = false;
                    graph.Invalidate();
                    OnFillColorChanged();
                }
            }
        }

        public byte FillAlpha
        {
            get { return fillAlpha; }
            set
            {
                if(value != fillAlpha)
                {
                    fillAlpha = value;
                    fillBrush.Color = Color.FromArgb(fillAlpha, fillColor);
                    graph.DataIsValid = false;
                    graph.Invalidate();
                    OnFillAlphaChanged();
                }
            }
        }

        public float FillBaseline
        {
            get { return fillBaseline; }
            set
            {
                if(value != fillBaseline)
                {
                    fillBaseline = value;
                    // Only the fill paths use the baseline, so the line paths are kept.
                    fillPathsDirty = true;
                    graph.DataIsValid = false;
                    graph.Invalidate();
                    OnFillBaselineChanged();
                }
            }
        }

        public Color BarsColor
        {
            get { return barsColor; }
            set
            {
                if(value != barsColor)
                {
                    barsColor = value;
                    barsBrush.Color = Color.FromArgb(barsAlpha, barsColor);
                    graph.DataIsValid = false;
                    graph.Invalidate();
                    OnBarsColorChanged();
                }
            }
        }

        public string BarsAlignment
        {
            get { return barsAlignment; }
            set
            {
                if(value != barsAlignment)
                {
                    barsAlignment = value;
                    graph.DataIsValid = false;
                    graph.Invalidate();
                    OnBarsAlignmentChanged();
                }
            }
        }

        public byte BarsAlpha
        {
            get { return barsAlpha; }
            set
            {
                if(value != barsAlpha)
                {
                    barsAlpha = value;
                    barsBrush.Color = Color.FromArgb(barsAlpha, barsColor);
                    graph.DataIsValid = false;
                    graph.Invalidate();
                    OnBarsAlphaChanged();
                }
            }
        }

        public float BarsBaseline
        {
            get { return barsBaseline; }
            set
            {
                if(value != barsBaseline)
                {
                    barsBaseline = value;
                    barsDirty = true;
                    graph.DataIsValid = false;
                    graph.Invalidate();
                    OnBarsBaselineChanged();
                }
            }
        }

        public float BarsWidth
        {
            get { return barsWidth; }
            set
            {
                if(value != barsWidth)
                {
                    barsWidth = value;
                    barsDirty = true;
                    graph.DataIsValid = false;
                    graph.Invalidate();
                    OnBarsWidthChanged();
                }
            }
        }
        #endregion Appearance Properties

        ///<exclude/>
        public string LogName
        {
            get { return logName; }
            set { logName = value; }
        }
        ///<exclude/>
        public string InfText
        {
            get { return infText; }
            set { infText = value; }
        }
        ///<exclude/>
        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }
        ///<exclude/>
        public float Elevation
        {
            // Worked out on every read from the log name, file path, inf text and the x axis unit
            // text.
            get { return GroundElevation.ElevationParser.GetElevation(LogName, FilePath, InfText, graph.XAxis.UnitText =="USft"); }
        }
        public bool ElevationMode 
        { get { return Graph.ElevationMode; } }
        public bool IsCustom
        {
            get { return isCustom; }
            set { isCustom = value; }
        }
        /// <summary>
        /// Gets or sets the name of the <see cref= "GraphLine"/>.
        /// </summary>
        public string Name
        { 
            get { return name; } 
            set { 
                if(name != value)
                    name = (value == null) ? "" : value;
                OnNameChanged(); 
            }
        }
        /// <summary>
        /// Gets or sets user-defined data associated with <see cref= "GraphLine"/>.
        /// </summary>
        public object Tag
        { get { return tag; } set { tag = value; } }

        #region GraphItem Member Implementation
        ///<exclude/>
        public SingleLineGraph Graph { get { return graph; } }
        public ISeriesParentGraph ParentGraph { get { return graph; } }
        #endregion

        #region Plot-Specific Properties

        /// <summary>
        /// Gets the maximum plottable X value in <see cref="XRange"/>.
        /// </summary>
        public float MaxX
        {
            // Empty series report 0. In elevation mode x is Elevation minus key, so the largest
            // plotted x comes from the smallest key: Elevation 1000 with keys 200..800 gives MaxX
            // 800 and MinX 200.
            get
            {
                if(Count == 0) return 0;
                if(ElevationMode)
                    return Elevation - Keys[0];
                return Keys[Count - 1];
            }
        }

        /// <summary>
        /// Gets the minimum plottable X value in <see cref="XRange"/>.
        /// </summary>
        public float MinX
        {
            get
            {
                if(Count == 0) return 0;
                if(ElevationMode)
                    return Elevation - Keys[Count - 1];
                return Keys[0];
            }
        }

        /// <summary>
        /// Gets the range of plottable X values.
        /// </summary>
        public AxisRange XRange
        { get { return AxisRange.FromBounds(MinX, MaxX); } }

        /// <summary>
        /// Gets the maximum plottable Y value in <see cref="YRange"/>.
        /// </summary>
        public float MaxY
        { get { if(!minMaxValid) CalcMinMaxY(); return maxY; } }

        /// <summary>
        /// Gets the minimum plottable Y value in <see cref="YRange"/>.
        /// </summary>
        public float MinY
        { get { if(!minMaxValid) CalcMinMaxY(); return minY; } }

        /// <summary>
        /// Gets the range of plottable Y values.
        /// </summary>
        public AxisRange YRange
        { get { return AxisRange.FromBounds(MinY, MaxY); } }

        // Calculates minimum and maximum Y values based on data in scope of X min and max visible values.
        ///<exclude/>
        void CalcMinMaxY()
        {
            // Recounts limits over all the stored keys (in elevation mode XRange is flipped, and
            // GetYRange matches keys). An empty series, or a result whose minimum is still
            // float.MaxValue, leaves both limits NaN.
            if(Count == 0)
                minY = maxY = float.NaN;
            else
            {
                if(float.IsNaN(minY))
                {
                    minY = float.MaxValue;
                    maxY = float.MinValue;
                }

                AxisRange currentYRange = GetYRange(AxisRange.FromBounds(Keys[0], Keys[Count - 1]));
                minY = currentYRange.Min;
                maxY = currentYRange.Max;

                if(minY == float.MaxValue)
                    minY = maxY = float.NaN;
            }
            // Set even when the result is NaN, so an empty series is not recounted on every read.
            minMaxValid = true;
        }
        #endregion Plot-Specific Properties

        #region Miscellaneous Properties And Methods

        /// <summary>
        /// Gets or sets whether the independent axis (<see cref="Axis.Range"/> of the graph
        /// or <see cref="AltXRange"/> of the parent graph) is being used to plot this sample.
        /// </summary>
        public bool UseAltX 
        { 
            get { return useAltX; } 
            set { 
                if(value != useAltX)
                {
                    // The series now plots against the other x axis, whose range sets a different
                    // window.
                    useAltX = value;
                    InvalidatePaths();
                    OnUseAltXChanged(); 
                } 
            } 
        }
        
        public bool UseAltY
        {
            get { return useAltY; }
            set
            {
                if(value != useAltY)
                {
                    useAltY = value;
                    InvalidatePaths();
                    OnUseAltYChanged();
                }
            }
        }

        public SeismicLog.Editing.IPropertiesEditor PropertiesEditor
        { get { return propertiesEditor; } }

        public SeismicLog.Editing.PropertiesDialogForm PropertiesDialog
        {
            get
            {
                // Created on first use and kept for later calls.
                if(propertiesDialog == null)
                    propertiesDialog = new SeismicLog.Editing.PropertiesDialogForm(propertiesEditor);
                return propertiesDialog;
            }
        }

        /// <summary>
        /// Gets <see cref="PointF"/> representative of the median X and Y values within <see cref="Values"/>.
        /// </summary>
        public PointF MedianPoint
        {
            get
            {
                PointF point = new PointF(0.0F, 0.0F);
                // With an even count the two middle entries by x order are averaged: keys 1,2,4,8
                // give X 3. Y is taken at the same positions, not sorted separately.
                if(Count % 2 == 0)
                {
                    point.X = ((float)Keys[Count / 2] + (float)Keys[Count / 2 - 1]) / 2.0F;
                    point.Y = ((float)Values[Count / 2] + (float)Values[Count / 2 - 1]) / 2.0F;
                }
                else
                {
                    point.X = (float)Keys[Count / 2];
                    point.Y = (float)Values[Count / 2];
                }
                return point;
            }
        }
        #endregion

        /// <summary>
        /// Add new X and Y points to <see cref = "GraphLine"/>.
        /// </summary>
        /// <param name="x">The plottable X point to add.</param>
        /// <param name="y">The plottable Y value to add.</param>
        public void Add(float x, float y)
        {
            // A duplicate x goes through the indexer, so min/max and range updates follow the
            // change path instead of the insert path.
            if(data.ContainsKey(x))
            {
                this[x] = y;
                return;
            }

            data.Add(x, y);
            if(!float.IsNaN(y))
            {
                // The first valid point seeds both limits, since NaN cannot be compared.
                if(Count <= 1)
                {
                    minY = maxY = y;
                    minMaxValid = true;
                }
                else if(minMaxValid && !float.IsNaN(y))
                {
                    if(float.IsNaN(maxY) || y > maxY) maxY = y;
                    if(float.IsNaN(minY) || y < minY) minY = y;
                }
            }
            // Must follow data.Add: the new key's index and its neighbours come from the updated
            // list.
            UpdateRangesOnAdd(x, y, IndexOfKey(x));
            InvalidatePaths();
        }

        /// <summary>
        /// Finds the indexes of the points that cover the given X range.
        /// </summary>
        public void FindRange(float start, float stop, out int startIndex, out int stopIndex)
        {
            SearchRange(start, stop, out startIndex, out stopIndex);
        }

        ///<exclude/>
        void SearchRange(float start, float stop, out int startIndex, out int stopIndex)
        {
            int count = Count;
            int i0 = 0, i1 = 0;
            // Fewer than three points: -1/-1 when empty, 0/0 for one point, 0/1 for two, whatever
            // the requested range.
            if(count < 3)
            {
                switch(count)
                {
                    case 0:
                        startIndex = stopIndex = -1;
                        return;
                    case 1:
                        startIndex = stopIndex = 0;
                        return;
                    default:
                        startIndex = 0;
                        stopIndex = 1;
                        return;
                }
            }

            int hi0 = count - 1, hi1 = count - 1;
            int lo0 = 0, lo1 = 0;
            // With swapXY, Keys holds the stored values, which are not sorted, so a binary search
            // cannot be used and the whole span is returned.
            if(swapXY)
            {
                startIndex = lo0;
                stopIndex = hi1;
                return;
            }

            bool found0 = false, found1 = false;
            while(!found0 || !found1)
            {
                if(!found0)
                {
                    // Both bounds are searched together in one loop, each stopping on its own.
                    // Start settles on a key at or below start, stop on a key at or above stop, so
                    // drawn lines reach the window edges. Keys 0,10,20,30,40 with start 15 and
                    // stop 25 give indexes 1 (10) and 3 (30).
                    i0 = (hi0 - lo0) / 2 + lo0;
                    float key = Keys[i0];
                    if(key == start)
                        found0 = true;
                    else if(i0 - lo0 <= 1 && hi0 - i0 <= 1)
                    {
                        found0 = true;
                        // The bracket has shrunk to neighbours; when the middle key is already
                        // past start, the lower bound keeps the key left of it.
                        if(key > start) i0 = lo0;
                    }
                    else if(key > start) hi0 = i0;
                    else lo0 = i0;
                }
                if(!found1)
                {
                    i1 = (hi1 - lo1) / 2 + lo1;
                    float key = Keys[i1];
                    if(key == stop)
                        found1 = true;
                    else if(i1 - lo1 <= 1 && hi1 - i1 <= 1)
                    {
                        found1 = true;
                        // Mirror of the start case: a middle key short of stop moves to the upper
                        // bound so the key right of stop is included.
                        if(key < stop) i1 = hi1;
                    }
                    else if(key > stop) hi1 = i1;
                    else lo1 = i1;
                }
            }
            startIndex = i0;
            stopIndex = i1;
        }


        #region Rendering Methods
        void RebuildPaths()
        {
            linePathsDirty = false;
            // Old paths are disposed before removal, since GraphicsPath holds GDI+ handles.
            while(linePaths.Count > 0)
            {
                if(linePaths[0] != null)
                    linePaths[0].Dispose();

                linePaths.RemoveAt(0);
            }

            float min, max;

            if(useAltX)
            {
                min = graph.AltXAxis.Min;
                max = graph.AltXAxis.Max;
            }
            else
            {
                min = graph.XAxis.Min;
                max = graph.XAxis.Max;
            }

            if(ElevationMode)
            {
                float minTemp = min;
                // In elevation mode keys are depths and the plotted x is Elevation minus key, so
                // the window is flipped before matching keys. Elevation 1000 and axis 100..300
                // select keys 700..900.
                min = Elevation - max;
                max = Elevation - minTemp;
            }

            BuildPaths(linePaths, min, max);
        }
        ///<exclude/>
        GraphicsPath CreatePath
            (float start, float stop)
        {
            // A single-point range makes no line unless steps are drawn. The null is still kept by
            // BuildPaths.
            if(start == stop && !squareLines) return null;

            int i0, i1;
            // NaN limits or swapped axes take every point.
            if(float.IsNaN(start) || float.IsNaN(stop) || swapXY)
            {
                i0 = 0;
                i1 = Count > 0 ? Count - 1 : 0;
            }
            else SearchRange(start, stop, out i0, out i1);

            if(i0 == i1 && !squareLines) return null;

            int count = i1 - i0 + 1;
            PointF[] points = new PointF[count];
            byte[] types = new byte[count];

            for(int i = 0; i < count; i++)
            {
                float x = Keys[i + i0], y = Values[i + i0];
                if(ElevationMode == true)
                    points[i] = new PointF(Elevation - x, y);
                else
                    points[i] = new PointF(x, y);
                // Path point types: 0 starts a figure, 1 draws a line to the point.
                types[i] = i == 0 ? (byte)0 : (byte)1;
            }

            if(squareLines)
            {
                // Each point becomes two, so a value is held flat from the previous key to its own
                // key. Points (0,5),(10,7) become (p,5),(0,5),(0,7),(10,7), where p is the key
                // before the range, or key i0 itself at index 0.
                PointF[] steppedPoints = new PointF[count * 2];
                byte[] steppedTypes = new byte[count * 2];
                float priorX = Keys[Math.Max(0, i0 - 1)];
                for(int i = 0; i < count; i++)
                {
                    int j = i * 2;
                    // Only the X of this placeholder is used; its NaN Y never reaches the path.
                    PointF priorPoint = j == 0 ? new PointF(priorX, float.NaN) : points[i - 1];
                    steppedPoints[j] = new PointF(priorPoint.X, points[i].Y);
                    steppedPoints[j + 1] = points[i];
                    steppedTypes[j] = j == 0 ? (byte)0 : (byte)1;
                    steppedTypes[j + 1] = 1;
                }
                points = steppedPoints;
                types = steppedTypes;
            }
            return new GraphicsPath(points, types);
        }
        ///<exclude/>
        void BuildPaths
            (List<GraphicsPath> pathList, float minX, float maxX)
        {
            pathList.Clear();
            for(int i = 0; i < validRanges.Count - 1; i += 2)
            {
                // Ranges ending before the window are skipped. Since the list is sorted, the first
                // range starting after it ends the loop. Swapped axes take every range.
                if(!(validRanges[i + 1] < minX) || swapXY)
                {
                    if(validRanges[i] > maxX && !swapXY) break;

                    // Each range is clipped to the window before its points are looked up.
                    GraphicsPath path = CreatePath(
                        Math.Max(minX, validRanges[i]),
                        Math.Min(maxX, validRanges[i + 1]));
                    // Null paths are added too, so each entry matches one range pair in order.
                    // DrawPoints and DrawBars depend on that match.
                    pathList.Add(path);
                }
            }
        }
        ///<exclude/>
        void RebuildFillPaths()
        {
            fillPathsDirty = false;

            while(fillPaths.Count > 0)
            {
                if(fillPaths[0] != null)
                    fillPaths[0].Dispose();

                fillPaths.RemoveAt(0);
            }

            // Fill paths are derived from the line paths, so those are brought up to date first.
            if(linePathsDirty) RebuildPaths();
            if(linePaths.Count == 0) return;
            BuildFillPaths(linePaths, fillPaths);
        }
        ///<exclude/>
        void BuildFillPaths
            (List<GraphicsPath> pathsIn, List<GraphicsPath> pathsOut)
        {
            foreach(GraphicsPath path in pathsIn)
            {
                if(path == null) continue;
                pathsOut.Add(CreateFillPath(path));
            }
        }
        ///<exclude/>
        GraphicsPath CreateFillPath
            (GraphicsPath fillPath)
        {
            // On a logarithmic graph the baseline is taken as log10. Baseline 100 gives 2, and 0
            // is mapped to -2, since log10(0) is not finite.
            float y = Graph.Logarithmic ?
                (fillBaseline == 0.0F ? -2 : (float)Math.Log10(fillBaseline)) :
                fillBaseline;

            int count = fillPath.PointCount + 2;
            PointF[] points = new PointF[count];
            fillPath.PathPoints.CopyTo(points, 0);

            byte[] types = new byte[count];
            fillPath.PathTypes.CopyTo(types, 0);

            // Closes the area with two points at baseline height, under the last and first points.
            // FillPath treats the figure as closed.
            points[count - 2] = new PointF(points[count - 3].X, y);
            points[count - 1] = new PointF(points[0].X, y);
            // The former last point is set to a plain line point, so the two added points continue
            // the same figure.
            types[count - 3] = types[count - 2] = types[count - 1] = 1;

            return new GraphicsPath(points, types);
        }
        ///<exclude/>
        void DrawPoints
            (Graphics g, Matrix transform)
        {
            if(linePathsDirty) RebuildPaths();
            if(linePaths.Count == 0) return;
            DrawPoints(g, transform, linePaths);
        }
        ///<exclude/>
        void DrawPoints
            (Graphics g, Matrix transform, List<GraphicsPath> paths)
        {
            if(!pointsVisible) return;

            Axis axis = UseAltX ?
                Graph.AltXAxis :
                Graph.XAxis;

            PointF[] pointsArray = null;
            PointF[] tmp = new PointF[1];
            int ir = 0;
            while(ir < validRanges.Count - 1 && validRanges[ir + 1] < axis.Min) ir += 2;

            foreach(GraphicsPath path in paths)
            {
                // A null path stands for a one-point range, because CreatePath returns null when
                // start equals stop. The marker is then drawn from the range pair at ir, which
                // only works while paths and range pairs stay in step.
                if(path == null)
                {
                    int i0, i1;
                    SearchRange(
                        validRanges[ir],
                        validRanges[ir + 1],
                        out i0, out i1);
                    tmp[0] = new PointF(Keys[i0], Values[i0]);
                    pointsArray = tmp;
                }
                else pointsArray = path.PathPoints;

                DrawPointShapes(g, transform, pointsArray);
                ir += 2;
            }
        }
        ///<exclude/>
        void DrawPointShapes
            (Graphics g, Matrix transform, PointF[] points)
        {
            PointF prevPoint = new PointF(0.0F, 0.0F);
            bool isFirst = false;

            Matrix matrix = new Matrix();
            // Converts the points to device coordinates in place. The marker path is not scaled,
            // so its size stays in device units.
            transform.TransformPoints(points);
            GraphicsPath path = (GraphicsPath)pointsPath.Clone();

            foreach(PointF point in points)
            {
                if(!isFirst)
                {
                    isFirst = true;
                    // The marker is moved to the first point, then by the difference to each later
                    // point, because Transform accumulates on the cloned path.
                    matrix.Translate(point.X, point.Y);
                }
                else
                {
                    matrix.Reset();
                    matrix.Translate(point.X - prevPoint.X, point.Y - prevPoint.Y);
                }
                path.Transform(matrix);
                g.FillPath(pointsBrush, path);
                g.DrawPath(pointsPen, path);
                prevPoint = point;
            }

            matrix.Dispose();
            path.Dispose();
        }
        ///<exclude/>
        void DrawFill
            (Graphics g, Matrix transform)
        {
            if(!fillVisible) return;

            if(fillPathsDirty) RebuildFillPaths();
            if(fillPaths.Count == 0) return;

            foreach(GraphicsPath fillPath in fillPaths)
            {
                // Cached fill paths stay in data coordinates; Transform changes a path in place,
                // so a clone is drawn.
                GraphicsPath path = (GraphicsPath)fillPath.Clone();
                path.Transform(transform);
                g.FillPath(fillBrush, path);
                path.Dispose();
            }
        }
        ///<exclude/>
        void DrawLine
            (Graphics g, Matrix transform)
        {
            if(!lineVisible) return;
            if(linePathsDirty) RebuildPaths();
            if(linePaths.Count == 0) return;

            foreach(GraphicsPath path in linePaths)
                try
                {
                    if(path == null) continue;
                    // Same as fill: the cached path is kept untransformed.
                    GraphicsPath pathClone = (GraphicsPath)path.Clone();
                    pathClone.Transform(transform);
                    g.DrawPath(linePen, pathClone);
                    pathClone.Dispose();
                }
                catch(Exception ex) { Console.WriteLine(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(29108) + ex.Message); }
        }

        
        internal void Draw
            (Graphics g, RectangleF clipRectangle)
        {
            if(!visible) return;

            // The transform comes from the axis pair this series uses; a null transform means
            // nothing can be drawn.
            Matrix transform = graph.GetTransform(clipRectangle, UseAltX ? AxisSide.Secondary : AxisSide.Primary, UseAltY? AxisSide.Secondary : AxisSide.Primary);
            if(transform == null) return;
            Render(g, transform);
            transform.Dispose();
        }
        
        internal void Draw
            (Graphics g, Matrix transform)
        {
            if(!visible) return;
            Render(g, transform);
        }
        
        internal void Draw
            (Graphics g, Matrix transform, float min, float max, float elevation)
        {
            // Paths are built here for the given window and disposed at the end; the cached line
            // and fill paths are not touched.
            List<GraphicsPath> paths = new List<GraphicsPath>();

            if(!visible) return;
            if(ElevationMode)
            {
                float minTemp = min;
                // Same flip as in RebuildPaths, so min and max are compared against stored keys.
                min = Elevation - max;
                max = Elevation - minTemp;
            }

            g.SmoothingMode = SmoothingMode.AntiAlias;

            BuildPaths(paths, min, max);
            if(paths.Count > 0)
            {
                if(lineVisible)
                    foreach(GraphicsPath path in paths)
                    {
                        if(path != null)
                        {
                            GraphicsPath pathClone = (GraphicsPath)path.Clone();
                            pathClone.Transform(transform);
                            g.DrawPath(linePen, pathClone);
                            pathClone.Dispose();
                        }
                    }
                if(fillVisible)
                {
                    List<GraphicsPath> fillPathList = new List<GraphicsPath>();
                    BuildFillPaths(paths, fillPathList);
                    foreach(GraphicsPath fillPath in fillPathList)
                    {
                        fillPath.Transform(transform);
                        g.FillPath(fillBrush, fillPath);
                        fillPath.Dispose();
                    }
                }
            }

            if(barsVisible) DrawBars(g, transform);

            DrawPoints(g, transform, paths);

            foreach(GraphicsPath path in paths)
                if(path != null) path.Dispose();
        }
        ///<exclude/>
        void Render
            (Graphics g, Matrix transform)
        {
            // Drawing order: fill below the line, then markers, then bars on top.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            DrawFill(g, transform);
            DrawLine(g, transform);
            DrawPoints(g, transform);
            DrawBars(g, transform);
        }
        ///<exclude/>
        void DrawBars
            (Graphics g, Matrix transform)
        {
            if(!barsVisible) return;

            if(linePathsDirty) RebuildPaths();
            if(linePaths.Count == 0) return;

            Axis axis = UseAltX ?
                Graph.AltXAxis :
                Graph.XAxis;

            PointF[] pointsArray = null;
            PointF[] tmp = new PointF[1];
            int ir = 0;
            while(ir < validRanges.Count - 1 && validRanges[ir + 1] < axis.Min) ir += 2;

            foreach(GraphicsPath path in linePaths)
            {
                int i0, i1;
                if(path == null)
                {
                    SearchRange(
                        validRanges[ir],
                        validRanges[ir + 1],
                        out i0, out i1);
                    tmp[0] = new PointF(Keys[i0], Values[i0]);
                    pointsArray = tmp;
                }
                else pointsArray = path.PathPoints;

                SolidBrush brush = barsBrush;
                float y = Graph.Logarithmic ?
                    (barsBaseline == 0.0F ? -2 : (float)Math.Log10(barsBaseline)) :
                    barsBaseline;
                // For the alignment tested here the offset is half the bar width; it is doubled
                // later so the bar spans both sides of the point.
                float dx = barsAlignment == EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(29138) ? barsWidth / 2.0F : barsWidth;
                foreach(PointF p in pointsArray)
                {
                    // The second corner sits at baseline height and dx to the left. Width 2, point
                    // (10,5), baseline 0 give corners (10,5) and (8,0) before the transform.
                    PointF[] points = new PointF[] { p, new PointF(p.X - dx, y) };
                    transform.TransformPoints(points);
                    float x = barsAlignment == EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(29154) && !Graph.XAxisVertical ?
                        Math.Max(points[1].X, points[0].X) : Math.Min(points[1].X, points[0].X);
                    float y2 = barsAlignment == EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(29176) || !Graph.XAxisVertical ? points[0].Y : points[1].Y;
                    // Absolute sizes keep the rectangle positive whichever way the axes run after
                    // the transform.
                    float width = Math.Abs(points[0].X - points[1].X);
                    float height = Math.Abs(points[0].Y - points[1].Y);

                    if(barsAlignment == EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(29198))
                    {
                        // Doubles along the x axis direction, which depends on whether the x axis
                        // is drawn vertically.
                        if(!Graph.XAxisVertical) width *= 2.0F;
                        else height *= 2.0F;
                    }
                    g.FillRectangle(brush, x, y2, width, height);
                }
                ir += 2;
            }
        }
        #endregion

        #region IComparable Implementation

        /// <summary>
        /// Compares the current instance with a GraphLine <paramref name="obj"/>.
        /// </summary>
        /// <param name="obj">GraphLine object to compare with.</param>
        /// <returns>0 if the <see cref="Order"/> properties of the objects are the same, 
        /// 1 if the current instance has higher value of <see cref="Order"/> or -1 otherwise.</returns>        
        ///<exclude/>
        public int CompareTo(object obj)
        {
            // A null argument or any other type throws ArgumentException.
            GraphLine item = obj as GraphLine;
            if(item != null)
            {
                if(order < item.order) return -1;
                if(order == item.order) return 0;
                else return 1;
            }
            else throw new ArgumentException(
                EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(29214), 
                EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(29344));
        }
        #endregion Icomparable Implementation

        #region Event Handlers

        ///<exclude/>
        void XAxis_RangeChanged(object sender, EventArgs e)
        {
            // Both x axes raise this event; only the one this series plots against invalidates its
            // paths.
            if((((Axis)sender).Side == AxisSide.Secondary) == UseAltX)
                InvalidatePaths();
        }
        ///<exclude/>
        void YAxis_RangeChanged(object sender, EventArgs e)
        {
            // A y axis change rebuilds only the fill paths; the line paths are kept.
            if((((Axis)sender).Side == AxisSide.Secondary) == UseAltY)
                fillPathsDirty = true;
        }
        ///<exclude/>
        void InvalidatePaths()
        {
            // Marks cached paths for rebuild and the graph data as stale; repainting is left to
            // the caller.
            linePathsDirty = fillPathsDirty = true;
            graph.DataIsValid = false;
        }
        #endregion

        public PointF GetPoint(int index)
        {
            // Same flip as the paths: elevation mode reports Elevation minus the stored key.
            return new PointF(ElevationMode ? Elevation - Keys[index] : Keys[index], Values[index]);
        }
        /// <summary>
        /// Draws sample representative of <see cref="GraphLine"/> within the specified region. Used when building the legend.
        /// </summary>
        /// <param name="g">The graphics context in which to paint the line.</param>
        /// <param name="clipRectangle">The rectangle of the client area to fill.</param>
        public void DrawLegendSample(Graphics g, RectangleF clipRectangle)
        {
            if(fillVisible)
                g.FillRectangle(fillBrush, clipRectangle.X, clipRectangle.Y,
                    clipRectangle.Width, clipRectangle.Height);
            // The line sample is drawn along the top edge, and the marker is centred on it.
            if(lineVisible) g.DrawLine(linePen, clipRectangle.X,
                    clipRectangle.Y, clipRectangle.Right, clipRectangle.Y);

            if(pointsVisible)
            {
                GraphicsPath pointsPathClone = (GraphicsPath)pointsPath.Clone();
                Matrix transform = new Matrix();
                transform.Translate(clipRectangle.X + clipRectangle.Width / 2, clipRectangle.Y);
                pointsPathClone.Transform(transform);
                g.FillPath(pointsBrush, pointsPathClone);
                g.DrawPath(pointsPen, pointsPathClone);
                transform.Dispose();
                pointsPathClone.Dispose();
            }
        }
        ///<exclude/>
        public void SetDefaultColor(int i)
        {
            // Negative indexes are refused because the modulo would give a negative colour index.
            if(i < 0)
                throw new ArgumentOutOfRangeException(
                    EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(29354));

            LineColor = lineColors[i % lineColors.Count];
            FillColor = fillColors[i % fillColors.Count];
            BarsColor = lineColors[i % lineColors.Count];
            // Reads LineColor back after it was set, so the marker outline follows the new line
            // colour.
            PointsLineColor = LineColor;
            PointsFillColor = (i & 7) > 3 ? Color.White : PointsLineColor;
        }
        ///<exclude/>
        public static ReadOnlyCollection<Color> DefaultLineColors
        { get { return lineColors; } }
        ///<exclude/>
        public static ReadOnlyCollection<Color> DefaultFillColors
        { get { return fillColors; } }

        /// <summary>
        /// Gets range of Y values covered in the plottable X range.
        /// </summary>
        /// <param name="xRange"></param>
        /// <returns></returns>
        public AxisRange GetYRange(AxisRange xRange)
        {
            int i0, i1;
            SearchRange(xRange.Min, 
                xRange.Max, out i0, out i1);
            // A negative index means the series is empty, so an empty range is returned.
            if(i0 < 0 || i1 < 0) return AxisRange.CreateEmpty();
            // The minMaxValid check stops recursion: CalcMinMaxY calls this method while the cache
            // is invalid, and YRange would call CalcMinMaxY again. Only a valid cache may be
            // reused here.
            if(i0 == 0 && i1 == Count - 1 && minMaxValid) return YRange;

            return Values.Skip(i0).Take(i1 - i0 + 1).Aggregate(AxisRange.CreateEmpty(), (a, v) => a.Include(v));
        }

        ///<exclude/>
        int NearestRangeIndex(float a)
        {
            int i1 = validRanges.Count;
            // No ranges gives -1, which AddSinglePointRange treats as an empty list.
            if(i1 == 0) return -1;
            if(1 == i1) return 0;

            int i2 = i1 - 1;
            float v2 = validRanges[i2];
            if(a >= v2) return i2;

            int i0 = 0;
            float v0 = validRanges[i0];
            if(a <= v0) return i0;

            while(i2 - i0 >= 2)
            {
                int i = i0 + (i2 - i0) / 2;
                float v = validRanges[i];
                if(a > v) { i0 = i; v0 = v; }
                else { i2 = i; v2 = v; }
            }

            // Returns the index of the closest boundary, with ties going to the upper one. Ranges
            // [0,10,20,30] and a = 12 give 1, since 12 is 2 from 10 and 8 from 20.
            return (v2 - a > a - v0) ? i0 : i2;
        }
        ///<exclude/>
        void UpdateRangesOnAdd
            (float key, float value, int i)
        {
            // Runs after the point is inserted, reading neighbours at i-1 and i+1. A NaN between
            // two valid neighbours cuts a range in two. A NaN at an edge or beside another NaN
            // leaves the ranges as they are.
            if(float.IsNaN(value))
            {
                if(i > 0 && !float.IsNaN(Values[i - 1]) && i < Count - 1 && !float.IsNaN(Values[i + 1]))
                    SplitRange(key, i);
            }
            else
            {
                // A valid value with no valid left neighbour starts a range: on its own if the
                // right side is also invalid, otherwise it moves the next range's start back. With
                // only a valid left neighbour it moves that range's end forward. With both
                // neighbours valid it is already inside a range.
                if(i == 0 || float.IsNaN(Values[i - 1]))
                {
                    if(i == Count - 1 || float.IsNaN(Values[i + 1]))
                        AddSinglePointRange(key, i);
                    else
                        ExtendRangeStart(key, i);
                }
                else
                    if(i == Count - 1 || float.IsNaN(Values[i + 1]))
                        ExtendRangeEnd(key, i);
            }
        }
        ///<exclude/>
        void UpdateRangesOnRemove
            (float key, float value, int i)
        {
            // Must run before the entry leaves data, since the neighbours are read at i-1 and i+1.
            // Removing a NaN between two valid values joins their ranges. Removing a valid value
            // drops a lone range or moves a boundary inward. An interior valid point changes
            // nothing.
            if(float.IsNaN(value))
            {
                if(i > 0 && !float.IsNaN(Values[i - 1]) && i < Count - 1 && !float.IsNaN(Values[i + 1]))
                    MergeRanges(key, i);
            }
            else
            {
                if(i == 0 || float.IsNaN(Values[i - 1]))
                {
                    if(i == Count - 1 || float.IsNaN(Values[i + 1]))
                        RemoveSinglePointRange(key, i);
                    else
                        ShrinkRangeStart(key, i);
                }
                else
                    if(i == Count - 1 || float.IsNaN(Values[i + 1]))
                        ShrinkRangeEnd(key, i);
            }
        }
        ///<exclude/>
        void UpdateRangesOnChange
            (float key, float oldValue, float newValue, int i)
        {
            if(float.IsNaN(newValue))
            {
                // NaN to NaN leaves the ranges as they are.
                if(float.IsNaN(oldValue))
                    return;

                if(i == 0 || float.IsNaN(Values[i - 1]))
                {
                    if(i == Count - 1 || float.IsNaN(Values[i + 1]))
                        RemoveSinglePointRange(key, i);
                    else
                        ShrinkRangeStart(key, i);
                }
                else
                    if(i == Count - 1 || float.IsNaN(Values[i + 1]))
                        ShrinkRangeEnd(key, i);
                    else
                        SplitRange(key, i);
            }
            else
            {
                // Valid to valid leaves the ranges as they are.
                if(!float.IsNaN(oldValue)) return;

                if(i == 0 || float.IsNaN(Values[i - 1]))
                {
                    if(i == Count - 1 || float.IsNaN(Values[i + 1]))
                        AddSinglePointRange(key, i);
                    else
                        ExtendRangeStart(key, i);
                }
                else
                    if(i == Count - 1 || float.IsNaN(Values[i + 1]))
                    ExtendRangeEnd(key, i);
                else
                    MergeRanges(key, i);
            }
        }
        ///<exclude/>
        void AddSinglePointRange
            (float key, int i)
        {
            int j = NearestRangeIndex(key);
            if(j < 0)
            {
                // First range: the key is appended as both start and end.
                validRanges.Add(key);
                validRanges.Add(key);
            }
            else if(validRanges[j] < key)
            {
                validRanges.Insert(j + 1, key);
                validRanges.Insert(j + 2, key);
            }
            else
            {
                validRanges.Insert(j, key);
                validRanges.Insert(j + 1, key);
            }
        }
        ///<exclude/>
        void RemoveSinglePointRange
            (float key, int i)
        {
            int j = NearestRangeIndex(key);
            // Rounds an odd (end) index down to its pair's start, so both copies of the key are
            // removed.
            if((j & 1) != 0) j--;
            validRanges.RemoveAt(j);
            validRanges.RemoveAt(j);
        }
        ///<exclude/>
        void ExtendRangeStart
            (float key, int i)
        {
            int j = NearestRangeIndex(key);
            // If the nearest boundary lies left of key it is the previous range's end, so the
            // start to move is at j + 1. Ranges [0,10,20,30] with 18 inserted before 20 change
            // index 2 to 18.
            if(validRanges[j] < key)
                validRanges[j + 1] = key;
            else
                validRanges[j] = key;
        }
        ///<exclude/>
        void ShrinkRangeStart
            (float key, int i)
        {
            int j = NearestRangeIndex(key);
            // The next key becomes the new first valid key of the range.
            validRanges[j] = Keys[i + 1];
        }
        ///<exclude/>
        void ExtendRangeEnd
            (float key, int i)
        {
            int j = NearestRangeIndex(key);
            // If the nearest boundary lies left of key it is this range's end. Otherwise it is the
            // next range's start, so the end to move is at j - 1.
            if(validRanges[j] < key)
                validRanges[j] = key;
            else
                validRanges[j - 1] = key;
        }
        ///<exclude/>
        void ShrinkRangeEnd
            (float key, int i)
        {
            int j = NearestRangeIndex(key);
            // The previous key becomes the new last valid key of the range.
            validRanges[j] = Keys[i - 1];
        }
        ///<exclude/>
        void SplitRange
            (float key, int i)
        {
            int j = NearestRangeIndex(key);
            // Inserts the new end Keys[i-1] and the new start Keys[i+1] in order. [0,30] with keys
            // 0,10,20,30 and a NaN at 15 becomes [0,10,20,30].
            if(validRanges[j] < key)
            {
                validRanges.Insert(j + 1, Keys[i - 1]);
                validRanges.Insert(j + 2, Keys[i + 1]);
            }
            else
            {
                validRanges.Insert(j, Keys[i - 1]);
                validRanges.Insert(j + 1, Keys[i + 1]);
            }
        }
        ///<exclude/>
        void MergeRanges
            (float key, int i)
        {
            int j = NearestRangeIndex(key);
            // Removes the left range's end and the right range's start. [0,10,20,30] with the NaN
            // at 15 removed becomes [0,30].
            if(validRanges[j] < key)
            {
                if(j >= validRanges.Count - 1) Console.WriteLine(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(29368));
                validRanges.RemoveAt(j);
                validRanges.RemoveAt(j);
            }
            else
            {
                validRanges.RemoveAt(j - 1);
                validRanges.RemoveAt(j - 1);
            }
        }
        
        #region Base Class Functions
        /// <summary>
        /// Gets the list of abscissa values.
        /// </summary>
        public IList<float> Keys
        { get { return swapXY ? data.Values : data.Keys; } }

        /// <summary>
        /// Gets the list of ordinate values for the corresponding abscissa values.
        /// </summary>
        public IList<float> Values
        { get { return swapXY ? data.Keys : data.Values; } }

        /// <summary>
        /// Removes the item at the specified index.
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAt(int index)
        {
            float keyValue = Values[index];

            // Removing the value that holds the cached minimum or maximum forces a recount on the
            // next MinY or MaxY read.
            if(minMaxValid && !float.IsNaN(keyValue))
                if(keyValue == minY || keyValue == maxY)
                    minMaxValid = false;

            // Ranges are updated before the entry is removed, so index-based neighbour reads still
            // match.
            UpdateRangesOnRemove(Keys[index], keyValue, index);
            data.RemoveAt(index);
            InvalidatePaths();
        }

        /// <summary>
        /// Returns index of item with given <paramref name="key"/> within underlying list.
        /// </summary>
        /// <param name="key">The item to search for.</param>
        /// <returns>Zero-based index of item or -1 if item is not found.</returns>
        public int IndexOfKey(float key)
        { return data.IndexOfKey(key); }

        /// <summary>
        /// Returns true if item with given <paramref name="key"/> exists in
        /// <see cref="Keys"/> list.
        /// </summary>
        /// <param name="key">The <see cref="float"/> to locate in the underlying list.</param>
        /// <returns>True, if <paramref name="key"/> exists in <see cref="Keys"/> list.</returns>
        public bool ContainsKey(float key)
        { return data.ContainsKey(key); }
        ///<exclude/>
        ICollection<float> System.Collections.Generic.IDictionary<float, float>.Keys
        { get { return data.Keys; } }
        /// <summary>
        /// Removes the item with given <paramref name="key"/> from underlying list.
        /// </summary>
        /// <param name="key">The item to remove.</param>
        /// <returns>Flag indicating if the item was found and removed.</returns>
        public bool Remove(float key)
        {
            int i = IndexOfKey(key);
            if(i >= 0)
            {
                RemoveAt(i);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Returns value for corresponding item <paramref name="key"/>.
        /// </summary>
        /// <param name="key">The <see cref="float"/> item to locate in the underlying list.</param>
        /// <returns>The <see cref="float"/> located in the underlying list.</returns>
        public bool TryGetValue(float key, out float value)
        { return data.TryGetValue(key, out value); }
        ///<exclude/>
        ICollection<float> System.Collections.Generic.IDictionary<float, float>.Values
        { get { return data.Values; } }

        public float this[float key] {
            get { return data[key]; }
            set {
                // Reading data[key] first means the key must already exist. New keys go through
                // Add.
                float val = data[key];
                // Because NaN never equals NaN, writing NaN over NaN gets past this check;
                // UpdateRangesOnChange ignores that case.
                if(value == val) return;
                data[key] = value;

                if(minMaxValid)
                {
                    // A new extreme widens the cached limit at once. Replacing the value that held
                    // the limit with a smaller one marks the cache for a full recount.
                    if(!float.IsNaN(value) && value > maxY) // Update maximum value.
                        maxY = value;
                    else if(val == maxY)
                        minMaxValid = false;

                    if(!float.IsNaN(value) && value < minY) // Update minimum value.
                        minY = value;
                    else if(val == minY)
                        minMaxValid = false;
                }
                // Runs after data is updated, so the neighbours read at i-1 and i+1 are current.
                UpdateRangesOnChange(key, val, value, IndexOfKey(key));
                InvalidatePaths();
            }
        }
        ///<exclude/>
        void ICollection<KeyValuePair<float, float>>.Add(KeyValuePair<float, float> item)
        { Add(item.Key, item.Value); }

        /// <summary>
        /// Removes all items from <see cref = "GraphLine"/>.
        /// </summary>
        public void Clear()
        {
            // Cached limits are reset to NaN so the next Add seeds them again.
            if(Count > 0) minY = maxY = float.NaN;
            data.Clear();
            validRanges.Clear();
            InvalidatePaths();
        }
        ///<exclude/>
        bool ICollection<KeyValuePair<float, float>>.Contains(KeyValuePair<float, float> item)
        { return ((ICollection<KeyValuePair<float, float>>)data).Contains(item); }
        ///<exclude/>
        void ICollection<KeyValuePair<float, float>>.CopyTo(KeyValuePair<float, float>[] array, int arrayIndex)
        { ((ICollection<KeyValuePair<float, float>>)data).CopyTo(array, arrayIndex); }

        /// <summary>
        /// Gets the number of items in <see cref = "GraphLine"/>.
        /// </summary>
        public int Count
        { get { return data.Count; } }

        /// <summary>
        /// Gets whether <see cref = "GraphLine"/> is read-only.
        /// </summary>
        public bool IsReadOnly
        { get { return false; } }

        bool ICollection<KeyValuePair<float, float>>.Remove(KeyValuePair<float, float> item)
        {
            // Removes only when the stored value equals the given one; a NaN value never matches.
            return ContainsKey(item.Key) && this[item.Key] == item.Value ? Remove(item.Key) : false;
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>An enumerator that can be used to iterate through the collection.</returns>
        public IEnumerator<KeyValuePair<float, float>> GetEnumerator()
        { return data.GetEnumerator(); }

        ///<exclude/>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        { return ((System.Collections.IEnumerable)data).GetEnumerator(); }
        #endregion Base Class Functions
    }
}
