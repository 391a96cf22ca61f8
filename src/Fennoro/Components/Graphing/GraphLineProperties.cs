/*
 * Holds one shared set of display settings for graph lines (name, visibility, line, fill, points
 * and bars) and keeps every attached GraphLine in step with it. Attaching either copies the
 * GraphLine's values into this object or pushes the stored values onto the line, then subscribes
 * one handler per setting's change event. When an attached line changes a setting, its handler
 * stores the new value and writes it to every attached line, while the ignoreEvents flag swallows
 * the change events those writes raise. Settings are serialized through CSSerializer, but the
 * attached list and the two flags are not, so OnDeserialized rebuilds them. Dispose detaches from
 * every line before marking the instance disposed; after that, several members throw
 * ObjectDisposedException while the detach methods return silently.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Drawing.Drawing2D;
using GraphLine = LineGraphing.GraphLine;

namespace Fennoro.Components.Graphing
{
	[Serializable]
    public class GraphLineProperties : GraphLineShapeBase, IDisposable, ISerializable
    {
        #region Fields

        /// <summary>
        /// The fields from here through pointsFillColor each match one GraphLine property of the
        /// same name. AttachToGraphLine copies them in either direction, and the change handlers
        /// keep them current.
        /// </summary>
        string name;
        bool visible;

        bool lineVisible;
        Color lineColor;
        DashStyle lineStyle;
        float lineWidth;

        bool fillVisible;
        Color fillColor;
        /// <summary>
        /// Alpha is a byte (0 to 255). The constructor starts fill and bars at 128, about half
        /// transparent.
        /// </summary>
        byte fillAlpha;
        float fillBaseline;

        bool barsVisible;
        Color barsColor;
        byte barsAlpha;
        float barsBaseline;
        float barsWidth;
        /// <summary>
        /// Stored and passed through as a plain string with no check. The constructor starts it as
        /// "left".
        /// </summary>
        string barsAlignment;

        bool pointsVisible;
        Common.Utils.ShapeType pointsShape;
        float pointsSize;
        Color pointsLineColor;
        Color pointsFillColor;

        /// <summary>
        /// Lines that currently hold subscriptions from this instance. No line appears twice,
        /// because AttachToGraphLine returns early on a duplicate.
        /// </summary>
        [NonSerialized]
        List<GraphLine> graphLines;
        [NonSerialized]
        bool disposed;
        /// <summary>
        /// True only while a handler is writing a value to the attached lines. The change events
        /// those writes raise then return at once instead of recursing back into the handlers.
        /// </summary>
        [NonSerialized]
        bool ignoreEvents;

        #endregion

        #region Properties

        /// <summary>
        /// Returns a read-only wrapper over the live list. The caller sees later attaches and
        /// detaches but cannot add or remove lines through it.
        /// </summary>
        public IList<GraphLine> GraphLines
        {
            get
            {
                if (disposed)
                    throw new ObjectDisposedException("GraphLineProperties instance is disposed");

                return graphLines.AsReadOnly();
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The constructor Unity's container is told to use. Fields not set here keep their type
        /// defaults: lineStyle is DashStyle.Solid, both baselines are 0, and the fill, bars and
        /// points visibility flags are false.
        /// </summary>
        [Unity.InjectionConstructor]
        public GraphLineProperties() : base()
        {
            name = "";
            visible = true;

            lineVisible = true;
            lineColor = Color.Black;
            lineWidth = 1.0f;

            fillColor = Color.Black;
            fillAlpha = 128;

            barsColor = Color.Black;
            barsAlpha = 128;
            barsWidth = 1.0f;
            barsAlignment = "left";

            pointsShape = Common.Utils.ShapeType.Circle;
            pointsSize = 1.0f;
            pointsLineColor = Color.Black;
            pointsFillColor = Color.Black;

            graphLines = new List<GraphLine>();
        }

        /// <summary>
        /// Runs this() first so the defaults and an empty graphLines list exist. It then hands this
        /// instance and the SerializationInfo to CSSerializer.DeserializeObject.
        /// </summary>
        protected GraphLineProperties(SerializationInfo info, StreamingContext context) : this()
        {
            CSSerializer.DeserializeObject(this, typeof(GraphLineProperties), info, context);
        }

        /// <summary>
        /// Serialization goes through CSSerializer with the declared type GraphLineProperties. It
        /// is refused once the instance is disposed.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (disposed)
                throw new ObjectDisposedException("GraphLineProperties instance is disposed");

            CSSerializer.SerializeObject(this, typeof(GraphLineProperties), info, context);
        }

        /// <summary>
        /// Takes its settings from gl (initFromGL is true), so the new object starts out matching
        /// that line and stays attached to it.
        /// </summary>
        public GraphLineProperties(GraphLine gl) : this()
        {
            this.AttachToGraphLine(gl, true);
        }
		#endregion


		#region Handling of GraphLines

        /// <summary>
        /// Links gl to this shared settings object. If initFromGL is true, gl's current values
        /// become the shared values; otherwise the shared values overwrite gl's. Values copied in
        /// from gl are not pushed to lines that were already attached, so those lines keep their
        /// old values until the next change event.
        /// </summary>
        public void AttachToGraphLine(GraphLine gl, bool initFromGL)
        {
            if (disposed)
                throw new ObjectDisposedException("GraphLineProperties instance is disposed");

            // A line that is already attached is left alone, and initFromGL is ignored for it.
            // This also stops a second set of subscriptions, which would make every handler run
            // twice per change.
            if (graphLines.Contains(gl))
                return;

            // List.Contains(null) is false when no null is stored, so a null line gets past the
            // duplicate check and fails here.
            if (gl == null) throw new ArgumentNullException();

            if (initFromGL)
            {
                // copy values from the GraphLine
                name = gl.Name;
                visible = gl.Visible;

                lineVisible = gl.LineVisible;
                lineColor = gl.LineColor;
                lineStyle = gl.LineStyle;
                lineWidth = gl.LineWidth;

                fillVisible = gl.FillVisible;
                fillColor = gl.FillColor;
                fillAlpha = gl.FillAlpha;
                fillBaseline = gl.FillBaseline;

                pointsVisible = gl.PointsVisible;
                pointsShape = gl.PointsShape;
                pointsSize = gl.PointsSize;
                pointsLineColor = gl.PointsLineColor;
                pointsFillColor = gl.PointsFillColor;

                barsVisible = gl.BarsVisible;
                barsColor = gl.BarsColor;
                barsAlpha = gl.BarsAlpha;
                barsBaseline = gl.BarsBaseline;
                barsAlignment = gl.BarsAlignment;
                barsWidth = gl.BarsWidth;
            }
            else // copy values to the GraphLine
            {
                // These writes may raise gl's change events, but this object's handlers are not
                // subscribed yet. The writes therefore do not come back here.
                gl.Name = name;
                gl.Visible = visible;

                gl.LineVisible = lineVisible;
                gl.LineColor = lineColor;
                gl.LineStyle = lineStyle;
                gl.LineWidth = lineWidth;

                gl.FillVisible = fillVisible;
                gl.FillColor = fillColor;
                gl.FillAlpha = fillAlpha;
                gl.FillBaseline = fillBaseline;

                gl.PointsVisible = pointsVisible;
                gl.PointsSize = pointsSize;
                gl.PointsShape = pointsShape;
                gl.PointsLineColor = pointsLineColor;
                gl.PointsFillColor = pointsFillColor;

                gl.BarsVisible = barsVisible;
                gl.BarsColor = barsColor;
                gl.BarsAlpha = barsAlpha;
                gl.BarsBaseline = barsBaseline;
                gl.BarsWidth = barsWidth;
                gl.BarsAlignment = barsAlignment;
            }

            // Subscribing only after the copy is what keeps that copy from triggering handlers.
            // Every subscription here must have a matching removal in DetachFromGraphLine.
            gl.NameChanged += new EventHandler(graphLine_NameChanged);
            gl.VisibleChanged += new EventHandler(graphLine_VisibleChanged);

            gl.LineVisibleChanged += new EventHandler(graphLine_LineVisibleChanged);
            gl.LineColorChanged += new EventHandler(graphLine_LineColorChanged);
            gl.LineStyleChanged += new EventHandler(graphLine_LineStyleChanged);
            gl.LineWidthChanged += new EventHandler(graphLine_LineWidthChanged);

            gl.FillVisibleChanged += new EventHandler(graphLine_FillVisibleChanged);
            gl.FillColorChanged += new EventHandler(graphLine_FillColorChanged);
            gl.FillAlphaChanged += new EventHandler(graphLine_FillAlphaChanged);
            gl.FillBaselineChanged += new EventHandler(graphLine_FillBaselineChanged);

            gl.PointsVisibleChanged += new EventHandler(graphLine_PointsVisibleChanged);
            gl.PointsShapeChanged += new EventHandler(graphLine_PointsShapeChanged);
            gl.PointsSizeChanged += new EventHandler(graphLine_PointsSizeChanged);
            gl.PointsLineColorChanged += new EventHandler(graphLine_PointsLineColorChanged);
            gl.PointsFillColorChanged += new EventHandler(graphLine_PointsFillColorChanged);

            gl.BarsVisibleChanged += new EventHandler(graphLine_BarsVisibleChanged);
            gl.BarsColorChanged += new EventHandler(graphLine_BarsColorChanged);
            gl.BarsAlphaChanged += new EventHandler(graphLine_BarsAlphaChanged);
            gl.BarsBaselineChanged += new EventHandler(graphLine_BarsBaselineChanged);
            gl.BarsWidthChanged += new EventHandler(graphLine_BarsWidthChanged);
            gl.BarsAlignmentChanged += new EventHandler(graphLine_BarsAlignmentChanged);

            // The line joins the list only after it is fully wired. Handlers running later will
            // then include it when they distribute values.
            graphLines.Add(gl);
        }

        /// <summary>
        /// Reverses AttachToGraphLine for one line. Unknown or null lines and calls after disposal
        /// are ignored instead of throwing.
        /// </summary>
        public void DetachFromGraphLine(GraphLine gl)
        {
            if (disposed)
                return;

            if (!graphLines.Contains(gl))
                return;

            // A new delegate with the same target and method compares equal to the one added.
            // Removing it this way therefore drops the subscription made in AttachToGraphLine.
            gl.NameChanged -= new EventHandler(graphLine_NameChanged);
            gl.VisibleChanged -= new EventHandler(graphLine_VisibleChanged);

            gl.LineVisibleChanged -= new EventHandler(graphLine_LineVisibleChanged);
            gl.LineColorChanged -= new EventHandler(graphLine_LineColorChanged);
            gl.LineStyleChanged -= new EventHandler(graphLine_LineStyleChanged);
            gl.LineWidthChanged -= new EventHandler(graphLine_LineWidthChanged);

            gl.FillVisibleChanged -= new EventHandler(graphLine_FillVisibleChanged);
            gl.FillColorChanged -= new EventHandler(graphLine_FillColorChanged);
            gl.FillAlphaChanged -= new EventHandler(graphLine_FillAlphaChanged);
            gl.FillBaselineChanged -= new EventHandler(graphLine_FillBaselineChanged);

            gl.PointsVisibleChanged -= new EventHandler(graphLine_PointsVisibleChanged);
            gl.PointsShapeChanged -= new EventHandler(graphLine_PointsShapeChanged);
            gl.PointsSizeChanged -= new EventHandler(graphLine_PointsSizeChanged);
            gl.PointsLineColorChanged -= new EventHandler(graphLine_PointsLineColorChanged);
            gl.PointsFillColorChanged -= new EventHandler(graphLine_PointsFillColorChanged);

            gl.BarsVisibleChanged -= new EventHandler(graphLine_BarsVisibleChanged);
            gl.BarsColorChanged -= new EventHandler(graphLine_BarsColorChanged);
            gl.BarsAlphaChanged -= new EventHandler(graphLine_BarsAlphaChanged);
            gl.BarsBaselineChanged -= new EventHandler(graphLine_BarsBaselineChanged);
            gl.BarsWidthChanged -= new EventHandler(graphLine_BarsWidthChanged);
            gl.BarsAlignmentChanged -= new EventHandler(graphLine_BarsAlignmentChanged);

            graphLines.Remove(gl);
        }

        /// <summary>
        /// Removes the first entry each time because DetachFromGraphLine removes the line from the
        /// list; a foreach would fail once the list changed. Each pass shrinks the list by one, so
        /// the loop ends.
        /// </summary>
        public void DetachFromAllGraphLines()
        {
            if (disposed)
                return;

            while (graphLines.Count > 0)
                DetachFromGraphLine(graphLines[0]);
        }

        /// <summary>
        /// Membership uses the list's IndexOf, so the result follows GraphLine's equality.
        /// </summary>
        public bool IsAttachedTo(GraphLine gl)
        {
            if (disposed)
                throw new ObjectDisposedException("GraphLineProperties instance is disposed");
            return (graphLines.IndexOf(gl) >= 0);
        }

        /// <summary>
        /// Has no disposed check. After disposal the list has been emptied, so this reads false.
        /// </summary>
        public bool IsAttached
        {
            get { return (graphLines.Count > 0); }
        }

        /// <summary>
        /// Every handler below follows this pattern. Example: lines A, B and C are attached and
        /// A.Name is set to "x". A raises NameChanged, this stores "x", sets ignoreEvents and
        /// writes "x" to A, B and C. The NameChanged events from B and C return at the top, and the
        /// flag is then cleared.
        /// </summary>
        void graphLine_NameChanged(object sender, EventArgs e)
        {
            if (ignoreEvents)
                return;

            GraphLine gl = (GraphLine)sender;

            ignoreEvents = true;
            // Every handler casts sender to GraphLine, so it expects to be raised only by an
            // attached line.
            name = gl.Name;
            // distribute changes to all other graphLines
            if (graphLines.Count > 1)
            {
                // The sender is in the list too and simply receives its own value again. With a
                // single attached line the loop is skipped, since that line already holds the
                // value.
                foreach (GraphLine l in graphLines)
                    l.Name = this.name;
            }


            // This reset is not in a finally block. If a setter in the loop throws, the flag stays
            // true and this object ignores every later change event.
            ignoreEvents = false;
        }

        /// <summary>
        /// Same pattern as graphLine_NameChanged, for the overall Visible flag.
        /// </summary>
        void graphLine_VisibleChanged(object sender, EventArgs e)
        {
            if (ignoreEvents)
                return;
            
            GraphLine gl = (GraphLine)sender;
            ignoreEvents = true;
            visible = gl.Visible;
            // distribute changes to all other graphLines
            if (graphLines.Count > 1)
            {
                foreach (GraphLine l in graphLines)
                    l.Visible = this.visible;
            }
            ignoreEvents = false;
        }


        /// <summary>
        /// Same pattern, for whether the connecting line is drawn.
        /// </summary>
        void graphLine_LineVisibleChanged(object sender, EventArgs e)
        {
            if (ignoreEvents)
                return;

            GraphLine gl = (GraphLine)sender;
            ignoreEvents = true;
            lineVisible = gl.LineVisible;
            // distribute changes to all other graphLines
            if (graphLines.Count > 1)
            {
                foreach (GraphLine l in graphLines)
                    l.LineVisible = this.lineVisible;
            }
            ignoreEvents = false;
        }

        void graphLine_LineWidthChanged(object sender, EventArgs e)
        {
            if (ignoreEvents)
                return;

            GraphLine gl = (GraphLine)sender;
            ignoreEvents = true;
            lineWidth = gl.LineWidth;
            // distribute changes to all other graphLines
            if (graphLines.Count > 1)
            {
                foreach (GraphLine l in graphLines)
                    l.LineWidth = this.lineWidth;
            }
            ignoreEvents = false;
        }

        /// <summary>
        /// Same pattern, for the pen DashStyle.
        /// </summary>
        void graphLine_LineStyleChanged(object sender, EventArgs e)
        {
            if (ignoreEvents)
                return;

            GraphLine gl = (GraphLine)sender;
            ignoreEvents = true;
            lineStyle = gl.LineStyle;
            // distribute changes to all other graphLines
            if (graphLines.Count > 1)
            {
                foreach (GraphLine l in graphLines)
                    l.LineStyle = this.lineStyle;
            }
            ignoreEvents = false;
        }

        /// <summary>
        /// Same pattern, with one addition: a line with UseAltY set also pushes the colour to its
        /// parent graph's AltYAxis.ForeColor.
        /// </summary>
        void graphLine_LineColorChanged(object sender, EventArgs e)
        {
            if (ignoreEvents)
                return;

            GraphLine gl = (GraphLine)sender;
            ignoreEvents = true;
            lineColor = gl.LineColor;
            // This runs for the sender even when it is the only attached line, so its alternate Y
            // axis follows its colour in that case too.
            if (gl.UseAltY) 
            	gl.ParentGraph.AltYAxis.ForeColor = this.lineColor;
            // distribute changes to all other graphLines
            if (graphLines.Count > 1)
            {
                foreach (GraphLine l in graphLines)
                {
                    l.LineColor = this.lineColor;
                    // Each line is checked separately, so only lines on the alternate axis
                    // recolour it. Several such lines on one graph all write the same colour.
                    if (l.UseAltY) l.ParentGraph.AltYAxis.ForeColor = this.lineColor;
                }
            }
            ignoreEvents = false;
        }

        /// <summary>
        /// Same pattern as graphLine_NameChanged, for fill visibility.
        /// </summary>
        void graphLine_FillVisibleChanged(object sender, EventArgs e)
        {
            if (ignoreEvents)
                return;

            GraphLine gl = (GraphLine)sender;
            ignoreEvents = true;
            fillVisible = gl.FillVisible;
            // distribute changes to all other graphLines
            if (graphLines.Count > 1)
            {
                foreach (GraphLine l in graphLines)
                    l.FillVisible = this.fillVisible;
            }
            ignoreEvents = false;
        }

        void graphLine_FillColorChanged(object sender, EventArgs e)
        {
            if (ignoreEvents)
                return;

            GraphLine gl = (GraphLine)sender;
            ignoreEvents = true;
            fillColor = gl.FillColor;
            // distribute changes to all other graphLines
            if (graphLines.Count > 1)
            {
                foreach (GraphLine l in graphLines)
                    l.FillColor = this.fillColor;
            }
            ignoreEvents = false;
        }

        /// <summary>
        /// Same pattern, for the fill alpha byte.
        /// </summary>
        void graphLine_FillAlphaChanged(object sender, EventArgs e)
        {
            if (ignoreEvents)
                return;

            GraphLine gl = (GraphLine)sender;
            ignoreEvents = true;
            fillAlpha = gl.FillAlpha;
            // distribute changes to all other graphLines
            if (graphLines.Count > 1)
            {
                foreach (GraphLine l in graphLines)
                    l.FillAlpha = this.fillAlpha;
            }
            ignoreEvents = false;
        }

        /// <summary>
        /// Same pattern, for the float the fill is drawn down to.
        /// </summary>
        void graphLine_FillBaselineChanged(object sender, EventArgs e)
        {
            if (ignoreEvents)
                return;

            GraphLine gl = (GraphLine)sender;
            ignoreEvents = true;
            fillBaseline = gl.FillBaseline;
            // distribute changes to all other graphLines
            if (graphLines.Count > 1)
            {
                foreach (GraphLine l in graphLines)
                    l.FillBaseline = this.fillBaseline;
            }
            ignoreEvents = false;
        }

        /// <summary>
        /// Same pattern, for point marker visibility.
        /// </summary>
        void graphLine_PointsVisibleChanged(object sender, EventArgs e)
        {
            if (ignoreEvents)
                return;

            GraphLine gl = (GraphLine)sender;
            ignoreEvents = true;
            pointsVisible = gl.PointsVisible;
            // distribute changes to all other graphLines
            if (graphLines.Count > 1)
            {
                foreach (GraphLine l in graphLines)
                    l.PointsVisible = this.pointsVisible;
            }
            ignoreEvents = false;
        }

        /// <summary>
        /// Same pattern, for the ShapeType of point markers.
        /// </summary>
        void graphLine_PointsShapeChanged(object sender, EventArgs e)
        {
            if (ignoreEvents)
                return;

            GraphLine gl = (GraphLine)sender;
            ignoreEvents = true;
            pointsShape = gl.PointsShape;
            // distribute changes to all other graphLines
            if (graphLines.Count > 1)
            {
                foreach (GraphLine l in graphLines)
                    l.PointsShape = this.pointsShape;
            }
            ignoreEvents = false;
        }

        void graphLine_PointsSizeChanged(object sender, EventArgs e)
        {
            if (ignoreEvents)
                return;

            GraphLine gl = (GraphLine)sender;
            ignoreEvents = true;
            pointsSize = gl.PointsSize;
            // distribute changes to all other graphLines
            if (graphLines.Count > 1)
            {
                foreach (GraphLine l in graphLines)
                    l.PointsSize = this.pointsSize;
            }
            ignoreEvents = false;
        }

        void graphLine_PointsLineColorChanged(object sender, EventArgs e)
        {
            if (ignoreEvents)
                return;

            GraphLine gl = (GraphLine)sender;
            ignoreEvents = true;
            pointsLineColor = gl.PointsLineColor;
            // distribute changes to all other graphLines
            if (graphLines.Count > 1)
            {
                foreach (GraphLine l in graphLines)
                    l.PointsLineColor = this.pointsLineColor;
            }
            ignoreEvents = false;
        }

        void graphLine_PointsFillColorChanged(object sender, EventArgs e)
        {
            if (ignoreEvents)
                return;

            GraphLine gl = (GraphLine)sender;
            ignoreEvents = true;
            pointsFillColor = gl.PointsFillColor;
            // distribute changes to all other graphLines
            if (graphLines.Count > 1)
            {
                foreach (GraphLine l in graphLines)
                    l.PointsFillColor = this.pointsFillColor;
            }
            ignoreEvents = false;
        }

        /// <summary>
        /// Same pattern, for bar visibility.
        /// </summary>
        void graphLine_BarsVisibleChanged(object sender, EventArgs e)
        {
            if (ignoreEvents)
                return;

            GraphLine gl = (GraphLine)sender;
            ignoreEvents = true;
            barsVisible = gl.BarsVisible;
            // distribute changes to all other graphLines
            if (graphLines.Count > 1)
            {
                foreach (GraphLine l in graphLines)
                    l.BarsVisible = this.barsVisible;
            }
            ignoreEvents = false;
        }

        void graphLine_BarsColorChanged(object sender, EventArgs e)
        {
            if (ignoreEvents)
                return;

            GraphLine gl = (GraphLine)sender;
            ignoreEvents = true;
            barsColor = gl.BarsColor;
            // distribute changes to all other graphLines
            if (graphLines.Count > 1)
            {
                foreach (GraphLine l in graphLines)
                    l.BarsColor = this.barsColor;
            }
            ignoreEvents = false;
        }

        void graphLine_BarsAlphaChanged(object sender, EventArgs e)
        {
            if (ignoreEvents)
                return;

            GraphLine gl = (GraphLine)sender;
            ignoreEvents = true;
            barsAlpha = gl.BarsAlpha;
            // distribute changes to all other graphLines
            if (graphLines.Count > 1)
            {
                foreach (GraphLine l in graphLines)
                    l.BarsAlpha = this.barsAlpha;
            }
            ignoreEvents = false;
        }

        /// <summary>
        /// Same pattern, for the bar baseline.
        /// </summary>
        void graphLine_BarsBaselineChanged(object sender, EventArgs e)
        {
            if (ignoreEvents)
                return;

            GraphLine gl = (GraphLine)sender;
            ignoreEvents = true;
            barsBaseline = gl.BarsBaseline;
            // distribute changes to all other graphLines
            if (graphLines.Count > 1)
            {
                foreach (GraphLine l in graphLines)
                    l.BarsBaseline = this.barsBaseline;
            }
            ignoreEvents = false;
        }

        void graphLine_BarsWidthChanged(object sender, EventArgs e)
        {
            if (ignoreEvents)
                return;

            GraphLine gl = (GraphLine)sender;
            ignoreEvents = true;
            barsWidth = gl.BarsWidth;
            // distribute changes to all other graphLines
            if (graphLines.Count > 1)
            {
                foreach (GraphLine l in graphLines)
                    l.BarsWidth = this.barsWidth;
            }
            ignoreEvents = false;
        }

        /// <summary>
        /// Same pattern, for the alignment string, which is copied without checks.
        /// </summary>
        void graphLine_BarsAlignmentChanged(object sender, EventArgs e)
        {
            if (ignoreEvents)
                return;

            GraphLine gl = (GraphLine)sender;
            ignoreEvents = true;
            barsAlignment = gl.BarsAlignment;
            // distribute changes to all other graphLines
            if (graphLines.Count > 1)
            {
                foreach (GraphLine l in graphLines)
                    l.BarsAlignment = this.barsAlignment;
            }
            ignoreEvents = false;
        }

        #endregion

        #region Deserialization callback, Disposing, Destructor

        /// <summary>
        /// Fields marked NonSerialized come back at their defaults. This gives graphLines a fresh
        /// empty list, so a deserialized object starts with no lines attached, and clears both
        /// flags.
        /// </summary>
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
            this.graphLines = new List<GraphLine>();
            this.disposed = false;
            this.ignoreEvents = false;
        }

        /// <summary>
        /// Public disposal path. Passing true also removes the finalizer from the queue.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// A second call returns at once. Lines are detached from the last index down, so removing
        /// each one does not shift the entries still to be visited.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed)
                return;

            for (int i = graphLines.Count - 1; i >= 0; i--)
                this.DetachFromGraphLine(graphLines[i]);

            // Set only after the loop, because DetachFromGraphLine does nothing once disposed is
            // true.
            this.disposed = true;

            // Only the explicit Dispose call suppresses finalization. When running from the
            // finalizer, there is nothing left to suppress.
            if (disposing)
                GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The finalizer path also runs the detach loop, with disposing set to false.
        /// </summary>
        ~GraphLineProperties()
        {
            Dispose(false);
        }

        #endregion
    }
}
