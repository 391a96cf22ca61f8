/*
 * Builds and runs the graph control's right-click menu, and applies the edits it offers: line
 * visibility, line stacking order, axis limits, axis visibility and graph order within a stacked
 * graph. BuildContextMenu reads the shared menuContext to decide which item groups to add. Each
 * handler reads the same menuContext again when it fires, so menuContext must still describe the
 * clicked target until the menu action runs. OnAxisLimitEditDone checks the inline editor's text
 * and reports bad input through ShowEditError. The ResolveAxisContext overloads and GetDragOffsets
 * turn pointer positions into graph contexts and value-space offsets.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace LineGraphing
{
    using StringTable = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA;
    public abstract partial class LineGraphBase : System.Windows.Forms.Control, IHideable, IInvokableSurface
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BuildContextMenu()
        {
            // Holds how many line or axis items were added, which decides whether a separator goes
            // before the graph-level items.
            int itemCount = 0;
            // The menu is cleared before the null check, so a null menuContext leaves an empty
            // menu rather than stale items from the previous opening.
            contextMenu.Items.Clear();
            if (menuContext == null)
            {
                return;
            }
            // Subscribers are notified before any items are added, so they see the menu while it
            // is still empty.
            if (ContextMenuBuilding != null)
            {
                ContextMenuBuilding(this, EventArgs.Empty);
            }
            GraphLine line;
            Fennoro.Components.Graphing.Axis axis;
            AxisValue axisValue;
            // A line under the pointer takes precedence: axis items are only considered when
            // GetGraphLine returns null.
            if ((line = menuContext.GetGraphLine()) != null)
            {
                itemCount = AddLineMenuItems(line);
            }
            else if ((axis = menuContext.Axis) != null)
            {
                // When the detail is not an AxisValue, a default built from an empty rectangle and
                // a NaN valueAtPointer is passed instead, so AddAxisMenuItems gets a non-null
                // value on this path.
                axisValue = menuContext.GetDetail() is AxisValue
                    ? (AxisValue)menuContext.GetDetail()
                    : new AxisValue(new System.Drawing.RectangleF(0f, 0f, 0f, 0f), System.Windows.Forms.HorizontalAlignment.Center, 0, float.NaN, null);
                itemCount = AddAxisMenuItems(menuContext.Type, axis, axisValue);
            }
            if (itemCount > 0)
            {
                contextMenu.Items.Add(new System.Windows.Forms.ToolStripSeparator());
            }
            Fennoro.Components.Graphing.SingleLineGraph singleLineGraph = menuContext.GetSingleLineGraph();
            // Still-image contexts get their own item set in place of the graph items.
            if (menuContext.Type == Fennoro.Components.Graphing.GraphContextType.StillImage)
            {
                AddStillImageMenuItems();
            }
            else
            {
                // Prefers the single graph under the pointer and falls back to the whole line
                // graph when there is none.
                AddGraphMenuItems(singleLineGraph == null ? menuContext.GetLineGraph() : singleLineGraph);
            }
            // Removes a trailing separator, for example one added after line items when the graph
            // group added nothing or ended with its own separator.
            int count = contextMenu.Items.Count;
            if (count > 0 && contextMenu.Items[count - 1] is System.Windows.Forms.ToolStripSeparator)
            {
                contextMenu.Items.RemoveAt(count - 1);
            }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMenuVisibleChanged(object sender, EventArgs args)
        {
            System.Windows.Forms.ContextMenuStrip contextMenuStrip = (System.Windows.Forms.ContextMenuStrip)sender;
            // When the strip reports itself hidden, Close is called explicitly so it is fully
            // dismissed.
            if (!contextMenuStrip.Visible)
            {
                contextMenuStrip.Close();
            }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnToggleLineVisible(object sender, EventArgs args)
        {
            // Like the other line handlers, this expects menuContext to still resolve to the
            // clicked line; it dereferences the result without a null check.
            GraphLine line = menuContext.GetGraphLine();
            line.LineVisible = !line.LineVisible;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnTogglePointsVisible(object sender, EventArgs args)
        {
            GraphLine line = menuContext.GetGraphLine();
            line.PointsVisible = !line.PointsVisible;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnToggleFillVisible(object sender, EventArgs args)
        {
            GraphLine line = menuContext.GetGraphLine();
            line.FillVisible = !line.FillVisible;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnBringLineToFront(object sender, EventArgs args)
        {
            GraphLine line = menuContext.GetGraphLine();
            SeismicLog.Graphing.KeyedSeriesCollection graphLines = line.Graph.GraphLines;
            // Gives the line an Order one above that of the item at the last index, for example 6
            // when that item has 5, then calls ResetOrder after the change.
            line.Order = ((GraphLine)(object)graphLines.GetItem(graphLines.Count - 1)).Order + 1;
            graphLines.ResetOrder();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSendLineToBack(object sender, EventArgs args)
        {
            GraphLine line = menuContext.GetGraphLine();
            SeismicLog.Graphing.KeyedSeriesCollection graphLines = line.Graph.GraphLines;
            // Mirror of bring-to-front: the Order is set one below that of the item at index 0,
            // for example -1 when that item has 0.
            line.Order = ((GraphLine)(object)graphLines.GetItem(0)).Order - 1;
            graphLines.ResetOrder();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnRemoveLine(object sender, EventArgs args)
        {
            GraphLine line = menuContext.GetGraphLine();
            // After removal the graph is marked as having invalid data and the control is
            // repainted, so the line disappears at once.
            line.Graph.GraphLines.Remove((IGraphSeries)line);
            line.Graph.DataIsValid = false;
            Invalidate();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnLineProperties(object sender, EventArgs args)
        {
            menuContext.GetGraphLine().PropertiesDialog.ShowDialog(Common.Utils.GetParentForm(this));
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnAxisProperties(object sender, EventArgs args)
        {
            menuContext.Axis.PropertiesDialog.ShowDialog(Common.Utils.GetParentForm(this));
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSetAxisMaxHere(object sender, EventArgs args)
        {
            // Does nothing unless the context is an axis whose detail carries a pointer value; the
            // value at the pointer becomes the new maximum.
            if (menuContext.Axis == null || !(menuContext.GetDetail() is AxisValue))
            {
                return;
            }
            menuContext.Axis.Max = ((AxisValue)menuContext.GetDetail()).valueAtPointer;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSetAxisMinHere(object sender, EventArgs args)
        {
            // Same guard as set-max; the value under the pointer becomes the axis minimum.
            if (menuContext.Axis == null || !(menuContext.GetDetail() is AxisValue))
            {
                return;
            }
            menuContext.Axis.Min = ((AxisValue)menuContext.GetDetail()).valueAtPointer;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnToggleFirstElementVisible(object sender, EventArgs args)
        {
            XAxis.Visible = !XAxis.Visible;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnToggleSecondElementVisible(object sender, EventArgs args)
        {
            AltXAxis.Visible = !AltXAxis.Visible;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnToggleYAxis(object sender, EventArgs args)
        {
            Fennoro.Components.Graphing.SingleLineGraph singleLineGraph = menuContext.GetSingleLineGraph();
            singleLineGraph.YAxis.Visible = !singleLineGraph.YAxis.Visible;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnToggleAltYAxis(object sender, EventArgs args)
        {
            Fennoro.Components.Graphing.SingleLineGraph singleLineGraph = menuContext.GetSingleLineGraph();
            singleLineGraph.AltYAxis.Visible = !singleLineGraph.AltYAxis.Visible;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnAutoScale(object sender, EventArgs args)
        {
            AutoScale();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMoveGraphUp(object sender, EventArgs args)
        {
            Fennoro.Components.Graphing.SingleLineGraph singleLineGraph = menuContext.GetSingleLineGraph();
            // The cast assumes this control is a StackedLineGraph; on any other subclass it throws
            // InvalidCastException.
            Fennoro.Components.Graphing.StackedLineGraph stackedLineGraph = (Fennoro.Components.Graphing.StackedLineGraph)(object)this;
            int index = stackedLineGraph.IndexOf(singleLineGraph);
            // An index of 0 (already first) or -1 (not found) leaves the order unchanged.
            if (index > 0)
            {
                stackedLineGraph.Swap(index, index - 1);
            }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMoveGraphDown(object sender, EventArgs args)
        {
            Fennoro.Components.Graphing.SingleLineGraph singleLineGraph = menuContext.GetSingleLineGraph();
            Fennoro.Components.Graphing.StackedLineGraph stackedLineGraph = (Fennoro.Components.Graphing.StackedLineGraph)(object)this;
            int index = stackedLineGraph.IndexOf(singleLineGraph);
            // Swaps with the next graph unless the graph is already at the last index.
            if (index < stackedLineGraph.Count - 1)
            {
                stackedLineGraph.Swap(index, index + 1);
            }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnRemoveGraph(object sender, EventArgs args)
        {
            Fennoro.Components.Graphing.StackedLineGraph stackedLineGraph = (Fennoro.Components.Graphing.StackedLineGraph)(object)this;
            stackedLineGraph.Remove(menuContext.GetSingleLineGraph());
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnGraphProperties(object sender, EventArgs args)
        {
            menuContext.GetSingleLineGraph().PropertiesDialog.ShowDialog(Common.Utils.GetParentForm(this));
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnAxisLimitEditDone(object sender, SeismicLog.TitleBarTabsEventArgs args)
        {
            // Leaves without changing the axis when the edit was cancelled, the control is hidden,
            // or the edit was not for an axis limit, but still marks data invalid and repaints to
            // remove the editor's effect.
            Fennoro.Components.Graphing.Axis axis = editingObject as Fennoro.Components.Graphing.Axis;
            if (args.Cancelled || !Visible || (editingType != Fennoro.Components.Graphing.GraphContextType.AxisMax && editingType != Fennoro.Components.Graphing.GraphContextType.AxisMin))
            {
                dataIsValid = false;
                Invalidate();
                return;
            }
            float value;
            if (axis.CustomFormatter == null)
            {
                // Without a custom formatter the text is parsed as a plain float, and NaN is
                // rejected even when parsing succeeds.
                if (!float.TryParse(inlineEditor.Text, out value) || float.IsNaN(value))
                {
                    ShowEditError(string.Format(StringTable.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(40598), inlineEditor.Text), args);
                    return;
                }
                // Text with no exponent letter is taken as written in the axis's displayed scale.
                // For example, with Exponent 3, typing 2.5 stores 2500. Typing 2.5e3 is left at
                // 2500 with no further scaling.
                if (inlineEditor.Text.IndexOfAny(new char[] { 'E', 'e' }) < 0)
                {
                    value *= (float)Math.Pow(10d, (double)axis.Exponent);
                }
            }
            else if (!axis.CustomFormatter.TryParseValue(inlineEditor.Text, out value))
            {
                ShowEditError(string.Format(StringTable.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(40674), inlineEditor.Text), args);
                return;
            }
            if (editingType == Fennoro.Components.Graphing.GraphContextType.AxisMax)
            {
                // The new maximum must be strictly greater than the current minimum; an equal
                // value is refused as well.
                if (value <= axis.Min)
                {
                    ShowEditError(StringTable.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(40732), args);
                    return;
                }
                axis.Max = value;
            }
            else
            {
                // The new minimum must be strictly below the current maximum.
                if (value >= axis.Max)
                {
                    ShowEditError(StringTable.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(40854), args);
                    return;
                }
                axis.Min = value;
            }
            // Runs only after a limit has been accepted.
            axis.AdjustForMinRange();
            dataIsValid = false;
            Invalidate();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowEditError(string message, SeismicLog.TitleBarTabsEventArgs args)
        {
            // The message box appears only when the editor finished by completion. Focus then
            // returns to the control and the editor is reactivated so the user can correct the
            // entry. Other deactivation causes just repaint.
            if (args.DeactivatedCause == Fennoro.Components.DeactivatedCause.Completed)
            {
                System.Windows.Forms.MessageBox.Show(message, StringTable.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(40976), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                Focus();
                inlineEditor.Activate();
            }
            dataIsValid = false;
            Invalidate();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected static void ResolveAxisContext(ref SeismicLog.GraphContext context, ref SeismicLog.GraphContext previous, Fennoro.Components.Graphing.Axis axis, System.Drawing.Graphics graphics, System.Drawing.RectangleF area, System.Drawing.RectangleF plotArea, System.Drawing.RectangleF axisBounds, object owner)
        {
            // First sets fields on context through the non-ref overload, then decides whether to
            // keep the result.
            ResolveAxisContext(context, axis, graphics, area, plotArea, axisBounds, owner);
            // The context is kept when it is invalid, when it is an axis limit, or when its detail
            // is an AxisValue with a real pointer value. Otherwise, for example an axis hit whose
            // valueAtPointer is NaN, it moves to previous and is replaced by an invalid context at
            // the same location.
            if (context.contextType == Fennoro.Components.Graphing.GraphContextType.Invalid || context.contextType == Fennoro.Components.Graphing.GraphContextType.AxisMax || context.contextType == Fennoro.Components.Graphing.GraphContextType.AxisMin || context.detail is AxisValue && !float.IsNaN(((AxisValue)context.detail).valueAtPointer))
            {
                return;
            }
            previous = context;
            context = new SeismicLog.GraphContext(previous.GetLocation());
            context.contextType = Fennoro.Components.Graphing.GraphContextType.Invalid;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected static void ResolveAxisContext(SeismicLog.GraphContext context, Fennoro.Components.Graphing.Axis axis, System.Drawing.Graphics graphics, System.Drawing.RectangleF area, System.Drawing.RectangleF plotArea, System.Drawing.RectangleF axisBounds, object owner)
        {
            // Points outside axisBounds are marked invalid without asking the axis.
            if (axisBounds.Contains(context.location))
            {
                AxisValue axisValue;
                context.contextType = axis.GetContext(graphics, area, context.location, out axisValue);
                if (context.contextType == Fennoro.Components.Graphing.GraphContextType.Invalid)
                {
                    // A point that lies inside axisBounds but is not recognized by the axis is
                    // attributed to owner when it falls in the plot area; otherwise it is marked
                    // invalid.
                    if (!plotArea.Contains(context.location))
                    {
                        context.contextType = Fennoro.Components.Graphing.GraphContextType.Invalid;
                        return;
                    }
                    context.target = owner;
                    return;
                }
                // An axis hit records the axis as target and the AxisValue that GetContext
                // returned as detail.
                context.target = axis;
                context.detail = axisValue;
                return;
            }
            context.contextType = Fennoro.Components.Graphing.GraphContextType.Invalid;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void GetDragOffsets(SeismicLog.GraphContext start, SeismicLog.GraphContext current, out System.Drawing.SizeF primaryOffset, out System.Drawing.SizeF secondaryOffset)
        {
            Fennoro.Components.Graphing.SingleLineGraph singleLineGraph = start.GetContextGraph();
            System.Drawing.PointF currentGraphPoint;
            System.Drawing.PointF currentValuePoint;
            // When both contexts lie in the same graph, the current context's own graph and value
            // points are used directly.
            if ((object)singleLineGraph == (object)current.GetContextGraph())
            {
                currentGraphPoint = current.GetGraphPoint();
                currentValuePoint = current.GetValuePoint();
            }
            else
            {
                System.Drawing.Rectangle graphArea = singleLineGraph.GraphArea;
                System.Drawing.RectangleF rect = new System.Drawing.RectangleF((float)graphArea.X, (float)graphArea.Y, (float)graphArea.Width, (float)graphArea.Height);
                // If the pointer has moved into another graph, its location is mapped through the
                // start graph's GraphArea so both points share one coordinate system: primary axes
                // for the graph point, secondary axes for the value point.
                currentGraphPoint = singleLineGraph.MouseLocToGraphPoint(current.location, Fennoro.Components.Graphing.AxisSide.Primary, Fennoro.Components.Graphing.AxisSide.Primary, rect);
                currentValuePoint = singleLineGraph.MouseLocToGraphPoint(current.location, Fennoro.Components.Graphing.AxisSide.Secondary, Fennoro.Components.Graphing.AxisSide.Secondary, rect);
            }
            // Offsets are start minus current. For example, a start graph point (10, 4) and a
            // current point (7, 6) give a primary offset of (3, -2).
            primaryOffset = new System.Drawing.SizeF(start.GetGraphPoint().X - currentGraphPoint.X, start.GetGraphPoint().Y - currentGraphPoint.Y);
            secondaryOffset = new System.Drawing.SizeF(start.GetValuePoint().X - currentValuePoint.X, start.GetValuePoint().Y - currentValuePoint.Y);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private System.Drawing.Rectangle NormalizeRectangle(System.Drawing.Point corner1, System.Drawing.Point corner2)
        {
            int left;
            int right;
            // Orders each coordinate pair so the rectangle has non-negative size. For example,
            // corners (50, 10) and (20, 40) give left 20, top 10, right 50, bottom 40, which is 30
            // by 30. Equal coordinates give zero width or height.
            if (corner1.X < corner2.X)
            {
                left = corner1.X;
                right = corner2.X;
            }
            else
            {
                left = corner2.X;
                right = corner1.X;
            }
            int top;
            int bottom;
            if (corner1.Y < corner2.Y)
            {
                top = corner1.Y;
                bottom = corner2.Y;
            }
            else
            {
                top = corner2.Y;
                bottom = corner1.Y;
            }
            return System.Drawing.Rectangle.FromLTRB(left, top, right, bottom);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private System.Drawing.RectangleF NormalizeRectangle(System.Drawing.PointF corner1, System.Drawing.PointF corner2)
        {
            float left;
            float right;
            // Same ordering as the integer overload, applied to float corners for value-space
            // rectangles.
            if (corner1.X < corner2.X)
            {
                left = corner1.X;
                right = corner2.X;
            }
            else
            {
                left = corner2.X;
                right = corner1.X;
            }
            float top;
            float bottom;
            if (corner1.Y < corner2.Y)
            {
                top = corner1.Y;
                bottom = corner2.Y;
            }
            else
            {
                top = corner2.Y;
                bottom = corner1.Y;
            }
            return System.Drawing.RectangleF.FromLTRB(left, top, right, bottom);
        }
    }
}
