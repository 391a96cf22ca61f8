using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using GraphView = LineGraphing.LineGraphBase;

namespace SeismicLog.Graphing
{
	/// <summary>
	/// Base for saved settings that follow one graph: it holds the graph while attached and
	/// remembers whether it was ever attached; the graph itself is not saved.
	/// </summary>
	[Serializable]
	public abstract class GraphAttachmentBase : IDisposable, ISerializable
	{
		[NonSerialized]
		private GraphView graph;

		[NonSerialized]
		private bool disposed;

		private bool initialized;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected GraphAttachmentBase()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected GraphAttachmentBase(SerializationInfo info, StreamingContext context)
		{
			SerializationHelper.Default.ReadObject(this, typeof(GraphAttachmentBase), info, context);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (disposed)
			{
				throw new ObjectDisposedException(GetType().Name);
			}
			SerializationHelper.Default.WriteObject(this, typeof(GraphAttachmentBase), info, context);
		}

		public bool IsInitialized
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return initialized;
			}
		}

		/// <summary>
		/// Detaches from the previous graph first; captureSettings is for the derived class, which
		/// takes or restores its values after this call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetGraph(GraphView graph, bool captureSettings)
		{
			if (disposed)
			{
				throw new ObjectDisposedException(GetType().Name);
			}
			if (this.graph != null)
			{
				DetachFromGraph();
			}
			this.graph = graph;
			initialized = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected GraphView GetAttachedGraph()
		{
			return graph;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void DetachFromGraph()
		{
			graph = null;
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
				DetachFromGraph();
				disposed = true;
				graph = null;
				if (disposing)
				{
					GC.SuppressFinalize(this);
				}
			}
		}
	}
}
