using System;
using System.Drawing;
using GraphLine = LineGraphing.GraphLine;

namespace Fennoro.Components.Graphing
{
    /// <summary>
    /// Represents a special <see cref="Axis"/> used to display a <see cref="Graph2D"/> legend.
    /// </summary>
    public class LegendAxis : Axis
    {

        private Font TextFont;

        /// <summary>
        /// Initializes a new instance of the <see cref="LegendAxis"/> class.
        /// </summary>
        /// <param name="parent">The parent <see cref="Graph2D"/> to which this <see cref="LegendAxis"/> belongs.</param>
        /// <param name="type">The type of <see cref="LegendAxis"/> axis to be created.</param>
        /// <param name="side">The side of the <see cref="Graph2D"/> where this <see cref="LegendAxis"/> should be found.</param>
        public LegendAxis(SingleLineGraph parent, AxisType type, AxisSide side) : base(parent, String.Empty, 0, 10, type, side)
        {
            // GetDepth and Draw both measure this one font, so the reserved strip matches the
            // height of the text drawn.
            TextFont = new Font(FontFamily.GenericSansSerif, 12.0f);
        }

        /// <summary>
        /// Releases the font when the axis is collected; nothing else here disposes it.
        /// </summary>
        ~LegendAxis()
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
            // One text row plus 8 points each side, matching the 8-point offsets in Draw; an
            // 18-point row reserves 34. Vertical legends reserve nothing.
            if (Direction == AxisDirection.Horizontal)
                return SingleLineGraph.MeasureLabelDepth(g, TextFont) + 16;

            return 0.0f;
        }

        /// <summary>
        /// Displays a legend for a <see cref="Graph2D"/> control with the given options.
        /// </summary>
        /// <param name="g">The <see cref="Graphics"/> to draw the axis on.</param>
        /// <param name="startAlong">The point in the graph that this <see cref="Axis"/> should begin at.</param>
        /// <param name="endAlong">The point in the graph that this <see cref="Axis"/> should end at.</param>
        /// <param name="axisEdge">The left (<see cref="AxisSide.Primary"/>) or <see cref="AxisSide.Secondary"/> (right) edge that this <see cref="Axis"/> should be drawn.</param>
        /// <param name="titleOffset">The baseline from which the title of this <see cref="Axis"/> should be drawn.</param>
        public override void Draw(Graphics g, float startAlong, float endAlong, float axisEdge, float titleOffset)
        {
            var fontSize = SingleLineGraph.MeasureLabelDepth(g, TextFont);
            const int size = 30;

            float pt = (Direction == AxisDirection.Horizontal ? startAlong : axisEdge);

            // Only horizontal legends are drawn. The side test reduces to the axis being an X
            // axis. With fontSize 18 and axisEdge 100, an X axis puts the text row at 74 to 92
            // with the line at 83, and any other axis at 108 to 126 with the line at 117.
            if (AxisDirection.Horizontal == Direction)
            {
                // flag to determine if the text should be above or below
                var textBelow = Side == AxisSide.Primary && AxisType == AxisType.XAxis ||
                                Side == AxisSide.Secondary && AxisType == AxisType.XAxis;
                // the y value where the text should be centered
                var textY = textBelow ? axisEdge - fontSize - 8 : axisEdge + 8;
                // the y value for the line (directly above or below the center of the text)
                var lineY = textBelow ? axisEdge - fontSize / 2 - 8 : axisEdge + fontSize / 2 + 8;

                // now set a label for each line
                foreach (GraphLine line in Parent.GraphLines)
                {
                    g.DrawString(line.Name, TextFont, Brushes.Black, pt, textY);
                    // The sample box starts 2 points after the measured name.
                    pt += 2 + g.MeasureString(line.Name, TextFont).Width;

                    // The sample pen is 1.25 times the plotted width, so 2 becomes 2.5, and it is
                    // disposed after each entry.
                    using (var pen = new Pen(line.LineColor)
                    {
                        DashStyle = line.LineStyle,
                        Width = line.LineWidth * 1.25f
                    })
                    {
                        // first clear the background for the background
                        g.FillRectangle(new SolidBrush(Parent.GraphBackColor), pt, textY, size, fontSize);
                        // then draw a border around the background
                        g.DrawRectangle(Pens.Black, pt, textY, size, fontSize);
                        // now draw the line under the text (directly above it if it's below)
                        if (line.LineVisible)
                        {
                            // The line is inset 4 points from each side of the 30-point box,
                            // leaving a 22-point sample.
                            g.DrawLine(pen, pt + 4, lineY, pt + size - 4, lineY);
                        }
                    }

                    // Each entry spans the name width plus 2 + 30 + 8, so its position depends
                    // only on startAlong and the entries before it.
                    pt += size + 8;
                }
            }
        }
    }
}
