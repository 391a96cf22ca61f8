using System;
using System.Runtime.Serialization;
using Unity;
using SeismicGraph = Fennoro.Components.Graphing.SingleLineGraph;

namespace SeismicLog.Graphing {
	[Serializable()]
	public class GraphYAxisAttachment : GraphAttachmentBase, IGraphAttachment, IGraphComponent, ISerializable, IDisposable {
		private bool isDetached;
		private AxisSettings yAxisController;
		private AxisSettings altYAxisController;
		private float gridYSpacing;
		private SeismicGraph GetGraph() {
			return (SeismicGraph)GetAttachedGraph();
		}
		[InjectionConstructor]
		public GraphYAxisAttachment() {
			RuntimeSupport.Current.EnsureInitialized();
		}
		public GraphYAxisAttachment(SeismicGraph graph) {
			RuntimeSupport.Current.EnsureInitialized();
			AttachToGraph(graph, true);
		}
		protected GraphYAxisAttachment(SerializationInfo info, StreamingContext context) : base(info, context) {
			RuntimeSupport.Current.EnsureInitialized();
			SerializationHelper.Default.ReadObject(this, typeof(GraphYAxisAttachment), info, context);
		}
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
			SerializationHelper.Default.WriteObject(this, typeof(GraphYAxisAttachment), info, context);
		}
		public void AttachToGraph(SeismicGraph graph, bool attach) {
			SetGraph(graph, attach);
			if(attach) {
				// Both controllers are created together on the first attach and reused afterwards,
				// so the detach branch below relies on an earlier attach.
				if(yAxisController == null) {
					yAxisController = new AxisSettings(graph.YAxis);
					altYAxisController = new AxisSettings(graph.AltYAxis);
				}
				else {
					yAxisController.AttachToAxis(graph.YAxis, true);
					altYAxisController.AttachToAxis(graph.AltYAxis, true);
				}
				// On attach the graph's current spacing is adopted, so the assignment below writes
				// back the same value; on the other path it pushes the stored spacing to the graph.
				gridYSpacing = graph.GridYSpacing;
			}
			else {
				yAxisController.AttachToAxis(graph.YAxis, false);
				altYAxisController.AttachToAxis(graph.AltYAxis, false);
			}
			graph.GridYSpacing = gridYSpacing;
			graph.GridYSpacingChanged += OnGridYSpacingChanged;
			if(attach) {
				isDetached = false;
			}
		}
		void IGraphAttachment.AttachToGraph(IGraph graph, bool attach) {
			AttachToGraph((SeismicGraph)graph, attach);
		}
		public override void DetachFromGraph() {
			if(isDetached) {
				return;
			}
			// The flag is set before the graph check, so any later call returns at once until the
			// next attach, even when this one found no graph.
			isDetached = true;
			if(GetGraph() == null) {
				return;
			}
			// Axes and the event hook are released before the base detach, while GetGraph still
			// returns the graph.
			yAxisController.DetachFromAxis();
			altYAxisController.DetachFromAxis();
			GetGraph().GridYSpacingChanged -= OnGridYSpacingChanged;
			base.DetachFromGraph();
		}
		private void OnGridYSpacingChanged(object sender, EventArgs e) {
			// Keeps the stored spacing in step with the graph so that GetObjectData saves the
			// current value.
			gridYSpacing = GetGraph().GridYSpacing;
		}
	}
}
