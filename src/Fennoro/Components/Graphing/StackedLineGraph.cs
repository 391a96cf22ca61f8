/*
 * A graph control made of DecoratedLineGraph children that never show themselves. The stack
 * computes a rectangle for each child from relative weights, paints the children into those
 * rectangles, and routes mouse hits either to a graph or to the border between two graphs. Graphs
 * are added and removed through IList-style members that keep the weight list in step and raise
 * change events. Their primary X axes are kept on one range by listening to each axis. A viewport
 * of start and length limits which graphs are laid out, and a length of 0 means all of them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LineGraphing;
using ImageDisplays;
using ObservableCollections;
using OipData;
using SeismicLog;
using SeismicLog.Graphing;

namespace Fennoro.Components.Graphing
{
	/// <summary>
	/// Several single line graphs stacked one after another, each taking its proportion of the
	/// space: top to bottom, or left to right when the X axis is vertical. A viewport shows a
	/// run of them at a time and the navigation arrows page through the rest. The graphs are
	/// child controls that stay hidden; the stack draws them and takes their mouse input.
	/// </summary>
	public class StackedLineGraph : LineGraphBase, IStackedLineGraphControl
	{
		/// <summary>
		/// Distance in pixels from an inner edge within which a hit counts as the border.
		/// </summary>
		const float BorderHit = 3f;
		/// <summary>
		/// Smallest share of the pair of graphs beside a dragged border that either graph may keep.
		/// </summary>
		const float MinProportion = 0.05f;

		List<DecoratedLineGraph> graphs = new List<DecoratedLineGraph>();
		/// <summary>
		/// Relative weights with the same index as graphs; only their ratios matter, and each one
		/// is above zero.
		/// </summary>
		List<float> proportions = new List<float>();
		int viewportStart, viewportLength;
		bool viewportNavigationVisible = true;
		float intraMargin;
		bool frameVisible = true;
		Axis ownXAxis, ownAltXAxis;
		KeyedSeriesCollection ownLines;

		public event EventHandler IntraMarginChanged;
		public event EventHandler RecommendedIntraMarginChanged;
		public event EventHandler Cleared;
		public event EventHandler Clearing;
		public event EventHandler<ItemEventArgs<DecoratedLineGraph>> GraphAdded;
		public event EventHandler<ItemEventArgs<ImageDisplayBase>> ImageDisplayAdded;
		public event EventHandler<ItemEventArgs<DecoratedLineGraph>> GraphRemoved;
		public event EventHandler<GraphProportionChangedEventArgs> GraphProportionChanged;
		public event EventHandler<ListItemsSwappedEventArgs<DecoratedLineGraph>> GraphsSwapped;
		public event NotifyCollectionChangedEventHandler GraphsChanged;
		public event EventHandler ViewportChanged;

		public StackedLineGraph()
		{
			ownXAxis = new Axis(this, "", 0f, 10f, AxisType.XAxis, AxisSide.Primary);
			ownAltXAxis = new Axis(this, "", 0f, 10f, AxisType.XAxis, AxisSide.Secondary) { Visible = false };
			// Until a graph is added, these own axes and line collection stand in for the first
			// graph's, so XAxis, AltXAxis and GraphLines always return one.
			primaryXAxis = ownXAxis;
			ownLines = new KeyedSeriesCollection();
			BackColor = SystemColors.Control;
		}

		/// <summary>The X axis of the first graph, which the others follow.</summary>
		public override Axis XAxis { get { return graphs.Count > 0 ? graphs[0].XAxis : ownXAxis; } }
		public override Axis AltXAxis { get { return graphs.Count > 0 ? graphs[0].AltXAxis : ownAltXAxis; } }
		public override KeyedSeriesCollection GraphLines { get { return graphs.Count > 0 ? graphs[0].GraphLines : ownLines; } }

		protected override SingleLineGraph[] GetGraphs()
		{
			return graphs.ToArray();
		}

		public override bool XAxisVertical
		{
			get { return base.XAxisVertical; }
			set
			{
				// Every graph takes the stack's orientation, and Insert gives a new graph the
				// same.
				base.XAxisVertical = value;
				foreach (DecoratedLineGraph graph in graphs)
					graph.XAxisVertical = value;
			}
		}

		/// <summary>Called by a graph of the stack when its log scale changes.</summary>
		public void NotifyOfLogScaleChanged()
		{
			// Marks the data stale; OnPaint sets it valid again after drawing.
			DataIsValid = false;
			Invalidate();
		}

		public Point ScreenLocation
		{
			get { return PointToScreen(Point.Empty); }
		}

		public float IntraMargin
		{
			get { return intraMargin; }
			set
			{
				if (value == intraMargin)
					return;
				intraMargin = value;
				Invalidate();
				if (IntraMarginChanged != null)
					IntraMarginChanged(this, EventArgs.Empty);
			}
		}

		public float RecommendedIntraMargin
		{
			get { return 0f; }
		}

		public bool FrameVisible
		{
			get { return frameVisible; }
			set { frameVisible = value; Invalidate(); }
		}

		public float GetIntraMarginPU(Graphics g)
		{
			// Converts points to device units on the vertical resolution: 6 points at 96 dpi gives
			// 6 * 96 / 72 = 8.
			return intraMargin * g.DpiY / 72f;
		}

		/// <summary>Smallest size that shows every graph of the given window with its axes.</summary>
		public SizeF GetMinSize(Graphics g, int vStart, int vLen)
		{
			float along = 0f, across = 0f;
			foreach (DecoratedLineGraph graph in Window(vStart, vLen))
			{
				// Lays each graph into a 1000 by 1000 square and takes what is left outside its
				// plot area as the room its axes need.
				RectangleF inner = graph.calcGraphArea(g, new RectangleF(0, 0, 1000, 1000));
				float w = 1000 - inner.Width, h = 1000 - inner.Height;
				along += XAxisVertical ? w : h;
				// Axis room adds up along the stack and takes the largest value across it.
				across = Math.Max(across, XAxisVertical ? h : w);
			}
			return XAxisVertical ? new SizeF(along, across) : new SizeF(across, along);
		}

		//-----The list of graphs-----

		public DecoratedLineGraph AddGraph()
		{
			DecoratedLineGraph graph = new DecoratedLineGraph();
			Add(graph);
			return graph;
		}

		public void Add(DecoratedLineGraph graph)
		{
			Insert(graphs.Count, graph);
		}

		public void Insert(int index, DecoratedLineGraph graph)
		{
			graphs.Insert(index, graph);
			// A new graph gets weight 1, the same as every graph that has not been resized.
			proportions.Insert(index, 1f);
			// Hidden because the stack paints it; it is still added to Controls.
			graph.Visible = false;
			graph.XAxisVertical = XAxisVertical;
			Controls.Add(graph);
			if (graphs.Count > 1)
				CopyXRange(graphs[index == 0 ? 1 : 0].XAxis, graph.XAxis);
			graph.XAxis.RangeChanged += new EventHandler(OnGraphXRangeChanged);
			Invalidate();
			if (GraphAdded != null)
				GraphAdded(this, new ItemEventArgs<DecoratedLineGraph>(graph, index));
			if (GraphsChanged != null)
				GraphsChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, graph, index));
		}

		/// <summary>Keeps the X axes of all graphs on one range.</summary>
		void OnGraphXRangeChanged(object sender, EventArgs e)
		{
			Axis source = (Axis)sender;
			foreach (DecoratedLineGraph graph in graphs)
				if (graph.XAxis != source)
					CopyXRange(source, graph.XAxis);
		}

		static void CopyXRange(Axis from, Axis to)
		{
			// Equal ranges copy nothing, so repeated notifications with the same range stop here.
			if (to.Min == from.Min && to.Max == from.Max)
				return;
			to.SetRangeQuietly(from.Min, from.Max);
			to.Min = from.Min;
			to.Max = from.Max;
		}

		public bool Remove(SingleLineGraph graph)
		{
			int index = IndexOf(graph);
			if (index < 0)
				return false;
			RemoveAt(index);
			return true;
		}

		bool ICollection<DecoratedLineGraph>.Remove(DecoratedLineGraph graph)
		{
			return Remove(graph);
		}

		public void RemoveAt(int index)
		{
			DecoratedLineGraph graph = graphs[index];
			graphs.RemoveAt(index);
			proportions.RemoveAt(index);
			graph.XAxis.RangeChanged -= new EventHandler(OnGraphXRangeChanged);
			// The graph leaves Controls but is not disposed here.
			Controls.Remove(graph);
			// Keeps the viewport inside the shorter list: with 5 graphs shown from 3 for 2,
			// removing one leaves 4 graphs and a viewport from 2 for 2.
			if (viewportStart + viewportLength > graphs.Count)
				SetViewport(Math.Max(0, graphs.Count - viewportLength), Math.Min(viewportLength, graphs.Count));
			Invalidate();
			if (GraphRemoved != null)
				GraphRemoved(this, new ItemEventArgs<DecoratedLineGraph>(graph, index));
			if (GraphsChanged != null)
				GraphsChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, graph, index));
		}

		public void Clear()
		{
			if (Clearing != null)
				Clearing(this, EventArgs.Empty);
			// Removes from the end, so each GraphRemoved carries the index the graph had, with
			// Clearing and Cleared before and after those events.
			while (graphs.Count > 0)
				RemoveAt(graphs.Count - 1);
			if (Cleared != null)
				Cleared(this, EventArgs.Empty);
		}

		public int IndexOf(SingleLineGraph graph)
		{
			return graphs.IndexOf(graph as DecoratedLineGraph);
		}

		int IList<DecoratedLineGraph>.IndexOf(DecoratedLineGraph graph)
		{
			return graphs.IndexOf(graph);
		}

		public DecoratedLineGraph this[int index]
		{
			get { return graphs[index]; }
			// Graphs can't be replaced by index; use Insert, RemoveAt or Swap.
			set { throw new NotSupportedException(); }
		}

		public int Count { get { return graphs.Count; } }
		public bool IsReadOnly { get { return false; } }
		public bool Contains(DecoratedLineGraph graph) { return graphs.Contains(graph); }
		public void CopyTo(DecoratedLineGraph[] array, int index) { graphs.CopyTo(array, index); }
		public IEnumerator<DecoratedLineGraph> GetEnumerator() { return graphs.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return graphs.GetEnumerator(); }

		/// <summary>Swaps two graphs and their proportions.</summary>
		public void Swap(int a, int b)
		{
			// Swap raises only GraphsSwapped, not GraphsChanged.
			DecoratedLineGraph ga = graphs[a], gb = graphs[b];
			graphs[a] = gb;
			graphs[b] = ga;
			float p = proportions[a];
			proportions[a] = proportions[b];
			proportions[b] = p;
			Invalidate();
			if (GraphsSwapped != null)
				GraphsSwapped(this, new ListItemsSwappedEventArgs<DecoratedLineGraph>(ga, a, gb, b, this));
		}

		//-----Proportions-----

		public float GetProportion(int index)
		{
			return proportions[index];
		}

		public void SetProportion(int index, float value)
		{
			// Written as !(value > 0) so that NaN is refused along with zero and negatives.
			if (!(value > 0))
				throw new ArgumentOutOfRangeException("value");
			proportions[index] = value;
			Invalidate();
			if (GraphProportionChanged != null)
				GraphProportionChanged(this, new GraphProportionChangedEventArgs(index, value));
		}

		/// <summary>Each graph's share of the space among the graphs in the viewport; 0 outside it.</summary>
		public float[] ActualProportions
		{
			get
			{
				float[] result = new float[graphs.Count];
				// With a length of 0 the whole list is the window, whatever viewportStart holds.
				int start = viewportLength == 0 ? 0 : viewportStart;
				int end = viewportLength == 0 ? graphs.Count : Math.Min(graphs.Count, viewportStart + viewportLength);
				float sum = 0f;
				for (int i = start; i < end; i++)
					sum += proportions[i];
				for (int i = start; i < end; i++)
					result[i] = proportions[i] / sum;
				return result;
			}
		}

		/// <summary>
		/// Moves the border after the graph of a resize start to location: the two graphs beside
		/// it trade space, and neither falls below a twentieth of their pair.
		/// </summary>
		internal void ResizeBorder(GraphContext start, Point location, float[] startProportions)
		{
			int i = IndexOf(start.GetSingleLineGraph());
			// The dragged graph must have a neighbour after it; the last graph has no border to
			// move.
			if (i < 0 || i + 1 >= graphs.Count || startProportions == null)
				return;
			float total = XAxisVertical ? ClientSize.Width : ClientSize.Height;
			// Below, delta / total turns the pixel move into a share of the whole client length,
			// which is added to the dragged graph's starting share.
			float delta = XAxisVertical ? location.X - start.location.X : location.Y - start.location.Y;
			float pair = startProportions[i] + startProportions[i + 1];
			// The new share is clamped to between 5% and 95% of the pair's starting share.
			float first = Math.Max(MinProportion * pair, Math.Min((1f - MinProportion) * pair, startProportions[i] + delta / total));
			float sum = proportions.Skip(i).Take(2).Sum();
			// The pair is turned back into weights that keep its current weight sum. Starting
			// shares of 0.5 and 0.5, a client height of 400 and a 100-pixel drag give 0.75, so
			// current weights 1 and 1 become 1.5 and 0.5.
			proportions[i] = first / pair * sum;
			proportions[i + 1] = (pair - first) / pair * sum;
			Invalidate();
			if (GraphProportionChanged != null)
				GraphProportionChanged(this, new GraphProportionChangedEventArgs(i, proportions[i]));
		}

		//-----Viewport-----

		public int ViewportStart { get { return viewportStart; } }

		/// <summary>Number of graphs shown at once; 0 shows them all.</summary>
		public int ViewportLength { get { return viewportLength; } }

		public bool ViewportNavigationVisible
		{
			get { return viewportNavigationVisible; }
			set { viewportNavigationVisible = value; Invalidate(); }
		}

		public void SetViewport(int start, int len)
		{
			// len may be 0, meaning all graphs; otherwise start + len can't run past the end.
			if (start < 0 || len < 0 || start + len > graphs.Count)
				throw new ArgumentOutOfRangeException("start");
			// An unchanged viewport raises no ViewportChanged.
			if (start == viewportStart && len == viewportLength)
				return;
			viewportStart = start;
			viewportLength = len;
			Invalidate();
			if (ViewportChanged != null)
				ViewportChanged(this, EventArgs.Empty);
		}

		IEnumerable<DecoratedLineGraph> Window(int vStart, int vLen)
		{
			return vLen == 0 ? graphs : graphs.Skip(vStart).Take(vLen);
		}

		//-----Layout and painting-----

		/// <summary>
		/// The rectangles of the graphs in a window of the stack inside bounds.
		/// </summary>
		RectangleF[] GetGraphBounds(RectangleF bounds, int vStart, int vLen)
		{
			DecoratedLineGraph[] shown = Window(vStart, vLen).ToArray();
			// Each shown graph's weight is looked up by its index in the full list.
			float sum = shown.Sum(g => proportions[graphs.IndexOf(g)]);
			RectangleF[] result = new RectangleF[shown.Length];
			float at = XAxisVertical ? bounds.Left : bounds.Top;
			float length = XAxisVertical ? bounds.Width : bounds.Height;
			for (int i = 0; i < shown.Length; i++)
			{
				// Lengths follow the weights: a height of 300 with weights 1 and 2 gives 100 and
				// 200. They are laid end to end from the top, or from the left when the X axis is
				// vertical.
				float size = length * proportions[graphs.IndexOf(shown[i])] / sum;
				result[i] = XAxisVertical ? new RectangleF(at, bounds.Top, size, bounds.Height) : new RectangleF(bounds.Left, at, bounds.Width, size);
				at += size;
			}
			return result;
		}

		/// <summary>
		/// The area the graphs of the viewport plot in together, and the room their axes take
		/// across and along.
		/// </summary>
		public void calcGraphAreas(Graphics g, Rectangle bounds, out RectangleF graphArea, out float axisWidth, out float axisHeight)
		{
			RectangleF[] rects = GetGraphBounds(bounds, viewportStart, viewportLength);
			DecoratedLineGraph[] shown = Window(viewportStart, viewportLength).ToArray();
			graphArea = RectangleF.Empty;
			for (int i = 0; i < shown.Length; i++)
			{
				RectangleF area = shown[i].calcGraphArea(g, rects[i]);
				// The union spans all shown plot areas, so the axis room below is whatever lies
				// outside that span.
				graphArea = graphArea.IsEmpty ? area : RectangleF.Union(graphArea, area);
			}
			if (graphArea.IsEmpty)
				graphArea = bounds;
			axisWidth = bounds.Width - graphArea.Width;
			axisHeight = bounds.Height - graphArea.Height;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			using (SolidBrush back = new SolidBrush(BackColor))
				e.Graphics.FillRectangle(back, ClientRectangle);
			RectangleF[] rects = GetGraphBounds(ClientRectangle, viewportStart, viewportLength);
			DecoratedLineGraph[] shown = Window(viewportStart, viewportLength).ToArray();
			for (int i = 0; i < shown.Length; i++)
			{
				SizeF pri, alt;
				GetDrawOffsets(shown[i], out pri, out alt);
				shown[i].DrawGraphOffset(e.Graphics, Rectangle.Round(rects[i]), shown[i].AnnotationsVisible, pri, alt);
			}
			// The overlay is drawn after all graphs so it lies on top of them.
			DrawOverlay(e.Graphics);
			DataIsValid = true;
			base.OnPaint(e);
		}

		public void Draw(Graphics g, RectangleF bound, int vStart, int vLen, bool inclAnnotations)
		{
			// Draws any window into any Graphics and bounds, without the background or overlay
			// that OnPaint adds.
			RectangleF[] rects = GetGraphBounds(bound, vStart, vLen);
			DecoratedLineGraph[] shown = Window(vStart, vLen).ToArray();
			for (int i = 0; i < shown.Length; i++)
				shown[i].DrawGraph(g, rects[i], inclAnnotations);
		}

		/// <summary>
		/// Finds the graph under location; near the edge between two graphs it is the border of
		/// the first of them.
		/// </summary>
		protected override GraphContext GetContext(Point location)
		{
			RectangleF[] rects = GetGraphBounds(ClientRectangle, viewportStart, viewportLength);
			DecoratedLineGraph[] shown = Window(viewportStart, viewportLength).ToArray();
			for (int i = 0; i < shown.Length; i++)
			{
				float edge = XAxisVertical ? rects[i].Right : rects[i].Bottom;
				float at = XAxisVertical ? location.X : location.Y;
				// The border test comes before the containment test, so a point within 3 pixels of
				// an inner edge is a border even inside a graph. The outer edge of the last shown
				// graph is never a border. With an edge at y = 100, any y from 97 to 103 selects
				// the border.
				if (i + 1 < shown.Length && Math.Abs(at - edge) <= BorderHit)
				{
					GraphContext border = new GraphContext(location);
					border.contextType = GraphContextType.GraphBorder;
					border.target = shown[i];
					return border;
				}
				if (rects[i].Contains(location))
				{
					// A Graphics is created only to measure the plot area, which the graph needs
					// to place the point.
					using (Graphics g = CreateGraphics())
						return shown[i].GetGraphContext(location, shown[i].calcGraphArea(g, rects[i]));
				}
			}
			// A point outside every shown graph gives an Invalid context aimed at the stack
			// itself.
			GraphContext context = new GraphContext(location);
			context.contextType = GraphContextType.Invalid;
			context.target = this;
			return context;
		}

		//-----Copying settings-----

		public void CopySettingsFromGraph(StackedLineGraph graph)
		{
			GraphBackColor = graph.GraphBackColor;
			GridColor = graph.GridColor;
			GridVisible = graph.GridVisible;
			GridXSpacing = graph.GridXSpacing;
			GridYSpacing = graph.GridYSpacing;
			XAxisVertical = graph.XAxisVertical;
			CopyXScaleFromGraph(graph);
			CopyYScalesFromGraph(graph);
		}

		public void CopyYScalesFromGraph(StackedLineGraph graph)
		{
			// Y scales pair up by index as far as the shorter stack goes; graphs beyond that keep
			// their own.
			for (int i = 0; i < Math.Min(Count, graph.Count); i++)
			{
				AxisRange.FromAxis(graph[i].YAxis).ApplyTo(this[i].YAxis);
				AxisRange.FromAxis(graph[i].AltYAxis).ApplyTo(this[i].AltYAxis);
			}
		}

		public void CopyXScaleFromGraph(StackedLineGraph graph)
		{
			// XAxis and AltXAxis here are the first graph's axes whenever this stack has graphs.
			AxisRange.FromAxis(graph.XAxis).ApplyTo(XAxis);
			AxisRange.FromAxis(graph.AltXAxis).ApplyTo(AltXAxis);
		}

		/// <summary>Sets this stack's X range to the other's and hands it on to every graph.</summary>
		public void SyncMinMaxToGraph(StackedLineGraph graph)
		{
			CopyXScaleFromGraph(graph);
			// Alternate X axes have no RangeChanged link between graphs, so the range is handed to
			// each one here.
			foreach (DecoratedLineGraph g in graphs)
				AxisRange.FromAxis(AltXAxis).ApplyTo(g.AltXAxis);
		}

		//-----Image displays (their assemblies are not in the tree)-----

		public void ShowOipAltAxisDisplay(IEnumerable<OIPOpticalImage> stills, Func<double, OIPAxisValue> getValueFromNative)
		{
			// Every image display member throws NotSupportedException, and ImageDisplay is always
			// null.
			throw new NotSupportedException();
		}

		public ImageDisplayBase AddSingleImageDisplay(OIPImageMonitor monitor, SingleImageDisplaySettings settings)
		{
			throw new NotSupportedException();
		}

		public OverlayedImageDisplay AddMultiImageDisplay(OIPImageMonitor monitor)
		{
			throw new NotSupportedException();
		}

		public ImageDisplayBase ImageDisplay
		{
			get { return null; }
		}
	}
}
