using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Fennoro.Components.Graphing;
using SeismicLog;
using SeismicLog.Editing;

namespace AJPEJKFCJBCOMFAIBGOFAAOABBFBLMGFENIG
{
	/// <summary>
	/// State of the graph base that the other parts use: the event fields, the display settings,
	/// the drag and zoom state, the context menu, the inline editor, and the mouse-move and
	/// mouse-up halves of the zoom, pan, resize and navigation gestures.
	/// </summary>
	public abstract partial class LOCBNIOKNPBIPBPHIEKOLHALLBMDFBCGFIKM : Control, JGMLCPNENHCCOHFNOBPNCGIGFLEDFJMMMDGF, CGNOHOLEFJNELJPNKCKCJAPFCMIDLPHOCMCK, ILineGraph
	{
		// event fields
		EventHandler GDFDCIHILAAFPHGDCLEPNDHFMKCFJLFGHIDO, COOEFDFGMNNFPJLJHDKLHHACAJILCOIIKLIE, HAPKHBLJHHNFDBKKMAFNDEODIKAKKNKIPAFI,
			PMJLNONHGKLMDMFJLDBIMKHNACIMKEOAAHEA, FLDKKOMNEHMGNHLIAHFPBPDJFJGCDJMMIFLH, KHJFKFFCCDEJIAIKOMKPDGJBBMOLILIMPPGO,
			FLFHFKJOHEMEICCMNNDIMLFEHNGFBHJKMKPN, DIOGOMPMMLPNCEOIAIJLGEMDAIDJCKLHMHKN, HCIGAODMHCFFMJJDKENAGLMOJABPHILIBJOI,
			LIPCBNJPINIOCECBLPIBKCGKHDOLCNMJKJIB, OPFCGBJPKJOPPHMHPAPMPJNFBDILGBBILGII, CKLAAGBMMNGAAFHCJMGIIAGNIPHOCALIOMCA,
			DGKHHNLNGHNAKGOGNODCDBMKKIKGCKIMHDLL, OAMHAHNIBBBINBPHMPJPJIFOGJADBBCPFJGD, HGBFGJGOEODPKOCNIOOEOAMPLPBJJMLIAIGP;

		/// <summary>Raised while the context menu is being built, before any item is added.</summary>
		public event EventHandler AJBIABFEGLHDHGIGLMKBCABDOCMNMPHMGJHA;
		/// <summary>Raised when a line or the graph area is clicked; the menu context holds what.</summary>
		public event EventHandler GIKANLBMEIMENMMBJMMMJFDCPLOEFAKJIMON;
		/// <summary>Raised while a pan is dragged, each time the offsets change.</summary>
		public event EventHandler DragOffsetsChanged;

		// property backing fields
		SizeF EAPMAIHMNODFBBPBCAHHMJKDHALAEICNJJFK, CCANIOLCNKMFOJAFCFKNFBKGBNJMBKBEDLAB;
		bool IODDAHMHPCLLBBGGJKBHEOLHJGCPGAPBDIOH, FEGJBPIPMJCLLECPLHDEOHKBJEMPKLFMFODO, IFBHFMGDJPACHHHEANICNGIKPPEJFAGNHNNH,
			GGNADAGEEJHOFFCPJEAFMMKDGNMKGJOHEDEI, NADIAPHPCLHKJELOPODCHJBIKAEDLLNDFEFL;
		SeismicLog.GraphPermissionTypes.GraphPermissions JDDMICENCCMACPPDDMHGKLEEKOPLAAKKNABH;
		/// <summary>The X axis, whose exponent elevation mode fixes.</summary>
		protected Axis EALLOBAHFPCFBBCIDCHHMAOHNLGICKPNLCOG;
		InlineTextEditor BJFKLNIDJMDDJEPEMBFICLKGDPBIKJIDBBKL;
		object EPFBCJIGNCPOIDJFDAKBJKMAHMIAOOGKIGFM;
		GraphContextType KDMBDCALIDNMKPJJFBEIDCPHCOIPLNPFCLJA;
		GraphMouseMode NKDNFEOOOHKNLKMDFDMPBNDAPOECBNMLOBPK = GraphMouseMode.Normal;
		Color graphBackColor = Color.White, gridColor = Color.DarkGray;
		bool gridVisible = true, xAxisVertical, usesAutoMargins = true;
		float gridXSpacing = -1f, gridYSpacing = -1f;

		// gesture state
		GraphDragMode CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM;
		/// <summary>True from a press until the pointer has moved past half the drag size.</summary>
		bool DHIKHMIKADJBFMJDFKJPIFKFELDPOOLMFMEJ;
		/// <summary>True while a pan is in progress.</summary>
		bool CLJGHJECJCHCIEHJFLBJPOCIPOKGJLHKIGPO;
		/// <summary>True while mouse input is held off (paint suspended).</summary>
		bool MEDFNOHGBODEDBFBNABCPOCCDKNKIHKFOBJC;
		GraphContext DCJLNBHJPHDDGGIFNEONNIEOMLIKIKHKLDPN, LKKPFMPJLCLNNBDLOMONJFNDGGGBDBGIGABL, DEHEEKAMHAEHCFKPENDNIPIGJDDFDLNHFJNK;
		SizeF AFKMCEBKGFCKBNFHGBAIDHOEFLDDHAEBMKDB, FOPMCIJOGMJMOOJBKFDKJGJJKCHKLHMNGIGK;
		float[] BFEEOGICODONHLAEHOICJFPOLCCCKNCJHKAC;
		ContextMenuStrip JDJCOFHKJOONGFDDHBFALJKBLKGDNCALNPPK = new ContextMenuStrip();

		// wheel throttle
		const int IPKFLPAHPLNECAEAHNLADLOLBIOIPFBDPHBC = 100;
		DateTime BLEJNFNAGGLJMBBFJLIGDEDHAIILACLOEOCM, BOGNCHBOBELJJOCLBELNMKECOKJNMCIOEFKG;

		// cursors: zoom hover, drag hover, zooming in, zooming out, panning
		Cursor IOILPICELOHGCJCNEIIALAFEODGMONBPADNF = Cursors.Cross, HGIALMDJIOCHHBDPPEJEDCECFGKFINAHNKNA = Cursors.Hand,
			CDDNNCLEDPDJOAGDDMOOABADENKKFLPIIIFI = Cursors.Cross, CKBOJBMKGHPLDDDCFDPFCDDBAMPNNLHOBEDC = Cursors.SizeAll,
			OIIKGHHDOEPJECJBBMOCKBILBACBMLJKGKDA = Cursors.SizeAll;

		// navigation buttons: button and hit rectangles, hover flags, press shift, brushes, arrow
		Rectangle CCDNHINAGFOBNONBOOHAGGKNIBNNPDKEHEHO, EAMOFFBFPPMIKENOFMBMALAFGCAGPCIOGCMG, FCMNCFHMFELGHOPNCPHNOMFOJLGEPAGNHPMK,
			NFIJKBDLHLKEHLJHEGNHPLLDAPEOMNOJEOPF, NALPOAOHJDKDNKJAEDCFKMDGHHCNJELLNMND;
		static readonly Rectangle NMMBMMIDEGIOEKDNNACLCMJMMCBLPLPNPGNA = Rectangle.Empty;
		bool ILPLPKNMPJODAOBHEFONAHBCHCBHJMFHMPJK, MFICBCABMJAGJIKLGIDHNLOEBCGPJBNPBOBP;
		PointF FGEKDIMKJKIFCFPCJBEOOPHEKHJECDCPMFOB = new PointF(1f, 1f);
		static readonly SolidBrush CPOCKLEPLGKNOLCMICOGMNNFFKBJEMJDLJOG = new SolidBrush(Color.White),
			IMMHOGHBKBKGKCBPFGODEENIOBJDCGLNHAFD = new SolidBrush(Color.Yellow),
			GGNIKLIDLHBJPOEJOABJBCGAKAMJMILPIIIF = new SolidBrush(Color.FromArgb(160, Color.SteelBlue)),
			GJIHNFBPOHNGNANKKDIMAPJCJEIIDIEOOGPC = new SolidBrush(Color.FromArgb(160, Color.White)),
			KNEJNEEKECHKPFMNCJNBLBGGKDLNCKGCLJCB = new SolidBrush(Color.FromArgb(80, Color.Gray));
		static readonly GraphicsPath PNMICHBHJFDAICCENHOKGDMMOFKGNDHPGHHK = CreateArrowPath(8f, 2.5f, 9f);

		// viewport paging: timer and the start it will apply (-1 when none)
		Timer IEFPCMGHGLNGOJEHPJFFKBNGAFNJFIJIGIDG = new Timer();
		int EIBIELOANLBEBEAFNHDDJNPBNCBPEDFNMDBB = -1;

		protected LOCBNIOKNPBIPBPHIEKOLHALLBMDFBCGFIKM()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			BJFKLNIDJMDDJEPEMBFICLKGDPBIKJIDBBKL = new InlineTextEditor(this);
			BJFKLNIDJMDDJEPEMBFICLKGDPBIKJIDBBKL.Deactivated += new DeactivatedEventHandler(OnAxisLimitEditDone);
			JDJCOFHKJOONGFDDHBFALJKBLKGDNCALNPPK.VisibleChanged += new EventHandler(OnMenuVisibleChanged);
			IEFPCMGHGLNGOJEHPJFFKBNGAFNJFIJIGIDG.Interval = 50;
			IEFPCMGHGLNGOJEHPJFFKBNGAFNJFIJIGIDG.Tick += new EventHandler(BHEHOENKDAOCGIFBOCDADGNEKKCDFLOFOOHJ);
		}

		//-----Display settings-----

		public abstract Axis XAxis { get; }
		public abstract Axis AltXAxis { get; }
		public abstract SeismicLog.Graphing.KeyedSeriesCollection GraphLines { get; }

		/// <summary>Finds what lies under a point of the control.</summary>
		protected abstract GraphContext GetContext(Point location);

		public GraphMouseMode MouseMode
		{
			get { return NKDNFEOOOHKNLKMDFDMPBNDAPOECBNMLOBPK; }
			set
			{
				if (value == NKDNFEOOOHKNLKMDFDMPBNDAPOECBNMLOBPK)
					return;
				NKDNFEOOOHKNLKMDFDMPBNDAPOECBNMLOBPK = value;
				Raise(DGKHHNLNGHNAKGOGNODCDBMKKIKGCKIMHDLL);
			}
		}

		public virtual bool XAxisVertical
		{
			get { return xAxisVertical; }
			set
			{
				if (value == xAxisVertical)
					return;
				xAxisVertical = value;
				OnOrientationChanged();
				Raise(PMJLNONHGKLMDMFJLDBIMKHNACIMKEOAAHEA);
				ForceRedraw();
			}
		}

		/// <summary>Lets the axes turn with the X axis.</summary>
		protected virtual void OnOrientationChanged()
		{
		}

		public virtual Color GraphBackColor
		{
			get { return graphBackColor; }
			set { if (value != graphBackColor) { graphBackColor = value; Raise(CKLAAGBMMNGAAFHCJMGIIAGNIPHOCALIOMCA); ForceRedraw(); } }
		}

		public virtual Color GridColor
		{
			get { return gridColor; }
			set { if (value != gridColor) { gridColor = value; Raise(DIOGOMPMMLPNCEOIAIJLGEMDAIDJCKLHMHKN); ForceRedraw(); } }
		}

		public virtual bool GridVisible
		{
			get { return gridVisible; }
			set { if (value != gridVisible) { gridVisible = value; Raise(HCIGAODMHCFFMJJDKENAGLMOJABPHILIBJOI); ForceRedraw(); } }
		}

		/// <summary>Spacing of the grid lines across the X axis in axis units; 0 or less follows the ticks.</summary>
		public virtual float GridXSpacing
		{
			get { return gridXSpacing; }
			set { if (value != gridXSpacing) { gridXSpacing = value; Raise(LIPCBNJPINIOCECBLPIBKCGKHDOLCNMJKJIB); ForceRedraw(); } }
		}

		/// <summary>Spacing of the grid lines across the Y axis in axis units; 0 or less follows the ticks.</summary>
		public virtual float GridYSpacing
		{
			get { return gridYSpacing; }
			set { if (value != gridYSpacing) { gridYSpacing = value; Raise(OPFCGBJPKJOPPHMHPAPMPJNFBDILGBBILGII); ForceRedraw(); } }
		}

		public bool UsesAutoMargins
		{
			get { return usesAutoMargins; }
			set { if (value != usesAutoMargins) { usesAutoMargins = value; Raise(FLFHFKJOHEMEICCMNNDIMLFEHNGFBHJKMKPN); ForceRedraw(); } }
		}

		void Raise(EventHandler handler)
		{
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		void ForceRedraw()
		{
			IODDAHMHPCLLBBGGJKBHEOLHJGCPGAPBDIOH = false;
			Invalidate();
		}

		//-----Auto-scale-----

		/// <summary>
		/// Fits every axis of every graph to its visible data and raises AutoScaled.
		/// </summary>
		public void AutoScale()
		{
			foreach (SingleLineGraph graph in GetGraphs())
				graph.ScaleToData();
			Raise(HGBFGJGOEODPKOCNIOOEOAMPLPBJJMLIAIGP);
			Invalidate();
		}

		/// <summary>The single graphs this control shows.</summary>
		protected abstract SingleLineGraph[] GetGraphs();

		//-----Painting-----

		/// <summary>
		/// Draws the zoom box while one is dragged, and the navigation buttons of a stacked graph.
		/// </summary>
		protected void DrawOverlay(Graphics g)
		{
			if (GraphDragMode.ZoomIn == CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM && !DHIKHMIKADJBFMJDFKJPIFKFELDPOOLMFMEJ && LKKPFMPJLCLNNBDLOMONJFNDGGGBDBGIGABL != null)
			{
				Rectangle box = NormalizeRectangle(DCJLNBHJPHDDGGIFNEONNIEOMLIKIKHKLDPN.location, LKKPFMPJLCLNNBDLOMONJFNDGGGBDBGIGABL.location);
				using (Pen pen = new Pen(ForeColor) { DashStyle = DashStyle.Dash })
					g.DrawRectangle(pen, box);
			}
			if (this is StackedLineGraph)
				DrawNavigationButtons(g);
		}

		/// <summary>The pan offsets to draw with while a pan is dragged, else zero.</summary>
		protected void GetDrawOffsets(SingleLineGraph graph, out SizeF primary, out SizeF secondary)
		{
			if (CLJGHJECJCHCIEHJFLBJPOCIPOKGJLHKIGPO && DCJLNBHJPHDDGGIFNEONNIEOMLIKIKHKLDPN != null && DCJLNBHJPHDDGGIFNEONNIEOMLIKIKHKLDPN.GetContextGraph() == graph)
			{
				primary = AFKMCEBKGFCKBNFHGBAIDHOEFLDDHAEBMKDB;
				secondary = FOPMCIJOGMJMOOJBKFDKJGJJKCHKLHMNGIGK;
			}
			else
				primary = secondary = SizeF.Empty;
		}

		void InitDrawOffset()
		{
			AFKMCEBKGFCKBNFHGBAIDHOEFLDDHAEBMKDB = FOPMCIJOGMJMOOJBKFDKJGJJKCHKLHMNGIGK = SizeF.Empty;
		}

		protected virtual void OnDragOffsetsChanged()
		{
			if (DragOffsetsChanged != null)
				DragOffsetsChanged(this, EventArgs.Empty);
		}

		//-----Mouse-----

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (!MEDFNOHGBODEDBFBNABCPOCCDKNKIHKFOBJC && !BJFKLNIDJMDDJEPEMBFICLKGDPBIKJIDBBKL.IsActive())
			{
				GraphContext context = GetContext(e.Location);
				if (GraphDragMode.Drag == CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM || (GraphDragMode.None == CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM && GraphMouseMode.Drag == MouseMode))
					HKNIDDCOHJPGGHFDBFJOGDGBFCBIGNIOPJDD(e, context);
				else if (GraphDragMode.ZoomIn == CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM || GraphDragMode.ZoomOut == CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM || (GraphDragMode.None == CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM && GraphMouseMode.Zoom == MouseMode))
					OAKKJMCPDCGBFOIMPHLHHJDOEBBFPMKCHCED(e, context);
				else
					ILIBNLJNDEDHEFDKOINFANHIKFNFLLJCNFKB(e, context);
			}
			base.OnMouseMove(e);
		}

		/// <summary>
		/// Hover and resize handling outside zoom and pan: a border drag moves the proportions of
		/// the two graphs beside it; otherwise the cursor shows what a press would do.
		/// </summary>
		void ILIBNLJNDEDHEFDKOINFANHIKFNFLLJCNFKB(MouseEventArgs e, GraphContext context)
		{
			if (this is StackedLineGraph && CPJLGMGCKJBMLCAFPFPGDEPKFMBKGPIAPKJP(e, context))
				return;
			if (GraphDragMode.Resize == CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM)
			{
				((StackedLineGraph)this).ResizeBorder(DCJLNBHJPHDDGGIFNEONNIEOMLIKIKHKLDPN, e.Location, BFEEOGICODONHLAEHOICJFPOLCCCKNCJHKAC);
				return;
			}
			if (GraphContextType.GraphBorder == context.contextType)
				Cursor = XAxisVertical ? Cursors.VSplit : Cursors.HSplit;
			else if (GraphContextType.AxisMax == context.contextType || GraphContextType.AxisMin == context.contextType)
				Cursor = Cursors.Hand;
			else
				Cursor = Cursors.Default;
		}

		/// <summary>
		/// Tracks the pointer over the navigation buttons of a stacked graph; true while it is over one.
		/// </summary>
		bool CPJLGMGCKJBMLCAFPFPGDEPKFMBKGPIAPKJP(MouseEventArgs e, GraphContext context)
		{
			bool next = FCMNCFHMFELGHOPNCPHNOMFOJLGEPAGNHPMK.Contains(e.Location);
			bool prev = NFIJKBDLHLKEHLJHEGNHPLLDAPEOMNOJEOPF.Contains(e.Location);
			if (next != ILPLPKNMPJODAOBHEFONAHBCHCBHJMFHMPJK || prev != MFICBCABMJAGJIKLGIDHNLOEBCGPJBNPBOBP)
			{
				ILPLPKNMPJODAOBHEFONAHBCHCBHJMFHMPJK = next;
				MFICBCABMJAGJIKLGIDHNLOEBCGPJBNPBOBP = prev;
				Invalidate(NALPOAOHJDKDNKJAEDCFKMDGHHCNJELLNMND);
			}
			if (next || prev)
				Cursor = Cursors.Hand;
			return next || prev;
		}

		/// <summary>Ends a zoom: a box zooms to it, a click zooms in one step, a right click out.</summary>
		void EEEKLPHMMGBCHFHCJEKLACAKAEGAAOOPBPCB(MouseEventArgs e)
		{
			if (GraphDragMode.ZoomIn == CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM)
			{
				if (DHIKHMIKADJBFMJDFKJPIFKFELDPOOLMFMEJ)
					FHIKNEIFGINCAKKDIDNODELDEEKKDIILECPA(DCJLNBHJPHDDGGIFNEONNIEOMLIKIKHKLDPN);
				else
					ZoomToBox(DCJLNBHJPHDDGGIFNEONNIEOMLIKIKHKLDPN, LKKPFMPJLCLNNBDLOMONJFNDGGGBDBGIGABL);
			}
			else if (GraphDragMode.ZoomOut == CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM)
				CGMEFFBANDCDONONFIFDPPAOEHNABDLCIDDH(DCJLNBHJPHDDGGIFNEONNIEOMLIKIKHKLDPN);
			Cursor = IOILPICELOHGCJCNEIIALAFEODGMONBPADNF;
			Invalidate();
		}

		/// <summary>Ends a pan: the dragged offsets move the axes that may be moved.</summary>
		void MMGHEMABDMNNBBJHHGOPNJBHMABKDAJLDMFD(MouseEventArgs e)
		{
			if (GraphDragMode.Drag == CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM && !DHIKHMIKADJBFMJDFKJPIFKFELDPOOLMFMEJ)
			{
				SingleLineGraph graph = DCJLNBHJPHDDGGIFNEONNIEOMLIKIKHKLDPN.GetContextGraph();
				if (graph != null)
				{
					Shift(graph.XAxis, AFKMCEBKGFCKBNFHGBAIDHOEFLDDHAEBMKDB.Width);
					Shift(graph.YAxis, AFKMCEBKGFCKBNFHGBAIDHOEFLDDHAEBMKDB.Height);
					Shift(graph.AltXAxis, FOPMCIJOGMJMOOJBKFDKJGJJKCHKLHMNGIGK.Width);
					Shift(graph.AltYAxis, FOPMCIJOGMJMOOJBKFDKJGJJKCHKLHMNGIGK.Height);
				}
			}
			AFKMCEBKGFCKBNFHGBAIDHOEFLDDHAEBMKDB = FOPMCIJOGMJMOOJBKFDKJGJJKCHKLHMNGIGK = SizeF.Empty;
			InitDrawOffset();
			Cursor = GraphMouseMode.Drag == MouseMode ? HGIALMDJIOCHHBDPPEJEDCECFGKFINAHNKNA : Cursors.Default;
			Invalidate();
		}

		static void Shift(Axis axis, float offset)
		{
			if (offset == 0 || float.IsNaN(offset) || !axis.UserPermissions.CMJPIBIFFBEDFBKLJFKFFEIGLNNNDMMLBAOH)
				return;
			float min = axis.Min + offset, max = axis.Max + offset;
			axis.Min = Math.Min(min, axis.Max);
			axis.Max = max;
			axis.Min = min;
		}

		/// <summary>Ends a press in normal mode: a navigation button pages the stack.</summary>
		void NHLBMJCDJDDPIKILJNOBNNKJHKFKJDLKGBGN(MouseEventArgs e)
		{
			if (GraphDragMode.NavNext == CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM || GraphDragMode.NavPrev == CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM)
			{
				StackedLineGraph stacked = (StackedLineGraph)this;
				int start = EIBIELOANLBEBEAFNHDDJNPBNCBPEDFNMDBB >= 0 ? EIBIELOANLBEBEAFNHDDJNPBNCBPEDFNMDBB : stacked.ViewportStart;
				start += GraphDragMode.NavNext == CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM ? 1 : -1;
				if (start >= 0 && start + stacked.ViewportLength <= stacked.Count)
				{
					EIBIELOANLBEBEAFNHDDJNPBNCBPEDFNMDBB = start;
					IEFPCMGHGLNGOJEHPJFFKBNGAFNJFIJIGIDG.Start();
				}
				Invalidate(NALPOAOHJDKDNKJAEDCFKMDGHHCNJELLNMND);
			}
			CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM = GraphDragMode.None;
		}

		//-----Zoom steps-----

		/// <summary>Halves the range of each axis that may change, around the point under the context.</summary>
		void FHIKNEIFGINCAKKDIDNODELDEEKKDIILECPA(GraphContext context)
		{
			ZoomAround(context, 0.5f);
		}

		/// <summary>Doubles the range of each axis that may change, around the point under the context.</summary>
		void CGMEFFBANDCDONONFIFDPPAOEHNABDLCIDDH(GraphContext context)
		{
			ZoomAround(context, 2f);
		}

		void ZoomAround(GraphContext context, float factor)
		{
			SingleLineGraph graph = context.GetContextGraph();
			if (graph == null)
				return;
			PointF pri = context.GetGraphPoint(), alt = context.GetValuePoint();
			Scale(graph.XAxis, pri.X, factor);
			Scale(graph.YAxis, pri.Y, factor);
			Scale(graph.AltXAxis, alt.X, factor);
			Scale(graph.AltYAxis, alt.Y, factor);
			Invalidate();
		}

		static void Scale(Axis axis, float center, float factor)
		{
			if (float.IsNaN(center) || !axis.UserPermissions.CMJPIBIFFBEDFBKLJFKFFEIGLNNNDMMLBAOH)
				return;
			SetRange(axis, center - (center - axis.Min) * factor, center + (axis.Max - center) * factor);
		}

		static void SetRange(Axis axis, float min, float max)
		{
			if (!(min < max))
				return;
			if (min >= axis.Max)
			{
				axis.Max = max;
				axis.Min = min;
			}
			else
			{
				axis.Min = min;
				axis.Max = max;
			}
		}

		void ZoomToBox(GraphContext start, GraphContext end)
		{
			SingleLineGraph graph = start.GetContextGraph();
			if (graph == null || end == null)
				return;
			Rectangle area = graph.GraphArea;
			RectangleF rect = new RectangleF(area.X, area.Y, area.Width, area.Height);
			foreach (AxisSide side in new[] { AxisSide.Primary, AxisSide.Secondary })
			{
				PointF a = graph.MouseLocToGraphPoint(start.location, side, side, rect);
				PointF b = graph.MouseLocToGraphPoint(end.location, side, side, rect);
				RectangleF box = NormalizeRectangle(a, b);
				Axis x = AxisSide.Primary == side ? graph.XAxis : graph.AltXAxis;
				Axis y = AxisSide.Primary == side ? graph.YAxis : graph.AltYAxis;
				if (x.UserPermissions.CMJPIBIFFBEDFBKLJFKFFEIGLNNNDMMLBAOH)
					SetRange(x, box.Left, box.Right);
				if (y.UserPermissions.CMJPIBIFFBEDFBKLJFKFFEIGLNNNDMMLBAOH)
					SetRange(y, box.Top, box.Bottom);
			}
		}

		//-----Inline editing-----

		/// <summary>Closes the inline editor, if open, as if it had lost the focus.</summary>
		void EFCKKIBNFLJKHJMGNMMHAOADLBIOGADCGODF()
		{
			if (BJFKLNIDJMDDJEPEMBFICLKGDPBIKJIDBBKL.IsActive())
				BJFKLNIDJMDDJEPEMBFICLKGDPBIKJIDBBKL.Deactivate(Fennoro.Components.DeactivatedCause.LostFocus);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			return BJFKLNIDJMDDJEPEMBFICLKGDPBIKJIDBBKL.IsInputKey(keyData) || base.IsInputKey(keyData);
		}

		//-----Context menu builders-----

		ToolStripMenuItem AddItem(string text, EventHandler handler, bool isChecked)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(text, null, handler);
			item.Checked = isChecked;
			JDJCOFHKJOONGFDDHBFALJKBLKGDNCALNPPK.Items.Add(item);
			return item;
		}

		/// <summary>Items for a line: show it, its points or fill, order, remove, properties.</summary>
		int KENGGOPBOCJJDKFMDPFANHEBCHLEGPDNLKBM(CJLCLJEEKHAPFJHKCKKCPCJEPIFDJHGOIJFA line)
		{
			int count = JDJCOFHKJOONGFDDHBFALJKBLKGDNCALNPPK.Items.Count;
			AddItem("Line", new EventHandler(OnToggleLineVisible), line.LineVisible);
			AddItem("Points", new EventHandler(OnTogglePointsVisible), line.PointsVisible);
			AddItem("Fill", new EventHandler(OnToggleFillVisible), line.FillVisible);
			AddItem("Bring to Front", new EventHandler(OnBringLineToFront), false);
			AddItem("Send to Back", new EventHandler(OnSendLineToBack), false);
			AddItem("Remove", new EventHandler(OnRemoveLine), false);
			AddItem("Properties...", new EventHandler(OnLineProperties), false);
			return JDJCOFHKJOONGFDDHBFALJKBLKGDNCALNPPK.Items.Count - count;
		}

		/// <summary>Items for an axis: set a limit to the value under the pointer, properties.</summary>
		int EDIEFMDEMFBOBEBFELBCEDDFEHJLNOOMEDDO(GraphContextType type, Axis axis, OLLNOLLIHALHIBDHLIKKICMJMLHLKIFJOOGG axisValue)
		{
			int count = JDJCOFHKJOONGFDDHBFALJKBLKGDNCALNPPK.Items.Count;
			if (!float.IsNaN(axisValue.IKJDOAIJLHBBPJJOGKLFIKCPIBEAKKPAHFOA) && axis.UserPermissions.CMJPIBIFFBEDFBKLJFKFFEIGLNNNDMMLBAOH)
			{
				AddItem("Set Maximum Here", new EventHandler(OnSetAxisMaxHere), false).Enabled = axisValue.IKJDOAIJLHBBPJJOGKLFIKCPIBEAKKPAHFOA > axis.Min;
				AddItem("Set Minimum Here", new EventHandler(OnSetAxisMinHere), false).Enabled = axisValue.IKJDOAIJLHBBPJJOGKLFIKCPIBEAKKPAHFOA < axis.Max;
			}
			AddItem("Axis Properties...", new EventHandler(OnAxisProperties), false);
			return JDJCOFHKJOONGFDDHBFALJKBLKGDNCALNPPK.Items.Count - count;
		}

		/// <summary>Items for a graph: axes shown, auto-scale, move or remove a stacked graph, properties.</summary>
		void NMEMEMALCJEAGGBDBGABLGDALKCHKOELNCOD(LOCBNIOKNPBIPBPHIEKOLHALLBMDFBCGFIKM graph)
		{
			if (graph == null)
				return;
			AddItem("X Axis", new EventHandler(OnToggleFirstElementVisible), XAxis.Visible);
			AddItem("Alt X Axis", new EventHandler(OnToggleSecondElementVisible), AltXAxis.Visible);
			SingleLineGraph single = graph as SingleLineGraph;
			if (single != null)
			{
				AddItem("Y Axis", new EventHandler(OnToggleYAxis), single.YAxis.Visible);
				AddItem("Alt Y Axis", new EventHandler(OnToggleAltYAxis), single.AltYAxis.Visible);
			}
			AddItem("Auto Scale", new EventHandler(OnAutoScale), false);
			StackedLineGraph stacked = this as StackedLineGraph;
			if (stacked != null && single != null)
			{
				int index = stacked.IndexOf(single);
				JDJCOFHKJOONGFDDHBFALJKBLKGDNCALNPPK.Items.Add(new ToolStripSeparator());
				AddItem("Move Up", new EventHandler(OnMoveGraphUp), false).Enabled = index > 0;
				AddItem("Move Down", new EventHandler(OnMoveGraphDown), false).Enabled = index < stacked.Count - 1;
				AddItem("Remove Graph", new EventHandler(OnRemoveGraph), false);
			}
			if (single != null)
				AddItem("Graph Properties...", new EventHandler(OnGraphProperties), false);
		}

		/// <summary>Items for a still image on an image axis: none are offered by the graph itself.</summary>
		void GPANNMDOMBGNIHOMIHIAGNJFMBHCHDABBMOH()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				IEFPCMGHGLNGOJEHPJFFKBNGAFNJFIJIGIDG.Dispose();
				JDJCOFHKJOONGFDDHBFALJKBLKGDNCALNPPK.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
