using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LogWizard;
using Fennoro.Log.Data.Seismic;
using Fennoro.Log.Data.Seismic.ShearWave;
using Recording;
using Xunit;

namespace SeismicLog.Tests
{
    [Collection("Acquisition unit")]
    public class MainWindowTests
    {
        static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        static void Key(SeismicForm form, Keys key) =>
            typeof(SeismicForm).GetMethod("SeismicForm_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, new KeyEventArgs(key) });

        static bool PumpUntil(Func<bool> done, int milliseconds = 20000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return done();
        }

        static object StartSearch(SeismicForm form)
        {
            object answer = "none";
            form.Notification += (s, e) => answer = s;
            form.StartInitialization();
            Assert.True(PumpUntil(() => !"none".Equals(answer), 30000), "the search did not end");
            return answer;
        }

        [Fact]
        public void WithoutAUnitTheStartIsRefusedAndALeftFolderCanBeForgotten()
        {
            using (var form = new SeismicForm())
            {
                Assert.Null(StartSearch(form));
                // Redrawing the profile with no log and no channels leaves it empty.
                typeof(SeismicForm).GetMethod("button7_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
                ZenneNo.Properties.Settings.Default.tmpPath = Path.GetTempPath();
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible);
                    if (box == null) return;
                    timer.Stop();
                    box.DialogResult = DialogResult.No;
                };
                timer.Start();
                typeof(SeismicForm).GetMethod("SeismicForm_Shown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
                Assert.Null(ZenneNo.Properties.Settings.Default.tmpPath);
            }
        }

        [Fact]
        public void ALogIsStartedRecordedAndClosed()
        {
            string folder = Path.Combine(Path.GetTempPath(), "main" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            using (new UnitStandIn())
            using (var form = new SeismicForm())
            {
                Assert.Same(form, StartSearch(form));
                form.Show();
                var start = Field<Button>(form, "startButton");
                Assert.True(PumpUntil(() => start.Enabled));

                // New log: the wizard is answered as a user would, with units the unit table knows.
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    var wizard = Application.OpenForms.OfType<NewLogWizard>().FirstOrDefault(f => f.Visible);
                    if (wizard == null) return;
                    timer.Stop();
                    wizard.FilePath = Path.Combine(folder, "Site2.log");
                    wizard.OffsetUnit = "m";
                    wizard.DepthUnit = "m";
                    wizard.XOffset = 2;
                    wizard.Increment = 0.5f;
                    wizard.TakeLeftStrike = wizard.TakeRightStrike = true;
                    wizard.DialogResult = DialogResult.OK;
                };
                timer.Start();
                start.PerformClick();
                Assert.False(start.Visible);
                Assert.NotNull(ZenneNo.Properties.Settings.Default.tmpPath);

                // Gain: the panel is red until the unit echoes it.
                var gainPanel = Field<Panel>(form, "strikeMeter");
                Field<ComboBox>(form, "comboBox1").SelectedIndex = 3;
                Assert.Equal(System.Drawing.Color.Red, gainPanel.BackColor);
                Assert.True(PumpUntil(() => gainPanel.BackColor != System.Drawing.Color.Red));

                // Arm with A, trigger with F12: the strike arrives and is accepted with F1.
                var recorder = Field<ShearWaveLogRecorder>(form, "recorder");
                var accept = Field<Button>(form, "button2");
                Key(form, Keys.A);
                Assert.False(recorder.IsIdle());
                Key(form, Keys.F12);
                Assert.True(PumpUntil(() => accept.Visible), "no strike came back");
                Key(form, Keys.F1);
                ShearWaveStrike strike = recorder.Log.Last;
                Assert.Equal(0.5f, strike.Depth);
                Assert.Equal(StrikeDirection.Left, strike.Direction);
                Assert.Equal(StrikeDirection.Right, Field<Controls.StrikeDirectionToggle>(form, "strikeDirectionToggle").Direction);
                Assert.Single(Field<Fennoro.Components.Graphing.SingleLineGraph>(form, "profileGraph").GraphLines);

                // Stack two strikes on the right (F2), then discard the stack (F3): the log keeps one strike.
                Key(form, Keys.Space);
                Key(form, Keys.F12);
                Assert.True(PumpUntil(() => accept.Visible), "no strike came back");
                Key(form, Keys.F2);
                Assert.False(accept.Visible);
                Key(form, Keys.F12);
                Assert.True(PumpUntil(() => accept.Visible), "no stacked strike came back");
                Key(form, Keys.F3);
                Assert.True(recorder.IsIdle());
                Assert.False(recorder.IsStacking());
                Assert.Single(recorder.Log);
                // The next strike shows no trace of the discarded stack.
                Key(form, Keys.Space);
                Key(form, Keys.F12);
                Assert.True(PumpUntil(() => accept.Visible), "no strike came back");
                Assert.Empty(Field<LineGraphing.GraphLine>(form, "stackLine"));
                Key(form, Keys.F3);

                // Down steps the depth back by the increment; close saves and packages the log.
                Key(form, Keys.Down);
                Assert.Equal(0f, (float)typeof(SeismicForm).GetMethod("GetCurrentDepth", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null));
                Field<Button>(form, "button1").PerformClick();
                Assert.True(File.Exists(Path.Combine(folder, "Site2.log")));
                Assert.Null(ZenneNo.Properties.Settings.Default.tmpPath);
                Assert.True(start.Visible);
            }
        }
    }
}
