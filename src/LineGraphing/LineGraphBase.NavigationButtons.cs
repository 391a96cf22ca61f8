/*
 * Draws the "next" and "previous" viewport buttons for a stacked line graph and records where they
 * can be clicked. The arrow shape is built once by CreateArrowPath. DrawNavigationButtons clones
 * that shape for each button, moves it into place with a matrix, and picks brushes from the
 * viewport position, hover state and drag mode. It then stores the button rectangles and hit
 * rectangles for later hit tests. The explicit IHideable and IInvokableSurface members pass
 * straight through to the matching Control members.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Fennoro.Components.Graphing;

namespace LineGraphing
{
 public abstract partial class LineGraphBase : Control, IHideable, IInvokableSurface
 {
  public delegate string GraphLabelFormatter(LineGraphBase lg, SeismicLog.GraphContext gc);

  /// <summary>
  /// NavNext and NavPrev mark a pressed navigation button; while one is active,
  /// DrawNavigationButtons shifts that button's arrow by pressShift.
  /// </summary>
  private enum GraphDragMode
  {
   None = 0,
   ZoomIn = 1,
   ZoomOut = 2,
   Drag = 3,
   Resize = 4,
   NavNext = 5,
   NavPrev = 6
  }

  /// <summary>
  /// Holds a graph's data bounds next to its screen bounds. The Range methods return max minus min,
  /// so they go negative if a max is below its min.
  /// </summary>
  private class GraphExtents
  {
   public float MinX,
    MaxX,
    MinY,
    MaxY,
    ScreenMinX,
    ScreenMaxX,
    ScreenMinY,
    ScreenMaxY
    ;
   public SingleLineGraph Graph;

   public GraphExtents(SingleLineGraph graph, float minX, float maxX, float minY, float maxY, float screenMinX, float screenMaxX, float screenMinY, float screenMaxY)
   {
    HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
    this.Graph = graph;
    this.MinX = minX;
    this.MaxX = maxX;
    this.MinY = minY;
    this.MaxY = maxY;
    this.ScreenMinX = screenMinX;
    this.ScreenMaxX = screenMaxX;
    this.ScreenMinY = screenMinY;
    this.ScreenMaxY = screenMaxY;
   }

   public float RangeX()
   {
    return this.MaxX - this.MinX;
   }

   public float RangeY()

   {
    return this.MaxY - this.MinY;
   }

   public float ScreenRangeX()
   {
    return this.ScreenMaxX - this.ScreenMinX;
   }

   public float ScreenRangeY()

   {
    return this.ScreenMaxY - this.ScreenMinY;
   }
  }

  /// <summary>
  /// Builds a six-point chevron plus a circle of the given radius, with the chevron roughly centred
  /// on the origin. Radius must be at least c2 or Math.Sqrt gives NaN. For example, size 10,
  /// thickness 2 and radius 9 give halfR 5, c1 ≈ 1.414, c2 ≈ 3.586, c4 ≈ 6.414 and xOffset ≈ (8.255
  /// − 9 + 6.414) / 2 ≈ 2.83.
  /// </summary>
  static GraphicsPath CreateArrowPath(float size, float thickness, float radius)
  {
   float sqrt2 = (float)Math.Sqrt(2.0), halfR = size / 2f, c1 = thickness / sqrt2, c2 = halfR - c1, c3 = sqrt2 * halfR - thickness, c4 = halfR + c1;
   float c5 = 2 * radius, xOffset = ((float)Math.Sqrt(radius * radius - c2 * c2) - radius + c4) / 2f;
   GraphicsPath r2 = new GraphicsPath();
   PointF[] points = { new PointF(c1 - xOffset, -halfR), new PointF(c4 - xOffset, 0), new PointF(c1 - xOffset, halfR), new PointF(-xOffset, c2), new PointF(c3 / sqrt2 - xOffset, 0), new PointF(-xOffset, -c2) };

   r2.AddLines(points);
   r2.CloseFigure();
   r2.AddEllipse(-radius, -radius, c5, c5);

   return r2;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void ForceUpdate(bool resetOrder)
   { if (resetOrder) { GraphLines.ResetOrder(); } DataIsValid = false; Invalidate(); Parent.Invalidate(); }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void DrawNavigationButtons(Graphics g)
  {
   StackedLineGraph stackedGraph = (this as StackedLineGraph);
   Matrix matrix = new Matrix();
   GraphicsPath path = (GraphicsPath)(arrowPath.Clone());
   // A pending start index of zero or more wins over the committed ViewportStart, so the buttons
   // reflect a move that is still in progress.
   int startIndex = ((pendingViewportStart >= 0) ? pendingViewportStart : (stackedGraph.ViewportStart));

	if (!stackedGraph.ViewportNavigationVisible || stackedGraph.ViewportLength == 0) {
   // Clears the hover flags so a hidden or empty viewport does not keep a stale hover state.
   overNextButton = overPrevButton = false;
    return;
	}

   g.SmoothingMode = SmoothingMode.HighQuality;
   {
    RectangleF graphArea;
    float axisWidth, axisHeight;
    stackedGraph.calcGraphAreas(g, (this.ClientRectangle), out graphArea, out axisWidth, out axisHeight);
	// Each button is 18 px square and sits 3 px inside the graph area's corner; the +9
	// translations below put the arrow at its centre.
	this.nextButtonRect = Rectangle.Round(new RectangleF(graphArea.Right - 21 , graphArea.Bottom - 21, 18, 18));
	if (XAxisVertical)
	  this.prevButtonRect = Rectangle.Round(new RectangleF(graphArea.Left + 3, this.nextButtonRect.Y, 18, 18));
	else
	  this.prevButtonRect = Rectangle.Round(new RectangleF(this.nextButtonRect.X, graphArea.Top + 3, 18, 18));
	
    matrix.Translate(this.nextButtonRect.X + 9, this.nextButtonRect.Y + 9);

    SolidBrush arrowBrush, circleBrush;

	// Next is enabled only while items remain past the viewport; for example, start 10, length 5
	// and count 15 give 15 < 15, so it is disabled.
	if (startIndex + stackedGraph.ViewportLength < stackedGraph.Count)
	{
  if (this.overNextButton)
	   {
	    arrowBrush = hoverArrowBrush;

	    if (GraphDragMode.NavNext == this.dragMode)
	   matrix.Translate(pressShift.X, pressShift.Y);
		}
	   else
	    arrowBrush = normalArrowBrush;

	   circleBrush = enabledCircleBrush;
	}
	else
	{
  arrowBrush = disabledArrowBrush;
  circleBrush = disabledCircleBrush;
	}
    
	// Matrix calls prepend by default, so this rotation is applied to the path before the earlier
	// translation, turning the arrow about its own centre.
	if (!XAxisVertical)
     matrix.Rotate(90);
      
	path.Transform(matrix);
    g.FillEllipse(circleBrush, (this.nextButtonRect));
	g.FillPath(arrowBrush, (path));

	matrix.Reset();
	path.Reset();
	// The clone was transformed in place, so it is refilled from the untouched arrowPath before
	// the previous button is drawn.
	path.AddPath(arrowPath, false);

    matrix.Translate(this.prevButtonRect.X + 9, this.prevButtonRect.Y + 9);

	if (startIndex > 0)
	{
    	if (this.overPrevButton)
	   {
            arrowBrush = hoverArrowBrush;
            if (GraphDragMode.NavPrev == this.dragMode)
		 matrix.Translate(pressShift.X, pressShift.Y);
		}
		else
		 arrowBrush = normalArrowBrush;

      circleBrush = enabledCircleBrush;
	}
    else
	{
	 arrowBrush = disabledArrowBrush;
     circleBrush = disabledCircleBrush;
    }
	// The previous arrow is mirrored or turned −90° so it points the opposite way from next.
	if (XAxisVertical)
	 matrix.Scale(-1, 1);
    else
	 matrix.Rotate(-90);

	path.Transform(matrix);
    g.FillEllipse(circleBrush, (this.prevButtonRect));
    g.FillPath(arrowBrush, (path));
    path.Dispose();
    matrix.Dispose();

	// navButtonsArea is only ever unioned, so it keeps every spot the buttons have occupied.
	if (this.navButtonsArea.Equals((EmptyRectangle)))
	 this.navButtonsArea = Rectangle.Union(this.nextButtonRect, this.prevButtonRect);
	else
     this.navButtonsArea = Rectangle.Union(Rectangle.Union(this.nextButtonRect, this.prevButtonRect), this.navButtonsArea);


		// Hit areas are 2 px inside each edge, grown by pressShift; the previous button reuses the
		// next button's hit size.
		this.nextButtonHitRect = new Rectangle(this.nextButtonRect.X + 2, this.nextButtonRect.Y + 2, this.nextButtonRect.Width - 4 + (int)pressShift.X, this.nextButtonRect.Height - 4 + (int)pressShift.Y);
		this.prevButtonHitRect = new Rectangle(this.prevButtonRect.X + 2, this.prevButtonRect.Y + 2, this.nextButtonHitRect.Width, this.nextButtonHitRect.Height);

   }
  }

        bool IHideable.Visible
         { [MethodImpl(MethodImplOptions.NoInlining)] get { return Visible; } [MethodImpl(MethodImplOptions.NoInlining)] set { Visible = value; } }

        event System.EventHandler IHideable.VisibleChanged
         { [MethodImpl(MethodImplOptions.NoInlining)] add { VisibleChanged += value; } [MethodImpl(MethodImplOptions.NoInlining)] remove { VisibleChanged -= value; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        object IInvokableSurface.Invoke(Delegate method) { return Invoke(method); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IInvokableSurface.Invalidate() { Invalidate(); }
 }
}
