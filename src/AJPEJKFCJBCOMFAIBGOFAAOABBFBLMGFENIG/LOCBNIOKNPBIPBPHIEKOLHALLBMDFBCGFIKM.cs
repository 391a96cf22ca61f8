using System;
using System.Drawing;
using System.Windows.Forms;

namespace AJPEJKFCJBCOMFAIBGOFAAOABBFBLMGFENIG
{
	/// <summary>
	/// Abstract base class for <see cref="StackedLineGraph"/>.
	/// </summary>
	public abstract partial class LOCBNIOKNPBIPBPHIEKOLHALLBMDFBCGFIKM : System.Windows.Forms.Control, JGMLCPNENHCCOHFNOBPNCGIGFLEDFJMMMDGF, CGNOHOLEFJNELJPNKCKCJAPFCMIDLPHOCMCK
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OAKKJMCPDCGBFOIMPHLHHJDOEBBFPMKCHCED(System.Windows.Forms.MouseEventArgs e, SeismicLog.GraphContext context)
		{
			// The stacked graph gets the first chance to consume the move, for example over its
			// navigation buttons.
			if (this is Fennoro.Components.Graphing.StackedLineGraph && CPJLGMGCKJBMLCAFPFPGDEPKFMBKGPIAPKJP(e, context))
				return;
			if (GraphDragMode.ZoomIn == CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM)
			{
				Fennoro.Components.Graphing.SingleLineGraph slg = context.GetContextGraph();

				if (DHIKHMIKADJBFMJDFKJPIFKFELDPOOLMFMEJ)
				{
					// A press only counts as a drag once the pointer has moved more than half the
					// system drag size from the press point. For example, with a 4x4 drag size,
					// moving 3 pixels on X is enough.
					if (System.Math.Abs(e.X - DCJLNBHJPHDDGGIFNEONNIEOMLIKIKHKLDPN.GetLocation().X) > System.Windows.Forms.SystemInformation.DragSize.Width / 2 ||
						System.Math.Abs(e.Y - DCJLNBHJPHDDGGIFNEONNIEOMLIKIKHKLDPN.location.Y) > System.Windows.Forms.SystemInformation.DragSize.Height / 2)
						DHIKHMIKADJBFMJDFKJPIFKFELDPOOLMFMEJ = false;
				}

				// The zoom box is tracked only while the pointer stays over the same graph it was
				// started in.
				if (null == slg || slg != DCJLNBHJPHDDGGIFNEONNIEOMLIKIKHKLDPN.GetContextGraph())
					return;
				LKKPFMPJLCLNNBDLOMONJFNDGGGBDBGIGABL = context;

				// There is no redraw until the threshold is passed, so a plain click does not
				// flash a zoom box.
				if (!DHIKHMIKADJBFMJDFKJPIFKFELDPOOLMFMEJ)
					Invalidate();
			}
			else if (GraphDragMode.None == CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM)
			{
				// Over a line or the plot area the zoom cursor is shown. Elsewhere the default
				// cursor is used and normal hover handling applies.
				if (Fennoro.Components.Graphing.GraphContextType.GraphLine == context.contextType ||
					Fennoro.Components.Graphing.GraphContextType.GraphArea == context.contextType)
					Cursor = IOILPICELOHGCJCNEIIALAFEODGMONBPADNF;
				else
				{
					Cursor = Cursors.Default;
					ILIBNLJNDEDHEFDKOINFANHIKFNFLLJCNFKB(e, context);
				}
			}
			else
				ILIBNLJNDEDHEFDKOINFANHIKFNFLLJCNFKB(e, context);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void HKNIDDCOHJPGGHFDBFJOGDGBFCBIGNIOPJDD(System.Windows.Forms.MouseEventArgs e, SeismicLog.GraphContext context)
		{
			if (this is Fennoro.Components.Graphing.StackedLineGraph && CPJLGMGCKJBMLCAFPFPGDEPKFMBKGPIAPKJP(e, context))
				return;
			// The drag anchor stays at the press context. Only the current context follows the
			// pointer.
			if (GraphDragMode.Drag == CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM)
			{
				LKKPFMPJLCLNNBDLOMONJFNDGGGBDBGIGABL = context;
				if (DHIKHMIKADJBFMJDFKJPIFKFELDPOOLMFMEJ)
				{
					if (System.Math.Abs(e.X - DCJLNBHJPHDDGGIFNEONNIEOMLIKIKHKLDPN.GetLocation().X) > SystemInformation.DragSize.Width / 2 ||
						System.Math.Abs(e.Y - DCJLNBHJPHDDGGIFNEONNIEOMLIKIKHKLDPN.location.Y) > SystemInformation.DragSize.Height / 2)
						DHIKHMIKADJBFMJDFKJPIFKFELDPOOLMFMEJ = false;
				}

				if (!DHIKHMIKADJBFMJDFKJPIFKFELDPOOLMFMEJ)
				{
					GetDragOffsets(DCJLNBHJPHDDGGIFNEONNIEOMLIKIKHKLDPN, LKKPFMPJLCLNNBDLOMONJFNDGGGBDBGIGABL, out AFKMCEBKGFCKBNFHGBAIDHOEFLDDHAEBMKDB, out FOPMCIJOGMJMOOJBKFDKJGJJKCHKLHMNGIGK);
					Invalidate();
					OnDragOffsetsChanged();
				}
			}
			else if (GraphDragMode.None == CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM)
			{
				if (Fennoro.Components.Graphing.GraphContextType.GraphLine == context.contextType ||
					Fennoro.Components.Graphing.GraphContextType.GraphArea == context.contextType)
					Cursor = HGIALMDJIOCHHBDPPEJEDCECFGKFINAHNKNA;
				else
				{
					Cursor = Cursors.Default;
					ILIBNLJNDEDHEFDKOINFANHIKFNFLLJCNFKB(e, context);
				}
			}
			else
				ILIBNLJNDEDHEFDKOINFANHIKFNFLLJCNFKB(e, context);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnMouseLeave(System.EventArgs e)
		{
			EFCKKIBNFLJKHJMGNMMHAOADLBIOGADCGODF();
			Cursor = Cursors.Default;
			base.OnMouseLeave(e);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			// New presses are ignored while a drag, zoom or resize is still in progress.
			if (!MEDFNOHGBODEDBFBNABCPOCCDKNKIHKFOBJC && GraphDragMode.None == CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM)
			{
				SeismicLog.GraphContext context = GetContext(new Point(e.X, e.Y));

				// The middle button always pans, whatever the mouse mode.
				if (MouseButtons.Middle == e.Button)
					DragMouseDown(e, context);
				else
				{
					switch (NKDNFEOOOHKNLKMDFDMPBNDAPOECBNMLOBPK)
					{
						case Fennoro.Components.Graphing.GraphMouseMode.Normal: NormalMouseDown(e, context); break;
						case Fennoro.Components.Graphing.GraphMouseMode.Zoom: ZoomMouseDown(e, context); break;
						case Fennoro.Components.Graphing.GraphMouseMode.Drag: DragMouseDown(e, context); break;
					}
				}
			}

			// The control needs focus to receive mouse wheel events.
			Focus();
			if (Fennoro.Components.Graphing.GraphMouseMode.Normal != NKDNFEOOOHKNLKMDFDMPBNDAPOECBNMLOBPK)
				base.ContextMenu = null;	// because we're not really using it for the graph
			// and don't want it to show when we do our own context menu

			base.OnMouseDown(e);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
		{
			SeismicLog.GraphContext context = GetContext(new Point(e.X, e.Y));
			// A delta below one notch (SystemInformation.MouseWheelScrollDelta) is not turned into
			// a zoom. For example, with a 120 notch a delta of 40 is only passed to the base
			// handler.
			if (null == context.GetContextGraph() || System.Math.Abs(e.Delta) < System.Windows.Forms.SystemInformation.MouseWheelScrollDelta)
				base.OnMouseWheel(e);
			else
			{
				GraphDragMode dmode = e.Delta > 0 ? GraphDragMode.ZoomIn : GraphDragMode.ZoomOut;
				// Wheel zooms are throttled per direction. A step in the same direction within
				// IPKFLPAHPLNECAEAHNLADLOLBIOIPFBDPHBC milliseconds of the last one is ignored.
				// Reversing direction uses the other timestamp, so it is never delayed by the
				// previous step.
				if (dmode == GraphDragMode.ZoomIn && (DateTime.Now - BLEJNFNAGGLJMBBFJLIGDEDHAIILACLOEOCM).TotalMilliseconds < IPKFLPAHPLNECAEAHNLADLOLBIOIPFBDPHBC ||
					dmode == GraphDragMode.ZoomOut && (DateTime.Now - BOGNCHBOBELJJOCLBELNMKECOKJNMCIOEFKG).TotalMilliseconds < IPKFLPAHPLNECAEAHNLADLOLBIOIPFBDPHBC)
					base.OnMouseWheel(e);
				else
				{
					// The drag mode and anchor are set here so the zoom step sees the same state
					// as a mouse zoom. Both are restored right after, so the wheel never leaves a
					// drag active.
					CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM = dmode;
					DCJLNBHJPHDDGGIFNEONNIEOMLIKIKHKLDPN = LKKPFMPJLCLNNBDLOMONJFNDGGGBDBGIGABL = context;
					DHIKHMIKADJBFMJDFKJPIFKFELDPOOLMFMEJ = true;

					if (GraphDragMode.ZoomIn == CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM)
					{
						FHIKNEIFGINCAKKDIDNODELDEEKKDIILECPA(context);
						BLEJNFNAGGLJMBBFJLIGDEDHAIILACLOEOCM = DateTime.Now;
					}
					else
					{
						CGMEFFBANDCDONONFIFDPPAOEHNABDLCIDDH(context);
						BOGNCHBOBELJJOCLBELNMKECOKJNMCIOEFKG = DateTime.Now;
					}

					DHIKHMIKADJBFMJDFKJPIFKFELDPOOLMFMEJ = false;
					CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM = GraphDragMode.None;
					base.OnMouseWheel(e);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool HandleNavigatorMouseDown(System.Windows.Forms.MouseEventArgs e, SeismicLog.GraphContext context)
		{
			// This cast throws for other subclasses. Callers check for StackedLineGraph before
			// calling.
			var g = (Fennoro.Components.Graphing.StackedLineGraph)this;

			// navigator may need to override the default action
			if (g.ViewportNavigationVisible && 0 != g.ViewportLength)
			{
				if (MouseButtons.Left == e.Button)
				{
					if (ILPLPKNMPJODAOBHEFONAHBCHCBHJMFHMPJK)
					{
						CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM = GraphDragMode.NavNext;
						Invalidate(CCDNHINAGFOBNONBOOHAGGKNIBNNPDKEHEHO);
						return true;
					}
					else if (MFICBCABMJAGJIKLGIDHNLOEBCGPJBNPBOBP)
					{
						CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM = GraphDragMode.NavPrev;
						Invalidate(EAMOFFBFPPMIKENOFMBMALAFGCAGPCIOGCMG);
						return true;
					}
				}
				// A press over either button with any other mouse button is swallowed, so it
				// neither zooms nor pans.
				if (ILPLPKNMPJODAOBHEFONAHBCHCBHJMFHMPJK || MFICBCABMJAGJIKLGIDHNLOEBCGPJBNPBOBP)
					return true;
			}

			return false;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void NormalMouseDown(System.Windows.Forms.MouseEventArgs e, SeismicLog.GraphContext context)
		{
			if (this is Fennoro.Components.Graphing.StackedLineGraph && HandleNavigatorMouseDown(e, context))
				return;

			if (MouseButtons.Right == e.Button)
			{
				DEHEEKAMHAEHCFKPENDNIPIGJDDFDLNHFJNK = context;
				BuildContextMenu();
				JDJCOFHKJOONGFDDHBFALJKBLKGDNCALNPPK.Show(this, DEHEEKAMHAEHCFKPENDNIPIGJDDFDLNHFJNK.location);
			}
			else if (2 == e.Clicks && !BJFKLNIDJMDDJEPEMBFICLKGDPBIKJIDBBKL.IsActive())
			{
				if (Fennoro.Components.Graphing.GraphContextType.AxisMax == context.contextType ||
					Fennoro.Components.Graphing.GraphContextType.AxisMin == context.contextType)
				{
					Fennoro.Components.Graphing.Axis axis = context.Axis;
					// An axis limit can be edited only when the axis permits it.
					if (!axis.UserPermissions.CMJPIBIFFBEDFBKLJFKFFEIGLNNNDMMLBAOH)
						return;

					float mn = Fennoro.Components.Graphing.GraphContextType.AxisMax == context.contextType ? axis.Max : axis.Min;

					var trct = (OLLNOLLIHALHIBDHLIKKICMJMLHLKIFJOOGG)context.detail;
					Point p = new Point(0, (int)System.Math.Floor(trct.GMBLLIJBAGCIEFHDMGOCKODFIIDJBBLECICD.Top));
					EFCKKIBNFLJKHJMGNMMHAOADLBIOGADCGODF();
					// The editor is lined up with the label. A left-aligned label uses its floored
					// left edge, a right-aligned one its ceiled right edge, and any other
					// alignment the midpoint.
					p.X = (int)(HorizontalAlignment.Left == trct.JGMPFIDIBIBGBPDOMMEEAEEBODNDHGEKEJFH ? (int)System.Math.Floor(trct.GMBLLIJBAGCIEFHDMGOCKODFIIDJBBLECICD.Left) :
						HorizontalAlignment.Right == trct.JGMPFIDIBIBGBPDOMMEEAEEBODNDHGEKEJFH ? (int)System.Math.Ceiling(trct.GMBLLIJBAGCIEFHDMGOCKODFIIDJBBLECICD.Right) :
						(int)((trct.GMBLLIJBAGCIEFHDMGOCKODFIIDJBBLECICD.Right + trct.GMBLLIJBAGCIEFHDMGOCKODFIIDJBBLECICD.Left) / 2.0F));

					EPFBCJIGNCPOIDJFDAKBJKMAHMIAOOGKIGFM = axis;
					KDMBDCALIDNMKPJJFBEIDCPHCOIPLNPFCLJA = context.contextType;
					IODDAHMHPCLLBBGGJKBHEOLHJGCPGAPBDIOH = false;
					MouseMode = Fennoro.Components.Graphing.GraphMouseMode.Normal;

					if (null == axis.CustomFormatter)
					{
						// The edit box shows the limit in the axis's scaled units. For example,
						// Max 2500 with Exponent 3 is shown as "2.5".
						mn /= (float)System.Math.Pow(10, axis.Exponent);
						BJFKLNIDJMDDJEPEMBFICLKGDPBIKJIDBBKL.Activate(mn.ToString(), p, trct.JGMPFIDIBIBGBPDOMMEEAEEBODNDHGEKEJFH);
					}
					else
						BJFKLNIDJMDDJEPEMBFICLKGDPBIKJIDBBKL.Activate(axis.CustomFormatter.FormatValue(mn, -1), p, trct.JGMPFIDIBIBGBPDOMMEEAEEBODNDHGEKEJFH);

					Invalidate();
				}
			}
			else if (MouseButtons.Left == e.Button && 1 == e.Clicks)
			{
				// Resizing and line clicks need this permission. Still images and other context
				// handlers below are not gated by it.
				if (UserPermissions.BCFLBNDAJDPLADBHHFNLCHBMJALCPEDBGBMK().MPEMEPNEBNLNPHDBOAIKPGGOIFDBHHLEMEOG)
				{
					if (Fennoro.Components.Graphing.GraphContextType.GraphBorder == context.contextType)
					{
						CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM = GraphDragMode.Resize;
						DCJLNBHJPHDDGGIFNEONNIEOMLIKIKHKLDPN = context;
						DHIKHMIKADJBFMJDFKJPIFKFELDPOOLMFMEJ = true;
						// The proportions at the start of a resize are kept as the base for the
						// drag.
						BFEEOGICODONHLAEHOICJFPOLCCCKNCJHKAC = ((Fennoro.Components.Graphing.StackedLineGraph)this).ActualProportions;
					}
					else if (Fennoro.Components.Graphing.GraphContextType.GraphLine == context.contextType ||
						Fennoro.Components.Graphing.GraphContextType.GraphArea == context.contextType)
					{
						DEHEEKAMHAEHCFKPENDNIPIGJDDFDLNHFJNK = context;
						GIKANLBMEIMENMMBJMMMJFDCPLOEFAKJIMON?.Invoke(this, System.EventArgs.Empty);
					}
				}
				if (Fennoro.Components.Graphing.GraphContextType.StillImage == context.contextType)
				{
					DEHEEKAMHAEHCFKPENDNIPIGJDDFDLNHFJNK = context;
					// The menu is rebuilt for this context, and its first item runs as the default
					// action of a single click.
					BuildContextMenu();

					if (JDJCOFHKJOONGFDDHBFALJKBLKGDNCALNPPK.Items.Count > 0)
						JDJCOFHKJOONGFDDHBFALJKBLKGDNCALNPPK.Items[0].PerformClick();
				}
				else if (context.GetTarget() is EGHEFHLNDFMIPNJFFACDAKEAJEDHDOAPJJFL.MEOOICJNCPEPOBMPADCNMDLBENOLEECDAPLP)
					((EGHEFHLNDFMIPNJFFACDAKEAJEDHDOAPJJFL.MEOOICJNCPEPOBMPADCNMDLBENOLEECDAPLP)context.GetTarget()).PDMPOJFNNMMHCCNCNNBFJNNMBOCDNAHLGOMB(e, context);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ZoomMouseDown(System.Windows.Forms.MouseEventArgs e, SeismicLog.GraphContext context)
		{
			if (this is Fennoro.Components.Graphing.StackedLineGraph && HandleNavigatorMouseDown(e, context))
				return;
			if (null != context.GetContextGraph())
			{
				if (MouseButtons.Left == e.Button)
				{
					CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM = GraphDragMode.ZoomIn;
					DCJLNBHJPHDDGGIFNEONNIEOMLIKIKHKLDPN = LKKPFMPJLCLNNBDLOMONJFNDGGGBDBGIGABL = context;
					DHIKHMIKADJBFMJDFKJPIFKFELDPOOLMFMEJ = true;
					Cursor = CDDNNCLEDPDJOAGDDMOOABADENKKFLPIIIFI;
				}
				else if (MouseButtons.Right == e.Button)
				{
					CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM = GraphDragMode.ZoomOut;
					DCJLNBHJPHDDGGIFNEONNIEOMLIKIKHKLDPN = LKKPFMPJLCLNNBDLOMONJFNDGGGBDBGIGABL = context;
					// Unlike zoom-in, zoom-out does not wait for movement past the threshold.
					DHIKHMIKADJBFMJDFKJPIFKFELDPOOLMFMEJ = false;
					Cursor = CKBOJBMKGHPLDDDCFDPFCDDBAMPNNLHOBEDC;
				}
			}
			else
				NormalMouseDown(e, context);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DragMouseDown(System.Windows.Forms.MouseEventArgs e, SeismicLog.GraphContext context)
		{
			if (this is Fennoro.Components.Graphing.StackedLineGraph && HandleNavigatorMouseDown(e, context))
				return;
			if (null != context.GetContextGraph())
			{
				if (MouseButtons.Left == e.Button || MouseButtons.Middle == e.Button)
				{
					CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM = GraphDragMode.Drag;
					DCJLNBHJPHDDGGIFNEONNIEOMLIKIKHKLDPN = LKKPFMPJLCLNNBDLOMONJFNDGGGBDBGIGABL = context;
					// Offsets start at zero so a new pan does not pick up the offsets of the
					// previous one.
					AFKMCEBKGFCKBNFHGBAIDHOEFLDDHAEBMKDB = FOPMCIJOGMJMOOJBKFDKJGJJKCHKLHMNGIGK = new System.Drawing.SizeF(0, 0);
					DHIKHMIKADJBFMJDFKJPIFKFELDPOOLMFMEJ = true;
					CLJGHJECJCHCIEHJFLBJPOCIPOKGJLHKIGPO = true;
					Cursor = OIIKGHHDOEPJECJBBMOCKBILBACBMLJKGKDA;
					InitDrawOffset();
					OnIsDraggingChanged();
				}
			}
			else
				NormalMouseDown(e, context);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			// The flag is read before it is cleared below, so OnIsDraggingChanged is raised only
			// when a drag really ended.
			bool wasDragging = CLJGHJECJCHCIEHJFLBJPOCIPOKGJLHKIGPO;

			if (!MEDFNOHGBODEDBFBNABCPOCCDKNKIHKFOBJC)
			{
				// A pan started with the middle button is finished by the drag handler even when
				// MouseMode is not Drag.
				if (CLJGHJECJCHCIEHJFLBJPOCIPOKGJLHKIGPO && GraphDragMode.Drag == CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM)
					MMGHEMABDMNNBBJHHGOPNJBHMABKDAJLDMFD(e);
				else
				{
					switch (MouseMode)
					{
						case Fennoro.Components.Graphing.GraphMouseMode.Zoom: EEEKLPHMMGBCHFHCJEKLACAKAEGAAOOPBPCB(e); break;
						case Fennoro.Components.Graphing.GraphMouseMode.Drag: MMGHEMABDMNNBBJHHGOPNJBHMABKDAJLDMFD(e); break;
						case Fennoro.Components.Graphing.GraphMouseMode.Normal: NHLBMJCDJDDPIKILJNOBNNKJHKFKJDLKGBGN(e); break;
						default:
							CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM = GraphDragMode.None;
							break;
					}
				}
			}

			SeismicLog.GraphContext loc = this.GetContext(e.Location);
			if (loc.GetTarget() is EGHEFHLNDFMIPNJFFACDAKEAJEDHDOAPJJFL.DNEFGHPFNPOLNCEHEOPFBBBLANBLADIOLNPE)
				((EGHEFHLNDFMIPNJFFACDAKEAJEDHDOAPJJFL.DNEFGHPFNPOLNCEHEOPFBBBLANBLADIOLNPE)loc.GetTarget()).LPLMDHECDBJGPIDAEBANGDHHPPBDKDGFJHAO(e);

			// This state is always cleared, even when the release was not handled above, so the
			// next press starts from None.
			CLJGHJECJCHCIEHJFLBJPOCIPOKGJLHKIGPO = false;
			DHIKHMIKADJBFMJDFKJPIFKFELDPOOLMFMEJ = false;
			CJCKONAOBEGBMHHPIGHINPAEGHGBOOBBIKBM = GraphDragMode.None;
			if (wasDragging)
				OnIsDraggingChanged();

			base.OnMouseUp(e);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void BHEHOENKDAOCGIFBOCDADGNEKKCDFLOFOOHJ(object sender, System.EventArgs e)
		{
			Fennoro.Components.Graphing.StackedLineGraph itc = (this as Fennoro.Components.Graphing.StackedLineGraph);
			int ptr = EIBIELOANLBEBEAFNHDDJNPBNCBPEDFNMDBB;
			// DoEvents lets queued input run, and that may store a newer target position. If the
			// value changed meanwhile, this tick returns early without resetting it or stopping
			// the timer, so only the latest request is applied.
			System.Windows.Forms.Application.DoEvents();
			if(ptr != EIBIELOANLBEBEAFNHDDJNPBNCBPEDFNMDBB)
				return;
			// A negative value means nothing is pending. After it is applied, -1 is stored so a
			// later tick does nothing until a new target is set.
			if(0 <= EIBIELOANLBEBEAFNHDDJNPBNCBPEDFNMDBB)
				itc.SetViewport(EIBIELOANLBEBEAFNHDDJNPBNCBPEDFNMDBB, itc.ViewportLength);
			EIBIELOANLBEBEAFNHDDJNPBNCBPEDFNMDBB = -1;
			IEFPCMGHGLNGOJEHPJFFKBNGAFNJFIJIGIDG.Stop();
		}
	}
}
