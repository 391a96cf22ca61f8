using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Fennoro.Components.Graphing;
using SeismicLog.SeismogramDisplay.SyntheticDisplay;

namespace LineGraphing
{
	/// <summary>
	/// The overlays of the graph base: reference lines, bands and markers drawn over the plot area
	/// of every graph it shows, at their values on its axes, once the graph itself is painted.
	/// </summary>
	public abstract partial class LineGraphBase
	{
		readonly List<SyntheticMedia> annotations = new List<SyntheticMedia>();
		bool annotationsPainted;

		public IList<SyntheticMedia> Annotations
		{
			get { return annotations.AsReadOnly(); }
		}

		public void AddAnnotation(SyntheticMedia annotation)
		{
			if (!annotationsPainted)
			{
				Paint += DrawAnnotations;
				annotationsPainted = true;
			}
			annotations.Add(annotation);
			annotation.ParametersChanged += OnAnnotationChanged;
			Invalidate();
		}

		public void RemoveAnnotation(SyntheticMedia annotation)
		{
			if (annotations.Remove(annotation))
			{
				annotation.ParametersChanged -= OnAnnotationChanged;
				Invalidate();
			}
		}

		void OnAnnotationChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		/// <summary>
		/// A graph not laid out by the line-graph painting (an image track, which draws the
		/// overlays in its own strip) has an empty GraphArea and is skipped.
		/// </summary>
		void DrawAnnotations(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			foreach (SingleLineGraph graph in GetGraphs())
			{
				if (!graph.AnnotationsVisible || graph.GraphArea.IsEmpty)
					continue;
				Region clip = g.Clip;
				g.SetClip(graph.GraphArea);
				foreach (SyntheticMedia annotation in annotations)
				{
					using (Matrix m = graph.GetTransform(graph.GraphArea, annotation.UseAltX ? AxisSide.Secondary : AxisSide.Primary, annotation.UseAltY ? AxisSide.Secondary : AxisSide.Primary))
						annotation.Draw(g, m, annotation.UseAltX ? graph.AltXAxis : graph.XAxis, annotation.UseAltY ? graph.AltYAxis : graph.YAxis);
				}
				g.Clip = clip;
			}
		}
	}
}
