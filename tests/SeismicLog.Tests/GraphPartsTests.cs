using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using SeismicLog.Graphing;
using SeismicLog.Imaging;
using SeismicLog.Rendering;
using Fennoro.Components.Imaging;
using Fennoro.Log.Data.Optical;
using Xunit;

namespace SeismicLog.Tests
{
    // File names are built from the hidden-string stand-in, which gives each string its id as
    // text: prefix 26484 = still, 26470 = standard, the depth pattern matches "26498".
    public class GraphPartsTests
    {
        // Plays the user in a modal editor: shows the form, runs the clicks, answers OK.
        internal class EditorService : IWindowsFormsEditorService, IServiceProvider, ITypeDescriptorContext
        {
            public Action<Form> User;
            public object GetService(Type t) => t == typeof(IWindowsFormsEditorService) ? this : null;
            public DialogResult ShowDialog(Form form) { form.Show(); User(form); form.Hide(); return DialogResult.OK; }
            public void CloseDropDown() { }
            public void DropDownControl(Control control) { }
            public IContainer Container => null;
            public object Instance => null;
            public PropertyDescriptor PropertyDescriptor => null;
            public bool OnComponentChanging() => true;
            public void OnComponentChanged() { }
        }

        static Control Find(Control parent, string text) => parent.Controls.Cast<Control>().First(c => c.Text == text);

        static readonly Func<double, DisplayDepth> InFeet = d => new DisplayDepth(d * 3.28084, "ft");

        [Fact]
        public void ImageNameGivesTypeDepthAndOpticalState()
        {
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
            var unknown = new LogImage("photo.IR.png", InFeet);
            Assert.Equal(ImageType.Invalid, unknown.ImageType);
            Assert.True(double.IsNaN(unknown.Depth));
            Assert.Equal(OpticalStateSpecific.CameraIR, unknown.OpticalState);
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
            svc.User = form =>
            {
                var list = form.Controls.OfType<GraphLineListBox>().Single();
                Assert.Equal(2, list.Items.Count);
                ((Button)Find(form, "Add")).PerformClick();
                Assert.Equal(2, list.SelectedIndex);
                list.SelectedLine.Name = "C";
                ((Button)Find(form, "\x25b2")).PerformClick();
                Assert.Equal(1, list.SelectedIndex);
                Assert.False(Find(form, "\x25bc").Enabled && list.SelectedIndex == list.Items.Count - 1);
                list.SelectedIndex = 0;
                ((Button)Find(form, "Delete")).PerformClick();
                Assert.Equal(new[] { "C", "B" }, list.Items.Cast<GraphLineStyle>().Select(x => x.Name));
            };
            var result = (GraphLineStyleCollection)new GraphLineCollectionEditor().EditValue(svc, svc, styles);
            Assert.Same(styles, result);
            Assert.Equal(new[] { "C", "B" }, styles.Select(x => x.Name));
            Assert.Equal(new[] { 0, 1 }, styles.Select(x => x.Order));
        }
    
        static string ImageFolder(params string[] names)
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string name in names)
                new System.Drawing.Bitmap(40, 30).Save(Path.Combine(dir, name));
            return dir;
        }

        [Fact]
        public void MonitorListsFolderAndZipImagesAndPassesOnlyArrowKeys()
        {
            string dir = ImageFolder("26470 26498.Visible.png", "26484 26498.IR.png", "notes.txt");
            string zip = dir + ".zip";
            System.IO.Compression.ZipFile.CreateFromDirectory(dir, zip);
            using var folder = new Fennoro_Image_Monitor(dir, InFeet);
            using var archive = new Fennoro_Image_Monitor(zip, InFeet);
            foreach (var monitor in new[] { folder, archive })
            {
                Assert.Equal(new[] { "26470 26498.Visible.png", "26484 26498.IR.png" }, monitor.GetAllImages().Select(x => x.FilePath).OrderBy(x => x));
                Assert.Equal(ImageType.Still, monitor.GetStillImages().Single().ImageType);
            }
            var keys = new List<Keys>();
            folder.OnArrowKeyPressed += (o, e) => keys.Add(e.GetKey());
            Assert.True(folder.KeyDown(Keys.Shift | Keys.Up));
            Assert.False(folder.KeyDown(Keys.A));
            Assert.Equal(Keys.Shift | Keys.Up, Assert.Single(keys));
            bool added = false;
            folder.OnImageAdded += (o, e) => added = true;
            new System.Drawing.Bitmap(4, 3).Save(Path.Combine(dir, "26484 26498.B 13.png"));
            for (int i = 0; i < 100 && !added; i++) System.Threading.Thread.Sleep(50);
            Assert.True(added);
            Assert.Equal(3, folder.GetAllImages().Count());
        }
    }
}
