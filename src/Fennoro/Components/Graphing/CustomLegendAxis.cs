using System;
using System.Drawing;

namespace Fennoro.Components.Graphing
{
    /// <summary>
    /// Represents a special <see cref="Axis"/> that defines its own functionality for how the axis is drawn.
    /// </summary>
    public class CustomLegendAxis : Axis
    {

        /// <summary>
        /// This font is passed to the delegate on every draw and disposed by the finalizer, so the
        /// delegate must not dispose it.
        /// </summary>
        private Font TextFont;
        /// <summary>
        /// Receives this axis, the graphics, the font, startAlong, endAlong and axisEdge;
        /// titleOffset is not forwarded.
        /// </summary>
        private Action<CustomLegendAxis, Graphics, Font, float, float, float> _drawFunction;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomLegendAxis"/> class.
        /// </summary>
        /// <param name="parent">The <see cref="Graph2D"/> parent.</param>
        /// <param name="type">The type of <see cref="CustomLegendAxis"/> axis to be created.</param>
        /// <param name="side">The side of the <see cref="Graph2D"/> where this <see cref="CustomLegendAxis" /> should be found.</param>
        /// <param name="drawFunction">A delegate to be called when the axis needs to draw itself.</param>
        public CustomLegendAxis(SingleLineGraph parent, AxisType type, AxisSide side, Action<CustomLegendAxis, Graphics, Font, float, float, float> drawFunction) : base(parent, String.Empty, 0, 10, type, side)
        {
            _drawFunction = drawFunction;
            TextFont = new Font(FontFamily.GenericSansSerif, 12.0f);
        }

        /// <summary>
        /// Releases the font when the axis is collected.
        /// </summary>
        ~CustomLegendAxis()
        {
            TextFont.Dispose();
        }

        /// <summary>
        /// Returns the <see cref="Axis"/> width or height (depending on the <see cref="Axis.Direction"/>, which the axis would like <see cref="Graph2D"/> to allocate.
        /// </summary>
        /// <param name="g">The <see cref="Graphics"/> used to draw the axis.</param>
        /// <returns>The width or height, in points, needed to draw the axis labels.</returns>
        public override float GetDepth(Graphics g)
        {
            // Depth comes from the font alone, not from what the delegate draws: one text row plus
            // 8 points each side.
            if (Direction == AxisDirection.Horizontal)
                return SingleLineGraph.MeasureLabelDepth(g, TextFont) + 16;

            return 0.0f;
        }

        /// <summary>
        /// Displays a legend for a <see cref="Fennoro.Components.Graphing.Graph2D"/> control with the given options.
        /// </summary>
        /// <param name="g">The <see cref="Graphics"/> to draw the axis on.</param>
        /// <param name="startAlong">The point in the graph that this <see cref="Axis"/> should begin at.</param>
        /// <param name="endAlong">The point in the graph that this <see cref="Axis"/> should end at.</param>
        /// <param name="axisEdge">The left (<see cref="AxisSide.Primary"/>) or <see cref="AxisSide.Secondary"/> (right) edge that this <see cref="Axis"/> should be drawn.</param>
        /// <param name="titleOffset">The baseline from which the title of this <see cref="Axis"/> should be drawn.</param>
        public override void Draw(Graphics g, float startAlong, float endAlong, float axisEdge, float titleOffset)
        {
            // A null delegate draws nothing, yet a horizontal axis still reserves its depth,
            // leaving a blank strip.
            _drawFunction?.Invoke(this, g, TextFont, startAlong, endAlong, axisEdge);
        }
    }
}
