using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace SeismicLog.Rendering
{
    /// <summary>
    /// How a line is stroked: colour, width and dash pattern.
    /// </summary>
    public abstract class LineStyleBase
    {
        public Color LineColor { get; set; } = Color.Black;

        public float LineWidth { get; set; } = 1f;

        public DashStyle LineStyle { get; set; } = DashStyle.Solid;
    }

    /// <summary>
    /// A named line style with its place in the graph's drawing order.
    /// </summary>
    public class GraphLineStyle : LineStyleBase
    {
        public string Name { get; set; } = string.Empty;

        public int Order { get; set; }
    }

    /// <summary>
    /// The line styles of a graph, kept in drawing order.
    /// </summary>
    public class GraphLineStyleCollection : IEnumerable<GraphLineStyle>
    {
        private readonly List<GraphLineStyle> styles = new List<GraphLineStyle>();

        /// <summary>
        /// Appends a style that is drawn after every existing one.
        /// </summary>
        public GraphLineStyle AddNew()
        {
            GraphLineStyle style = new GraphLineStyle { Name = "Line " + (styles.Count + 1), Order = styles.Count };
            styles.Add(style);
            return style;
        }

        public bool Remove(LineStyleBase style)
        {
            return styles.Remove(style as GraphLineStyle);
        }

        /// <summary>
        /// Numbers the styles 0, 1, 2... in their present order.
        /// </summary>
        public void ResetOrder()
        {
            for (int i = 0; i < styles.Count; i++)
                styles[i].Order = i;
        }

        /// <summary>
        /// Puts the styles in Order sequence; equal values keep their present order.
        /// </summary>
        public void Sort()
        {
            List<GraphLineStyle> sorted = styles.OrderBy(s => s.Order).ToList();
            styles.Clear();
            styles.AddRange(sorted);
        }

        public IEnumerator<GraphLineStyle> GetEnumerator()
        {
            return styles.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
