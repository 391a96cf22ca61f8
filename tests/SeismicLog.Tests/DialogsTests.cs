/*
 * UI tests for file dialog wrappers, input boxes, the options dialog, colour button, dash-style
 * combo, drop-down button, track bar, strike toggle, the data filter form over a zip archive, and
 * the optical range restriction's serialization. Modal dialogs block the test thread, so a test
 * first arms a WinForms Timer through When or WhenShown and then opens the dialog. The Tick runs
 * inside the dialog's own message loop and does what a user would. Controls are found by walking
 * the whole tree with All, and protected handlers are raised by reflection through Call. All tests
 * share one collection with parallel runs disabled, since they rely on Application.OpenForms and
 * the message loop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Fennoro.Log.Data.Optical;
using Fennoro.Log.Data.Seismic;
using SeismicLog.Controls;
using SeismicLog.Dialogs;
using SeismicLog.Editing;
using Xunit;

namespace SeismicLog.Tests
{
    [CollectionDefinition("Dialog forms", DisableParallelization = true)]
    public class DialogFormsCollection
    {
    }

    [Collection("Dialog forms")]
    public class DialogsTests
    {
        // Runs the action from inside the running message loop once the condition holds, as a user would.
        static void When(Func<bool> ready, Action act)
        {
            // The timer is created on the test thread, so its Tick is handled by that thread's
            // message loop, which is the loop the next modal dialog pumps.
            var timer = new Timer { Interval = 100 };
            int held = 0;
            timer.Tick += (s, e) =>
            {
                // Held for three ticks, so that the form has finished showing.
                held = ready() ? held + 1 : 0;
                // held resets to 0 whenever the condition fails, so at the 100 ms interval the
                // condition must hold for three ticks in a row, about 300 ms.
                if (held < 3) return;
                // The timer is stopped and disposed before act, since act may itself open a modal
                // loop and the timer must not fire again meanwhile.
                timer.Stop();
                timer.Dispose();
                act();
            };
            timer.Start();
        }

        // Acts on the next form that is shown, other than the one given.
        static void WhenShown(Action<Form> act, Form besides = null)
        {
            // The forms already open when the timer is armed are recorded, plus besides. Only a
            // form shown after that counts.
            var known = Application.OpenForms.Cast<Form>().Concat(new[] { besides }).ToList();
            // The search is run again when act is called, taking the last visible form that is not
            // in the recorded list.
            Func<Form> shown = () => Application.OpenForms.Cast<Form>().LastOrDefault(f => !known.Contains(f) && f.Visible);
            When(() => shown() != null, () => act(shown()));
        }

        /// <summary>
        /// Returns every descendant depth-first, not just the direct children.
        /// </summary>
        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k)));

        /// <summary>
        /// Invokes the first method, public or not, that has this name and argument count, so
        /// protected On handlers can be raised directly. Overloads with the same argument count are
        /// not told apart.
        /// </summary>
        static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);

        // The file-name box of the file dialog, then its Open or Save button.
        static void PickFile(Form dialog, string path)
        {
            // Only controls whose type is exactly ComboBox count. Of those, the second in tree
            // order is used.
            All(dialog).OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ElementAt(1).Text = path;
            All(dialog).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
        }

        static string TempFolder()
        {
            // A unique folder per call, so runs never see each other's files.
            string folder = Path.Combine(Path.GetTempPath(), "dialogs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void FileDialogsReturnThePickedFileAndSaveHonoursFileOk()
        {
            string folder = TempFolder();
            File.WriteAllText(Path.Combine(folder, "a.zip"), "");
            IOpenFileDialog open = new OpenFileDialogWrapper(new OpenFileDialog());
            open.Filter = "Archives|*.zip";
            open.InitialDirectory = folder;
            WhenShown(d => PickFile(d, Path.Combine(folder, "a.zip")));
            // Show blocks in the dialog's loop until the armed PickFile presses Open.
            Assert.True(open.Show());
            Assert.Equal(Path.Combine(folder, "a.zip"), open.FileNames.Single());

            ISaveFileDialog save = new CustomSaveFileDialog(new SaveFileDialog());
            save.InitialDirectory = folder;
            int refused = 0;
            // FileOk cancels for bad.txt, so the dialog stays open and the second PickFile in the
            // same Tick chooses good.txt. One refusal is counted and good.txt is the result.
            save.FileOk += (s, e) => { if (save.FileName.EndsWith("bad.txt")) { refused++; e.Cancel = true; } };
            WhenShown(d => { PickFile(d, Path.Combine(folder, "bad.txt")); PickFile(d, Path.Combine(folder, "good.txt")); });
            Assert.True(save.Show());
            Assert.Equal(1, refused);
            Assert.Equal(Path.Combine(folder, "good.txt"), save.FileName);
        }

        /// <summary>
        /// Sends each key through the box's own OnKeyPress, so the box's filter can reject it by
        /// setting Handled. Accepted keys are appended by hand, because raising the event does not
        /// change the text. The IsDisposed check stops typing once a key such as Enter has closed
        /// the dialog.
        /// </summary>
        static void Type(Form dialog, string keys)
        {
            var box = All(dialog).OfType<TextBox>().Single();
            foreach (char key in keys)
            {
                var e = new KeyPressEventArgs(key);
                Call(box, "OnKeyPress", e);
                if (!e.Handled && !box.IsDisposed) box.AppendText(key.ToString());
            }
        }

        [Fact]
        public void InputBoxesReturnTheTypedTextOnOkAndNothingOnCancel()
        {
            // OK returns the typed text.
            WhenShown(d => { Type(d, "Hole 7"); All(d).OfType<Button>().First(b => b.DialogResult == DialogResult.OK).PerformClick(); });
            var result = InputBox.Show("Name", "Log", "");
            Assert.Equal(DialogResult.OK, result.ReturnCode);
            Assert.Equal("Hole 7", result.Text);

            WhenShown(d => { Type(d, "x"); All(d).OfType<Button>().First(b => b.DialogResult == DialogResult.Cancel).PerformClick(); });
            result = InputBox.Show("Name", "Log", "");
            Assert.Equal(DialogResult.Cancel, result.ReturnCode);
            // Cancel gives an empty Text even though "x" was typed.
            Assert.Equal("", result.Text);

            // Letters are refused and Enter confirms.
            WhenShown(d => Type(d, "1a2.5b\r"));
            result = NumericInputBox.Show("Depth", "Log", "");
            Assert.Equal(DialogResult.OK, result.ReturnCode);
            // Trace: 1 is kept, a refused, 2 kept, the point kept, 5 kept and b refused. Then \r
            // closes the box with OK, giving "12.5".
            Assert.Equal("12.5", result.Text);
        }

        /// <summary>
        /// A minimal page whose box starts at "5" and accepts only whole numbers from 1 to 10.
        /// ApplyChanges validates again and records the value only when it is valid.
        /// </summary>
        class DepthPage : IPropertiesEditor
        {
            public readonly TextBox Box = new TextBox();
            public int Applied;
            public Size AttachToContainer(Control c, int margin, int padding) { Box.Location = new Point(margin, margin); c.Controls.Add(Box); return new Size(200, 60); }
            public void InitializeValues(Control c) { Box.Text = "5"; }
            public bool Validate(Control c) { int v; return int.TryParse(Box.Text, out v) && v >= 1 && v <= 10; }
            public bool ApplyChanges(Control c) { if (!Validate(c)) return false; Applied = int.Parse(Box.Text); return true; }
            public string Title => "Depth";
        }

        [Fact]
        public void OptionsDialogAppliesAValidPageAndStaysOpenOnAnInvalidOne()
        {
            var page = new DepthPage();
            using (var dialog = new OptionsDialog(page))
            {
                bool openAfterRefusal = false;
                WhenShown(d =>
                {
                    // 42 is out of range, so OK must leave the dialog visible with no result. 7 is
                    // then accepted, applied, and closes it with OK.
                    page.Box.Text = "42";
                    dialog.OkButton.PerformClick();
                    openAfterRefusal = dialog.Visible && dialog.DialogResult == DialogResult.None;
                    page.Box.Text = "7";
                    dialog.OkButton.PerformClick();
                });
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                Assert.True(openAfterRefusal);
                Assert.Equal(7, page.Applied);
            }
        }

        [Fact]
        public void ColourButtonTakesTheSwatchPickedInTheColourDialog()
        {
            using (var form = new Form())
            {
                var button = new ToolStripColorSelectBox(Color.Black);
                form.Controls.Add(button);
                form.Show();
                var reported = new List<Color>();
                button.ColorChangedEvent += (s, e) => reported.Add(e.Color);
                // Swatch 17 of the palette is pure red.
                WhenShown(d => Call(d.Controls.OfType<Panel>().ElementAt(16), "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0)));
                // PerformClick opens the colour dialog modally. The armed Tick raises MouseUp on
                // the panel at index 16, which must both set the colour and report it exactly once
                // through ColorChangedEvent.
                button.PerformClick();
                Assert.Equal(Color.FromArgb(255, 0, 0), button.Color);
                Assert.Equal(new[] { Color.FromArgb(255, 0, 0) }, reported);
            }
        }

        [Fact]
        public void DashComboDrawsItsStyleDropDownOpensItsMenuAndTrackBarScales()
        {
            var combo = new DashStyleComboBox { Width = 120 };
            // Index 3 holds DashDot.
            combo.SelectedIndex = 3;
            Assert.Equal(DashStyle.DashDot, combo.SelectedItem);
            using (var bitmap = new Bitmap(120, 20))
            using (var g = Graphics.FromImage(bitmap))
            {
                combo.SetLinePen(new Pen(Color.Blue));
                Call(combo, "OnDrawItem", new DrawItemEventArgs(g, combo.Font, new Rectangle(0, 0, 120, 20), 3, DrawItemState.None, combo.ForeColor, combo.BackColor));
                // Samples the middle row from x = 10 to 109. The blue pen must colour some pixels
                // but not all, so a dashed line passes and a solid or missing one fails.
                var row = Enumerable.Range(10, 100).Select(x => bitmap.GetPixel(x, 10).ToArgb() == Color.Blue.ToArgb()).ToArray();
                Assert.Contains(true, row);
                Assert.Contains(false, row);
            }

            using (var form = new Form())
            {
                var menu = new ContextMenuStrip();
                menu.Items.Add("Colour");
                var button = new DropDownButton();
                button.ContextMenuStrip = menu;
                form.Controls.Add(button);
                form.Show();
                Assert.NotNull(button.Image);
                bool opened = false;
                // The check runs in a Tick that also closes the menu. The test therefore works
                // whether or not OnMouseDown returns while the menu is open.
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) => { timer.Stop(); opened = menu.Visible; menu.Close(); };
                timer.Start();
                Call(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
                Assert.True(opened);
            }

            // Trace: 2.57 on a 0 to 10 scale over 100 steps is 25.7, kept as step 25, so truncated
            // rather than rounded. Step 25 reads back as 25 * 10 / 100 = 2.5. A ValueRange of 0 is
            // refused.
            var track = new CustomTrackBar { ValueRange = 100, ValueMin = 0, ValueMax = 10 };
            track.ValueF = 2.57f;
            Assert.Equal(25, track.Value);
            Assert.Equal(2.5f, track.ValueF);
            Assert.Throws<ArgumentOutOfRangeException>(() => track.ValueRange = 0);
        }

        [Fact]
        public void StrikeToggleSwitchesSidesAndFillsTheChosenHalf()
        {
            using (var form = new Form())
            {
                // The toggle starts on Left with its left half in CheckedBackColor. A click flips
                // it to Right and swaps which half is filled. The halves are sampled at pixels (3,
                // 3) and (96, 3).
                var toggle = new StrikeDirectionToggle { Size = new Size(100, 40), CheckedBackColor = Color.DeepSkyBlue, UncheckedBackColor = Color.White };
                form.Controls.Add(toggle);
                form.Show();
                Func<Color[]> halves = () =>
                {
                    using (var bitmap = new Bitmap(100, 40))
                    {
                        toggle.DrawToBitmap(bitmap, new Rectangle(0, 0, 100, 40));
                        return new[] { bitmap.GetPixel(3, 3), bitmap.GetPixel(96, 3) };
                    }
                };
                Assert.Equal(StrikeDirection.Left, toggle.Direction);
                Assert.Equal(new[] { Color.DeepSkyBlue.ToArgb(), Color.White.ToArgb() }, halves().Select(c => c.ToArgb()));
                Call(toggle, "OnClick", EventArgs.Empty);
                Assert.Equal(StrikeDirection.Right, toggle.Direction);
                Assert.Equal(new[] { Color.White.ToArgb(), Color.DeepSkyBlue.ToArgb() }, halves().Select(c => c.ToArgb()));
            }
        }

        const string Header = "Ground displacement waveform - Seismic phase, {0}, comp {0}, channel NA";

        /// <summary>
        /// Builds one block per given component: the header with that letter, then two samples. For
        /// example, "N" gives the N header, "0.0 N1" and "0.1 N2". A one-line Z block always ends
        /// the text.
        /// </summary>
        static string Waveform(params string[] components) =>
            string.Join("\n", components.SelectMany(c => new[] { string.Format(Header, c), "0.0 " + c + "1", "0.1 " + c + "2" }).Concat(new[] { string.Format(Header, "Z"), "0.0 Z1" }));

        [Fact]
        public void DataFilterFormListsTheArchiveAndSavesAlignedFilteredSortedStations()
        {
            string folder = TempFolder();
            string archive = Path.Combine(folder, "survey.zip");
            using (var zip = ZipFile.Open(archive, ZipArchiveMode.Create))
            {
                // The grid lists these as ST2 5, ST3 12 and ST1 30, so rows are sorted by the
                // number in the entry name, not by station name.
                foreach (var entry in new Dictionary<string, string>
                {
                    { "ST1_X_30_waveform_v1.az", "" }, { "ST2_X_5_waveform_v1.tr", "" }, { "ST3_X_12_waveform_v1.tr", "" },
                    { "ST1_waveform_v1.txt", Waveform("N", "E") }, { "ST2_waveform_v1.txt", Waveform("N", "E") },
                    // No transverse component: nothing is left of this station once aligned.
                    { "ST3_waveform_v1.txt", Waveform("N") },
                })
                    using (var writer = new StreamWriter(zip.CreateEntry(entry.Key).Open()))
                        writer.Write(entry.Value);
            }

            using (var form = new DataFilterForm())
            {
                string[] listed = null;
                // besides is the form itself, which is about to be shown. The file dialog that it
                // opens is the form acted on.
                WhenShown(d => PickFile(d, archive), form);
                var grid = All(form).OfType<DataGridView>().Single();
                When(() => grid.Rows.Count == 3, () =>
                {
                    listed = grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
                    // Row 0 is ST2: its third column goes from 5 to 50, which places it after ST1
                    // (30) in the saved file.
                    grid.Rows[0].Cells[2].Value = "50";
                    // Turned to N, ST3 would have lines to give, but it is marked not valid.
                    grid.Rows[1].Cells[4].Value = "N";
                    grid.Rows[1].Cells[5].Value = false;
                    All(form).OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                });
                form.ShowDialog();
                Assert.Equal(new[] { "ST2 5 5 T T True", "ST3 12 12 T T True", "ST1 30 30 N N True" }, listed);
            }
            // Trace: ST3 is left out as not valid. ST1 (30, N) gives its N block and ST2 (50, T)
            // gives its E block, each headed by its value and component. No Z block is written,
            // and the file name is the archive's with _DFA.txt.
            Assert.Equal(new[] { "30 N", string.Format(Header, "N"), "0.0 N1", "0.1 N2", "50 T", string.Format(Header, "E"), "0.0 E1", "0.1 E2" },
                File.ReadAllLines(Path.Combine(folder, "survey_DFA.txt")));
        }

        [Fact]
        public void OpticalRangeRestrictionIsWrittenAndReadBack()
        {
            // Hue has two ranges, saturation none and value one. A round trip through Serialize
            // and Deserialize must give an equal object with this text form.
            var restriction = new OpticalStateConfigurationRangeRestriction(
                new[] { new LineFilterRange(10, 20, FilterRangeType.Hue), new LineFilterRange(30, 40, FilterRangeType.Hue) },
                null, new[] { new LineFilterRange(0, 255, FilterRangeType.Value) });
            var back = OpticalStateConfigurationRangeRestriction.Deserialize(restriction.Serialize());
            Assert.True(restriction.Equals(back));
            Assert.Equal("HUE:[10-20|30-40] SAT:[none] VAL:[0-255]", back.ToString());

            // A Hue range given in the saturation position is refused.
            Assert.Throws<ArgumentOutOfRangeException>(() => new OpticalStateConfigurationRangeRestriction(null, new[] { new LineFilterRange(1, 2, FilterRangeType.Hue) }, null));
            // Keeps only the first 10 bytes of the serialized form. Reading them fails with
            // InvalidOperationException instead of returning a partial object.
            var truncated = new MemoryStream(restriction.Serialize().ToArray().Take(10).ToArray());
            Assert.Throws<InvalidOperationException>(() => OpticalStateConfigurationRangeRestriction.Deserialize(truncated));
        }
    }
}
