/*
 * Handles mouse input for the graph control through three mouse modes: normal clicks, rubber-band
 * or wheel zoom, and panning. The modes share one set of gesture fields: dragMode,
 * dragStartContext, dragCurrentContext, dragPending and isDragging. OnMouseDown turns the cursor
 * point into a GraphContext and passes it to the current mode's down handler, which fills in that
 * state. ZoomMouseMove and DragMouseMove then track the current context and clear dragPending once
 * the pointer has moved far enough. OnMouseUp ends the gesture and resets the shared state in
 * every case. On a StackedLineGraph the viewport navigator buttons see each press and move first,
 * and a timer applies a pending viewport start once it stops changing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LineGraphing
{
	/// <summary>
	/// Abstract base class for <see cref="StackedLineGraph"/>.
	/// </summary>
	public abstract partial class LineGraphBase : System.Windows.Forms.Control, IHideable, IInvokableSurface
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ZoomMouseMove(System.Windows.Forms.MouseEventArgs e, SeismicLog.GraphContext context)
		{
			if (this is Fennoro.Components.Graphing.StackedLineGraph && HandleNavigatorMouseMove(e, context))
				return;
			// While a zoom drag is in progress, the rectangle's end point follows the pointer;
			// with no drag, the mouse only changes the hover cursor.
			if (GraphDragMode.ZoomIn == dragMode)
			{
				Fennoro.Components.Graphing.SingleLineGraph slg = context.GetContextGraph();

				// The press only becomes a real drag after the pointer moves more than half the
				// system drag size on either axis. For example, a 4×4 DragSize needs a move of
				// more than 2 px.
				if (dragPending)
				{
					if (System.Math.Abs(e.X - dragStartContext.GetLocation().X) > System.Windows.Forms.SystemInformation.DragSize.Width / 2 ||
						System.Math.Abs(e.Y - dragStartContext.location.Y) > System.Windows.Forms.SystemInformation.DragSize.Height / 2)
						dragPending = false;
				}

				// Moving over a different graph, or over no graph, leaves dragCurrentContext
				// unchanged, so the zoom rectangle stays on the graph where it started.
				if (null == slg || slg != dragStartContext.GetContextGraph())
					return;
				dragCurrentContext = context;

				// No repaint while the press is still below the drag threshold, so a plain click
				// draws no rectangle.
				if (!dragPending)
					Invalidate();
			}
			else if (GraphDragMode.None == dragMode)
			{
				if (Fennoro.Components.Graphing.GraphContextType.GraphLine == context.contextType ||
					Fennoro.Components.Graphing.GraphContextType.GraphArea == context.contextType)
					Cursor = zoomHoverCursor;
				else
				{
					Cursor = Cursors.Default;
					NormalMouseMove(e, context);
				}
			}
			else
				NormalMouseMove(e, context);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DragMouseMove(System.Windows.Forms.MouseEventArgs e, SeismicLog.GraphContext context)
		{
			if (this is Fennoro.Components.Graphing.StackedLineGraph && HandleNavigatorMouseMove(e, context))
				return;
			if (GraphDragMode.Drag == dragMode)
			{
				// The current context is updated before the threshold test, so it is already
				// correct on the move that clears dragPending.
				dragCurrentContext = context;
				if (dragPending)
				{
					if (System.Math.Abs(e.X - dragStartContext.GetLocation().X) > SystemInformation.DragSize.Width / 2 ||
						System.Math.Abs(e.Y - dragStartContext.location.Y) > SystemInformation.DragSize.Height / 2)
						dragPending = false;
				}

				if (!dragPending)
				{
					// Offsets are measured from the start context to the current one, so they add
					// up over the whole drag rather than per move event.
					GetDragOffsets(dragStartContext, dragCurrentContext, out primaryDragOffset, out secondaryDragOffset);
					Invalidate();
					OnDragOffsetsChanged();
				}
			}
			else if (GraphDragMode.None == dragMode)
			{
				if (Fennoro.Components.Graphing.GraphContextType.GraphLine == context.contextType ||
					Fennoro.Components.Graphing.GraphContextType.GraphArea == context.contextType)
					Cursor = dragHoverCursor;
				else
				{
					Cursor = Cursors.Default;
					NormalMouseMove(e, context);
				}
			}
			else
				NormalMouseMove(e, context);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnMouseLeave(System.EventArgs e)
		{
			// Leaving the control ends any inline axis edit and restores the cursor a hover may
			// have changed.
			CloseInlineEditor();
			Cursor = Cursors.Default;
			base.OnMouseLeave(e);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			// A new gesture starts only when input is not suspended and no other gesture is
			// active. Focus and the menu handling below still run in every case.
			if (!inputSuspended && GraphDragMode.None == dragMode)
			{
				SeismicLog.GraphContext context = GetContext(new Point(e.X, e.Y));

				// The middle button always pans, whatever mouseMode is set to.
				if (MouseButtons.Middle == e.Button)
					DragMouseDown(e, context);
				else
				{
					switch (mouseMode)
					{
						case Fennoro.Components.Graphing.GraphMouseMode.Normal: NormalMouseDown(e, context); break;
						case Fennoro.Components.Graphing.GraphMouseMode.Zoom: ZoomMouseDown(e, context); break;
						case Fennoro.Components.Graphing.GraphMouseMode.Drag: DragMouseDown(e, context); break;
					}
				}
			}

			Focus();
			if (Fennoro.Components.Graphing.GraphMouseMode.Normal != mouseMode)
				base.ContextMenu = null;	// because we're not really using it for the graph
			// and don't want it to show when we do our own context menu

			base.OnMouseDown(e);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
		{
			SeismicLog.GraphContext context = GetContext(new Point(e.X, e.Y));
			// Wheel input with no graph under the cursor, or a delta smaller than one notch, goes
			// to the base handler only.
			if (null == context.GetContextGraph() || System.Math.Abs(e.Delta) < System.Windows.Forms.SystemInformation.MouseWheelScrollDelta)
				base.OnMouseWheel(e);
			else
			{
				GraphDragMode dmode = e.Delta > 0 ? GraphDragMode.ZoomIn : GraphDragMode.ZoomOut;
				// Wheel zooms are throttled per direction. A step in the same direction within
				// WheelZoomThrottleMs milliseconds of the last one is ignored.
				// Reversing direction uses the other timestamp, so it is never delayed by the
				// previous step.
				if (dmode == GraphDragMode.ZoomIn && (DateTime.Now - lastWheelZoomIn).TotalMilliseconds < WheelZoomThrottleMs ||
					dmode == GraphDragMode.ZoomOut && (DateTime.Now - lastWheelZoomOut).TotalMilliseconds < WheelZoomThrottleMs)
					base.OnMouseWheel(e);
				else
				{
					// The gesture fields are set just for the length of the zoom call and are
					// cleared again right after it, so no drag state outlives the wheel event.
					dragMode = dmode;
					dragStartContext = dragCurrentContext = context;
					dragPending = true;

					if (GraphDragMode.ZoomIn == dragMode)
					{
						ZoomInAt(context);
						lastWheelZoomIn = DateTime.Now;
					}
					else
					{
						ZoomOutAt(context);
						lastWheelZoomOut = DateTime.Now;
					}

					dragPending = false;
					dragMode = GraphDragMode.None;
					base.OnMouseWheel(e);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool HandleNavigatorMouseDown(System.Windows.Forms.MouseEventArgs e, SeismicLog.GraphContext context)
		{
			var g = (Fennoro.Components.Graphing.StackedLineGraph)this;

			// navigator may need to override the default action
			if (g.ViewportNavigationVisible && 0 != g.ViewportLength)
			{
				if (MouseButtons.Left == e.Button)
				{
					if (overNextButton)
					{
						dragMode = GraphDragMode.NavNext;
						Invalidate(nextButtonRect);
						return true;
					}
					else if (overPrevButton)
					{
						dragMode = GraphDragMode.NavPrev;
						Invalidate(prevButtonRect);
						return true;
					}
				}
				// A press with any other button over either navigator button is still consumed, so
				// it does not open a menu or start a zoom or pan.
				if (overNextButton || overPrevButton)
					return true;
			}

			return false;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void NormalMouseDown(System.Windows.Forms.MouseEventArgs e, SeismicLog.GraphContext context)
		{
			if (this is Fennoro.Components.Graphing.StackedLineGraph && HandleNavigatorMouseDown(e, context))
				return;

			// A right click builds the context menu for the clicked context and shows it at that
			// context's location.
			if (MouseButtons.Right == e.Button)
			{
				menuContext = context;
				BuildContextMenu();
				contextMenu.Show(this, menuContext.location);
			}
			else if (2 == e.Clicks && !inlineEditor.IsActive())
			{
				if (Fennoro.Components.Graphing.GraphContextType.AxisMax == context.contextType ||
					Fennoro.Components.Graphing.GraphContextType.AxisMin == context.contextType)
				{
					Fennoro.Components.Graphing.Axis axis = context.Axis;
					if (!axis.UserPermissions.AllowRangeChange)
						return;

					// A double-click on an axis limit label edits whichever limit was hit, if the
					// axis allows range changes.
					float mn = Fennoro.Components.Graphing.GraphContextType.AxisMax == context.contextType ? axis.Max : axis.Min;

					var trct = (AxisValue)context.detail;
					Point p = new Point(0, (int)System.Math.Floor(trct.labelBounds.Top));
					CloseInlineEditor();
					// The editor's X position follows the label alignment: left edge rounded down
					// for left-aligned labels, right edge rounded up for right-aligned ones,
					// otherwise the label's midpoint.
					p.X = (int)(HorizontalAlignment.Left == trct.labelAlignment ? (int)System.Math.Floor(trct.labelBounds.Left) :
						HorizontalAlignment.Right == trct.labelAlignment ? (int)System.Math.Ceiling(trct.labelBounds.Right) :
						(int)((trct.labelBounds.Right + trct.labelBounds.Left) / 2.0F));

					editingObject = axis;
					editingType = context.contextType;
					dataIsValid = false;
					MouseMode = Fennoro.Components.Graphing.GraphMouseMode.Normal;

					if (null == axis.CustomFormatter)
					{
						// Without a custom formatter, the value is shown scaled by the axis
						// exponent. For example, Max 2500 with Exponent 3 shows "2.5".
						mn /= (float)System.Math.Pow(10, axis.Exponent);
						inlineEditor.Activate(mn.ToString(), p, trct.labelAlignment);
					}
					else
						inlineEditor.Activate(axis.CustomFormatter.FormatValue(mn, -1), p, trct.labelAlignment);

					Invalidate();
				}
			}
			else if (MouseButtons.Left == e.Button && 1 == e.Clicks)
			{
				// Resizing by the border and item clicks are allowed only when this permission
				// check passes. The still-image and click-handler cases below do not depend on it.
				if (UserPermissions.BCFLBNDAJDPLADBHHFNLCHBMJALCPEDBGBMK().AllowResizeAndSelect)
				{
					if (Fennoro.Components.Graphing.GraphContextType.GraphBorder == context.contextType)
					{
						dragMode = GraphDragMode.Resize;
						dragStartContext = context;
						dragPending = true;
						// The proportions at the start of the resize are saved so the resize can
						// be measured against them.
						resizeStartProportions = ((Fennoro.Components.Graphing.StackedLineGraph)this).ActualProportions;
					}
					else if (Fennoro.Components.Graphing.GraphContextType.GraphLine == context.contextType ||
						Fennoro.Components.Graphing.GraphContextType.GraphArea == context.contextType)
					{
						// menuContext is set before GraphItemClicked is raised.
						menuContext = context;
						GraphItemClicked?.Invoke(this, System.EventArgs.Empty);
					}
				}
				// Clicking a still image runs the first item of its freshly built context menu as
				// the default action.
				if (Fennoro.Components.Graphing.GraphContextType.StillImage == context.contextType)
				{
					menuContext = context;
					BuildContextMenu();

					if (contextMenu.Items.Count > 0)
						contextMenu.Items[0].PerformClick();
				}
				else if (context.GetTarget() is GraphPanes.IGraphClickHandler)
					((GraphPanes.IGraphClickHandler)context.GetTarget()).OnGraphClick(e, context);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ZoomMouseDown(System.Windows.Forms.MouseEventArgs e, SeismicLog.GraphContext context)
		{
			if (this is Fennoro.Components.Graphing.StackedLineGraph && HandleNavigatorMouseDown(e, context))
				return;
			if (null != context.GetContextGraph())
			{
				// A left press starts a zoom-in rectangle that waits for the drag threshold. A
				// right press sets ZoomOut with dragPending already cleared.
				if (MouseButtons.Left == e.Button)
				{
					dragMode = GraphDragMode.ZoomIn;
					dragStartContext = dragCurrentContext = context;
					dragPending = true;
					Cursor = zoomInCursor;
				}
				else if (MouseButtons.Right == e.Button)
				{
					dragMode = GraphDragMode.ZoomOut;
					dragStartContext = dragCurrentContext = context;
					dragPending = false;
					Cursor = zoomOutCursor;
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
					dragMode = GraphDragMode.Drag;
					dragStartContext = dragCurrentContext = context;
					// Offsets are reset to zero so nothing is left over from an earlier pan before
					// the first move computes new ones.
					primaryDragOffset = secondaryDragOffset = new System.Drawing.SizeF(0, 0);
					dragPending = true;
					isDragging = true;
					Cursor = panCursor;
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
			// isDragging is saved before it is reset, so OnIsDraggingChanged fires only when a pan
			// was actually in progress.
			bool wasDragging = isDragging;

			if (!inputSuspended)
			{
				// A pan in progress is finished as a drag even if MouseMode is Zoom or Normal.
				// This covers a pan started with the middle button.
				if (isDragging && GraphDragMode.Drag == dragMode)
					DragMouseUp(e);
				else
				{
					switch (MouseMode)
					{
						case Fennoro.Components.Graphing.GraphMouseMode.Zoom: ZoomMouseUp(e); break;
						case Fennoro.Components.Graphing.GraphMouseMode.Drag: DragMouseUp(e); break;
						case Fennoro.Components.Graphing.GraphMouseMode.Normal: NormalMouseUp(e); break;
						default:
							dragMode = GraphDragMode.None;
							break;
					}
				}
			}

			// The mouse-up handler under the cursor is told about the release even when input is
			// suspended.
			SeismicLog.GraphContext loc = this.GetContext(e.Location);
			if (loc.GetTarget() is GraphPanes.IGraphMouseUpHandler)
				((GraphPanes.IGraphMouseUpHandler)loc.GetTarget()).OnGraphMouseUp(e);

			// The gesture state is cleared on every release, whichever handler ran above.
			isDragging = false;
			dragPending = false;
			dragMode = GraphDragMode.None;
			if (wasDragging)
				OnIsDraggingChanged();

			base.OnMouseUp(e);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnViewportTimerTick(object sender, System.EventArgs e)
		{
			Fennoro.Components.Graphing.StackedLineGraph itc = (this as Fennoro.Components.Graphing.StackedLineGraph);
			// The pending start is read before messages are pumped. If DoEvents lets it change,
			// this tick does nothing and the timer keeps running, so a later tick applies the
			// newest value.
			int ptr = pendingViewportStart;
			System.Windows.Forms.Application.DoEvents();
			if(ptr != pendingViewportStart)
				return;
			// A value of -1 means nothing is pending. The timer is stopped only after the pending
			// value has been used or found empty.
			if(0 <= pendingViewportStart)
				itc.SetViewport(pendingViewportStart, itc.ViewportLength);
			pendingViewportStart = -1;
			viewportTimer.Stop();
		}
	}
}
