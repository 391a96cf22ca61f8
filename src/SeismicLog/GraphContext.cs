using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using Fennoro.Components.Graphing;
using GraphLine = LineGraphing.GraphLine;
using LineGraphBase = LineGraphing.LineGraphBase;

namespace SeismicLog
{
	/// <summary>
	/// Describes one click on a graph: where it happened, what kind of item was hit, and the item
	/// itself. The getters below work out related graphs from that item.
	/// </summary>
	public class GraphContext : IGraphContext
	{
		internal Point location;

		internal GraphContextType contextType;

		internal object target;

		internal object detail;

		internal PointF graphPoint;

		internal PointF valuePoint;

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal GraphContext(Point a, object b, GraphContextType c, object d, PointF e, PointF f)
		{
			RuntimeInitializer.Instance.Initialize();
			location = a;
			target = b;
			contextType = c;
			detail = d;
			graphPoint = e;
			valuePoint = f;
		}

		
		/// <summary>
		/// A context holding only the pointer location; the graph fills in the rest.
		/// </summary>
		internal GraphContext(Point a) : this(a, null, GraphContextType.None, null, PointF.Empty, PointF.Empty)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Point GetLocation()
		{
			return location;
		}

		
		public GraphContextType Type
		{
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return contextType;
			}
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public object GetTarget()
		{
			return target;
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public object GetDetail()
		{
			return detail;
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PointF GetGraphPoint()
		{
			return graphPoint;
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PointF GetValuePoint()
		{
			return valuePoint;
		}

		
		public Axis Axis
		{
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return target as Axis;
			}
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GraphLine GetGraphLine()
		{
			return target as GraphLine;
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SingleLineGraph GetContextGraph()
		{
			bool flag = GraphContextType.GraphLine == contextType;
			if (flag)
			{
				GraphLine graphLine = target as GraphLine;
				bool flag2 = graphLine == null;
				SingleLineGraph result;
				if (flag2)
				{
					result = null;
				}
				else
				{
					result = graphLine.Graph;
				}
				return result;
			}
			bool flag3 = GraphContextType.GraphArea == contextType;
			SingleLineGraph result2;
			if (flag3)
			{
				result2 = (target as SingleLineGraph);
			}
			else
			{
				result2 = null;
			}
			return result2;
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SingleLineGraph GetSingleLineGraph()
		{
			SingleLineGraph singleLineGraph = target as SingleLineGraph;
			bool flag = singleLineGraph != null;
			SingleLineGraph result;
			if (flag)
			{
				result = singleLineGraph;
			}
			else
			{
				Axis axis = target as Axis;
				bool flag2 = axis != null;
				if (flag2)
				{
					result = (axis.Parent as SingleLineGraph);
				}
				else
				{
					GraphLine graphLine = target as GraphLine;
					bool flag3 = graphLine != null;
					if (flag3)
					{
						result = graphLine.Graph;
					}
					else
					{
						result = null;
					}
				}
			}
			return result;
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StackedLineGraph GetStackedLineGraph()
		{
			// When a single graph can be found, only its parent is used. The target is checked as
			// a stacked graph only when no single graph is found.
			ISingleLineGraph singleLineGraph = GetSingleLineGraph();
			bool flag = singleLineGraph != null;
			StackedLineGraph result;
			if (flag)
			{
				result = (singleLineGraph.Parent as StackedLineGraph);
			}
			else
			{
				result = (target as StackedLineGraph);
			}
			return result;
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LineGraphBase GetLineGraph()
		{
			// Returns the outermost line graph: the single graph's parent when that parent is a
			// LineGraphBase, otherwise the single graph itself.
			SingleLineGraph singleLineGraph = GetSingleLineGraph();
			bool flag = singleLineGraph != null;
			LineGraphBase result;
			if (flag)
			{
				LineGraphBase lineGraph = singleLineGraph.Parent as LineGraphBase;
				bool flag2 = lineGraph != null;
				if (flag2)
				{
					result = lineGraph;
				}
				else
				{
					result = singleLineGraph;
				}
			}
			else
			{
				bool flag3 = target is LineGraphBase;
				if (flag3)
				{
					result = (target as LineGraphBase);
				}
				else
				{
					bool flag4 = target is Axis;
					if (flag4)
					{
						// Covers an axis whose parent is not a SingleLineGraph; GetSingleLineGraph
						// returned null for it.
						result = (target as Axis).Parent;
					}
					else
					{
						result = null;
					}
				}
			}
			return result;
		}

		
		IAxis IGraphContext.Axis
		{
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Axis;
			}
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		IGraphLine IGraphContext.GetGraphLine()
		{
			return GetGraphLine();
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		ISingleLineGraph IGraphContext.GetContextGraph()
		{
			return GetContextGraph();
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		ISingleLineGraph IGraphContext.GetSingleLineGraph()
		{
			return GetSingleLineGraph();
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		IStackedLineGraphControl IGraphContext.GetStackedLineGraph()
		{
			return GetStackedLineGraph();
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		ILineGraph IGraphContext.GetLineGraph()
		{
			return GetLineGraph();
		}
	}
}
