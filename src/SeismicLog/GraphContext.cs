/*
 * Records what a pointer hit in a line graph: the pointer location, a hit kind, the hit object,
 * extra detail and the hit position as two points. The fields are set once in the constructor and
 * only read afterward. Typed accessors work upward from the single target object: an Axis or
 * GraphLine leads to its SingleLineGraph, which leads to a StackedLineGraph or other LineGraphBase
 * parent. The explicit IGraphContext members forward to these accessors, so interface callers get
 * the same lookups.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using Fennoro.Components.Graphing;
using GraphLine = LineGraphing.GraphLine;
using LineGraphBase = LineGraphing.LineGraphBase;

namespace SeismicLog
{
	public class GraphContext : IGraphContext
	{
		internal Point location;

		internal GraphContextType contextType;

		/// <summary>
		/// The hit object; its runtime type, not contextType, drives every accessor except
		/// GetContextGraph.
		/// </summary>
		internal object target;

		internal object detail;

		internal PointF graphPoint;

		internal PointF valuePoint;

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal GraphContext(Point pointerLocation, object hitTarget, GraphContextType hitType, object hitDetail, PointF hitGraphPoint, PointF hitValuePoint)
		{
			RuntimeInitializer.Instance.Initialize();
			location = pointerLocation;
			target = hitTarget;
			contextType = hitType;
			detail = hitDetail;
			graphPoint = hitGraphPoint;
			valuePoint = hitValuePoint;
		}

		
		/// <summary>
		/// A context holding only the pointer location; the graph fills in the rest.
		/// </summary>
		internal GraphContext(Point pointerLocation) : this(pointerLocation, null, GraphContextType.None, null, PointF.Empty, PointF.Empty)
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
				// Null when the target is null or is not an Axis.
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
			// Unlike GetSingleLineGraph, this trusts contextType: GraphLine yields the line's
			// Graph, GraphArea yields the target as a SingleLineGraph, and any other kind yields
			// null. For example, kind None with a SingleLineGraph target returns null.
			if (GraphContextType.GraphLine == contextType)
			{
				GraphLine graphLine = target as GraphLine;
				SingleLineGraph result;
				if (graphLine == null)
				{
					result = null;
				}
				else
				{
					result = graphLine.Graph;
				}
				return result;
			}
			SingleLineGraph areaGraph;
			if (GraphContextType.GraphArea == contextType)
			{
				areaGraph = (target as SingleLineGraph);
			}
			else
			{
				areaGraph = null;
			}
			return areaGraph;
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SingleLineGraph GetSingleLineGraph()
		{
			// Order matters: a SingleLineGraph target is returned directly, an Axis maps to its
			// Parent only when that parent is a SingleLineGraph, and a GraphLine maps to its
			// Graph.
			SingleLineGraph singleLineGraph = target as SingleLineGraph;
			SingleLineGraph result;
			if (singleLineGraph != null)
			{
				result = singleLineGraph;
			}
			else
			{
				Axis axis = target as Axis;
				if (axis != null)
				{
					result = (axis.Parent as SingleLineGraph);
				}
				else
				{
					GraphLine graphLine = target as GraphLine;
					if (graphLine != null)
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
			// When a single graph resolves, only its Parent is checked, so a target that is itself
			// a StackedLineGraph is reached only when no single graph is found.
			ISingleLineGraph singleLineGraph = GetSingleLineGraph();
			StackedLineGraph result;
			if (singleLineGraph != null)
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
			// Prefers the outer container: a single graph's parent when that parent is a
			// LineGraphBase, otherwise the single graph itself.
			SingleLineGraph singleLineGraph = GetSingleLineGraph();
			LineGraphBase result;
			if (singleLineGraph != null)
			{
				LineGraphBase lineGraph = singleLineGraph.Parent as LineGraphBase;
				if (lineGraph != null)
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
				if (target is LineGraphBase)
				{
					result = (target as LineGraphBase);
				}
				else
				{
					if (target is Axis)
					{
						// Only an Axis whose Parent is not a SingleLineGraph gets here, so that
						// Parent is returned as is.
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

		
		/// <summary>
		/// The explicit members return the same objects as the public typed accessors, widened to
		/// interface types.
		/// </summary>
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
