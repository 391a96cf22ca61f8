using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Fennoro.Components.Graphing;
using SeismicLog;
using SeismicLog.Editing;

namespace LineGraphing
{
	/// <summary>
	/// State of the graph base that the other parts use: the event fields, the display settings,
	/// the drag and zoom state, the context menu, the inline editor, and the mouse-move and
	/// mouse-up halves of the zoom, pan, resize and navigation gestures.
	/// </summary>
	public abstract partial class LineGraphBase : Control, IHideable, IInvokableSurface, ILineGraph
	{
		// event fields
		EventHandler isDraggingChanged, logScaleChanged, elevationModeChanged,
			orientationChanged, marginChanged, recommendedMarginChanged,
			usesAutoMarginsChanged, gridColorChanged, gridVisibleChanged,
			gridXSpacingChanged, gridYSpacingChanged, graphBackColorChanged,
			mouseModeChanged, minSizeChanged, autoScaled;

		/// <summary>Raised while the context menu is being built, before any item is added.</summary>
		public event EventHandler ContextMenuBuilding;
		/// <summary>Raised when a line or the graph area is clicked; the menu context holds what.</summary>
		public event EventHandler GraphItemClicked;
		/// <summary>Raised while a pan is dragged, each time the offsets change.</summary>
		public event EventHandler DragOffsetsChanged;

		// property backing fields
		SizeF drawPriOffset, drawAltOffset;
		bool dataIsValid, logarithmic, elevationMode,
			isCrossSectGraph, isOverlayGraph;
		SeismicLog.GraphPermissionTypes.GraphPermissions userPermissions;
		/// <summary>The X axis, whose exponent elevation mode fixes.</summary>
		protected Axis primaryXAxis;
		InlineTextEditor inlineEditor;
		object editingObject;
		GraphContextType editingType;
		GraphMouseMode mouseMode = GraphMouseMode.Normal;
		Color graphBackColor = Color.White, gridColor = Color.DarkGray;
		bool gridVisible = true, xAxisVertical, usesAutoMargins = true;
		float gridXSpacing = -1f, gridYSpacing = -1f;

		// gesture state
		GraphDragMode dragMode;
		/// <summary>True from a press until the pointer has moved past half the drag size.</summary>
		bool dragPending;
		/// <summary>True while a pan is in progress.</summary>
		bool isDragging;
		/// <summary>True while mouse input is held off (paint suspended).</summary>
		bool inputSuspended;
		GraphContext dragStartContext, dragCurrentContext, menuContext;
		SizeF primaryDragOffset, secondaryDragOffset;
		float[] resizeStartProportions;
		ContextMenuStrip contextMenu = new ContextMenuStrip();

		// wheel throttle
		const int WheelZoomThrottleMs = 100;
		DateTime lastWheelZoomIn, lastWheelZoomOut;

		// cursors: zoom hover, drag hover, zooming in, zooming out, panning
		Cursor zoomHoverCursor = Cursors.Cross, dragHoverCursor = Cursors.Hand,
			zoomInCursor = Cursors.Cross, zoomOutCursor = Cursors.SizeAll,
			panCursor = Cursors.SizeAll;

		// navigation buttons: button and hit rectangles, hover flags, press shift, brushes, arrow
		Rectangle nextButtonRect, prevButtonRect, nextButtonHitRect,
			prevButtonHitRect, navButtonsArea;
		static readonly Rectangle EmptyRectangle = Rectangle.Empty;
		bool overNextButton, overPrevButton;
		PointF pressShift = new PointF(1f, 1f);
		static readonly SolidBrush normalArrowBrush = new SolidBrush(Color.White),
			hoverArrowBrush = new SolidBrush(Color.Yellow),
			enabledCircleBrush = new SolidBrush(Color.FromArgb(160, Color.SteelBlue)),
			disabledArrowBrush = new SolidBrush(Color.FromArgb(160, Color.White)),
			disabledCircleBrush = new SolidBrush(Color.FromArgb(80, Color.Gray));
		static readonly GraphicsPath arrowPath = CreateArrowPath(8f, 2.5f, 9f);

		// viewport paging: timer and the start it will apply (-1 when none)
		Timer viewportTimer = new Timer();
		int pendingViewportStart = -1;

		protected LineGraphBase()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			inlineEditor = new InlineTextEditor(this);
			inlineEditor.Deactivated += new DeactivatedEventHandler(OnAxisLimitEditDone);
			contextMenu.VisibleChanged += new EventHandler(OnMenuVisibleChanged);
			viewportTimer.Interval = 50;
			viewportTimer.Tick += new EventHandler(OnViewportTimerTick);
		}

		//-----Display settings-----

		public abstract Axis XAxis { get; }
		public abstract Axis AltXAxis { get; }
		public abstract SeismicLog.Graphing.KeyedSeriesCollection GraphLines { get; }

		/// <summary>Finds what lies under a point of the control.</summary>
		protected abstract GraphContext GetContext(Point location);

		public GraphMouseMode MouseMode
		{
			get { return mouseMode; }
			set
			{
				if (value == mouseMode)
					return;
				mouseMode = value;
				Raise(mouseModeChanged);
			}
		}

		public virtual bool XAxisVertical
		{
			get { return xAxisVertical; }
			set
			{
				if (value == xAxisVertical)
					return;
				xAxisVertical = value;
				OnOrientationChanged();
				Raise(orientationChanged);
				ForceRedraw();
			}
		}

		/// <summary>Lets the axes turn with the X axis.</summary>
		protected virtual void OnOrientationChanged()
		{
		}

		public virtual Color GraphBackColor
		{
			get { return graphBackColor; }
			set { if (value != graphBackColor) { graphBackColor = value; Raise(graphBackColorChanged); ForceRedraw(); } }
		}

		public virtual Color GridColor
		{
			get { return gridColor; }
			set { if (value != gridColor) { gridColor = value; Raise(gridColorChanged); ForceRedraw(); } }
		}

		public virtual bool GridVisible
		{
			get { return gridVisible; }
			set { if (value != gridVisible) { gridVisible = value; Raise(gridVisibleChanged); ForceRedraw(); } }
		}

		/// <summary>Spacing of the grid lines across the X axis in axis units; 0 or less follows the ticks.</summary>
		public virtual float GridXSpacing
		{
			get { return gridXSpacing; }
			set { if (value != gridXSpacing) { gridXSpacing = value; Raise(gridXSpacingChanged); ForceRedraw(); } }
		}

		/// <summary>Spacing of the grid lines across the Y axis in axis units; 0 or less follows the ticks.</summary>
		public virtual float GridYSpacing
		{
			get { return gridYSpacing; }
			set { if (value != gridYSpacing) { gridYSpacing = value; Raise(gridYSpacingChanged); ForceRedraw(); } }
		}

		public bool UsesAutoMargins
		{
			get { return usesAutoMargins; }
			set { if (value != usesAutoMargins) { usesAutoMargins = value; Raise(usesAutoMarginsChanged); ForceRedraw(); } }
		}

		void Raise(EventHandler handler)
		{
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		void ForceRedraw()
		{
			dataIsValid = false;
			Invalidate();
		}

		//-----Auto-scale-----

		/// <summary>
		/// Fits every axis of every graph to its visible data and raises AutoScaled.
		/// </summary>
		public void AutoScale()
		{
			foreach (SingleLineGraph graph in GetGraphs())
				graph.ScaleToData();
			Raise(autoScaled);
			Invalidate();
		}

		/// <summary>The single graphs this control shows.</summary>
		protected abstract SingleLineGraph[] GetGraphs();

		//-----Painting-----

		/// <summary>
		/// Draws the zoom box while one is dragged, and the navigation buttons of a stacked graph.
		/// </summary>
		protected void DrawOverlay(Graphics g)
		{
			if (GraphDragMode.ZoomIn == dragMode && !dragPending && dragCurrentContext != null)
			{
				Rectangle box = NormalizeRectangle(dragStartContext.location, dragCurrentContext.location);
				using (Pen pen = new Pen(ForeColor) { DashStyle = DashStyle.Dash })
					g.DrawRectangle(pen, box);
			}
			if (this is StackedLineGraph)
				DrawNavigationButtons(g);
		}

		/// <summary>The pan offsets to draw with while a pan is dragged, else zero.</summary>
		protected void GetDrawOffsets(SingleLineGraph graph, out SizeF primary, out SizeF secondary)
		{
			if (isDragging && dragStartContext != null && dragStartContext.GetContextGraph() == graph)
			{
				primary = primaryDragOffset;
				secondary = secondaryDragOffset;
			}
			else
				primary = secondary = SizeF.Empty;
		}

		void InitDrawOffset()
		{
			primaryDragOffset = secondaryDragOffset = SizeF.Empty;
		}

		protected virtual void OnDragOffsetsChanged()
		{
			if (DragOffsetsChanged != null)
				DragOffsetsChanged(this, EventArgs.Empty);
		}

		//-----Mouse-----

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (!inputSuspended && !inlineEditor.IsActive())
			{
				GraphContext context = GetContext(e.Location);
				if (GraphDragMode.Drag == dragMode || (GraphDragMode.None == dragMode && GraphMouseMode.Drag == MouseMode))
					DragMouseMove(e, context);
				else if (GraphDragMode.ZoomIn == dragMode || GraphDragMode.ZoomOut == dragMode || (GraphDragMode.None == dragMode && GraphMouseMode.Zoom == MouseMode))
					ZoomMouseMove(e, context);
				else
					NormalMouseMove(e, context);
			}
			base.OnMouseMove(e);
		}

		/// <summary>
		/// Hover and resize handling outside zoom and pan: a border drag moves the proportions of
		/// the two graphs beside it; otherwise the cursor shows what a press would do.
		/// </summary>
		void NormalMouseMove(MouseEventArgs e, GraphContext context)
		{
			if (this is StackedLineGraph && HandleNavigatorMouseMove(e, context))
				return;
			if (GraphDragMode.Resize == dragMode)
			{
				((StackedLineGraph)this).ResizeBorder(dragStartContext, e.Location, resizeStartProportions);
				return;
			}
			if (GraphContextType.GraphBorder == context.contextType)
				Cursor = XAxisVertical ? Cursors.VSplit : Cursors.HSplit;
			else if (GraphContextType.AxisMax == context.contextType || GraphContextType.AxisMin == context.contextType)
				Cursor = Cursors.Hand;
			else
				Cursor = Cursors.Default;
		}

		/// <summary>
		/// Tracks the pointer over the navigation buttons of a stacked graph; true while it is over one.
		/// </summary>
		bool HandleNavigatorMouseMove(MouseEventArgs e, GraphContext context)
		{
			bool next = nextButtonHitRect.Contains(e.Location);
			bool prev = prevButtonHitRect.Contains(e.Location);
			if (next != overNextButton || prev != overPrevButton)
			{
				overNextButton = next;
				overPrevButton = prev;
				Invalidate(navButtonsArea);
			}
			if (next || prev)
				Cursor = Cursors.Hand;
			return next || prev;
		}

		/// <summary>Ends a zoom: a box zooms to it, a click zooms in one step, a right click out.</summary>
		void ZoomMouseUp(MouseEventArgs e)
		{
			if (GraphDragMode.ZoomIn == dragMode)
			{
				if (dragPending)
					ZoomInAt(dragStartContext);
				else
					ZoomToBox(dragStartContext, dragCurrentContext);
			}
			else if (GraphDragMode.ZoomOut == dragMode)
				ZoomOutAt(dragStartContext);
			Cursor = zoomHoverCursor;
			Invalidate();
		}

		/// <summary>Ends a pan: the dragged offsets move the axes that may be moved.</summary>
		void DragMouseUp(MouseEventArgs e)
		{
			if (GraphDragMode.Drag == dragMode && !dragPending)
			{
				SingleLineGraph graph = dragStartContext.GetContextGraph();
				if (graph != null)
				{
					Shift(graph.XAxis, primaryDragOffset.Width);
					Shift(graph.YAxis, primaryDragOffset.Height);
					Shift(graph.AltXAxis, secondaryDragOffset.Width);
					Shift(graph.AltYAxis, secondaryDragOffset.Height);
				}
			}
			primaryDragOffset = secondaryDragOffset = SizeF.Empty;
			InitDrawOffset();
			Cursor = GraphMouseMode.Drag == MouseMode ? dragHoverCursor : Cursors.Default;
			Invalidate();
		}

		static void Shift(Axis axis, float offset)
		{
			if (offset == 0 || float.IsNaN(offset) || !axis.UserPermissions.AllowRangeChange)
				return;
			float min = axis.Min + offset, max = axis.Max + offset;
			axis.Min = Math.Min(min, axis.Max);
			axis.Max = max;
			axis.Min = min;
		}

		/// <summary>Ends a press in normal mode: a navigation button pages the stack.</summary>
		void NormalMouseUp(MouseEventArgs e)
		{
			if (GraphDragMode.NavNext == dragMode || GraphDragMode.NavPrev == dragMode)
			{
				StackedLineGraph stacked = (StackedLineGraph)this;
				int start = pendingViewportStart >= 0 ? pendingViewportStart : stacked.ViewportStart;
				start += GraphDragMode.NavNext == dragMode ? 1 : -1;
				if (start >= 0 && start + stacked.ViewportLength <= stacked.Count)
				{
					pendingViewportStart = start;
					viewportTimer.Start();
				}
				Invalidate(navButtonsArea);
			}
			dragMode = GraphDragMode.None;
		}

		//-----Zoom steps-----

		/// <summary>Halves the range of each axis that may change, around the point under the context.</summary>
		void ZoomInAt(GraphContext context)
		{
			ZoomAround(context, 0.5f);
		}

		/// <summary>Doubles the range of each axis that may change, around the point under the context.</summary>
		void ZoomOutAt(GraphContext context)
		{
			ZoomAround(context, 2f);
		}

		void ZoomAround(GraphContext context, float factor)
		{
			SingleLineGraph graph = context.GetContextGraph();
			if (graph == null)
				return;
			PointF pri = context.GetGraphPoint(), alt = context.GetValuePoint();
			Scale(graph.XAxis, pri.X, factor);
			Scale(graph.YAxis, pri.Y, factor);
			Scale(graph.AltXAxis, alt.X, factor);
			Scale(graph.AltYAxis, alt.Y, factor);
			Invalidate();
		}

		static void Scale(Axis axis, float center, float factor)
		{
			if (float.IsNaN(center) || !axis.UserPermissions.AllowRangeChange)
				return;
			SetRange(axis, center - (center - axis.Min) * factor, center + (axis.Max - center) * factor);
		}

		static void SetRange(Axis axis, float min, float max)
		{
			if (!(min < max))
				return;
			if (min >= axis.Max)
			{
				axis.Max = max;
				axis.Min = min;
			}
			else
			{
				axis.Min = min;
				axis.Max = max;
			}
		}

		void ZoomToBox(GraphContext start, GraphContext end)
		{
			SingleLineGraph graph = start.GetContextGraph();
			if (graph == null || end == null)
				return;
			Rectangle area = graph.GraphArea;
			RectangleF rect = new RectangleF(area.X, area.Y, area.Width, area.Height);
			foreach (AxisSide side in new[] { AxisSide.Primary, AxisSide.Secondary })
			{
				PointF a = graph.MouseLocToGraphPoint(start.location, side, side, rect);
				PointF b = graph.MouseLocToGraphPoint(end.location, side, side, rect);
				RectangleF box = NormalizeRectangle(a, b);
				Axis x = AxisSide.Primary == side ? graph.XAxis : graph.AltXAxis;
				Axis y = AxisSide.Primary == side ? graph.YAxis : graph.AltYAxis;
				if (x.UserPermissions.AllowRangeChange)
					SetRange(x, box.Left, box.Right);
				if (y.UserPermissions.AllowRangeChange)
					SetRange(y, box.Top, box.Bottom);
			}
		}

		//-----Inline editing-----

		/// <summary>Closes the inline editor, if open, as if it had lost the focus.</summary>
		void CloseInlineEditor()
		{
			if (inlineEditor.IsActive())
				inlineEditor.Deactivate(Fennoro.Components.DeactivatedCause.LostFocus);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			return inlineEditor.IsInputKey(keyData) || base.IsInputKey(keyData);
		}

		//-----Context menu builders-----

		ToolStripMenuItem AddItem(string text, EventHandler handler, bool isChecked)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(text, null, handler);
			item.Checked = isChecked;
			contextMenu.Items.Add(item);
			return item;
		}

		/// <summary>Items for a line: show it, its points or fill, order, remove, properties.</summary>
		int AddLineMenuItems(GraphLine line)
		{
			int count = contextMenu.Items.Count;
			AddItem("Line", new EventHandler(OnToggleLineVisible), line.LineVisible);
			AddItem("Points", new EventHandler(OnTogglePointsVisible), line.PointsVisible);
			AddItem("Fill", new EventHandler(OnToggleFillVisible), line.FillVisible);
			AddItem("Bring to Front", new EventHandler(OnBringLineToFront), false);
			AddItem("Send to Back", new EventHandler(OnSendLineToBack), false);
			AddItem("Remove", new EventHandler(OnRemoveLine), false);
			AddItem("Properties...", new EventHandler(OnLineProperties), false);
			return contextMenu.Items.Count - count;
		}

		/// <summary>Items for an axis: set a limit to the value under the pointer, properties.</summary>
		int AddAxisMenuItems(GraphContextType type, Axis axis, AxisValue axisValue)
		{
			int count = contextMenu.Items.Count;
			if (!float.IsNaN(axisValue.valueAtPointer) && axis.UserPermissions.AllowRangeChange)
			{
				AddItem("Set Maximum Here", new EventHandler(OnSetAxisMaxHere), false).Enabled = axisValue.valueAtPointer > axis.Min;
				AddItem("Set Minimum Here", new EventHandler(OnSetAxisMinHere), false).Enabled = axisValue.valueAtPointer < axis.Max;
			}
			AddItem("Axis Properties...", new EventHandler(OnAxisProperties), false);
			return contextMenu.Items.Count - count;
		}

		/// <summary>Items for a graph: axes shown, auto-scale, move or remove a stacked graph, properties.</summary>
		void AddGraphMenuItems(LineGraphBase graph)
		{
			if (graph == null)
				return;
			AddItem("X Axis", new EventHandler(OnToggleFirstElementVisible), XAxis.Visible);
			AddItem("Alt X Axis", new EventHandler(OnToggleSecondElementVisible), AltXAxis.Visible);
			SingleLineGraph single = graph as SingleLineGraph;
			if (single != null)
			{
				AddItem("Y Axis", new EventHandler(OnToggleYAxis), single.YAxis.Visible);
				AddItem("Alt Y Axis", new EventHandler(OnToggleAltYAxis), single.AltYAxis.Visible);
			}
			AddItem("Auto Scale", new EventHandler(OnAutoScale), false);
			StackedLineGraph stacked = this as StackedLineGraph;
			if (stacked != null && single != null)
			{
				int index = stacked.IndexOf(single);
				contextMenu.Items.Add(new ToolStripSeparator());
				AddItem("Move Up", new EventHandler(OnMoveGraphUp), false).Enabled = index > 0;
				AddItem("Move Down", new EventHandler(OnMoveGraphDown), false).Enabled = index < stacked.Count - 1;
				AddItem("Remove Graph", new EventHandler(OnRemoveGraph), false);
			}
			if (single != null)
				AddItem("Graph Properties...", new EventHandler(OnGraphProperties), false);
		}

		/// <summary>Items for a still image on an image axis: none are offered by the graph itself.</summary>
		void AddStillImageMenuItems()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				viewportTimer.Dispose();
				contextMenu.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
