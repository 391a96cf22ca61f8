/*
 * Runs the main window's logging session: opening a structure through a dialog, arming, acquiring,
 * stopping, exiting and closing. Most of these handlers call into Client, switch the logging state
 * and then push the current state out through SendToServ. Opening and closing show and hide the
 * same controls in opposite directions, so the two lists must be changed together. The strike
 * direction alternates between left and right, depending on which strikes the dialog enabled. The
 * lane styling properties treat even lane indices as strike lines and odd ones as wave lines.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Fennoro.Log.Data.Seismic;

namespace ZenneNo
{
    public partial class FormMainWindow : Form
    {
        private void btnLeftStrike_Click(object sender, EventArgs e)
        {
            // The dialog is disposed when the using block ends, so every value the session needs
            // is copied out of it inside the block.
            using (FormNewOrLoad fc = new FormNewOrLoad(false))
            {
                // Cancel leaves the window exactly as it was; any other result starts the session.
                if (fc.ShowDialog() == DialogResult.Cancel)
                    return;
                // The structure path is saved to settings so it persists, and the close handler
                // clears it again.
                string tmp = Client.ToStructPath((Processing.StructData)fc);
                Properties.Settings.Default.tmpPath = tmp;
                Properties.Settings.Default.Save();
                lblStruct.Text = System.IO.Path.GetFileName(fc.FilePath);
                zShift = fc.ZOffset;
                // A null depth unit from the dialog falls back to "Meters".
                Units = fc.DepthUnit ?? "Meters";
                // inc is assigned first and then passed on, so later calls to ChangeStrike step by
                // this same amount.
                increment(inc = fc.Increment);
                TakeLeftStrike = fc.TakeLeftStrike;
                TakeRightStrike = fc.TakeRightStrike;
            }
            SendToServ();
            // If left strikes are disabled, the session starts on Right, even when right strikes
            // are disabled too.
            Strike = TakeLeftStrike ? StrikeDirection.Left : StrikeDirection.Right;
            btnOpen.Visible = false;
            btnClose.Visible = true;
            lblState.Visible = true;
            btnLeftStrike.Visible = true;
            btnRightStrike.Visible = true;
            btnArm.Visible = true;
            btnAcQuire.Visible = true;
            btnStop.Visible = true;
            btnExit.Visible = true;
            btnTrigger.Enabled = true;
            lblState.Visible = true;
            // The handlers are detached so that setting SelectedIndex to 0 and Value to 200 in
            // code does not fire them; they are reattached further down.
            numWindow.ValueChanged -= nmbWindow_ValueChanged;
            statusStackCmb.SelectedIndexChanged -= statusStackCmb_SelectedIndexChanged;
            statusStackCmb.Visible = true;
            statusStackCmb.SelectedIndex = 0;
            lblStack.Visible = true;
            labelStackhelp.Visible = true;
            lblWindow.Visible = true;
            numWindow.Visible = true;
            numWindow.Value = 200;
            lblWindowHelp.Visible = true;
            numWindow.ValueChanged += nmbWindow_ValueChanged;
            statusStackCmb.SelectedIndexChanged += statusStackCmb_SelectedIndexChanged;
            log.SetStandardView();
            lblStruct.Visible = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Client.CloseLogCurve();
            Client.CloseSeismicApi();
            // CloseAndSaveCurve runs only if LoadL succeeds. If either call fails, the controls
            // stay in session mode and tmpPath is kept, even though the curve and seismic API were
            // already closed above.
            if (Client.LoadL() && Client.CloseAndSaveCurve())
            {
                Client.ClearLog();
                chart1.Invoke(new Action(() => chart1.RedrawGraph()));
                lblState.Visible = false;
                btnClose.Visible = false;
                btnLeftStrike.Visible = false;
                btnRightStrike.Visible = false;
                btnArm.Visible = false;
                btnAcQuire.Visible = false;
                btnExit.Visible = false;
                btnStop.Visible = false;
                btnOpen.Visible = true;
                lblState.Visible = false;
                btnTrigger.Enabled = false;
                statusStackCmb.Visible = false;
                lblStack.Visible = false;
                labelStackhelp.Visible = false;
                lblWindow.Visible = false;
                numWindow.Visible = false;
                lblWindowHelp.Visible = false;
                lblStruct.Visible = false;
                Properties.Settings.Default.tmpPath = null;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Advances the strike in pairs. From Left with right strikes allowed, it moves to Right,
        /// fires the trigger when stacking is checked, and returns without incrementing. In every
        /// other case it moves to Left, or stays on Right when left is disallowed, and calls
        /// increment(latestWindow + inc). Example: Left → Right (no step), then Right → Left
        /// (step).
        /// </summary>
        void ChangeStrike()
        {
            if (Strike == StrikeDirection.Left && TakeRightStrike)
            {
                Strike = StrikeDirection.Right;
                if (StackCheckBox.Visible && StackCheckBox.Checked)
                    btnTrigger.PerformClick();
                return;
            }
            Strike = Strike == StrikeDirection.Right && !TakeLeftStrike ? StrikeDirection.Right : StrikeDirection.Left;
            increment(latestWindow + inc);
        }

        private void btnArm_Click(object sender, EventArgs e)
        {
            Client.ToggleState();
            ChangeState(ZenneNo.LoggingState.Waiting);
            // ChangeStrike runs before SendToServ, so the pushed state already carries the new
            // strike.
            ChangeStrike();
            chart1.Invoke(new Action(() => lblState.Text = "Waiting for arming."));
            SendToServ();
        }

        private void btnAcQuire_Click(object sender, EventArgs e)
        {
            // With no open log, a new trace set is created straight away. With an open log, a new
            // one is created only after SaveTraceSet succeeds. The status set and the server push
            // happen in both cases.
            if (!Client.IsLogOpen() || Client.SaveTraceSet())
            {
                ChangeState(ZenneNo.LoggingState.Waiting);
                chart1.Invoke(new Action(() => lblState.Text = "Waiting for point."));
                Client.CreateTraceSet();
            }
            Client.SaveStatusSet();
            SendToServ();

        }

        private void btnStop_Click(object sender, EventArgs e)
        {

            Client.CreateStatusSet();
            log.FromLogCurve();
            ChangeState(ZenneNo.LoggingState.Armed);
            chart1.Invoke(new Action(() => lblState.Text = "Ready (Stopped)."));
            SendToServ();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Replaces all lanes with a single lane holding one NaN point, so the redraw shows an
            // empty graph.
            chart1.GraphLines.Clear();
            chart1.GraphLines.Add();
            chart1.AddPoints(0, new float[] { float.NaN });
            this.Invoke(new Action(() => chart1.RedrawGraph()));
            Client.StopLogData();

            ChangeState(ZenneNo.LoggingState.Armed);
            log.Reset();
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            log.Save();
            ChangeState(ZenneNo.LoggingState.Graphing);
        }

        private Color WaveColor
        {
            // Only odd lane indices are wave lines; with four lanes, 1 and 3 change. Setting an
            // equal value does nothing.
            get { return plotsColor; } set { if (value == plotsColor) return; plotsColor = value; for (int i = 1; i < lanes.Count; i += 2) lanes[i].LineColor = value; }
        }
        private Color LeftStrikeColor
        {
            // Even lane indices are strike lines; with four lanes, 0 and 2 change.
            get { return leftStrikeColor; } set { if (value == leftStrikeColor) return; leftStrikeColor = value; for (int i = 0; i < lanes.Count; i += 2) lanes[i].LineColor = value; }
        }
        private Color GraphColor
        {
            // Only stores the color; no lane is restyled here.
            get { return graphColor; } set { if (value == graphColor) return; graphColor = value; }
        }
        private float WaveWidth
        {
            get { return waveWidth; } set { if (value == waveWidth) return; waveWidth = value; for (int i = 1; i < lanes.Count; i += 2) lanes[i].LineWidth = value; }
        }
        private float StrikeWidth
        {
            get { return strikeWidth; } set { if (value == strikeWidth) return; strikeWidth = value; for (int i = 0; i < lanes.Count; i += 2) lanes[i].LineWidth = value; }
        }
        private float GraphWidth
        {
            get { return graphWidth; } set { if (value == graphWidth) return; graphWidth = value; }
        }

        void SendToServ()
        {
            // Both overloads forward null for the omitted arguments.
            SendToServ(null);
        }

        void SendToServ(Processing.StrikeData strike)
        {
            SendToServ(strike, null);
        }

        private void menuItemWaveColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            var lane = sender as GraphLaneType;
            // The sender lane's own color becomes the color for all wave lanes.
            WaveColor = lane.LineColor;
        }

        private void leftColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var lane = sender as GraphLaneType;
            LeftStrikeColor = lane.LineColor;
        }

        private void waveWidthPoint1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var lane = sender as GraphLaneType;
            WaveWidth = lane.LineWidth;
        }

        private void leftWidthToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var lane = sender as GraphLaneType;
            StrikeWidth = lane.LineWidth;
        }

        private void timer1_Tick(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The timer stops itself on its first tick, so it fires once per start.
            timer1.Stop();
        }

        float zToScreenX(float a)
        {
            // Scales a depth value by divide; for example, with divide 2, a value of 5 gives 10.
            return a * divide;
        }

        float tToScreenX(float a)
        {
            return a * divideW;
        }

        void Invoke(Control c, Action a)
        {
            // Runs the action on the control's thread, marshalling only when called from another
            // thread and running inline otherwise.
            if (c.InvokeRequired)
                c.Invoke(a);
            else
                a();
        }

        private void FormMainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Client.Log != null)
            {
                // Cancel keeps the form open, Yes runs the full close path before closing, and No
                // closes without it.
                var r = MessageBox.Show("Logging in progress, close anyway?", "Warning", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (r == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                if (r == DialogResult.Yes)
                    btnClose_Click(this, EventArgs.Empty);
            }
        }
    }
}
