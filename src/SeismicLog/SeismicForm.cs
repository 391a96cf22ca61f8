/*
 * Creates and lays out the form's menus, two graphs and mostly hidden inputs, and wires their
 * events.
 */
namespace SeismicLog
{
    using System.Runtime.CompilerServices;
    using Fennoro.Components.Graphing;
    using Fennoro.Log.Data.Seismic;
    using SeismicLog.GraphPermissionTypes;
    using SeismicLog.Controls;
    using InputControls;

    public partial class SeismicForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Layout stays suspended until every property is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var profilePermissions = new GraphPermissions();
            var profileXAxisPermissions = new AxisPermissions();
            var profileYAxisPermissions = new AxisPermissions();
            var profileCursorPermissions = new CursorPermissions();
            var profileGridPermissions = new GridPermissions();
            var profileZoomPermissions = new ZoomPermissions();
            var profileAltXAxisPermissions = new AxisPermissions();
            var profileAltYAxisPermissions = new AxisPermissions();
            var crossSectionPermissions = new GraphPermissions();
            var crossSectionXAxisPermissions = new AxisPermissions();
            var crossSectionYAxisPermissions = new AxisPermissions();
            var crossSectionCursorPermissions = new CursorPermissions();
            var crossSectionGridPermissions = new GridPermissions();
            var crossSectionZoomPermissions = new ZoomPermissions();
            var crossSectionAltXAxisPermissions = new AxisPermissions();
            var crossSectionAltYAxisPermissions = new AxisPermissions();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SeismicForm));

            startButton = new System.Windows.Forms.Button();
            menuStrip1 = new System.Windows.Forms.MenuStrip();
            fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            advancedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            compassLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            getHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            displayHelpWhileTypingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            button4 = new System.Windows.Forms.Button();
            button1 = new System.Windows.Forms.Button();
            button2 = new System.Windows.Forms.Button();
            button3 = new System.Windows.Forms.Button();
            headerLabel = new System.Windows.Forms.Label();
            comboBox1 = new System.Windows.Forms.ComboBox();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            numeric = new PlainNumericUpDown();
            tabControl1 = new System.Windows.Forms.TabControl();
            tabPage1 = new System.Windows.Forms.TabPage();
            profileGraph = new Fennoro.Components.Graphing.SingleLineGraph();
            tabPage2 = new System.Windows.Forms.TabPage();
            crossSectionViewSelector = new System.Windows.Forms.ComboBox();
            label2 = new System.Windows.Forms.Label();
            crossSectionGraph = new Fennoro.Components.Graphing.SingleLineGraph();
            button5 = new System.Windows.Forms.Button();
            button6 = new System.Windows.Forms.Button();
            button7 = new System.Windows.Forms.Button();
            label1 = new System.Windows.Forms.Label();
            strikeMeter = new System.Windows.Forms.Panel();
            hammerMeter = new System.Windows.Forms.Panel();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            lblHammerStrengthTitle = new System.Windows.Forms.Label();
            lblDipTitle = new System.Windows.Forms.Label();
            max_nud = new PlainNumericUpDown();
            min_nud = new PlainNumericUpDown();
            strikeDirectionToggle = new StrikeDirectionToggle();
            typingHelp = new TypingHelpProvider(components);
            didStrikeLeftCheckbox = new System.Windows.Forms.CheckBox();
            menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numeric)).BeginInit();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(max_nud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(min_nud)).BeginInit();
            this.SuspendLayout();
            // 
            // startButton
            // 
            startButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            startButton.BackColor = System.Drawing.Color.Green;
            startButton.Enabled = false;
            startButton.Font = new System.Drawing.Font(StringPool.Instance.Get(1248), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            startButton.ForeColor = System.Drawing.Color.White;
            startButton.Location = new System.Drawing.Point(221, 165);
            startButton.Name = StringPool.Instance.Get(1292);
            startButton.Size = new System.Drawing.Size(286, 79);
            startButton.TabIndex = 1;
            startButton.Text = StringPool.Instance.Get(1322);
            startButton.UseVisualStyleBackColor = false;
            startButton.Click += new System.EventHandler(startButton_Click);
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            fileToolStripMenuItem,
            toolsToolStripMenuItem,
            helpToolStripMenuItem});
            menuStrip1.Location = new System.Drawing.Point(0, 0);
            menuStrip1.Name = StringPool.Instance.Get(1352);
            menuStrip1.Size = new System.Drawing.Size(800, 24);
            menuStrip1.TabIndex = 2;
            menuStrip1.Text = StringPool.Instance.Get(1374);
            // 
            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripMenuItem2,
            toolStripMenuItem1});
            fileToolStripMenuItem.Name = StringPool.Instance.Get(1398);
            fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            fileToolStripMenuItem.Text = StringPool.Instance.Get(1444);
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = StringPool.Instance.Get(1456);
            toolStripMenuItem2.Size = new System.Drawing.Size(180, 22);
            toolStripMenuItem2.Text = StringPool.Instance.Get(1506);
            toolStripMenuItem2.Visible = false;
            toolStripMenuItem2.Click += new System.EventHandler(toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = StringPool.Instance.Get(1524);
            toolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            toolStripMenuItem1.Text = StringPool.Instance.Get(1570);
            // 
            // toolsToolStripMenuItem
            // 
            toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            advancedToolStripMenuItem,
            compassLocationToolStripMenuItem});
            toolsToolStripMenuItem.Name = StringPool.Instance.Get(1582);
            toolsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            toolsToolStripMenuItem.Text = StringPool.Instance.Get(1628);
            // 
            // advancedToolStripMenuItem
            // 
            advancedToolStripMenuItem.Name = StringPool.Instance.Get(1640);
            advancedToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            advancedToolStripMenuItem.Text = StringPool.Instance.Get(1688);
            advancedToolStripMenuItem.Click += new System.EventHandler(advancedToolStripMenuItem_Click);
            // 
            // compassLocationToolStripMenuItem
            // 
            compassLocationToolStripMenuItem.Name = StringPool.Instance.Get(1720);
            compassLocationToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            compassLocationToolStripMenuItem.Text = StringPool.Instance.Get(1768);
            compassLocationToolStripMenuItem.Click += new System.EventHandler(compassLocationToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            getHelpToolStripMenuItem,
            displayHelpWhileTypingToolStripMenuItem});
            helpToolStripMenuItem.Name = StringPool.Instance.Get(1782);
            helpToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
            helpToolStripMenuItem.Text = StringPool.Instance.Get(1830);
            helpToolStripMenuItem.Visible = false;
            // 
            // getHelpToolStripMenuItem
            // 
            getHelpToolStripMenuItem.Name = StringPool.Instance.Get(1844);
            getHelpToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            getHelpToolStripMenuItem.Text = StringPool.Instance.Get(1904);
            getHelpToolStripMenuItem.Click += new System.EventHandler(getHelpToolStripMenuItem_Click);
            // 
            // displayHelpWhileTypingToolStripMenuItem
            // 
            displayHelpWhileTypingToolStripMenuItem.CheckOnClick = true;
            displayHelpWhileTypingToolStripMenuItem.Name = StringPool.Instance.Get(1932);
            displayHelpWhileTypingToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            displayHelpWhileTypingToolStripMenuItem.Text = StringPool.Instance.Get(2004);
            displayHelpWhileTypingToolStripMenuItem.CheckedChanged += new System.EventHandler(displayHelpWhileTypingToolStripMenuItem_CheckedChanged);
            // 
            // button4
            // 
            button4.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            button4.Enabled = false;
            button4.Font = new System.Drawing.Font(StringPool.Instance.Get(2048), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            button4.Location = new System.Drawing.Point(666, 384);
            button4.Name = StringPool.Instance.Get(2098);
            button4.Size = new System.Drawing.Size(122, 43);
            button4.TabIndex = 3;
            button4.Text = StringPool.Instance.Get(2122);
            button4.UseVisualStyleBackColor = true;
            button4.EnabledChanged += new System.EventHandler(button4_EnabledChanged);
            button4.Click += new System.EventHandler(button4_Click);
            // 
            // button1
            // 
            button1.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            button1.BackColor = System.Drawing.Color.Teal;
            button1.ForeColor = System.Drawing.Color.White;
            button1.Location = new System.Drawing.Point(666, 433);
            button1.Name = StringPool.Instance.Get(2134);
            button1.Size = new System.Drawing.Size(122, 23);
            button1.TabIndex = 4;
            button1.Text = StringPool.Instance.Get(2164);
            button1.UseVisualStyleBackColor = false;
            button1.Visible = false;
            button1.Click += new System.EventHandler(button1_Click);
            // 
            // button2
            // 
            button2.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            button2.Font = new System.Drawing.Font(StringPool.Instance.Get(2182), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            button2.Location = new System.Drawing.Point(666, 174);
            button2.Name = StringPool.Instance.Get(2226);
            button2.Size = new System.Drawing.Size(122, 41);
            button2.TabIndex = 5;
            button2.Text = StringPool.Instance.Get(2260);
            button2.UseVisualStyleBackColor = true;
            button2.Visible = false;
            button2.Click += new System.EventHandler(button2_Click);
            // 
            // button3
            // 
            button3.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            button3.Font = new System.Drawing.Font(StringPool.Instance.Get(2282), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            button3.Location = new System.Drawing.Point(666, 221);
            button3.Name = StringPool.Instance.Get(2326);
            button3.Size = new System.Drawing.Size(122, 41);
            button3.TabIndex = 6;
            button3.Text = StringPool.Instance.Get(2362);
            button3.UseVisualStyleBackColor = true;
            button3.Visible = false;
            button3.Click += new System.EventHandler(button3_Click);
            // 
            // headerLabel
            // 
            headerLabel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            headerLabel.AutoSize = true;
            headerLabel.Font = new System.Drawing.Font(StringPool.Instance.Get(2386), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            headerLabel.Location = new System.Drawing.Point(663, 165);
            headerLabel.Name = StringPool.Instance.Get(2430);
            headerLabel.Size = new System.Drawing.Size(106, 15);
            headerLabel.TabIndex = 7;
            headerLabel.Text = StringPool.Instance.Get(2464);
            headerLabel.Visible = false;
            // 
            // comboBox1
            // 
            comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBox1.Font = new System.Drawing.Font(StringPool.Instance.Get(2500), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            comboBox1.FormattingEnabled = true;
            comboBox1.Location = new System.Drawing.Point(666, 68);
            comboBox1.Name = StringPool.Instance.Get(2544);
            comboBox1.Size = new System.Drawing.Size(89, 28);
            comboBox1.TabIndex = 10;
            comboBox1.Visible = false;
            // 
            // label3
            // 
            label3.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font(StringPool.Instance.Get(2564), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            label3.Location = new System.Drawing.Point(663, 50);
            label3.Name = StringPool.Instance.Get(2608);
            label3.Size = new System.Drawing.Size(37, 15);
            label3.TabIndex = 11;
            label3.Text = StringPool.Instance.Get(2632);
            label3.Visible = false;
            // 
            // label4
            // 
            label4.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font(StringPool.Instance.Get(2644), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            label4.Location = new System.Drawing.Point(663, 99);
            label4.Name = StringPool.Instance.Get(2688);
            label4.Size = new System.Drawing.Size(103, 15);
            label4.TabIndex = 13;
            label4.Text = StringPool.Instance.Get(2712);
            label4.Visible = false;
            // 
            // numeric
            // 
            numeric.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            numeric.Font = new System.Drawing.Font(StringPool.Instance.Get(2746), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            numeric.InterceptArrowKeys = false;
            numeric.Location = new System.Drawing.Point(666, 117);
            numeric.Maximum = new decimal(new int[] {
            2300,
            0,
            0,
            0});
            numeric.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            numeric.Name = StringPool.Instance.Get(2790);
            numeric.Size = new System.Drawing.Size(89, 26);
            numeric.TabIndex = 14;
            numeric.SetUpDownButtonsVisible(false);
            numeric.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            numeric.Visible = false;
            numeric.ValueChanged += new System.EventHandler(numeric_ValueChanged);
            numeric.KeyPress += new System.Windows.Forms.KeyPressEventHandler(numeric_KeyPress);
            // 
            // tabControl1
            // 
            tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            tabControl1.Controls.Add(this.tabPage1);
            tabControl1.Controls.Add(this.tabPage2);
            tabControl1.Location = new System.Drawing.Point(12, 27);
            tabControl1.Name = StringPool.Instance.Get(2834);
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(639, 400);
            tabControl1.TabIndex = 15;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(this.profileGraph);
            tabPage1.Location = new System.Drawing.Point(4, 22);
            tabPage1.Name = StringPool.Instance.Get(2848);
            tabPage1.Padding = new System.Windows.Forms.Padding(3);
            tabPage1.Size = new System.Drawing.Size(631, 374);
            tabPage1.TabIndex = 0;
            tabPage1.Text = StringPool.Instance.Get(2868);
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // profileGraph
            // 
            profileGraph.AltXAxis.CustomFormatter = null;
            profileGraph.AltXAxis.Exponent = 0;
            profileGraph.AltXAxis.ExponentIsAuto = true;
            profileGraph.AltXAxis.ForeColor = System.Drawing.SystemColors.ControlText;
            profileGraph.AltXAxis.Max = 10F;
            profileGraph.AltXAxis.Min = 0F;
            profileGraph.AltXAxis.Precision = 0;
            profileGraph.AltXAxis.Text = "";
            profileGraph.AltXAxis.UnitText = "";
            profileGraph.AltXAxis.UsesAutoPrecision = true;
            profileGraph.AltXAxis.Visible = false;
            // 
            // profileGraph.AltYAxis
            // 
            profileGraph.AltYAxis.CustomFormatter = null;
            profileGraph.AltYAxis.Exponent = 0;
            profileGraph.AltYAxis.ExponentIsAuto = true;
            profileGraph.AltYAxis.ForeColor = System.Drawing.SystemColors.ControlText;
            profileGraph.AltYAxis.Max = 10F;
            profileGraph.AltYAxis.Min = 0F;
            profileGraph.AltYAxis.Precision = 0;
            profileGraph.AltYAxis.Text = "";
            profileGraph.AltYAxis.UnitText = "";
            profileGraph.AltYAxis.UsesAutoPrecision = true;
            profileGraph.AltYAxis.Visible = false;
            profileGraph.AnnotationsVisible = true;
            profileGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            profileGraph.DrawAltOffset = new System.Drawing.SizeF(0F, 0F);
            profileGraph.SetDrawHandler(null);
            profileGraph.DrawOffsetOverride = false;
            profileGraph.DrawPriOffset = new System.Drawing.SizeF(0F, 0F);
            profileGraph.ElevationMode = false;
            profileGraph.GraphBackColor = System.Drawing.Color.White;
            profileGraph.GridColor = System.Drawing.Color.DarkGray;
            profileGraph.GridVisible = true;
            profileGraph.GridXSpacing = -1F;
            profileGraph.GridYSpacing = -1F;
            profileGraph.IsCrossSectGraph = false;
            profileGraph.IsOverlayGraph = false;
            profileGraph.Location = new System.Drawing.Point(3, 3);
            profileGraph.Logarithmic = false;
            profileGraph.MouseMode = Fennoro.Components.Graphing.GraphMouseMode.Normal;
            profileGraph.Name = StringPool.Instance.Get(2900);
            profileGraph.Size = new System.Drawing.Size(625, 368);
            profileGraph.TabIndex = 0;
            profileGraph.Text = StringPool.Instance.Get(2946);
            profilePermissions.SetXAxis(profileXAxisPermissions);
            profilePermissions.SetYAxis(profileYAxisPermissions);
            profilePermissions.SetCursor(profileCursorPermissions);
            profilePermissions.Grid = profileGridPermissions;
            profilePermissions.SetZoom(profileZoomPermissions);
            profilePermissions.SetAltXAxis(profileAltXAxisPermissions);
            profilePermissions.SetAltYAxis(profileAltYAxisPermissions);
            profileGraph.UserPermissions = profilePermissions;
            profileGraph.UsesAutoMargins = true;
            // 
            // profileGraph.XAxis
            // 
            profileGraph.XAxis.CustomFormatter = null;
            profileGraph.XAxis.Exponent = 0;
            profileGraph.XAxis.ExponentIsAuto = true;
            profileGraph.XAxis.ForeColor = System.Drawing.SystemColors.ControlText;
            profileGraph.XAxis.Max = 10F;
            profileGraph.XAxis.Min = 0F;
            profileGraph.XAxis.Precision = 0;
            profileGraph.XAxis.Text = "";
            profileGraph.XAxis.UnitText = "";
            profileGraph.XAxis.UsesAutoPrecision = true;
            profileGraph.XAxis.Visible = true;
            profileGraph.XAxisVertical = false;
            // 
            // profileGraph.YAxis
            // 
            profileGraph.YAxis.CustomFormatter = null;
            profileGraph.YAxis.Exponent = 0;
            profileGraph.YAxis.ExponentIsAuto = true;
            profileGraph.YAxis.ForeColor = System.Drawing.SystemColors.ControlText;
            profileGraph.YAxis.Max = 10F;
            profileGraph.YAxis.Min = 0F;
            profileGraph.YAxis.Precision = 0;
            profileGraph.YAxis.Text = "";
            profileGraph.YAxis.UnitText = "";
            profileGraph.YAxis.UsesAutoPrecision = true;
            profileGraph.YAxis.Visible = true;
            // 
            // tabPage2
            // 
            tabPage2.BackColor = System.Drawing.SystemColors.Control;
            tabPage2.Controls.Add(this.crossSectionViewSelector);
            tabPage2.Controls.Add(this.label2);
            tabPage2.Controls.Add(this.crossSectionGraph);
            tabPage2.Location = new System.Drawing.Point(4, 22);
            tabPage2.Name = StringPool.Instance.Get(2982);
            tabPage2.Padding = new System.Windows.Forms.Padding(3);
            tabPage2.Size = new System.Drawing.Size(631, 374);
            tabPage2.TabIndex = 1;
            tabPage2.Text = StringPool.Instance.Get(3002);
            // 
            // crossSectionViewSelector
            // 
            crossSectionViewSelector.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            crossSectionViewSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            crossSectionViewSelector.FormattingEnabled = true;
            crossSectionViewSelector.Location = new System.Drawing.Point(584, 352);
            crossSectionViewSelector.Name = StringPool.Instance.Get(3028);
            crossSectionViewSelector.Size = new System.Drawing.Size(45, 21);
            crossSectionViewSelector.TabIndex = 4;
            crossSectionViewSelector.SelectedIndexChanged += new System.EventHandler(crossSectionViewSelector_SelectedIndexChanged);
            // 
            // label2
            // 
            label2.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(529, 355);
            label2.Name = StringPool.Instance.Get(3082);
            label2.Size = new System.Drawing.Size(49, 13);
            label2.TabIndex = 3;
            label2.Text = StringPool.Instance.Get(3098);
            // 
            // crossSectionGraph
            // 
            crossSectionGraph.AltXAxis.CustomFormatter = null;
            crossSectionGraph.AltXAxis.Exponent = 0;
            crossSectionGraph.AltXAxis.ExponentIsAuto = true;
            crossSectionGraph.AltXAxis.ForeColor = System.Drawing.SystemColors.ControlText;
            crossSectionGraph.AltXAxis.Max = 10F;
            crossSectionGraph.AltXAxis.Min = 0F;
            crossSectionGraph.AltXAxis.Precision = 0;
            crossSectionGraph.AltXAxis.Text = "";
            crossSectionGraph.AltXAxis.UnitText = "";
            crossSectionGraph.AltXAxis.UsesAutoPrecision = true;
            crossSectionGraph.AltXAxis.Visible = false;
            // 
            // crossSectionGraph.AltYAxis
            // 
            crossSectionGraph.AltYAxis.CustomFormatter = null;
            crossSectionGraph.AltYAxis.Exponent = 0;
            crossSectionGraph.AltYAxis.ExponentIsAuto = true;
            crossSectionGraph.AltYAxis.ForeColor = System.Drawing.SystemColors.ControlText;
            crossSectionGraph.AltYAxis.Max = 10F;
            crossSectionGraph.AltYAxis.Min = 0F;
            crossSectionGraph.AltYAxis.Precision = 0;
            crossSectionGraph.AltYAxis.Text = "";
            crossSectionGraph.AltYAxis.UnitText = "";
            crossSectionGraph.AltYAxis.UsesAutoPrecision = true;
            crossSectionGraph.AltYAxis.Visible = false;
            crossSectionGraph.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            crossSectionGraph.AnnotationsVisible = true;
            crossSectionGraph.DrawAltOffset = new System.Drawing.SizeF(0F, 0F);
            crossSectionGraph.SetDrawHandler(null);
            crossSectionGraph.DrawOffsetOverride = false;
            crossSectionGraph.DrawPriOffset = new System.Drawing.SizeF(0F, 0F);
            crossSectionGraph.ElevationMode = false;
            crossSectionGraph.GraphBackColor = System.Drawing.Color.White;
            crossSectionGraph.GridColor = System.Drawing.Color.DarkGray;
            crossSectionGraph.GridVisible = true;
            crossSectionGraph.GridXSpacing = -1F;
            crossSectionGraph.GridYSpacing = -1F;
            crossSectionGraph.IsCrossSectGraph = false;
            crossSectionGraph.IsOverlayGraph = false;
            crossSectionGraph.Location = new System.Drawing.Point(0, 0);
            crossSectionGraph.Logarithmic = false;
            crossSectionGraph.MouseMode = Fennoro.Components.Graphing.GraphMouseMode.Normal;
            crossSectionGraph.Name = StringPool.Instance.Get(3118);
            crossSectionGraph.Size = new System.Drawing.Size(631, 352);
            crossSectionGraph.TabIndex = 0;
            crossSectionGraph.Text = StringPool.Instance.Get(3162);
            crossSectionPermissions.SetXAxis(crossSectionXAxisPermissions);
            crossSectionPermissions.SetYAxis(crossSectionYAxisPermissions);
            crossSectionPermissions.SetCursor(crossSectionCursorPermissions);
            crossSectionPermissions.Grid = crossSectionGridPermissions;
            crossSectionPermissions.SetZoom(crossSectionZoomPermissions);
            crossSectionPermissions.SetAltXAxis(crossSectionAltXAxisPermissions);
            crossSectionPermissions.SetAltYAxis(crossSectionAltYAxisPermissions);
            crossSectionGraph.UserPermissions = crossSectionPermissions;
            crossSectionGraph.UsesAutoMargins = true;
            // 
            // crossSectionGraph.XAxis
            // 
            crossSectionGraph.XAxis.CustomFormatter = null;
            crossSectionGraph.XAxis.Exponent = 0;
            crossSectionGraph.XAxis.ExponentIsAuto = true;
            crossSectionGraph.XAxis.ForeColor = System.Drawing.SystemColors.ControlText;
            crossSectionGraph.XAxis.Max = 10F;
            crossSectionGraph.XAxis.Min = 0F;
            crossSectionGraph.XAxis.Precision = 0;
            crossSectionGraph.XAxis.Text = "";
            crossSectionGraph.XAxis.UnitText = "";
            crossSectionGraph.XAxis.UsesAutoPrecision = true;
            crossSectionGraph.XAxis.Visible = true;
            crossSectionGraph.XAxisVertical = false;
            // 
            // crossSectionGraph.YAxis
            // 
            crossSectionGraph.YAxis.CustomFormatter = null;
            crossSectionGraph.YAxis.Exponent = 0;
            crossSectionGraph.YAxis.ExponentIsAuto = true;
            crossSectionGraph.YAxis.ForeColor = System.Drawing.SystemColors.ControlText;
            crossSectionGraph.YAxis.Max = 10F;
            crossSectionGraph.YAxis.Min = 0F;
            crossSectionGraph.YAxis.Precision = 0;
            crossSectionGraph.YAxis.Text = "";
            crossSectionGraph.YAxis.UnitText = "";
            crossSectionGraph.YAxis.UsesAutoPrecision = true;
            crossSectionGraph.YAxis.Visible = true;
            // 
            // button5
            // 
            button5.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            button5.Font = new System.Drawing.Font(StringPool.Instance.Get(3198), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            button5.Location = new System.Drawing.Point(666, 268);
            button5.Name = StringPool.Instance.Get(3242);
            button5.Size = new System.Drawing.Size(122, 41);
            button5.TabIndex = 16;
            button5.Text = StringPool.Instance.Get(3278);
            button5.UseVisualStyleBackColor = true;
            button5.Visible = false;
            button5.Click += new System.EventHandler(button5_Click);
            // 
            // button6
            // 
            button6.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            button6.Font = new System.Drawing.Font(StringPool.Instance.Get(3302), 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            button6.Location = new System.Drawing.Point(666, 196);
            button6.Name = StringPool.Instance.Get(3346);
            button6.Size = new System.Drawing.Size(122, 41);
            button6.TabIndex = 17;
            button6.Text = StringPool.Instance.Get(3376);
            button6.UseVisualStyleBackColor = true;
            button6.Visible = false;
            button6.Click += new System.EventHandler(button6_Click);
            // 
            // button7
            // 
            button7.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            button7.Font = new System.Drawing.Font(StringPool.Instance.Get(3402), 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            button7.Location = new System.Drawing.Point(666, 243);
            button7.Name = StringPool.Instance.Get(3446);
            button7.Size = new System.Drawing.Size(122, 41);
            button7.TabIndex = 18;
            button7.Text = StringPool.Instance.Get(3484);
            button7.UseVisualStyleBackColor = true;
            button7.Visible = false;
            button7.Click += new System.EventHandler(button7_Click);
            // 
            // label1
            // 
            label1.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font(StringPool.Instance.Get(3510), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            label1.Location = new System.Drawing.Point(15, 433);
            label1.Name = StringPool.Instance.Get(3554);
            label1.Size = new System.Drawing.Size(82, 20);
            label1.TabIndex = 19;
            label1.Text = StringPool.Instance.Get(3584);
            label1.Visible = false;
            // 
            // strikeMeter
            // 
            strikeMeter.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            strikeMeter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            strikeMeter.Location = new System.Drawing.Point(761, 68);
            strikeMeter.Name = StringPool.Instance.Get(3604);
            strikeMeter.Size = new System.Drawing.Size(30, 28);
            strikeMeter.TabIndex = 20;
            strikeMeter.Visible = false;
            // 
            // hammerMeter
            // 
            hammerMeter.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            hammerMeter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            hammerMeter.Location = new System.Drawing.Point(761, 117);
            hammerMeter.Name = StringPool.Instance.Get(3640);
            hammerMeter.Size = new System.Drawing.Size(30, 26);
            hammerMeter.TabIndex = 21;
            hammerMeter.Visible = false;
            // 
            // label5
            // 
            label5.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font(StringPool.Instance.Get(3676), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            label5.Location = new System.Drawing.Point(768, 274);
            label5.Name = StringPool.Instance.Get(3720);
            label5.Size = new System.Drawing.Size(18, 24);
            label5.TabIndex = 22;
            label5.Text = StringPool.Instance.Get(3754);
            label5.Visible = false;
            // 
            // label6
            // 
            label6.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font(StringPool.Instance.Get(3762), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            label6.Location = new System.Drawing.Point(770, 328);
            label6.Name = StringPool.Instance.Get(3806);
            label6.Size = new System.Drawing.Size(18, 24);
            label6.TabIndex = 23;
            label6.Text = StringPool.Instance.Get(3840);
            label6.Visible = false;
            // 
            // lblHammerStrengthTitle
            // 
            lblHammerStrengthTitle.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            lblHammerStrengthTitle.AutoSize = true;
            lblHammerStrengthTitle.Font = new System.Drawing.Font(StringPool.Instance.Get(3848), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            lblHammerStrengthTitle.Location = new System.Drawing.Point(663, 308);
            lblHammerStrengthTitle.Name = StringPool.Instance.Get(3892);
            lblHammerStrengthTitle.Size = new System.Drawing.Size(115, 15);
            lblHammerStrengthTitle.TabIndex = 26;
            lblHammerStrengthTitle.Text = StringPool.Instance.Get(3934);
            lblHammerStrengthTitle.Visible = false;
            // 
            // lblDipTitle
            // 
            lblDipTitle.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            lblDipTitle.AutoSize = true;
            lblDipTitle.Font = new System.Drawing.Font(StringPool.Instance.Get(3966), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            lblDipTitle.Location = new System.Drawing.Point(663, 254);
            lblDipTitle.Name = StringPool.Instance.Get(4010);
            lblDipTitle.Size = new System.Drawing.Size(82, 15);
            lblDipTitle.TabIndex = 27;
            lblDipTitle.Text = StringPool.Instance.Get(4044);
            lblDipTitle.Visible = false;
            // 
            // max_nud
            // 
            max_nud.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            max_nud.Font = new System.Drawing.Font(StringPool.Instance.Get(4068), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            max_nud.Location = new System.Drawing.Point(666, 326);
            max_nud.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            max_nud.Name = StringPool.Instance.Get(4112);
            max_nud.Size = new System.Drawing.Size(89, 29);
            max_nud.TabIndex = 25;
            max_nud.SetUpDownButtonsVisible(false);
            max_nud.Visible = false;
            max_nud.ValueChanged += new System.EventHandler(max_nud_ValueChanged);
            // 
            // min_nud
            // 
            min_nud.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            min_nud.Font = new System.Drawing.Font(StringPool.Instance.Get(4150), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            min_nud.Location = new System.Drawing.Point(666, 272);
            min_nud.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            min_nud.Name = StringPool.Instance.Get(4194);
            min_nud.Size = new System.Drawing.Size(89, 29);
            min_nud.TabIndex = 24;
            min_nud.SetUpDownButtonsVisible(false);
            min_nud.Visible = false;
            min_nud.ValueChanged += new System.EventHandler(min_nud_ValueChanged);
            // 
            // strikeDirectionToggle
            // 
            strikeDirectionToggle.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            strikeDirectionToggle.CheckedBackColor = System.Drawing.Color.DeepSkyBlue;
            strikeDirectionToggle.CheckedFont = new System.Drawing.Font(StringPool.Instance.Get(4224), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            strikeDirectionToggle.Cursor = System.Windows.Forms.Cursors.Hand;
            strikeDirectionToggle.Direction = Fennoro.Log.Data.Seismic.StrikeDirection.Left;
            strikeDirectionToggle.Location = new System.Drawing.Point(666, 183);
            strikeDirectionToggle.Name = StringPool.Instance.Get(4268);
            strikeDirectionToggle.Padding = new System.Windows.Forms.Padding(6);
            strikeDirectionToggle.Size = new System.Drawing.Size(122, 45);
            strikeDirectionToggle.TabIndex = 1;
            strikeDirectionToggle.Tag = "";
            strikeDirectionToggle.Text = StringPool.Instance.Get(4316);
            strikeDirectionToggle.UncheckedBackColor = System.Drawing.SystemColors.Control;
            strikeDirectionToggle.UncheckedFont = new System.Drawing.Font(StringPool.Instance.Get(4346), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            strikeDirectionToggle.UseVisualStyleBackColor = true;
            strikeDirectionToggle.Visible = false;
            strikeDirectionToggle.CheckedChanged += new System.EventHandler(strikeDirectionToggle_CheckedChanged);
            strikeDirectionToggle.VisibleChanged += new System.EventHandler(strikeDirectionToggle_VisibleChanged);
            // 
            // didStrikeLeftCheckbox
            // 
            didStrikeLeftCheckbox.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            didStrikeLeftCheckbox.AutoSize = true;
            didStrikeLeftCheckbox.Checked = true;
            didStrikeLeftCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            didStrikeLeftCheckbox.Location = new System.Drawing.Point(666, 234);
            didStrikeLeftCheckbox.Name = StringPool.Instance.Get(4390);
            didStrikeLeftCheckbox.Size = new System.Drawing.Size(124, 17);
            didStrikeLeftCheckbox.TabIndex = 28;
            didStrikeLeftCheckbox.Text = StringPool.Instance.Get(4410);
            didStrikeLeftCheckbox.UseVisualStyleBackColor = true;
            didStrikeLeftCheckbox.Visible = false;
            // 
            // SeismicForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(800, 461);
            this.Controls.Add(didStrikeLeftCheckbox);
            this.Controls.Add(hammerMeter);
            this.Controls.Add(strikeMeter);
            this.Controls.Add(label1);
            this.Controls.Add(numeric);
            this.Controls.Add(label4);
            this.Controls.Add(label3);
            this.Controls.Add(comboBox1);
            this.Controls.Add(button1);
            this.Controls.Add(button4);
            this.Controls.Add(startButton);
            this.Controls.Add(menuStrip1);
            this.Controls.Add(tabControl1);
            this.Controls.Add(lblDipTitle);
            this.Controls.Add(lblHammerStrengthTitle);
            this.Controls.Add(max_nud);
            this.Controls.Add(min_nud);
            this.Controls.Add(label6);
            this.Controls.Add(label5);
            this.Controls.Add(headerLabel);
            this.Controls.Add(strikeDirectionToggle);
            this.Controls.Add(button7);
            this.Controls.Add(button6);
            this.Controls.Add(button5);
            this.Controls.Add(button3);
            this.Controls.Add(button2);
            Icon = ((System.Drawing.Icon) (resources.GetObject(StringPool.Instance.Get(4458))));
            KeyPreview = true;
            MainMenuStrip = menuStrip1;
            this.MinimumSize = new System.Drawing.Size(500, 500);
            this.Name = StringPool.Instance.Get(4482);
            this.Text = StringPool.Instance.Get(4502);
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(SeismicForm_FormClosing);
            Shown += new System.EventHandler(SeismicForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(SeismicForm_KeyDown);
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numeric)).EndInit();
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(max_nud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(min_nud)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
