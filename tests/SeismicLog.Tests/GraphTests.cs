using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LineGraphing;
using Fennoro.Components.Graphing;
using SeismicLog.GraphPermissionTypes;
using Xunit;
using GraphLine = LineGraphing.GraphLine;

namespace SeismicLog.Tests
{
    public class GraphTests
    {
        /// <summary>A graph whose mouse and key input a test can send.</summary>
        class TestGraph : SingleLineGraph
        {
            public void Down(int x, int y, MouseButtons b = MouseButtons.Left, int clicks = 1) { OnMouseDown(new MouseEventArgs(b, clicks, x, y, 0)); }
            public void Move(int x, int y, MouseButtons b = MouseButtons.None) { OnMouseMove(new MouseEventArgs(b, 0, x, y, 0)); }
            public void Up(int x, int y, MouseButtons b = MouseButtons.Left) { OnMouseUp(new MouseEventArgs(b, 1, x, y, 0)); }
            public void Wheel(int x, int y, int delta) { OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, x, y, delta)); }
            public void Type(string text) { foreach (char c in text) OnKeyPress(new KeyPressEventArgs(c)); }
            public void Key(Keys k) { OnKeyDown(new KeyEventArgs(k)); }
            public void Leave() { OnMouseLeave(EventArgs.Empty); }
        }

        static TestGraph MakeGraph(Form form)
        {
            var g = new TestGraph { Dock = DockStyle.Fill };
            form.ClientSize = new Size(600, 400);
            form.Controls.Add(g);
            form.Show();
            var line = g.GraphLines.Add();
            line.LineColor = Color.Red;
            line.LineWidth = 3;
            for (int i = 0; i <= 10; i++)
                g.AddPoints(i, i == 5 ? float.NaN : i);
            g.XAxis.Min = 0; g.XAxis.Max = 10; g.YAxis.Min = 0; g.YAxis.Max = 10;
            Paint(g);
            return g;
        }

        static Bitmap Paint(SingleLineGraph g)
        {
            var bmp = new Bitmap(g.Width, g.Height);
            using (var gr = Graphics.FromImage(bmp))
                g.DrawGraph(gr, new RectangleF(0, 0, g.Width, g.Height));
            return bmp;
        }

        static Point Pixel(SingleLineGraph g, float x, float y)
        {
            using (var m = g.GetTransform(g.GraphArea, AxisSide.Primary, AxisSide.Primary))
            {
                var p = new[] { new PointF(x, y) };
                m.TransformPoints(p);
                return Point.Round(p[0]);
            }
        }

        static bool IsRed(Color c) { return c.R > 200 && c.G < 80 && c.B < 80; }

        [Fact]
        public void LinesPlotInTheirColourWithAGapAtNaN()
        {
            using (var form = new Form())
            {
                var g = MakeGraph(form);
                var bmp = Paint(g);
                Assert.True(IsRed(bmp.GetPixel(Pixel(g, 2.5f, 2.5f).X, Pixel(g, 2.5f, 2.5f).Y)));
                Assert.False(IsRed(bmp.GetPixel(Pixel(g, 5f, 5f).X, Pixel(g, 5f, 5f).Y)));
                var line = (GraphLine)g.GraphLines.GetItem(0);
                line.Remove(10);
                bmp = Paint(g);
                Assert.False(IsRed(bmp.GetPixel(Pixel(g, 9.5f, 9.5f).X, Pixel(g, 9.5f, 9.5f).Y)));
                line.FillVisible = true;
                line.FillColor = Color.Blue;
                bmp = Paint(g);
                Color under = bmp.GetPixel(Pixel(g, 8f, 2f).X, Pixel(g, 8f, 2f).Y);
                Assert.True(under.B > under.R);
            }
        }

        [Fact]
        public void AxesAutoScaleTurnAndFlipInElevationMode()
        {
            using (var form = new Form())
            {
                var g = MakeGraph(form);
                g.AddPoints(30, 250);
                g.AutoScale();
                Assert.True(g.XAxis.Min <= 0 && g.XAxis.Max >= 30);
                Assert.True(g.YAxis.Min <= 0 && g.YAxis.Max >= 250);

                g.XAxisVertical = true;
                Paint(g);
                Assert.Equal(AxisDirection.Vertical, g.XAxis.Direction);
                Assert.True(Pixel(g, 20, 0).Y > Pixel(g, 10, 0).Y);

                var line = (GraphLine)g.GraphLines.GetItem(0);
                line.InfText = "Elevation: 100 m";
                g.XAxis.UnitText = "m";
                g.ElevationMode = true;
                Assert.Equal(100f - 30f, line.MinX);
                line[0] = 0.5f;
                Assert.Equal(0.5f, line.MinY);
                Assert.True(Pixel(g, 90, 0).Y < Pixel(g, 80, 0).Y);
            }
        }

        [Fact]
        public void WheelZoomsBoxZoomsDragPansAndPermissionsStopThem()
        {
            using (var form = new Form())
            {
                var g = MakeGraph(form);
                Point c = Pixel(g, 5, 5);
                g.Wheel(c.X, c.Y, SystemInformation.MouseWheelScrollDelta);
                Assert.Equal(2.5f, g.XAxis.Min, 3);
                Assert.Equal(7.5f, g.XAxis.Max, 3);
                g.Wheel(c.X, c.Y, -SystemInformation.MouseWheelScrollDelta);
                Assert.Equal(10f, g.XAxis.Range, 3);

                g.MouseMode = GraphMouseMode.Zoom;
                Point a = Pixel(g, 2, 2), b = Pixel(g, 4, 6);
                g.Down(a.X, a.Y); g.Move(b.X, b.Y, MouseButtons.Left); g.Up(b.X, b.Y);
                Assert.Equal(2f, g.XAxis.Min, 1);
                Assert.Equal(4f, g.XAxis.Max, 1);
                Assert.Equal(6f, g.YAxis.Max, 1);

                g.XAxis.Min = 0; g.XAxis.Max = 10; g.YAxis.Min = 0; g.YAxis.Max = 10;
                Paint(g);
                g.MouseMode = GraphMouseMode.Drag;
                a = Pixel(g, 5, 5); b = Pixel(g, 3, 5);
                g.Down(a.X, a.Y); g.Move(b.X, b.Y, MouseButtons.Left); g.Up(b.X, b.Y);
                Assert.Equal(2f, g.XAxis.Min, 1);

                var perms = new GraphPermissions();
                var x = new AxisPermissions { AllowRangeChange = false };
                perms.SetXAxis(x);
                g.UserPermissions = perms;
                g.Down(a.X, a.Y); g.Move(b.X, b.Y, MouseButtons.Left); g.Up(b.X, b.Y);
                Assert.Equal(2f, g.XAxis.Min, 1);
                g.Wheel(c.X, c.Y, SystemInformation.MouseWheelScrollDelta * 2);
                Assert.Equal(10f, g.XAxis.Range, 3);
            }
        }

        static ToolStripItemCollection MenuAt(TestGraph g, Point p)
        {
            g.Down(p.X, p.Y, MouseButtons.Right);
            var strip = (ContextMenuStrip)typeof(SingleLineGraph).BaseType.GetField("contextMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(g);
            strip.Close();
            return strip.Items;
        }

        static void Click(ToolStripItemCollection items, string text)
        {
            var found = items.Cast<ToolStripItem>().FirstOrDefault(i => i.Text == text);
            Assert.True(found != null, text + " not in " + string.Join("|", items.Cast<ToolStripItem>().Select(i => i.Text)));
            found.PerformClick();
        }

        [Fact]
        public void ContextMenuTogglesOrdersRemovesAndSetsLimits()
        {
            using (var form = new Form())
            {
                var g = MakeGraph(form);
                var first = (GraphLine)g.GraphLines.GetItem(0);
                var second = g.GraphLines.Add();
                second.Add(0, 7); second.Add(10, 7);
                Point onFirst = Pixel(g, 2, 2);

                Click(MenuAt(g, onFirst), "Points");
                Assert.True(first.PointsVisible);
                Click(MenuAt(g, onFirst), "Fill");
                Assert.True(first.FillVisible);
                Click(MenuAt(g, onFirst), "Bring to Front");
                Assert.Same(first, g.GraphLines.GetItem(1));
                Click(MenuAt(g, onFirst), "Line");
                Assert.False(first.LineVisible);

                Point onY = new Point(g.GraphArea.Left - 12, Pixel(g, 0, 8).Y);
                Click(MenuAt(g, onY), "Set Maximum Here");
                Assert.Equal(8f, g.YAxis.Max, 0);

                Click(MenuAt(g, Pixel(g, 1, 7)), "Remove");
                Assert.Single(g.GraphLines.OfType<GraphLine>());
                Click(MenuAt(g, Pixel(g, 5, 1)), "Auto Scale");
                Assert.True(g.YAxis.Max >= 10);
            }
        }

        [Fact]
        public void DoubleClickedAxisLimitTakesTypedValueAndRefusesABadOne()
        {
            using (var form = new Form())
            {
                var g = MakeGraph(form);
                Point max = new Point(g.GraphArea.Right - 4, g.GraphArea.Bottom + 12);
                g.Down(max.X, max.Y, MouseButtons.Left, 2);
                Assert.True(g.EditorIsActive);
                g.Key(Keys.Back);
                g.Type("25");
                g.Key(Keys.Return);
                Assert.False(g.EditorIsActive);
                Assert.Equal(25f, g.XAxis.Max);

                g.Down(max.X, max.Y, MouseButtons.Left, 2);
                g.Type("30");
                g.Key(Keys.Escape);
                Assert.Equal(25f, g.XAxis.Max);

                g.Down(max.X, max.Y, MouseButtons.Left, 2);
                g.Type("x");
                g.Leave();
                Assert.False(g.EditorIsActive);
                Assert.Equal(25f, g.XAxis.Max);
            }
        }

        [Fact]
        public void StackedGraphsTakeProportionsSwapRemoveAndPage()
        {
            using (var form = new Form())
            {
                var s = new StackedLineGraph { Dock = DockStyle.Fill };
                form.ClientSize = new Size(600, 600);
                form.Controls.Add(s);
                form.Show();
                var a = s.AddGraph(); var b = s.AddGraph(); var c = s.AddGraph();
                s.SetProportion(0, 2f);
                Assert.Equal(new[] { 0.5f, 0.25f, 0.25f }, s.ActualProportions);
                s.Swap(0, 2);
                Assert.Same(c, s[0]);
                Assert.Equal(2f, s.GetProportion(2));
                Assert.True(s.Remove(b));
                Assert.Equal(2, s.Count);
                a.XAxis.Max = 50;
                Assert.Equal(50f, c.XAxis.Max);

                s.AddGraph();
                s.SetViewport(0, 2);
                s.Refresh();
                var next = (Rectangle)typeof(StackedLineGraph).BaseType.GetField("nextButtonHitRect", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(s);
                var at = new MouseEventArgs(MouseButtons.Left, 1, next.X + 4, next.Y + 4, 0);
                typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(s, new object[] { at });
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(s, new object[] { at });
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(s, new object[] { at });
                for (int i = 0; i < 50 && s.ViewportStart == 0; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
                Assert.Equal(1, s.ViewportStart);
            }
        }

        [Fact]
        public void DisposedLinePropertiesLeaveTheLinesDetached()
        {
            using (var form = new Form())
            {
                var g = MakeGraph(form);
                var line = (GraphLine)g.GraphLines.GetItem(0);
                var other = g.GraphLines.Add();
                var shared = new GraphLineProperties(line);
                shared.AttachToGraphLine(other, false);
                shared.Dispose();
                line.LineColor = Color.Green;
                Assert.NotEqual(Color.Green, other.LineColor);
            }
        }

        [Fact]
        public void LineRangesFollowPointsTurningValidAndTheYRangeKeepsTheLastPoint()
        {
            using (var form = new Form())
            {
                var g = MakeGraph(form);
                var line = g.GraphLines.Add();
                line.Add(0, 1); line.Add(1, float.NaN); line.Add(2, float.NaN);
                line[1] = 2;
                line[2] = 30;
                Assert.Equal(30f, line.GetYRange(AxisRange.FromBounds(0, 2)).Max);
                var swapped = g.GraphLines.Add();
                swapped.SwapXY = true;
                swapped.Add(1, 5); swapped.Add(5, 7);
                Assert.Equal(2, swapped.Count);

                var bmp = Paint(g);
                Assert.False(IsRed(bmp.GetPixel(Pixel(g, 5f, 5f).X, Pixel(g, 5f, 5f).Y)));
                var red = (GraphLine)g.GraphLines.GetItem(0);
                red[5] = 5f;
                red[7] = float.NaN;
                bmp = Paint(g);
                Assert.True(IsRed(bmp.GetPixel(Pixel(g, 5f, 5f).X, Pixel(g, 5f, 5f).Y)));
                Assert.False(IsRed(bmp.GetPixel(Pixel(g, 7f, 7f).X, Pixel(g, 7f, 7f).Y)));
                Assert.True(IsRed(bmp.GetPixel(Pixel(g, 2.5f, 2.5f).X, Pixel(g, 2.5f, 2.5f).Y)));
            }
        }
    }
}
