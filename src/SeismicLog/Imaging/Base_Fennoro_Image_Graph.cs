namespace SeismicLog.Imaging
{
    using Ionic.Zip;
    using Fennoro.Components.Graphing;
    using Fennoro.Components.Imaging;
    using SeismicLog.SeismogramDisplay.SyntheticDisplay;
    using GraphLine = LineGraphing.GraphLine;
    using IFennoro_Image_Graph = GraphPanes.IGraphClickHandler;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;


    /// <summary>
    /// Base for a depth-indexed image track: draws a strip of still-image markers beside a content
    /// area supplied by the derived class, and keeps one active image graph per stacked parent.
    /// </summary>
    public abstract class Base_Fennoro_Image_Graph :
        SingleLineGraph, IFennoro_Image_Graph
    {

        /// <summary>
        /// Shared by every instance. It maps each stacked parent to the image graph that currently
        /// owns the selection highlight on it.
        /// </summary>
        protected static Dictionary<StackedLineGraph,
                                  IFennoro_Image_Graph> ActiveGraphs = new();

        /// <summary>
        /// Static, and raised with a null sender, so every image graph in the process redraws when
        /// any parent changes its active graph.
        /// </summary>
        protected static event EventHandler ActiveGraphChanged;

        private const int MarkerSize = 8;
        private const int ImageAreaThickness = 20;

        protected const int MarkerMargin = 5;

        protected Fennoro_Image_Monitor ImageMonitor;

        protected abstract GraphContext GetContentAreaGraphContext(
            Point Location,
            GraphContext GraphContext
            );
        protected abstract void DrawContentArea(Graphics g, RectangleF uiElementBounds, RectangleF graphBounds, SizeF offset);

        protected abstract void Monitor_OnArrowKeyPressed(object o, KeyPressedEventArgs e);
        protected abstract void Monitor_OnArrowKeyReleased(object o, KeyPressedEventArgs e);
        protected abstract void Monitor_OnImageSelectedAtDepth(object o, DepthChangedEventArgs e);
        protected abstract void Monitor_OnImageSelectedByName(object o, TextEventArgs e);
        protected abstract void MouseDownOnImage(MouseEventArgs e);

        public abstract LogImage ImageInfoToAnnotate { get; }

        /// <summary>
        /// With no stacked parent, a graph always counts as its own active graph. Under a parent
        /// with no registered entry, the result is null, so IsActiveGraph is false.
        /// </summary>
        protected IFennoro_Image_Graph GetActiveGraph()
        {

            if (Parent is not StackedLineGraph Graph) return this;

            return ActiveGraphs.ContainsKey(Graph) ?
                ActiveGraphs[Graph] :
                null;

        }

        /// <summary>
        /// Does nothing without a stacked parent. Otherwise it registers the graph and notifies
        /// every subscribed graph so they refresh their annotation and redraw.
        /// </summary>
        protected void SetActiveGraph(IFennoro_Image_Graph graph)
        {

            if (Parent is not StackedLineGraph Graph) return;

            if (ActiveGraphs.ContainsKey(Graph))
                ActiveGraphs[Graph] = graph;

            else
                ActiveGraphs.Add(Graph, graph);

            ActiveGraphChanged?.Invoke(null, EventArgs.Empty);

        }

        protected bool IsActiveGraph() =>
            this == GetActiveGraph();

        /// <summary>
        /// The monitor is not checked for null here, so it must be non-null: it is dereferenced at
        /// once to subscribe.
        /// </summary>
        public Base_Fennoro_Image_Graph(
            Axis xAxis,
            Axis yAxis,
            Fennoro_Image_Monitor monitor,
            StackedLineGraph parent)
            : base(xAxis, yAxis)
        {

            Parent = parent;

            YAxis.Visible = false;
            AltYAxis.Visible = false;

            ImageMonitor = monitor;

            ImageMonitor.OnArrowKeyPressed += Monitor_OnArrowKeyPressed;
            ImageMonitor.OnArrowKeyReleased += Monitor_OnArrowKeyReleased;
            ImageMonitor.OnImageSelectedAtDepth += Monitor_OnImageSelectedAtDepth;
            ImageMonitor.OnImageSelectedByName += Monitor_OnImageSelectedByName;
            ImageMonitor.OnImageAdded += Monitor_OnImageAdded;
            ActiveGraphChanged += OnActiveGraphChanged;

            // Runs after the subscriptions, so this graph also receives the change notification
            // and draws its own highlight as soon as it is created.
            SetActiveGraph(this);

        }

        internal override void DrawGraphOffset(Graphics g, Rectangle bounds, bool AnnotationsVisible, SizeF offset, SizeF offsetAlt) =>
            DrawLayout(g, bounds, AnnotationsVisible, offset);

        public override void DrawGraph(Graphics g, RectangleF rect) => DrawGraph(g, rect, AnnotationsVisible);

        public override void DrawGraph(Graphics g, RectangleF rect, bool AnnotationsVisible) =>
            DrawLayout(g, rect, AnnotationsVisible, SizeF.Empty);

        /// <summary>
        /// Hit-tests a location. The small square area yields StillImage with a NaN depth, meaning
        /// the pre/post-test marker. The strip area yields either a snapped still depth or
        /// GraphArea. Anything else is passed to the derived class.
        /// </summary>
        public GraphContext GetGraphContext(
            Point Location,
            RectangleF bounds)
        {

            GraphContext LayoutPartGraphContext = new(Location, this, GraphContextType.None, this, PointF.Empty, PointF.Empty);

            float Side1;
            float Side2;
            float Thickness;

            RectangleF ContentAreaBounds,
                       ImageAreaBounds;

            if (XAxisVertical)
            {

                Side1 = bounds.Top;
                Side2 = bounds.Bottom;
                Thickness = bounds.Right - ImageAreaThickness;

                ContentAreaBounds = new RectangleF(Thickness, Side1, ImageAreaThickness, Side2 - Side1);
                ImageAreaBounds = new RectangleF(Thickness, Side1 - ImageAreaThickness, ImageAreaThickness, ImageAreaThickness);

            }

            else
            {

                Side1 = bounds.Left;
                Side2 = bounds.Right;
                Thickness = bounds.Bottom - ImageAreaThickness;

                ContentAreaBounds = new RectangleF(Side1, Thickness, Side2 - Side1, ImageAreaThickness);
                ImageAreaBounds = new RectangleF(Side1 - ImageAreaThickness, Thickness, ImageAreaThickness, ImageAreaThickness);

            }

            using (Matrix TransformMatrix = GetImageAreaTransform(Side1, Side2, Thickness))
            {

                if (ImageAreaBounds.Contains(Location.X, Location.Y))

                    return new(Location, this, GraphContextType.StillImage, double.NaN, PointF.Empty, PointF.Empty);

                else if (ContentAreaBounds.Contains(Location.X, Location.Y))
                {

                    // On a miss, constraint stays 0.0 and the context is reported as GraphArea.
                    if (TrySnapToStill(TransformMatrix, Location, out double constraint))
                        return new(Location, this, GraphContextType.StillImage, constraint, PointF.Empty, PointF.Empty);

                    else

                        return new(Location, this, GraphContextType.GraphArea, constraint, PointF.Empty, PointF.Empty);

                }

                return GetContentAreaGraphContext(Location, LayoutPartGraphContext);

            }

        }

        /// <summary>
        /// Rebuilds the graph area with a throwaway pixel-unit Graphics so that hit-testing uses
        /// the same bounds as painting.
        /// </summary>
        protected override GraphContext GetContext(Point Location)
        {

            using Graphics g = CreateGraphics();
            g.PageUnit = GraphicsUnit.Pixel;

            RectangleF bounds = calcGraphArea(
                g,
                new RectangleF(
                    ClientRectangle.X,
                    ClientRectangle.Y,
                    ClientRectangle.Width,
                    ClientRectangle.Height
                    )
                );

            return GetGraphContext(
                Location,
                bounds
                );

        }

        void DrawLayout(
            Graphics g,
            RectangleF bounds,
            bool AnnotationsVisible,
            SizeF offset)
        {

            // Without a monitor there is nothing to place, so even the frame is skipped.
            if (ImageMonitor == null)
                return;

            // The layout fills the plot area, the bounds GetContext hit-tests, with the depth axis
            // beside it.
            bounds = calcGraphArea(g, bounds);
            XAxis.DrawBeside(g, bounds);
            AltXAxis.DrawBeside(g, bounds);

            g.DrawRectangle(Pens.Black, Rectangle.Round(bounds));

            RectangleF ContentAreaBounds,
                       ImageAreaBounds;

            if (XAxisVertical)
            {

                ContentAreaBounds = new RectangleF(bounds.Left, bounds.Top, bounds.Width - ImageAreaThickness, bounds.Height);
                ImageAreaBounds = new RectangleF(bounds.Right - ImageAreaThickness, bounds.Top, ImageAreaThickness, bounds.Height);

            }

            else
            {

                ContentAreaBounds = new RectangleF(bounds.Left, bounds.Top, bounds.Width, bounds.Height - ImageAreaThickness);
                ImageAreaBounds = new RectangleF(bounds.Left, bounds.Bottom - ImageAreaThickness, bounds.Width, ImageAreaThickness);

            }

            // The strip is painted first, and the content area is drawn after it.
            DrawImageArea(g, ImageAreaBounds, bounds, offset);
            DrawContentArea(g, ContentAreaBounds, bounds, offset);
        }

        void DrawImageArea(
            Graphics g,
            RectangleF uiElementBounds,
            RectangleF graphBounds,
            SizeF offset)
        {

            #region DrawingSetup

            using (SolidBrush brush = new(GraphBackColor))
                g.FillRectangle(brush, uiElementBounds);

            g.DrawRectangle(Pens.Black, Rectangle.Round(uiElementBounds));

            // Grid lines and annotations are clipped to the strip. The prior clip is restored
            // afterwards so that the markers drawn later, including the test square outside the
            // strip, are not cut off.
            Region priorClip = g.Clip;
            g.SetClip(uiElementBounds);

            DrawGridLines(g, uiElementBounds, offset);
            DrawAnnotations(g, uiElementBounds, graphBounds);
            g.SetClip(priorClip, CombineMode.Replace);

            float Side1;
            float Side2;
            float Thickness;

            if (XAxisVertical)
            {
                Side1 = graphBounds.Top;
                Side2 = graphBounds.Bottom;
                Thickness = uiElementBounds.Left;
            }

            else
            {
                Side1 = graphBounds.Left;
                Side2 = graphBounds.Right;
                Thickness = uiElementBounds.Top;
            }

            #endregion

            using Matrix matrix = GetImageAreaTransform(Side1, Side2, Thickness);

            #region DrawLines

            PointF[] StillPoints;

            // In elevation mode, depth becomes first line's Elevation minus depth. For example,
            // with Elevation 1000 and depth 250, the marker sits at 750. Without any line, raw
            // depth is used.
            if (ElevationMode)
            {
                GraphLine tmpLine = GraphLines.OfType<GraphLine>().FirstOrDefault();

                StillPoints = ImageMonitor
                        .GetStillImages()
                        .Select(x => new PointF(
                            (tmpLine == null ?
                                (float)x.GetDisplayDepth() :
                                tmpLine.Elevation - (float)x.GetDisplayDepth()) - offset.Width,
                            0.25f))
                        .ToArray();
            }

            else
                StillPoints = ImageMonitor
                        .GetStillImages()
                        .Select(x => new PointF((float)x.GetDisplayDepth() - offset.Width, 0.25f))
                        .ToArray();

            // Marker Y is 0.25 in axis space. The matrix only moves it slightly off Thickness, and
            // the drawn position uses Thickness + 6 instead.
            if (StillPoints.Length != 0)
                matrix.TransformPoints(StillPoints);

            if (XAxisVertical)
            {

                // Only markers inside Side1..Side2 are drawn, so stills scrolled out of the axis
                // range produce no dots.
                foreach (var pt in StillPoints)

                    if (pt.Y >= Side1 && pt.Y <= Side2)
                        g.FillEllipse(
                            brush: Brushes.Red,
                            rect: new RectangleF(Thickness + 6, pt.Y - 4, 8, 8)
                            );

                // A single square before the start of the strip signals that at least one pre-test
                // or post-test image exists, whatever its depth.
                if (ImageMonitor
                        .GetStillImages()
                        .Any(x => x.ImageType == ImageType.PreTest || x.ImageType == ImageType.PostTest))

                    g.FillRectangle(
                        brush: Brushes.Red,
                        rect: new RectangleF(Thickness + 6, Side1 - 8 - 5, 8, 8)
                        );
            }

            else
            {

                foreach (var pt in StillPoints)

                    if (pt.X >= Side1 && pt.X <= Side2)
                        g.FillEllipse(
                            brush: Brushes.Red,
                            rect: new RectangleF(pt.X - 4, Thickness + 6, 8, 8)
                            );

                if (ImageMonitor
                        .GetStillImages()
                        .Any(x => x.ImageType == ImageType.PreTest || x.ImageType == ImageType.PostTest))

                    g.FillRectangle(
                        brush: Brushes.Red,
                        rect: new RectangleF(Side1 - 8 - 5, Thickness + 6, 8, 8)
                        );

            }

            #endregion
        }

        /// <summary>
        /// Maps axis units to pixels along the strip. Ratio is pixels per unit. For example, with
        /// Side1 0, Side2 400 and a range of 100, Ratio is 4, and depth 25 with Min 0 lands at
        /// pixel 100. Elevation mode flips the sign and anchors at Max, so Max maps to Side1. The
        /// ±15 term scales the cross axis.
        /// </summary>
        protected Matrix GetImageAreaTransform(float Side1, float Side2, float Thickness)
        {
            float Ratio = (Side2 - Side1) / XAxis.Range;

            if (AxisDirection.Horizontal == XAxis.Direction)
                return new(
                    ElevationMode && !XAxisVertical ?
                    -Ratio : Ratio,
                    0.0f,
                    0.0f,
                    -15.0f,
                    ElevationMode && !XAxisVertical ?
                    Side1 + XAxis.Max * Ratio : Side1 - XAxis.Min * Ratio,
                    Thickness
                    );

            else

                return new(
                    0.0f,
                    XAxisVertical && !ElevationMode ?
                    Ratio : -Ratio,
                    15.0f,
                    0.0f,
                    Thickness,
                    XAxisVertical && !ElevationMode ?
                    Side1 - XAxis.Min * Ratio : Side1 + XAxis.Max * Ratio
                    );

        }

        void DrawGridLines(Graphics g, RectangleF graphBounds, SizeF offset)
        {

            // The offsets shift the visible window for scrolled drawing. Grid positions are
            // computed in offset axis units before transforming.
            float MinOffsetWidth = XAxis.Min + offset.Width,
                  MaxOffsetWidth = XAxis.Max + offset.Width,
                  MinOffsetHeight = YAxis.Min + offset.Height,
                  MaxOffsetHeight = YAxis.Max + offset.Height;

            if (!GridVisible)
                return;

            using Matrix matrix = GetTransformOffset(graphBounds, AxisSide.Primary, AxisSide.Primary, offset);

            if (matrix == null)
                return;

            float Spacing;

            if (XAxisVertical)
            {
                // An explicit spacing wins. A value of zero or less falls back to the axis's own
                // division length.
                Spacing = GridXSpacing <= 0.0f ? XAxis.GetDivLength(g, graphBounds.Height) : GridXSpacing;

                if (GridYSpacing <= 0.0f)
                    YAxis.GetDivLength(g, graphBounds.Width);
            }

            else
            {
                Spacing = GridXSpacing <= 0.0f ? XAxis.GetDivLength(g, graphBounds.Width) : GridXSpacing;

                if (GridYSpacing <= 0.0f)
                    YAxis.GetDivLength(g, graphBounds.Height);
            }

            var capGridDrawingPoints = new PointF[2];

            using (var capPen = new Pen(GridColor))
            {

                // Starts at the first multiple of Spacing at or below the minimum. For example,
                // with Spacing 10 and a minimum of 23, i starts at 2, so the first line is at 20
                // and is clipped away.
                for (int i = (int)(Math.Floor(MinOffsetWidth / Spacing)); i * Spacing <= MaxOffsetWidth; i++)
                {
                    capGridDrawingPoints[0] = new(i * Spacing, MinOffsetHeight);
                    capGridDrawingPoints[1] = new(i * Spacing, MaxOffsetHeight);

                    matrix.TransformPoints(capGridDrawingPoints);
                    g.DrawLine(capPen, capGridDrawingPoints[0], capGridDrawingPoints[1]);
                }

            }
        }

        void DrawAnnotations(Graphics g, RectangleF uiElementBounds, RectangleF graphBounds)
        {
            Matrix capMatrix = null;
            bool altX = false;
            bool altY = false;

            // The early return guarantees at least one annotation, so capMatrix is assigned before
            // the final Dispose.
            if (!(Parent is StackedLineGraph Graph) ||
                Graph.Annotations == null ||
                Graph.Annotations.Count <= 0)
                return;

            foreach (var annotation in Graph.Annotations)
            {
                // The matrix is rebuilt only when the alt-axis flags change between consecutive
                // annotations, and the previous one is disposed first.
                if (capMatrix == null ||
                    annotation.UseAltX != altX ||
                    annotation.UseAltY != altY)
                {

                    capMatrix?.Dispose();

                    altX = annotation.UseAltX;
                    altY = annotation.UseAltY;

                    float Side1;
                    float Side2;
                    float Thickness;

                    if (XAxisVertical)
                    {
                        Side1 = graphBounds.Top;
                        Side2 = graphBounds.Bottom;
                        Thickness = uiElementBounds.Left;
                        capMatrix = GetImageAreaTransform(Side1, Side2, Thickness);
                    }

                    else
                    {
                        Side1 = graphBounds.Left;
                        Side2 = graphBounds.Right;
                        Thickness = uiElementBounds.Top;
                        capMatrix = GetImageAreaTransform(Side1, Side2, Thickness);
                    }
                }

                annotation.Draw(g, capMatrix, XAxis, YAxis);

            }

            capMatrix.Dispose();

        }

        #region Snap to point calculations

        /// <summary>
        /// Snaps a screen point to the nearest still depth. It succeeds only if that still lies
        /// within 12 pixels along the depth axis. Stills with NaN depth are excluded, and an empty
        /// list never snaps.
        /// </summary>
        bool TrySnapToStill(Matrix matrix, PointF point, out double constraint)
        {

            constraint = 0.0;

            List<double> AllStills = ImageMonitor
                .GetStillImages()
                .Select(x => x.GetDisplayDepth())
                .Where(x => !double.IsNaN(x))
                .ToList();

            if (AllStills.Count == 0)
                return false;

            // The inverse turns the click back into axis units. The forward matrix then
            // re-projects the chosen still, so the 12-pixel test is done in screen space.
            Matrix InvMatrix = matrix.Clone();
            InvMatrix.Invert();

            PointF[] InvPoint = new[] { point };
            InvMatrix.TransformPoints(InvPoint);

            float StillPosition = InvPoint[0].X;

            GraphLine LeftRightLine;

            // The same elevation flip as in drawing. It is undone below before re-projecting, so
            // the comparison happens in depth units.
            if (ElevationMode)
            {
                LeftRightLine = GraphLines.OfType<GraphLine>().FirstOrDefault();

                if (LeftRightLine != null)
                    StillPosition = LeftRightLine.Elevation - StillPosition;

            }

            // BinarySearch assumes AllStills is in ascending order. A negative result is the
            // complement of the insertion index.
            int StillPositionIndex = AllStills.BinarySearch(StillPosition);

            double SecondClosest;

            if (StillPositionIndex < 0)
            {
                // Bitwise complement
                int LargestNumberAfterStillPosition = ~StillPositionIndex;
                // For example, with stills [10, 20, 30] and position 24, after is index 2 (30) and
                // before is index 1 (20). 30−24=6 is not less than 24−20=4, so 20 is chosen. Ties
                // go to the lower value.
                int LargestNumberBeforeStillPosition = ~StillPositionIndex - 1;

                // A position before the first still or past the last has only one neighbour, which
                // is taken directly.
                if (LargestNumberBeforeStillPosition < 0)
                    SecondClosest = AllStills[LargestNumberAfterStillPosition];

                else if (LargestNumberAfterStillPosition >= AllStills.Count)
                    SecondClosest = AllStills[LargestNumberBeforeStillPosition];

                else
                    SecondClosest = ((AllStills[LargestNumberAfterStillPosition] - StillPosition)
                                  < (StillPosition - AllStills[LargestNumberBeforeStillPosition]))
                                  ? AllStills[LargestNumberAfterStillPosition]
                                  : AllStills[LargestNumberBeforeStillPosition];

            }

            else
                SecondClosest = AllStills[StillPositionIndex];

            float SecondClosestF = (float)SecondClosest;

            if (ElevationMode)
            {
                LeftRightLine = GraphLines.OfType<GraphLine>().FirstOrDefault();

                if (LeftRightLine != null)
                    SecondClosestF = LeftRightLine.Elevation - SecondClosestF;
            }

            PointF[] Snapped = new[] { new PointF(SecondClosestF, 0.0f) };

            matrix.TransformPoints(Snapped);

            InvMatrix.Dispose();

            // Only the depth-axis coordinate is compared. Cross-axis distance is ignored because
            // the content area already bounds it.
            if (Math.Abs(XAxisVertical ? Snapped[0].Y - point.Y : Snapped[0].X - point.X) <= 12.0f)
            {
                constraint = SecondClosest;
                return true;
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Centres the image with the caption line above it, as a block inside bounds. For example,
        /// with a bounds height of 200, an image height of 100 and a font height of 20, Top is
        /// bounds.Top+40 and the image starts at +60. It returns the image rectangle, or empty when
        /// the width is zero.
        /// </summary>
        protected RectangleF DrawImageWithCaption(
            Graphics g,
            RectangleF bounds,
            SizeF ImageSize,
            Image Image,
            Font Font,
            string DisplayedText)
        {

            if (bounds.Width == 0.0f)
                return RectangleF.Empty;

            float FontHeight = Font.GetHeight(g);

            float MinHeight = ImageSize.Height + FontHeight;

            float Left = bounds.Left + (bounds.Width - ImageSize.Width) / 2.0f;
            float Top = bounds.Top + (bounds.Height - MinHeight) / 2.0f;

            RectangleF bounds2 = new(new PointF(Left, Top + FontHeight), ImageSize);

            g.DrawString(
                DisplayedText,
                Font,
                Brushes.Black,
                new RectangleF(
                    new PointF(Left, Top),
                    new SizeF(bounds.Right - Left, FontHeight)
                    )
                    );

            // A null image still reserves its space as a grey box, so layout and hit areas do not
            // shift.
            if (Image != null)
                g.DrawImage(Image, bounds2);

            else
                g.FillRectangle(Brushes.Gray, bounds2);

            return bounds2;

        }

        /// <summary>
        /// Depths are compared as formatted text, so they match when their rounded strings agree
        /// rather than by exact double equality. Only Standard images qualify. A miss yields a new
        /// info for that depth instead of null.
        /// </summary>
        protected LogImage GetImageInfo(double depth) =>
            ImageMonitor.GetAllImages()?.FirstOrDefault(x =>
                x.Depth.ToString(StringTable.Get(43128)) == depth.ToString(StringTable.Get(43136)) &&
                x.ImageType == ImageType.Standard) ??
            new LogImage(depth, ImageMonitor.GetDepthInfo);

        /// <summary>
        /// A miss yields a new info for the name rather than null.
        /// </summary>
        protected LogImage GetImageInfo(string imageName) =>
            ImageMonitor.GetAllImages().FirstOrDefault(x => x.FilePath == imageName) ??
            new LogImage(imageName, ImageMonitor.GetDepthInfo, false);

        /// <summary>
        /// Steps by a fixed 0.05 depth units. A null or NaN current starts at 0.05 in both
        /// directions.
        /// </summary>
        protected LogImage GetNextDepthImage(LogImage current) =>
            GetImageInfo(current == null || double.IsNaN(current.Depth) ? 0.05f : current.Depth + 0.05f);

        protected LogImage GetPreviousDepthImage(LogImage current) =>
            GetImageInfo(current == null || double.IsNaN(current.Depth) ? 0.05f : current.Depth - 0.05f);

        protected LogImage GetNextStill(LogImage current)
        {

            // Comparisons against NaN are false. So from a NaN depth, "next" means any still with
            // a real depth, and from a real depth, "previous" also includes NaN-depth stills.
            IEnumerable<LogImage> Images = from i
                in ImageMonitor.GetStillImages()
                   where current == null ||
                    i.Depth > current.Depth ||
                    (double.IsNaN(current.Depth) && !double.IsNaN(i.Depth))
                   select i;

            if (Images.Any())
            {
                // Takes the nearest depth group. Within it, an image sharing the current timestamp
                // is preferred so that stepping stays on the same capture series.
                var FirstGroup = (from i in Images
                                  group i by
                                      i.Depth
                                        into d
                                  orderby d.Key ascending
                                  select d)
                                 .First();

                IEnumerable<LogImage> QuickAccess =
                    from i
                    in FirstGroup
                    where current != null && i.Timestamp == current.Timestamp
                    select i;

                if (QuickAccess.Any())
                    return GetImageInfo(QuickAccess.First().FilePath);

                return GetImageInfo(FirstGroup.First().FilePath);

            }

            return null;

        }

        protected LogImage GetPreviousStill(LogImage current)
        {

            IEnumerable<LogImage> Images = from i
                in ImageMonitor.GetStillImages()
                   where current == null ||
                    i.Depth < current.Depth ||
                    (!double.IsNaN(current.Depth) && double.IsNaN(i.Depth))
                   select i;

            if (Images.Any())
            {
                var FirstGroup = (from i in Images
                                  group i by
                                      i.Depth
                                        into d
                                  orderby d.Key descending
                                  select d)
                                 .First();

                IEnumerable<LogImage> QuickAccess =
                    from i
                        in FirstGroup
                    where current != null && i.Timestamp == current.Timestamp
                    select i;

                if (QuickAccess.Any())
                    return GetImageInfo(QuickAccess.First().FilePath);

                return GetImageInfo(FirstGroup.First().FilePath);

            }

            return null;

        }

        /// <summary>
        /// Returns null when the location, info or file name is missing. A zip location is searched
        /// by exact entry name, and a missing entry gives null.
        /// </summary>
        protected Image LoadImage(LogImage info)
        {

            if (string.IsNullOrEmpty(ImageMonitor.GetImageLocation())
                || info == null
                || string.IsNullOrEmpty(info.FilePath))

                return null;

            if (ZipFile.IsZipFile(
                ImageMonitor.
                GetImageLocation()))
            {
                using ZipFile zip = new(ImageMonitor.GetImageLocation());

                ZipEntry entry = zip.
                                 Entries.
                                 FirstOrDefault(x => x.FileName == info.FilePath);

                if (entry != null)
                {

                    using MemoryStream stream = new((int)entry.UncompressedSize);
                    entry.Extract(stream);
                    stream.Position = 0;

                    using Image image = Image.FromStream(stream);
                    // Copies into a new Bitmap so the result does not depend on the stream, which
                    // is disposed on return.
                    return new Bitmap(image);

                }

                return null;

            }

            // The Bitmap copy decouples the result from the loaded image, and the intermediate image
            // from FromFile is disposed, so the file is not held open.
            using Image fileImage = Image.FromFile(Path.Combine(ImageMonitor.GetImageLocation(), info.FilePath));
            return new Bitmap(fileImage);
        }

        protected void OnActiveGraphChanged(object sender, EventArgs e)
        {
            UpdateAnnotation();
            Redraw();
        }

        protected void Monitor_OnImageAdded(object sender, EventArgs e) => Redraw();

        /// <summary>
        /// Only the active graph rewrites the shared highlight. It removes the old one first, so a
        /// parent never carries two.
        /// </summary>
        protected void UpdateAnnotation()
        {

            if (Parent is not StackedLineGraph Graph) return;

            if (!IsActiveGraph()) return;

            RemoveImageAnnotation(Graph);
            AddImageAnnotation(Graph);

        }

        protected void RemoveImageAnnotation(StackedLineGraph Graph)
        {

            if (Graph == null) return;

            SyntheticMedia capRemove = Graph
                                                     .Annotations
                                                     .FirstOrDefault(x => x.Name == StringTable.Get(43092));

            if (capRemove != null)

                Graph.RemoveAnnotation(capRemove);
        }

        protected void AddImageAnnotation(StackedLineGraph Graph)
        {
            if (Graph != null
                && ImageInfoToAnnotate != null)
            {
                float posCenter = (float)ImageInfoToAnnotate.GetDisplayDepth();

                if (Graph.ElevationMode)
                {
                    GraphLine firstLine =
                        Graph
                        .GraphLines
                        .OfType<GraphLine>()
                        .FirstOrDefault();

                    if (firstLine != null)
                        posCenter = firstLine.Elevation - posCenter;

                }

                // Pre-test images are highlighted green, all others red, with alpha 180 so the
                // lines beneath stay visible.
                Color capColor = ImageInfoToAnnotate.ImageType == ImageType.PreTest ? Color.Green : Color.Red;

                SyntheticMedia capInsert = new MarkerMedia(
                                                              posCenter,
                                                              Color.FromArgb(180, capColor),
                                                              Graph.XAxisVertical);

                capInsert.Name = StringTable.Get(41250);

                Graph.AddAnnotation(capInsert);
            }
        }

        /// <summary>
        /// Any click, on the image or not, makes this graph the active one after the derived class
        /// has handled it.
        /// </summary>
        public void HandleMouseDown(
            MouseEventArgs e,
            GraphContext context)
        {
            if (GraphContextType.ImageRect == context.Type)

                MouseDownOnImage(e);

            SetActiveGraph(this);
        }

        /// <summary>
        /// Arrow keys pressed on the track go out through the monitor, so every image track that
        /// listens to it hears them.
        /// </summary>
        protected override bool IsInputKey(Keys keyData) =>
            (keyData & Keys.KeyCode) is Keys.Left or Keys.Right or Keys.Up or Keys.Down || base.IsInputKey(keyData);

        protected override void OnKeyDown(KeyEventArgs e)
        {
            e.Handled = ImageMonitor.KeyDown(e.KeyData);
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            e.Handled = ImageMonitor.KeyUp(e.KeyData);
            base.OnKeyUp(e);
        }

        void IFennoro_Image_Graph.OnGraphClick(MouseEventArgs e, GraphContext context) =>
            HandleMouseDown(e, context);

        public void Redraw()
        {

            // Clearing DataIsValid forces the next paint to rebuild instead of reusing cached
            // output.
            DataIsValid = false;
            (Parent as StackedLineGraph)?.Invalidate();

        }

        /// <summary>
        /// A NaN depth selects all pre/post-test images. Otherwise depths are matched by formatted
        /// text. Returns null, not an empty sequence, when nothing matches, so callers must check
        /// for null.
        /// </summary>
        public IEnumerable<LogImage> GetTestImagesAtDepth(double depth)
        {

            IEnumerable<LogImage> capResult;

            if (double.IsNaN(depth))
                capResult = ImageMonitor
                    .GetAllImages()
                    .Where(t => t.ImageType == ImageType.PreTest ||
                    t.ImageType == ImageType.PostTest);

            else
                capResult = ImageMonitor
                    .GetAllImages()
                    .Where(t => t.GetDisplayDepth().ToString(StringTable.Get(43144)) ==
                    depth.ToString(StringTable.Get(43152)));

            if (capResult.Count() > 0)
                return from t in capResult
                    orderby t.Name,
                            TimestampText.Format(t.Timestamp),
                            t.ImageType.GetDescription() descending
                    select t;

            return null;

        }

        /// <summary>
        /// Same rules as GetTestImagesAtDepth, but restricted to still images. It also returns null
        /// when nothing matches.
        /// </summary>
        public IEnumerable<LogImage> GetStillsAtDepth(double depth)
        {
            IEnumerable<LogImage> capResult;

            if (double.IsNaN(depth))

                capResult = ImageMonitor.
                    GetStillImages()
                    .Where(t => t.ImageType == ImageType.PreTest ||
                    t.ImageType == ImageType.PostTest);

            else
                capResult = ImageMonitor.
                    GetStillImages()
                    .Where(t => t.GetDisplayDepth().ToString(StringTable.Get(43160)) ==
                    depth.ToString(StringTable.Get(43168)));

            if (capResult.Count() > 0)

                return from t in capResult
                    orderby t.Name,
                            TimestampText.Format(t.Timestamp),
                            t.ImageType.GetDescription() descending
                    select t;

            return null;

        }

        public void SelectImage(double image) =>
            Monitor_OnImageSelectedAtDepth(this, new(image));

        public void SelectImage(string image) =>
            Monitor_OnImageSelectedByName(this, new(image));

        /// <summary>
        /// The active-graph event is static, so without unsubscribing it would keep every disposed
        /// graph reachable and redrawing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            ImageMonitor.OnArrowKeyPressed -= Monitor_OnArrowKeyPressed;
            ImageMonitor.OnArrowKeyReleased -= Monitor_OnArrowKeyReleased;
            ImageMonitor.OnImageSelectedAtDepth -= Monitor_OnImageSelectedAtDepth;
            ImageMonitor.OnImageSelectedByName -= Monitor_OnImageSelectedByName;
            ImageMonitor.OnImageAdded -= Monitor_OnImageAdded;
            ActiveGraphChanged -= OnActiveGraphChanged;

            base.Dispose(disposing);

        }
    }

}
