namespace SeismicLog
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using LineGraphing;
    using Recording;
    using Fennoro.Components.Graphing;
    using Fennoro.Log.Data.Seismic;
    using Fennoro.Log.Data.Seismic.ShearWave;
    using InputControls;
    using SeismicLog.Controls;
    using ZenneNo;

    /// <summary>
    /// The main window's fields, its start and the members its code calls that the designer part
    /// and the code part do not hold.
    /// </summary>
    public partial class SeismicForm
    {
        private System.ComponentModel.IContainer components;
        private Button startButton;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem advancedToolStripMenuItem;
        private ToolStripMenuItem compassLocationToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem getHelpToolStripMenuItem;
        private ToolStripMenuItem displayHelpWhileTypingToolStripMenuItem;
        private Button button4;
        private Button button1;
        private Button button2;
        private Button button3;
        private Label headerLabel;
        private ComboBox comboBox1;
        private Label label3;
        private Label label4;
        private PlainNumericUpDown numeric;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private SingleLineGraph profileGraph;
        private TabPage tabPage2;
        private ComboBox crossSectionViewSelector;
        private Label label2;
        private SingleLineGraph crossSectionGraph;
        private Button button5;
        private Button button6;
        private Button button7;
        private Label label1;
        private Panel strikeMeter;
        private Panel hammerMeter;
        private Label label5;
        private Label label6;
        private Label lblHammerStrengthTitle;
        private Label lblDipTitle;
        private PlainNumericUpDown max_nud;
        private PlainNumericUpDown min_nud;
        private StrikeDirectionToggle strikeDirectionToggle;
        private TypingHelpProvider typingHelp;
        private CheckBox didStrikeLeftCheckbox;

        // The acquisition unit and the recorder that turns its lines into strikes.
        private readonly AcquisitionDevice acquisitionDevice;
        private readonly ShearWaveLogRecorder recorder;
        private EventHandler MKAJLEOLGLADKCNOMMOGLABCDEFKMEMFNEDE;

        // The channel shown, the elapsed-time and strike counter, and the depth labels of the
        // profile graph; the designer has none of them.
        private readonly ComboBox channelSelector;
        private readonly StrikeCounter strikeCounter;
        private readonly ShearWaveAxis depthAxis;

        // The profile graph's lines: two per logged depth, then the strike and its stack.
        private readonly List<GraphLine> profileLines = new List<GraphLine>();
        private GraphLine strikeLine;
        private GraphLine stackLine;
        private ShearWaveStrike shownStrike;
        private ShearWaveStrikeStack shownStack;

        // The depth in the log's increment unit, the step, the Z offset and the sides taken.
        private float depth;
        private string depthUnit;
        private float increment;
        private float zOffset;
        private bool takeLeftStrike;
        private bool takeRightStrike;
        private StrikeDirection strikeDirection;
        private LoggingState state;

        // Line colours and widths: the strike and stack, the left and the right traces.
        private Color strikeColor = Color.Black, leftColor = Color.Blue, rightColor = Color.Red;
        private float strikeWidth = 1f, leftWidth = 1f, rightWidth = 1f;

        public SeismicForm()
        {
            InitializeComponent();
            channelSelector = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
            strikeCounter = new StrikeCounter { Dock = DockStyle.Bottom };
            tabPage1.Controls.Add(strikeCounter);
            tabPage1.Controls.Add(channelSelector);
            channelSelector.SelectedIndexChanged += button7_Click;
            profileGraph.YAxis = depthAxis = new ShearWaveAxis(profileGraph, AxisType.YAxis, AxisSide.Primary);
            comboBox1.Items.AddRange(new object[] { Gain.G1, Gain.G2, Gain.G5, Gain.G10, Gain.G20, Gain.G50, Gain.G100, Gain.G200, Gain.G500, Gain.G1000 });
            startButton.VisibleChanged += StartButtonVisibleChanged;

            acquisitionDevice = new AcquisitionDevice(components);
            acquisitionDevice.LineReceived += StatusMessageReceived;
            acquisitionDevice.StatusMessage += AppendToDesktopFile;
            acquisitionDevice.Channel1ValueReceived += GainMessageReceived;
            acquisitionDevice.Channel2ValueReceived += SampleMessageReceived;
            recorder = new ShearWaveLogRecorder();
            recorder.StrikeCompleted += StrikeAdded;
            recorder.StackStrikeCompleted += StrikeRemoved;
            recorder.DataReceived += SampleProgressReceived;
        }

        /// <summary>
        /// Starts the search for the acquisition unit and returns at once; Notification is raised
        /// with this form when a unit answers and with null when none does.
        /// </summary>
        public void StartInitialization()
        {
            acquisitionDevice.Connected += AcquisitionFinished;
            acquisitionDevice.ConnectionFailed += AcquisitionNotified;
            acquisitionDevice.ConfigurePort();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private StrikeDirection Strike
        {
            get { return strikeDirection; }
            set { strikeDirection = value; strikeDirectionToggle.Direction = value; }
        }

        /// <summary>New log: the wizard's settings start a log in a working folder kept in the settings.</summary>
        private void StartNewLog()
        {
            using (var wizard = new LogWizard.NewLogWizard(false))
            {
                if (wizard.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
                ZenneNo.Properties.Settings.Default.tmpPath = recorder.StartLog(wizard);
                ZenneNo.Properties.Settings.Default.Save();
                headerLabel.Text = Path.GetFileName(wizard.FilePath);
                zOffset = wizard.ZOffset;
                SetDepthUnit(wizard.DepthUnit ?? "m");
                increment = wizard.Increment;
                SetCurrentDepth(wizard.Increment);
                takeLeftStrike = wizard.TakeLeftStrike;
                takeRightStrike = wizard.TakeRightStrike;
            }
            Strike = takeLeftStrike ? StrikeDirection.Left : StrikeDirection.Right;
            ShowLoggingControls(true);
            SetLoggingState(LoggingState.Waiting);
            RedrawProfileGraph();
            acquisitionDevice.RequestInfo();
        }

        private void ShowLoggingControls(bool visible)
        {
            startButton.Visible = !visible;
            foreach (Control control in new Control[] { strikeDirectionToggle, label1, lblDipTitle, label5, min_nud, lblHammerStrengthTitle, max_nud, label6, comboBox1, label3, strikeMeter, label4, numeric, hammerMeter, headerLabel })
            {
                control.Visible = visible;
            }
            button4.Enabled = visible;
            numeric.ValueChanged -= numeric_ValueChanged;
            comboBox1.SelectedIndexChanged -= GainSelectionChanged;
            comboBox1.SelectedIndex = 0;
            numeric.Value = 200;
            numeric.ValueChanged += numeric_ValueChanged;
            comboBox1.SelectedIndexChanged += GainSelectionChanged;
        }

        /// <summary>Close: export, save and package the log, then forget its working folder.</summary>
        private void button1_Click(object sender, EventArgs e)
        {
            recorder.ExportGeoFiles();
            recorder.ExportRevertFiles();
            if (recorder.SaveLog() && recorder.PackageLog())
            {
                recorder.CloseLog();
                ShowLoggingControls(false);
                button1.Visible = button2.Visible = button3.Visible = button5.Visible = false;
                RedrawProfileGraph();
                ZenneNo.Properties.Settings.Default.tmpPath = null;
                ZenneNo.Properties.Settings.Default.Save();
            }
        }

        /// <summary>F1, accept: the strike (or the stack with it) goes into the log, then the next side or depth.</summary>
        private void button2_Click(object sender, EventArgs e)
        {
            recorder.AcceptStrike();
            strikeCounter.Reset();
            if (Strike == StrikeDirection.Left && takeRightStrike)
            {
                Strike = StrikeDirection.Right;
            }
            else
            {
                Strike = Strike == StrikeDirection.Right && !takeLeftStrike ? StrikeDirection.Right : StrikeDirection.Left;
                SetCurrentDepth(GetCurrentDepth() + increment);
            }
            SetLoggingState(LoggingState.Waiting);
            RedrawProfileGraph();
        }

        /// <summary>F2, stack: the strike joins the stack and the unit is armed for the next one.</summary>
        private void button3_Click(object sender, EventArgs e)
        {
            recorder.StackStrike();
            acquisitionDevice.StartAcquisition();
            SetLoggingState(LoggingState.Armed);
        }

        /// <summary>F3, discard: the strike and any stack at this depth and side are dropped.</summary>
        private void button5_Click(object sender, EventArgs e)
        {
            recorder.CancelStrike();
            recorder.DiscardStack();
            strikeCounter.Reset();
            SetLoggingState(LoggingState.Waiting);
            RedrawProfileGraph();
        }

        private void SeismicForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (recorder.Log == null)
            {
                return;
            }
            DialogResult answer = MessageBox.Show("Logging in progress, close anyway?", "Warning", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
            if (answer == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
            else if (answer == DialogResult.Yes)
            {
                button1_Click(this, EventArgs.Empty);
            }
        }

        private void displayHelpWhileTypingToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            typingHelp.Active = displayHelpWhileTypingToolStripMenuItem.Checked;
        }

        // Nothing in the program shows what these do.
        private void toolStripMenuItem2_Click(object sender, EventArgs e) { }
        private void compassLocationToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void getHelpToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void crossSectionViewSelector_SelectedIndexChanged(object sender, EventArgs e) { }

        /// <summary>The Dip and Hammer strength limits bound the cross-section graph.</summary>
        private void min_nud_ValueChanged(object sender, EventArgs e)
        {
            crossSectionGraph.YAxis.Min = (float)min_nud.Value;
        }

        private void max_nud_ValueChanged(object sender, EventArgs e)
        {
            crossSectionGraph.YAxis.Max = (float)max_nud.Value;
        }

        /// <summary>Redraws the profile graph with the strike (and stack) being taken.</summary>
        private void RedrawProfileGraph()
        {
            RedrawProfileGraph(null, (ShearWaveStrikeStack)null);
        }

        private void RedrawProfileGraph(ShearWaveStrike strike)
        {
            RedrawProfileGraph(strike, (ShearWaveStrikeStack)null);
        }

        private void RedrawProfileGraph(ShearWaveStrikeStack stack, ShearWaveStrike strike)
        {
            RedrawProfileGraph(strike, stack);
        }

        private void RedrawProfileGraph(ShearWaveStrike strike, ShearWaveStrikeStack stack)
        {
            RunOnControlThread(profileGraph, new au { agw = this, strike = strike, stack = stack }.ahc);
        }

        private sealed partial class au
        {
            internal SeismicForm agw;
            internal ShearWaveStrike strike;
            internal ShearWaveStrikeStack stack;
        }

        /// <summary>Moves to a logging state: arm while waiting, accept, stack or discard after a strike.</summary>
        private void SetLoggingState(LoggingState value)
        {
            RunOnControlThread(this, delegate
            {
                state = value;
                bool checking = value == LoggingState.ErrorChecking;
                button2.Visible = button3.Visible = button5.Visible = checking;
                foreach (Control control in new Control[] { strikeDirectionToggle, lblDipTitle, min_nud, label5, lblHammerStrengthTitle, max_nud, label6 })
                {
                    control.Visible = !checking;
                }
                button4.Enabled = value == LoggingState.Waiting;
                button1.Visible = value == LoggingState.Waiting;
            });
        }

        private float GetCurrentDepth()
        {
            return depth;
        }

        private void SetCurrentDepth(float value)
        {
            depth = value;
            label6.Text = string.Format("{0:0.00} {1}", depth, depthUnit);
        }

        private void SetDepthUnit(string unit)
        {
            depthUnit = unit;
        }

        private string GetDepthUnit()
        {
            return depthUnit;
        }

        // Depths are kept in the log in metres and shown in the log's depth unit.
        private double MetresPerDepthUnit()
        {
            return DRARENEX.UnitCatalog.UnitsBySymbol[depthUnit].GetConversionFactor(DRARENEX.UnitCatalog.UnitsBySymbol["m"]);
        }

        private float DepthToMetres(float shownDepth)
        {
            return (float)(shownDepth * MetresPerDepthUnit());
        }

        private float MetresToDepth(float storedDepth)
        {
            return (float)(storedDepth / MetresPerDepthUnit());
        }

        private void EnableStartButton()
        {
            startButton.Enabled = true;
        }

        /// <summary>Runs an update on the control's thread; the control's pending colour is cleared with it.</summary>
        private void RunOnControlThread(Control control, Action action)
        {
            Action update = delegate
            {
                action();
                if (control is Panel)
                {
                    control.BackColor = Color.Empty;
                }
            };
            if (control.InvokeRequired)
            {
                control.Invoke(update);
            }
            else
            {
                update();
            }
        }

        private void ShowStatusMessage(string message)
        {
            label1.Text = message;
        }

        private Color GetStrikeColor() { return strikeColor; }
        private float GetStrikeWidth() { return strikeWidth; }
        private Color GetLeftColor() { return leftColor; }
        private float GetLeftWidth() { return leftWidth; }
        private Color GetRightColor() { return rightColor; }
        private float GetRightWidth() { return rightWidth; }
        private void SetStrikeWidth(float width) { strikeWidth = width; }
        private void SetStrikeColor(Color color) { strikeColor = color; }

        // A colour or width the user gives one left or right trace is taken for all of that side.
        private void OnLeftLineColorChanged(object sender, EventArgs e) { leftColor = ((GraphLine)sender).LineColor; }
        private void OnLeftLineWidthChanged(object sender, EventArgs e) { leftWidth = ((GraphLine)sender).LineWidth; }
        private void OnRightLineColorChanged(object sender, EventArgs e) { rightColor = ((GraphLine)sender).LineColor; }
        private void OnRightLineWidthChanged(object sender, EventArgs e) { rightWidth = ((GraphLine)sender).LineWidth; }
    }

    /// <summary>
    /// Shows how long after the trigger the samples now arriving are, and how many strikes are
    /// held at this depth and side.
    /// </summary>
    internal class StrikeCounter : Label
    {
        private float currentValue;
        private int count;

        public float CurrentValue
        {
            get { return currentValue; }
            set { currentValue = value; UpdateText(); }
        }

        public void AddValue() { count++; UpdateText(); }

        public void RemoveValue() { count = Math.Max(0, count - 1); UpdateText(); }

        public void Reset() { count = 0; currentValue = 0; UpdateText(); }

        private void UpdateText()
        {
            Text = string.Format("{0:0.000} s   {1}", currentValue, count);
        }
    }
}
