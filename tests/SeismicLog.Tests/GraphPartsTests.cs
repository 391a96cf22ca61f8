/*
 * Tests for the graph and imaging parts: image-name parsing, the line-style collection editor, the
 * image monitor over a folder and a zip, overlays, special axes, serializable display settings,
 * the image track, and the axis type converter. Controls are shown on a form so they get a size
 * and a handle. Their protected OnPaint is then run into a bitmap, and Pixel maps data coordinates
 * through the graph's transform, so the assertions can check the colour at a known data point.
 * ImageFolder writes lime-filled images into a fresh temp folder, which the monitor and track
 * tests read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using SeismicLog.Graphing;
using SeismicLog.Imaging;
using SeismicLog.Rendering;
using SeismicLog.SeismogramDisplay.SyntheticDisplay;
using LineGraphing;
using Fennoro.Components.Graphing;
using Fennoro.Components.Imaging;
using Fennoro.Log.Data.Optical;
using Xunit;
using GraphLine = LineGraphing.GraphLine;
using GraphView = LineGraphing.LineGraphBase;

namespace SeismicLog.Tests
{
    // File names are built from the hidden-string stand-in, which gives each string its id as
    // text: prefix 26484 = still, 26470 = standard, the depth pattern matches "26498".
    public class GraphPartsTests
    {
        // Plays the user in a modal editor: shows the form, runs the clicks, answers OK.
        internal class EditorService : IWindowsFormsEditorService, IServiceProvider, ITypeDescriptorContext
        {
            /// <summary>
            /// Called with the shown form inside ShowDialog, so it must be set before the editor
            /// runs, or invoking it throws NullReferenceException.
            /// </summary>
            public Action<Form> User;
            /// <summary>
            /// Returns itself only for the editor-service type; every other lookup yields null.
            /// </summary>
            public object GetService(Type t) => t == typeof(IWindowsFormsEditorService) ? this : null;
            /// <summary>
            /// Show instead of a modal loop lets the scripted clicks run at once on the same
            /// thread. The form is then hidden, and OK is always reported.
            /// </summary>
            public DialogResult ShowDialog(Form form) { form.Show(); User(form); form.Hide(); return DialogResult.OK; }
            public void CloseDropDown() { }
            public void DropDownControl(Control control) { }
            /// <summary>
            /// The context members return empty values, and OnComponentChanging returns true so the
            /// change is not refused.
            /// </summary>
            public IContainer Container => null;
            public object Instance => null;
            public PropertyDescriptor PropertyDescriptor => null;
            public bool OnComponentChanging() => true;
            public void OnComponentChanged() { }
        }

        /// <summary>A graph painted the way the screen paints it, into a bitmap.</summary>
        internal class PaintedGraph : SingleLineGraph
        {
            /// <summary>
            /// Docking fills the form's client area, so Snapshot gets a non-zero size once the form
            /// is shown.
            /// </summary>
            public PaintedGraph(Axis x = null, Axis y = null) : base(x, y) { Dock = DockStyle.Fill; }
            public Bitmap Snapshot() { return Snap(this, OnPaint); }
        }

        internal class PaintedImageList : ImageListComponent
        {
            /// <summary>
            /// The track gets its own X axis from 26490 to 26510, and the test at the red-marker
            /// check measures positions against that range.
            /// </summary>
            public PaintedImageList(Fennoro_Image_Monitor monitor, StackedLineGraph parent)
                : base(new Axis(null, "", 26490, 26510, AxisType.XAxis, AxisSide.Primary), null, monitor, parent) { Dock = DockStyle.Fill; }
            public Bitmap Snapshot() { return Snap(this, OnPaint); }
            /// <summary>
            /// Only keys that IsInputKey accepts reach OnKeyDown, the same filter the control
            /// applies to real key input.
            /// </summary>
            public void Press(Keys keys) { if (IsInputKey(keys)) OnKeyDown(new KeyEventArgs(keys)); }
        }

        static Bitmap Snap(Control c, Action<PaintEventArgs> paint)
        {
            // Sized to the control; a zero width or height makes the Bitmap constructor throw
            // ArgumentException. The caller owns the returned bitmap.
            var bmp = new Bitmap(c.Width, c.Height);
            using (var g = Graphics.FromImage(bmp))
                paint(new PaintEventArgs(g, c.ClientRectangle));
            return bmp;
        }

        internal static T Show<T>(Form form, T control) where T : Control
        {
            // The fixed 500x360 client size gives docked controls the same layout in every test,
            // and Show creates the handle before painting.
            form.ClientSize = new Size(500, 360);
            form.Controls.Add(control);
            form.Show();
            return control;
        }

        static Point Pixel(SingleLineGraph g, float x, float y)
        {
            // Uses the primary-axis transform over GraphArea and rounds to the nearest pixel. The
            // matrix is disposed after the single point is mapped.
            using (var m = g.GetTransform(g.GraphArea, AxisSide.Primary, AxisSide.Primary))
            {
                var p = new[] { new PointF(x, y) };
                m.TransformPoints(p);
                return Point.Round(p[0]);
            }
        }

        static Color At(Bitmap bmp, Point p) => bmp.GetPixel(p.X, p.Y);
        /// <summary>
        /// Dark means a channel sum below 200: black (0) counts, while mid grey (128 each, sum 384)
        /// does not.
        /// </summary>
        static bool Dark(Color c) => c.R + c.G + c.B < 200;
        /// <summary>
        /// Counts from x0 inclusive to x1 exclusive; x1 below x0 makes Enumerable.Range throw.
        /// </summary>
        static int DarkInRow(Bitmap bmp, int y, int x0, int x1) => Enumerable.Range(x0, x1 - x0).Count(x => Dark(bmp.GetPixel(x, y)));

        [Serializable]
        class SavedGraphSettings : GraphSettings
        {
            public SavedGraphSettings(GraphView graph) : base(graph) { }
            protected SavedGraphSettings(SerializationInfo info, StreamingContext context) : base(info, context) { }
            public void RestoreOnto(GraphView graph) { AttachToGraph(graph, false); }
        }

        static T RoundTrip<T>(T value)
        {
            // The stream is rewound to 0 before reading, because otherwise Deserialize would start
            // at the end of the written data.
            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, value);
            stream.Position = 0;
            return (T)new BinaryFormatter().Deserialize(stream);
        }

        /// <summary>
        /// Searches direct children only, and First throws InvalidOperationException when no child
        /// has that text.
        /// </summary>
        static Control Find(Control parent, string text) => parent.Controls.Cast<Control>().First(c => c.Text == text);

        /// <summary>
        /// Converts metres to feet, e.g. 10 becomes 32.8084 ft.
        /// </summary>
        static readonly Func<double, DisplayDepth> InFeet = d => new DisplayDepth(d * 3.28084, "ft");

        [Fact]
        public void ImageNameGivesTypeDepthAndOpticalState()
        {
            // Depth, optical state and name all come from the file name. The name keeps only the
            // part before the first dot, and the display depth goes through InFeet.
            var still = new LogImage("26484 26498.B 13.png", InFeet);
            Assert.Equal(ImageType.Still, still.ImageType);
            Assert.Equal(26498, still.Depth);
            Assert.Equal(OpticalStateSpecific.Camera275nm, still.OpticalState);
            Assert.Equal("26484 26498", still.Name);
            Assert.Equal(26498 * 3.28084, still.GetDisplayDepth(), 6);
            Assert.Equal(new DisplayDepth(26498 * 3.28084, "ft").Text, still.GetDepthText());
        }

        [Fact]
        public void ImageNameWithoutPrefixOrDepthOrTypeDetection()
        {
            // With no numeric prefix, the type is Invalid and the depth NaN, but the optical
            // segment is still read.
            var unknown = new LogImage("photo.IR.png", InFeet);
            Assert.Equal(ImageType.Invalid, unknown.ImageType);
            Assert.True(double.IsNaN(unknown.Depth));
            Assert.Equal(OpticalStateSpecific.CameraIR, unknown.OpticalState);
            // Passing false turns type detection off, so the type stays Invalid while depth and
            // optical state are still parsed; with the default, the same name gives Standard.
            var undetected = new LogImage("26470 26498.Visible.png", InFeet, false);
            Assert.Equal(ImageType.Invalid, undetected.ImageType);
            Assert.Equal(OpticalStateSpecific.CameraVisible, undetected.OpticalState);
            Assert.Equal(26498, undetected.Depth);
            Assert.Equal(ImageType.Standard, new LogImage("26470 26498.Visible.png", InFeet).ImageType);
            Assert.Equal("26402", new LogImage(12.5, InFeet).GetDescription());
        }
    
        [Fact]
        public void LineStyleEditorAddsMovesAndDeletes()
        {
            var styles = new GraphLineStyleCollection();
            styles.AddNew().Name = "A";
            styles.AddNew().Name = "B";
            var svc = new EditorService();
            // This script runs inside ShowDialog while EditValue is in progress.
            svc.User = form =>
            {
                var list = form.Controls.OfType<GraphLineListBox>().Single();
                Assert.Equal(2, list.Items.Count);
                // Nothing is selected yet, so Delete leaves the list as it is.
                ((Button)Find(form, "Delete")).PerformClick();
                Assert.Equal(2, list.Items.Count);
                ((Button)Find(form, "Add")).PerformClick();
                // Add appends a style and selects it, so the new third item sits at index 2.
                Assert.Equal(2, list.SelectedIndex);
                list.SelectedLine.Name = "C";
                ((Button)Find(form, "\x25b2")).PerformClick();
                Assert.Equal(1, list.SelectedIndex);
                Assert.False(Find(form, "\x25bc").Enabled && list.SelectedIndex == list.Items.Count - 1);
                // Selecting A at index 0 and deleting it leaves C before B.
                list.SelectedIndex = 0;
                ((Button)Find(form, "Delete")).PerformClick();
                Assert.Equal(new[] { "C", "B" }, list.Items.Cast<GraphLineStyle>().Select(x => x.Name));
            };
            // The same object serves as both the context and the service provider.
            var result = (GraphLineStyleCollection)new GraphLineCollectionEditor().EditValue(svc, svc, styles);
            // The collection is edited in place and returned, and Order is renumbered 0 and 1
            // after the move and the delete.
            Assert.Same(styles, result);
            Assert.Equal(new[] { "C", "B" }, styles.Select(x => x.Name));
            Assert.Equal(new[] { 0, 1 }, styles.Select(x => x.Order));
        }
    
        static string ImageFolder(params string[] names)
        {
            // The "N" format gives 32 hex digits with no hyphens, so each call gets its own empty
            // folder. Every image is filled lime so the track test can pick out drawn image
            // pixels.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string name in names)
                using (var image = new Bitmap(40, 30))
                {
                    using (var g = Graphics.FromImage(image))
                        g.Clear(Color.Lime);
                    image.Save(Path.Combine(dir, name));
                }
            return dir;
        }

        [Fact]
        public void MonitorListsFolderAndZipImagesAndPassesOnlyArrowKeys()
        {
            // The .txt file is there to show that non-image files are left out of the listing.
            string dir = ImageFolder("26470 26498.Visible.png", "26484 26498.IR.png", "notes.txt");
            string zip = dir + ".zip";
            // CreateFromDirectory leaves out the base folder, so the zip entries sit at the root
            // with the same names as the folder files.
            System.IO.Compression.ZipFile.CreateFromDirectory(dir, zip);
            using var folder = new Fennoro_Image_Monitor(dir, InFeet);
            using var archive = new Fennoro_Image_Monitor(zip, InFeet);
            foreach (var monitor in new[] { folder, archive })
            {
                // Sorted before comparing, because the listing order is not part of what is
                // checked.
                Assert.Equal(new[] { "26470 26498.Visible.png", "26484 26498.IR.png" }, monitor.GetAllImages().Select(x => x.FilePath).OrderBy(x => x));
                Assert.Equal(ImageType.Still, monitor.GetStillImages().Single().ImageType);
            }
            var keys = new List<Keys>();
            folder.OnArrowKeyPressed += (o, e) => keys.Add(e.GetKey());
            // An arrow key with a modifier returns true and raises the event with the modifier
            // kept; the letter A returns false and raises nothing.
            Assert.True(folder.KeyDown(Keys.Shift | Keys.Up));
            Assert.False(folder.KeyDown(Keys.A));
            Assert.Equal(Keys.Shift | Keys.Up, Assert.Single(keys));
            bool added = false;
            folder.OnImageAdded += (o, e) => added = true;
            // Written after subscribing, so the monitor reports the new file.
            new System.Drawing.Bitmap(4, 3).Save(Path.Combine(dir, "26484 26498.B 13.png"));
            // Polls for up to 100 × 50 ms = 5 s until the event has been raised.
            for (int i = 0; i < 100 && !added; i++) System.Threading.Thread.Sleep(50);
            Assert.True(added);
            Assert.Equal(3, folder.GetAllImages().Count());
        }
    
        [Fact]
        public void OverlaysDrawAtTheirValuesAndFollowTheLinkedLine()
        {
            using var form = new Form();
            var g = Show(form, new PaintedGraph());
            // The axes run 0 to 10 on both sides, and they are set after Show so every later Pixel
            // call maps through the final layout.
            g.XAxis.Min = 0; g.XAxis.Max = 10; g.YAxis.Min = 0; g.YAxis.Max = 10;
            GraphLine line = g.GraphLines.Add();
            // The band covers 2 to 4 and is tied to the line, which lets the test hide it by
            // hiding the line.
            var band = new RangeMedia(2, 4, Color.Blue) { ForLine = line };
            var marker = new MarkerMedia(7, Color.Red, false);
            g.AddAnnotation(band);
            g.AddAnnotation(marker);
            g.AddAnnotation(new ReferenceLine { Y = 5 });
            var bmp = g.Snapshot();
            // x = 3 lies inside the band and x = 7 under the marker, both near the bottom at y =
            // 1.
            Assert.Equal(Color.Blue.ToArgb(), At(bmp, Pixel(g, 3, 1)).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), At(bmp, Pixel(g, 7, 1)).ToArgb());
            // Sampling from 0.5 to 9.5 skips the frame. The reference line at Y = 5 must darken
            // more pixels than the span of four data units.
            Assert.True(DarkInRow(bmp, Pixel(g, 0, 5).Y, Pixel(g, 0.5f, 5).X, Pixel(g, 9.5f, 5).X) > Pixel(g, 4, 0).X - Pixel(g, 0, 0).X);
            // The row at Y = 6 has no dark pixels, so the reference line is drawn only at its own
            // value.
            Assert.Equal(0, DarkInRow(bmp, Pixel(g, 0, 6).Y, Pixel(g, 0.5f, 6).X, Pixel(g, 9.5f, 6).X));
            // Hiding the linked line makes the band invisible, and removing the marker clears the
            // red.
            line.Visible = false;
            g.RemoveAnnotation(marker);
            bmp = g.Snapshot();
            Assert.False(band.Visible);
            Assert.NotEqual(Color.Blue.ToArgb(), At(bmp, Pixel(g, 3, 1)).ToArgb());
            Assert.NotEqual(Color.Red.ToArgb(), At(bmp, Pixel(g, 7, 1)).ToArgb());
        }

        [Fact]
        public void SpecialAxesDrawLegendsLabelsAndStillMarks()
        {
            using var form = new Form();
            float[] drawn = null;
            // The callback records the start, end and edge it is given; the last check expects the
            // graph area's left, right and bottom.
            var custom = new CustomLegendAxis(null, AxisType.XAxis, AxisSide.Primary, (axis, gr, font, start, end, edge) => drawn = new[] { start, end, edge });
            var shear = new ShearWaveAxis(null, AxisType.YAxis, AxisSide.Primary) { Labels = new[] { "AB", "CD" } };
            var g = Show(form, new PaintedGraph(new LegendAxis(null, AxisType.XAxis, AxisSide.Primary), shear));
            g.YAxis.Min = -2; g.YAxis.Max = 2;
            GraphLine red = g.GraphLines.Add();
            red.Name = "Vs"; red.LineColor = Color.Red; red.LineWidth = 2;
            GraphLine blue = g.GraphLines.Add();
            blue.Name = "Vp"; blue.LineColor = Color.Blue; blue.LineWidth = 2;
            var bmp = g.Snapshot();
            // Gathers every pixel in the bottom 40 rows of the graph area.
            var legend = Enumerable.Range(g.GraphArea.Left, g.GraphArea.Width).SelectMany(x => Enumerable.Range(g.GraphArea.Bottom - 40, 40).Select(y => new { x, c = bmp.GetPixel(x, y) })).ToList();
            // Every red legend pixel lies left of every blue one, so the legend follows the order
            // in which the lines were added.
            Assert.True(legend.Where(p => p.c.ToArgb() == Color.Red.ToArgb()).Max(p => p.x) < legend.Where(p => p.c.ToArgb() == Color.Blue.ToArgb()).Min(p => p.x));
            int left = g.GraphArea.Left;
            // With Y from -2 to 2, the two labels put dark pixels left of the area at 0.5 and
            // -0.5, and none at 1.5.
            Assert.True(DarkInRow(bmp, Pixel(g, 0, 0.5f).Y, 0, left - 1) > 0);
            Assert.True(DarkInRow(bmp, Pixel(g, 0, -0.5f).Y, 0, left - 1) > 0);
            Assert.Equal(0, DarkInRow(bmp, Pixel(g, 0, 1.5f).Y, 0, left - 1));

            var stillsAxis = new StillImageAxis { Min = 0, Max = 10 };
            using var stillsForm = new Form();
            var stills = Show(stillsForm, new PaintedGraph(null, stillsAxis));
            // The conversion doubles the depth, so the stills at depths 1 and 3 sit at axis values
            // 2 and 6.
            stillsAxis.SetDepthConversion(d => new DisplayDepth(d * 2, "ft"));
            stillsAxis.SetStills(new[] { new LogImage(1, InFeet), new LogImage(3, InFeet) });
            bmp = stills.Snapshot();
            Point six = Pixel(stills, 0, 6), four = Pixel(stills, 0, 4);
            // Six pixels right of the axis at value 6 the mark is red, but not at 4, where no
            // still lies.
            Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(six.X + 6, six.Y).ToArgb());
            Assert.NotEqual(Color.Red.ToArgb(), bmp.GetPixel(four.X + 6, four.Y).ToArgb());
            // The pointer is 5 pixels off the mark, yet the hit reports exactly 6, the still's
            // position rather than the raw pointer value.
            var hit = stills.GetGraphContext(new Point(six.X - 5, six.Y + 5), stills.GraphArea);
            Assert.Equal(GraphContextType.StillImage, hit.Type);
            Assert.Equal(6f, ((AxisValue)hit.GetDetail()).valueAtPointer);
            // GetStillsAt maps axis value 6 back to the still at depth 3.
            Assert.Equal(3, stillsAxis.GetStillsAt(6f).Single().Depth);
            Assert.NotEqual(GraphContextType.StillImage, stills.GetGraphContext(new Point(four.X - 5, four.Y), stills.GraphArea).Type);

            using var customForm = new Form();
            var withCustom = Show(customForm, new PaintedGraph(custom));
            withCustom.Snapshot();
            Assert.Equal(new float[] { withCustom.GraphArea.Left, withCustom.GraphArea.Right, withCustom.GraphArea.Bottom }, drawn);
        }
    
        [Fact]
        public void DisplaySettingsFollowTheGraphAndRestoreOntoAnother()
        {
            var a = new SingleLineGraph();
            var b = new SingleLineGraph();
            a.GraphBackColor = Color.Khaki; a.GridVisible = false; a.GridXSpacing = 2.5f; a.XAxisVertical = true;
            a.XAxis.Min = 1; a.XAxis.UsesAutoPrecision = false; a.XAxis.Precision = 3; a.XAxis.ForeColor = Color.Navy;
            a.AltXAxis.UsesAutoPrecision = true; a.AltXAxis.Visible = true;
            // Values set after this point (orange grid colour, X max 20) still reach b, so the
            // settings read the live graph rather than a copy taken here.
            var saved = new SavedGraphSettings(a);
            a.GridColor = Color.Orange; a.XAxis.Max = 20;
            var copy = RoundTrip(saved);
            Assert.True(copy.IsInitialized);
            copy.RestoreOnto(b);
            Assert.Equal(new object[] { Color.Khaki.ToArgb(), Color.Orange.ToArgb(), false, 2.5f, true },
                new object[] { b.GraphBackColor.ToArgb(), b.GridColor.ToArgb(), b.GridVisible, b.GridXSpacing, b.XAxisVertical });
            Assert.Equal(new object[] { 1f, 20f, 3, false, Color.Navy.ToArgb(), true, true },
                new object[] { b.XAxis.Min, b.XAxis.Max, b.XAxis.Precision, b.XAxis.UsesAutoPrecision, b.XAxis.ForeColor.ToArgb(), b.AltXAxis.UsesAutoPrecision, b.AltXAxis.Visible });
            // Once disposed, serializing the settings throws ObjectDisposedException.
            saved.Dispose();
            Assert.Throws<ObjectDisposedException>(() => RoundTrip(saved));
        }
    
        [Fact]
        public void ImageTrackDrawsSelectsAndStepsImagesFromAFolderOrAZip()
        {
            string dir = ImageFolder("26470 26498.Visible.png", "26484 26498.IR.png");
            System.IO.Compression.ZipFile.CreateFromDirectory(dir, dir + ".zip");
            foreach (string location in new[] { dir, dir + ".zip" })
            {
                using var monitor = new Fennoro_Image_Monitor(location, d => new DisplayDepth(d, "m"));
                using var form = new Form();
                // The track is built on a shown stacked graph, and the standard Visible image is
                // selected first.
                var track = new PaintedImageList(monitor, Show(form, new StackedLineGraph { Dock = DockStyle.Fill }));
                Assert.Equal("26470 26498.Visible.png", track.ImageInfoToAnnotate.FilePath);
                var bmp = track.Snapshot();
                RectangleF area;
                using (var g = track.CreateGraphics())
                    area = track.calcGraphArea(g, track.ClientRectangle);
                // Depth 26498 on the 26490 to 26510 axis is (26498 − 26490) / 20 = 8/20 of the
                // width; the red marker is drawn there, 10 px above the bottom.
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel((int)(area.Left + area.Width * 8 / 20), (int)area.Bottom - 10).ToArgb());
                // More than 20 lime pixels across the middle row show that the image itself was
                // drawn.
                Assert.True(Enumerable.Range(0, bmp.Width).Count(x => bmp.GetPixel(x, (int)(area.Top + area.Height / 2)).ToArgb() == Color.Lime.ToArgb()) > 20);
            }
            using var folder = new Fennoro_Image_Monitor(dir, d => new DisplayDepth(d, "m"));
            using var form2 = new Form();
            var list = new PaintedImageList(folder, Show(form2, new StackedLineGraph { Dock = DockStyle.Fill }));
            // Selecting by file name switches the track to the IR still and adds a marker at 26498
            // to the parent's annotations.
            folder.SelectImage("26484 26498.IR.png");
            Assert.Equal(ImageType.Still, list.ImageInfoToAnnotate.ImageType);
            Assert.Contains(((StackedLineGraph)list.Parent).Annotations, x => ((MarkerMedia)x).Location == 26498f);
            // Down moves the depth 0.05 deeper, to 26498.05, compared to three decimals.
            list.Press(Keys.Down);
            Assert.Equal(26498.05, list.ImageInfoToAnnotate.Depth, 3);
            list.Press(Keys.Left);
            list.Press(Keys.Shift | Keys.Up);
            Assert.Equal("26484 26498.IR.png", list.ImageInfoToAnnotate.FilePath);
            // A depth with no matching file still selects depth 30, with a null FilePath.
            folder.SelectImage(30.0);
            Assert.Equal(30.0, list.ImageInfoToAnnotate.Depth);
            Assert.Null(list.ImageInfoToAnnotate.FilePath);
        }

        [Fact]
        public void AxisShowsAsMinMaxTextInAPropertyGrid()
        {
            var converter = new AxisConverter();
            Axis axis = new SingleLineGraph().XAxis;
            Assert.True(converter.CanConvertTo(null, typeof(string)));
            // A new graph's X axis runs 0 to 10, and the text comes from the string-table format
            // filled with min and max. A value that is not an Axis converts plainly, so 5 gives
            // "5".
            Assert.Equal(string.Format(StringTable.Default.Get(28922), 0f, 10f), converter.ConvertTo(null, CultureInfo.InvariantCulture, axis, typeof(string)));
            Assert.Equal("5", converter.ConvertTo(null, CultureInfo.InvariantCulture, 5, typeof(string)));
            Assert.True(converter.GetPropertiesSupported(null));
        }
    }
}
