/*
 * Abstract base that records a line graph's back color, grid visibility, grid color, grid X
 * spacing and orientation, plus AxisSettings for its X axis and alternate X axis. AttachToGraph
 * either captures these from the graph or restores the saved values onto it. It attaches both axis
 * settings the same way, then subscribes to the graph's change events so the fields follow later
 * edits. DetachFromGraph unhooks the graph and both axes, and Dispose also disposes the axis
 * settings. Subclasses reach the attached graph through Graph.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using GraphView = LineGraphing.LineGraphBase;

namespace SeismicLog.Graphing
{
	[Serializable]
	public abstract class GraphSettings : IDisposable, ISerializable
	{
		[NonSerialized]
		private GraphView graph;

		[NonSerialized]
		private bool disposed;

		/// <summary>
		/// Created by the first capturing attach and reused by later attaches; disposed together
		/// with this object.
		/// </summary>
		private AxisSettings xAxisSettings;

		private AxisSettings altXAxisSettings;

		private Color graphBackColor;

		private bool gridVisible;

		private Color gridColor;

		private float gridXSpacing;

		private bool xAxisVertical;

		/// <summary>
		/// Set when AttachToGraph completes; nothing in this class clears it, so it stays true
		/// after detaching.
		/// </summary>
		private bool initialized;

		protected GraphView Graph
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Null before the first attach, after DetachFromGraph and after Dispose.
				return graph;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected GraphSettings()
		{
			RuntimeInit.Instance.Run();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected GraphSettings(GraphView graph)
		{
			RuntimeInit.Instance.Run();
			// Passing true captures the graph's current state into the fields and both axis
			// settings.
			AttachToGraph(graph, true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected GraphSettings(SerializationInfo info, StreamingContext context)
		{
			RuntimeInit.Instance.Run();
			SerializationHelper.Default.ReadObject(this, typeof(GraphSettings), info, context);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (disposed)
			{
				throw new ObjectDisposedException(StringTable.Default.Get(34752));
			}
			SerializationHelper.Default.WriteObject(this, typeof(GraphSettings), info, context);
		}

		public bool IsInitialized
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return initialized;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void AttachToGraph(GraphView graph, bool captureSettings)
		{
			if (disposed)
			{
				throw new ObjectDisposedException(StringTable.Default.Get(34794));
			}
			if (this.graph != null)
			{
				// Unhooks the previous graph and its axes so their events stop updating these
				// fields.
				DetachFromGraph();
			}
			if (captureSettings)
			{
				// On the first capture, both axis settings are built with the AxisSettings(Axis)
				// constructor, which itself captures; on later captures the existing objects are
				// re-pointed with captureSettings true.
				if (xAxisSettings == null)
				{
					xAxisSettings = new AxisSettings(graph.XAxis);
					altXAxisSettings = new AxisSettings(graph.AltXAxis);
				}
				else
				{
					xAxisSettings.AttachToAxis(graph.XAxis, true);
					altXAxisSettings.AttachToAxis(graph.AltXAxis, true);
				}
				graphBackColor = graph.GraphBackColor;
				gridVisible = graph.GridVisible;
				gridColor = graph.GridColor;
				gridXSpacing = graph.GridXSpacing;
				xAxisVertical = graph.XAxisVertical;
			}
			else
			{
				// Restore path: the stored axis values are applied first, then the graph-level
				// properties.
				xAxisSettings.AttachToAxis(graph.XAxis, false);
				altXAxisSettings.AttachToAxis(graph.AltXAxis, false);
				graph.GraphBackColor = graphBackColor;
				graph.GridColor = gridColor;
				graph.GridVisible = gridVisible;
				graph.GridXSpacing = gridXSpacing;
				graph.XAxisVertical = xAxisVertical;
			}
			// Handlers are added after the restore writes, so changes raised by those writes do
			// not feed back into the fields.
			graph.GraphBackColorChanged += new EventHandler(OnGraphBackColorChanged);
			graph.GridVisibleChanged += new EventHandler(OnGridVisibleChanged);
			graph.GridColorChanged += new EventHandler(OnGridColorChanged);
			graph.GridXSpacingChanged += new EventHandler(OnGridXSpacingChanged);
			graph.OrientationChanged += new EventHandler(OnOrientationChanged);
			this.graph = graph;
			initialized = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void DetachFromGraph()
		{
			if (!disposed && graph != null)
			{
				// The axes are detached along with the graph, so axis edits stop updating the axis
				// settings while no graph is attached.
				xAxisSettings.DetachFromAxis();
				altXAxisSettings.DetachFromAxis();
				graph.GraphBackColorChanged -= new EventHandler(OnGraphBackColorChanged);
				graph.GridVisibleChanged -= new EventHandler(OnGridVisibleChanged);
				graph.GridColorChanged -= new EventHandler(OnGridColorChanged);
				graph.GridXSpacingChanged -= new EventHandler(OnGridXSpacingChanged);
				graph.OrientationChanged -= new EventHandler(OnOrientationChanged);
				graph = null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGraphBackColorChanged(object sender, EventArgs e)
		{
			if (!disposed && graph != null)
			{
				graphBackColor = graph.GraphBackColor;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGridVisibleChanged(object sender, EventArgs e)
		{
			if (!disposed && graph != null)
			{
				gridVisible = graph.GridVisible;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGridXSpacingChanged(object sender, EventArgs e)
		{
			if (!disposed && graph != null)
			{
				gridXSpacing = graph.GridXSpacing;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGridColorChanged(object sender, EventArgs e)
		{
			if (!disposed && graph != null)
			{
				gridColor = graph.GridColor;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnOrientationChanged(object sender, EventArgs e)
		{
			if (!disposed && graph != null)
			{
				xAxisVertical = graph.XAxisVertical;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			Dispose(true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				// Must run before disposed is set, because DetachFromGraph does nothing once
				// disposed is true.
				DetachFromGraph();
				// The axis settings are null on an instance that has never done a capturing
				// attach.
				if (xAxisSettings != null)
				{
					xAxisSettings.Dispose();
				}
				if (altXAxisSettings != null)
				{
					altXAxisSettings.Dispose();
				}
				graph = null;
				disposed = true;
				if (disposing)
				{
					GC.SuppressFinalize(this);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		~GraphSettings()
		{
			Dispose(false);
		}
	}
}
