/*
 * Main window that lists trace snapshots and shows two charts: a main chart with a legend axis,
 * and a second chart with a shear-wave Y axis and a hand-drawn legend. The constructor sets
 * display defaults, fills the gain selector and connects the background-worker and port-manager
 * events to handlers. It also switches off nearly all mouse interaction on both charts. Settings
 * load once, in Form_Load, and the alreadyLoaded flag this sets also allows verbose output. The
 * port is configured only on the first call to InitializeBWManager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Timers;

using Fennoro;
using Fennoro.Components;
using Fennoro.Modules.Conditioning.Filters;
using Fennoro.Modules.Conditioning.LiveProcessing;

using Fennoro.Components.Extensions;
using Fennoro.SoilMechanics.Conversions;
using Fennoro.Components.Graphing;
using Fennoro.Components.Graphing.UI;
using System.ServiceModel;

namespace ZenneNo
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            // Four series colours. The fields below are set before InitializeComponent so that
            // designer-created controls already see these defaults when they are built.
            colors = new Color[] { Color.Orange, Color.Blue, Color.Purple, Color.Cyan };

            bwManager = new BackgroundWorkerManager();
            graphScale = 1f;
            autoScale = true;
            showLegend = true;
            traceScale = 1f;
            SCALEFACTOR = 1f;
            GCA = 1.17f;
            unitLabel = "";
            redPenColor = Color.Red;
            blackPenColor = Color.Black;
            bluePenColor = Color.Blue;

            lineThickness = 2;
            time_thickness = 2;
            f_thickness = 2;
            dataKeeper = new List<SeismicTraceDisplayer.TraceSnapshot>();
            InitializeComponent();

            // Hides the first child control of nmgain, leaving its other children visible.
            nmgain.Controls[0].Visible = false;
            // Fills the selector with every member of the Gain enum, in declaration order.
            foreach (var zz in Enum.GetValues(typeof(ZenneNo.Gain)))
            {
                comboButton.Items.Add(zz);
            }
            // G1 is selected before chmode is subscribed, so this first selection does not run the
            // mode-change handler.
            comboButton.SelectedItem = ZenneNo.Gain.G1;
            comboButton.SelectedIndexChanged += chmode;


            // The one-second timer is only created here, not started. Without a synchronizing
            // object, System.Timers.Timer raises Elapsed on a thread-pool thread, so onTimedEvent
            // must marshal any UI work itself.
            tmr = new System.Timers.Timer();
            tmr.Interval = 1000; //1 second
            tmr.Elapsed += onTimedEvent;

            // Worker and port events are wired once, here. Subscribing again elsewhere would run
            // each handler twice per event.
            bwManager.SnapshotReady += bwManager_SnapshotReady;
            bwManager.DataTableReady += bwManager_DataTableReady;
            bwManager.ProgressChanged += bwManager_ProgressChanged;
            portManager.Connected += portManager_Connected;
            portManager.Disconnected += portManager_Disconnected;
            portManager.DataReceived += portManager_DataReceived;
            portManager.ErrorOccurred += portManager_ErrorOccurred;
            portManager.StatusChanged += portManager_StatusChanged;
            fGraphPanel.VisibleChanged += hideShowFGraph;

            // The main chart shows a legend on the secondary X axis. The permission calls below
            // switch off selection, pan, zoom, tooltips and editing on every axis group. Only the
            // legend axis keeps zoom.
            controlAccord.SetCustomAxis(new LegendAxis(controlAccord, AxisType.XAxis, AxisSide.Secondary));

            controlAccord.UserPermissions.enableAxesSelection = false;
            controlAccord.UserPermissions.enableXAxisZoomAndPan = false;
            controlAccord.UserPermissions.AxisPermissions().enableAxisSelection = false;
            controlAccord.UserPermissions.AxisPermissions().enablePan = false;
            controlAccord.UserPermissions.AxisPermissions().enableWindowZoom = false;
            controlAccord.UserPermissions.AxisPermissions().enableShowPlotPoints = false;
            controlAccord.UserPermissions.AxisPermissions().enableResetRange = false;
            controlAccord.UserPermissions.AxisPermissions().enableZoom = false;
            controlAccord.UserPermissions.AxisPermissions().enableSaveSelectedData = false;
            controlAccord.UserPermissions.AxisPermissions().enableSelectAreaToDelete = false;
            controlAccord.UserPermissions.AxisPermissions().enableTextBoxUpdating = false;

            controlAccord.UserPermissions.GetAxisSetUserPermissions().enableSelection = false;
            controlAccord.UserPermissions.GetAxisSetUserPermissions().enableHighlighting = false;
            controlAccord.UserPermissions.GetAxisSetUserPermissions().enableTooltips = false;
            controlAccord.UserPermissions.GetAxisSetUserPermissions().enableZoom = false;

            controlAccord.UserPermissions.FrequencyAxisPermissions().enableZoom = false;
            controlAccord.UserPermissions.FrequencyAxisPermissions().enableSelection = false;
            controlAccord.UserPermissions.FrequencyAxisPermissions().enableHighlighting = false;
            controlAccord.UserPermissions.FrequencyAxisPermissions().enableTooltips = false;

            controlAccord.UserPermissions.LegendAxisSetPermissions().enableZoom = true;
            controlAccord.UserPermissions.LegendAxisSetPermissions().enableTooltips = false;
            controlAccord.UserPermissions.LegendAxisSetPermissions().enableRangeEditing = false;
            controlAccord.UserPermissions.LegendAxisSetPermissions().enableSelection = false;
            controlAccord.UserPermissions.LegendAxisSetPermissions().enableHighlighting = false;

            controlAccord.LegendBox.Visible = true;
            // The shear-wave axis is kept in a field so later code can reach the same instance
            // installed as this chart's primary Y axis.
            shearWave = new ShearWaveAxis(fGraphControlAccord, AxisType.YAxis, AxisSide.Primary);
            fGraphControlAccord.SetCustomAxis(shearWave);
            // Legend drawing for this chart is handed to drawUnitText, which the axis calls with
            // its graphics context and layout values.
            fGraphControlAccord.SetCustomAxis(new CustomLegendAxis(fGraphControlAccord, AxisType.XAxis, AxisSide.Secondary, drawUnitText));

            // The second chart loses its context menus, data export, cursors, crosshair, autoscale
            // and range editing, so it is display-only.
            fGraphControlAccord.UserPermissions.LegendAxisSetPermissions().enableContextMenu = false;
            fGraphControlAccord.UserPermissions.ControlAxisPermissions().enableContextMenu = false;

            fGraphControlAccord.UserPermissions.AxisPermissions().enableShowPlotPoints = false;
            fGraphControlAccord.UserPermissions.AxisPermissions().enableResetRange = false;
            fGraphControlAccord.UserPermissions.AxisPermissions().enableAxisSelection = false;
            fGraphControlAccord.UserPermissions.AxisPermissions().enablePan = false;
            fGraphControlAccord.UserPermissions.AxisPermissions().enableWindowZoom = false;


            fGraphControlAccord.UserPermissions.enableAxesSelection = false;
            fGraphControlAccord.UserPermissions.enableXAxisZoomAndPan = false;
            fGraphControlAccord.UserPermissions.enableContextMenu = false;

            fGraphControlAccord.UserPermissions.GetAxisSetUserPermissions().enableZoom = false;
            fGraphControlAccord.UserPermissions.FrequencyAxisPermissions().enableZoom = false;
            fGraphControlAccord.UserPermissions.enableDataExport = false;

            fGraphControlAccord.UserPermissions.AxisPermissions().enableZoom = false;
            fGraphControlAccord.UserPermissions.AxisPermissions().enableMouseDrivenRangeEditing = false;
            fGraphControlAccord.UserPermissions.AxisPermissions().enableSelectAreaToDelete = false;
            fGraphControlAccord.UserPermissions.AxisPermissions().enableCursor = false;
            fGraphControlAccord.UserPermissions.AxisPermissions().enableCrosshair = false;
            fGraphControlAccord.UserPermissions.AxisPermissions().enableAutoScale = false;
            fGraphControlAccord.UserPermissions.AxisPermissions().enableTextBoxUpdating = false;
            fGraphControlAccord.UserPermissions.AxisPermissions().enableSaveSelectedData = false;
            // The control axis label comes from the timeunit string resource.
            fGraphControlAccord.ControlAxis.UnitText = Properties.Resources.timeunit;


            fGraphControlAccord.UserPermissions.EnableNotifications = false;
        }

        /// <summary>
        /// Configures the port only on the first call; every later call just sets the flag again.
        /// </summary>
        public void InitializeBWManager()
        {
            if (!eventsBinded)
            {
                portManager.ConfigurePort();
            }
            eventsBinded = true;
        }

        /// <summary>
        /// Draws three legend entries, EO1, EO2 and EO3, left to right, but only for horizontal
        /// axes. Each entry is a label, then a 30-pixel box filled with the graph background and
        /// outlined in black, then a line in that trace's colour.
        /// </summary>
        private void drawUnitText(CustomLegendAxis axis, System.Drawing.Graphics g, System.Drawing.Font font, float x, float y, float width)
        {
            float heightOfClass = LineCustom.GetMyLineHeight(g, font);
            int pink_width = 30;
            int strLineSpace = 2;
            // On a horizontal axis, x is the horizontal cursor that advances past each drawn item.
            float lineY = (axis.Direction == AxisDirection.Horizontal) ? x : width;

            if (axis.Direction == AxisDirection.Horizontal)
            {
                // Both alternatives require an X axis, so on any X axis isMajor is true whatever
                // the side.
                bool isMajor = (axis.Side == AxisSide.Primary && axis.AxisType == AxisType.XAxis) ||
                               (axis.Side == AxisSide.Secondary && axis.AxisType == AxisType.XAxis);

                // When isMajor, the row sits above width. For example, width 100 and line height
                // 14 put the text at 78 and the swatch line at 85, the middle of the box.
                float textHeight = isMajor ? width - heightOfClass - 8 : width + 8;
                float lineMin = isMajor ? width - (heightOfClass / 2f) - 8 : width + (heightOfClass / 2f) + 8;

                // The cursor moves past the label plus 2 pixels, so the box starts just after the
                // text.
                g.DrawString("EO1", font, Brushes.Black, lineY, textHeight); lineY += (strLineSpace + g.MeasureString("EO1", font).Width);

                using (Pen pen = new Pen(GetEo1Color()))
                {
                    // Swatch lines are 1.25 times the trace thickness so they stand out in the
                    // small box.
                    pen.Width = GetEo1LineThickness() * 1.25f;
                    g.FillRectangle(new SolidBrush(axis.Parent.GraphBackColor), lineY, textHeight, pink_width, heightOfClass);
                    g.DrawRectangle(Pens.Black, lineY, textHeight, pink_width, heightOfClass);
                    // The line is inset 4 pixels from each side of the box, so it spans 22 pixels.
                    g.DrawLine(pen, lineY + 4, lineMin, lineY + pink_width - 4, lineMin);
                }

                // 30 for the box plus an 8-pixel gap before the next label.
                lineY += pink_width + 8;

                g.DrawString("EO2", font, Brushes.Black, lineY, textHeight); lineY += (strLineSpace + g.MeasureString("EO2", font).Width);

                using (Pen pen = new Pen(GetEo2Color()))
                {
                    pen.Width = GetEo2LineThickness() * 1.25f;
                    g.FillRectangle(new SolidBrush(axis.Parent.GraphBackColor), lineY, textHeight, pink_width, heightOfClass);
                    g.DrawRectangle(Pens.Black, lineY, textHeight, pink_width, heightOfClass);
                    g.DrawLine(pen, lineY + 4, lineMin, lineY + pink_width - 4, lineMin);
                }

                lineY += pink_width + 8;

                g.DrawString("EO3", font, Brushes.Black, lineY, textHeight);
                lineY += (strLineSpace + g.MeasureString("EO3", font).Width);
                using (Pen pen = new Pen(GetEo3Color()))
                {
                    pen.Width = GetEo3LineThickness() * 1.25f;
                    g.FillRectangle(new SolidBrush(axis.Parent.GraphBackColor), lineY, textHeight, pink_width, heightOfClass);
                    g.DrawRectangle(Pens.Black, lineY, textHeight, pink_width, heightOfClass);
                    g.DrawLine(pen, lineY + 4, lineMin, lineY + pink_width - 4, lineMin);
                }
                lineY += pink_width + 8;
            }
        }

        /// <summary>
        /// Disposes the designer component container when disposing explicitly, then lets the base
        /// Form release the window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shows the application's product version in a message box.
        /// </summary>
        private void Form1_VersionNumber(object sender, EventArgs e)
        {
            MessageBox.Show(Application.ProductVersion);
        }

        /// <summary>
        /// Writes text to the console, but only after settings have loaded; calls made earlier are
        /// dropped. When called off the UI thread, the write is marshalled there with Invoke, so
        /// calls from the worker or port threads block until the UI thread runs them.
        /// </summary>
        private void AddVerboseOutput(string text)
        {
            if (alreadyLoaded) if (InvokeRequired) { Invoke(new Action(() => Console.WriteLine(text))); } else Console.WriteLine(text);
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // The guard makes repeated Load events do nothing, so settings are read only once.
            if (alreadyLoaded) return;

            // loadSettings always runs on the UI thread. alreadyLoaded becomes true only after it
            // returns, so verbose output stays silent during loading.
            if (InvokeRequired) Invoke(new Action(() => loadSettings()));
            else loadSettings();
            alreadyLoaded = true;
        }

        private void checkHolder_CheckedChanged(object sender, EventArgs e)
        {
            // The sender is expected to be a ToolStripMenuItem, and hidden simply mirrors its
            // Checked state.
            ToolStripMenuItem box = sender as ToolStripMenuItem;
            hidden = box.Checked;
        }

        private void traceScaleBox_ValueChanged(object sender, EventArgs e)
        {
            // Subtracts GCA times SCALEFACTOR from the box value. With the constructor defaults
            // (1.17 and 1), a value of 3 gives a graph scale of 1.83.
            InitializeGraphScale((float)traceScaleBox.Value - GCA * SCALEFACTOR);
        }

        private void numericUpDown20_ValueChanged(object sender, EventArgs e)
        {
            // Unlike traceScaleBox, this value is passed to InitializeGraphScale unchanged.
            InitializeGraphScale((float)numericUpDown20.Value);
        }
    }
}
