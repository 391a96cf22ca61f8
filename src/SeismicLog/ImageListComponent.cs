/*
 * Keeps a list of log images, each paired with its own bitmap copy, and draws them as a captioned
 * grid inside a graph's content area. One entry at a time is active, and keyboard, mouse and
 * monitor events act on that entry. Entries are added from the first image the monitor reports and
 * are removed by reference. Navigation replaces the active entry in place and disposes the old
 * bitmap once the new entry is stored. The active index is shared state: changing it through
 * ActiveIndex refreshes the annotation, and -1 means no entry is active. Each draw records every
 * entry's on-screen bounds, which hit testing and mouse clicks then read.
 */
using Fennoro.Components.Graphing;
using Fennoro.Components.Imaging;
using SeismicLog.Imaging;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SeismicLog
{
    /// <summary>
    /// Graph component whose content is a grid of image entries; through ImageInfoToAnnotate it
    /// also supplies the image info of the active entry.
    /// </summary>
    public class ImageListComponent : Base_Fennoro_Image_Graph, IImageListComponent, IAnnotationSource
    {
        /// <summary>
        /// Entries in display order; grid cells map to positions here as column + row * columns.
        /// </summary>
        private IList<ImageEntry> entries;
        /// <summary>
        /// Index of the selected entry, or -1 for none; write it through ActiveIndex so the
        /// annotation stays in step.
        /// </summary>
        private int activeIndex;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ImageListComponent(Axis horizontalAxis, Axis verticalAxis, Fennoro_Image_Monitor monitor, StackedLineGraph parent)
            : base(horizontalAxis, verticalAxis, monitor, parent)
        {
            entries = new List<ImageEntry>();
            // GetAllImages may return null; in that case, as with an empty sequence, the first
            // entry is created with null info.
            IEnumerable<LogImage> availableImages = monitor.GetAllImages();
            LogImage firstImage;
            if (availableImages != null)
            {
                firstImage = System.Linq.Enumerable.FirstOrDefault(availableImages);
            }
            else
            {
                firstImage = null;
            }
            // The component therefore starts with one entry, and AddEntry makes it active at index
            // 0.
            AddEntry(firstImage);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddNewImage()
        {
            // Appends the monitor's first image as a new entry, which AddEntry makes active, then
            // repaints.
            AddEntry(System.Linq.Enumerable.FirstOrDefault(ImageMonitor.GetAllImages()));
            Redraw();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveImage(object item)
        {
            // The "as" cast turns an argument that is not an ImageEntry into null, so nothing is
            // removed for it.
            entries.Remove(item as ImageEntry);
            Redraw();
        }

        private int ActiveIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return activeIndex;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Unchanged values return early, so UpdateAnnotation runs only on a real change.
                if (value == activeIndex)
                {
                    return;
                }
                activeIndex = value;
                UpdateAnnotation();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddEntry(LogImage info)
        {
            // The loaded image is disposed when this block ends; ImageEntry keeps its own Bitmap
            // copy, so the entry stays drawable.
            using (Image image = LoadImage(info))
            {
                entries.Add(new ImageEntry(info, image));
            }
            // The new entry becomes active; for example, adding to a list of 2 entries sets
            // ActiveIndex to 2.
            ActiveIndex = entries.Count - 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReplaceActiveImage(LogImage info, int index)
        {
            // Only the upper bound is checked here; the callers shown check for a negative
            // ActiveIndex before calling.
            if (ActiveIndex >= entries.Count)
            {
                return;
            }
            // The old entry is held so its bitmap is disposed only after the replacement is in the
            // list.
            ImageEntry previousEntry = entries[ActiveIndex];
            using (Image image = LoadImage(info))
            {
                entries[ActiveIndex] = new ImageEntry(info, image);
            }
            previousEntry.Dispose();
            // ActiveIndex does not change, so the setter would not fire; the annotation is
            // refreshed explicitly.
            UpdateAnnotation();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void DrawContentArea(Graphics graphics, RectangleF contentArea, RectangleF clipArea, SizeF scale)
        {
            // Each cell is 4:3, width to height.
            float widthToHeightRatio = 1.3333334f;
            int count = entries.Count;
            float fontHeight = Font.GetHeight(graphics);
            Func<int, int, int> getColumns = null;
            // Adds columns recursively while a cell at the width allowed by the row height, plus a
            // 5 px gap, still fits in the leftover width. Example: 800x300 area, font height 15, 3
            // images: 1 column gives width 105.3 and 684.7 px remain, which is more than 110.3; 2
            // columns give 172 and 441 remain, more than 177; 3 columns give 372 and -336 remain,
            // so 3 is returned.
            getColumns = (imageCount, startColumns) =>
            {
                int rowCount = (int)Math.Ceiling((double)((float)imageCount / (float)startColumns));
                float cellWidth = (contentArea.Height - (float)(6 * rowCount) - fontHeight * (float)rowCount) / (float)rowCount * widthToHeightRatio;
                if (cellWidth > 0f && contentArea.Width - (float)startColumns * (cellWidth + 5f) - 5f > cellWidth + 5f)
                {
                    return getColumns(imageCount, startColumns + 1);
                }
                return startColumns;
            };
            int columns = getColumns(count, 1);
            int rows = (int)Math.Ceiling((double)((float)count / (float)columns));
            // Continuing the example with 1 row: (300 - 10 - 15) / 1 = 275 px of height is
            // available per image.
            float rowImageHeight = (contentArea.Height - (float)(5 * (rows + 1)) - fontHeight * (float)rows) / (float)rows;
            // The cell takes the smaller of the height-limited and width-limited sizes; in the
            // example (800 - 20) / 3 / 1.333 = 195 wins over 275.
            float imageHeight = Math.Min((contentArea.Width - (float)(5 * (columns + 1))) / (float)columns / widthToHeightRatio, rowImageHeight);
            float imageWidth = imageHeight * widthToHeightRatio;
            // Spreads the leftover width evenly over the columns + 1 gaps; in the example (800 - 3
            // * 260) / 4 = 5. With no entries, rows is 0 and the loops below draw nothing.
            float spacing = (contentArea.Width - (float)columns * imageWidth) / (float)(columns + 1);
            for (int column = 0; column < columns; column++)
            {
                for (int row = 0; row < rows; row++)
                {
                    int index = column + row * columns;
                    // Cells past the last entry in a partly filled last row are skipped.
                    if (entries.Count <= index)
                    {
                        continue;
                    }
                    ImageEntry entry = entries[index];
                    // PreTest and PostTest images append an encoded suffix to the name; other
                    // types use their description. Null info leaves the text empty.
                    string text = "";
                    if (entry.Info != null)
                    {
                        switch (entry.Info.ImageType)
                        {
                            case ImageType.PreTest:
                                text = entry.Info.Name + EncodedStrings.Default.Get(41286);
                                break;
                            case ImageType.PostTest:
                                text = entry.Info.Name + EncodedStrings.Default.Get(41302);
                                break;
                            default:
                                text = entry.Info.GetDescription();
                                break;
                        }
                    }
                    // The cell rectangle adds the font height below the image for the caption:
                    // depth text, an encoded separator, then the text. A null Info makes the depth
                    // part empty.
                    RectangleF bounds = DrawImageWithCaption(graphics, new RectangleF(contentArea.Left + (spacing + imageWidth) * (float)column + spacing, contentArea.Top + (5f + imageHeight + fontHeight) * (float)row + 5f, imageWidth, imageHeight + fontHeight), new SizeF(imageWidth, imageHeight), entry.Image, Font, entry.Info?.GetDepthText() + EncodedStrings.Default.Get(41320) + text);
                    // Stored bounds feed hit testing in GetContentAreaGraphContext and
                    // MouseDownOnImage, so they reflect the latest paint.
                    entry.Bounds = bounds;
                    // The highlight frame is drawn only on the active entry, and only while this
                    // graph is the active one.
                    if (index != ActiveIndex || !IsActiveGraph())
                    {
                        continue;
                    }
                    using (Pen pen = new Pen(Color.SkyBlue, 5f))
                    {
                        // Inset keeps the 5 px frame inside the recorded bounds.
                        pen.Alignment = PenAlignment.Inset;
                        graphics.DrawRectangle(pen, Rectangle.Round(bounds));
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override GraphContext GetContentAreaGraphContext(Point location, GraphContext defaultContext)
        {
            IEnumerable<ImageEntry> hits;
            if (entries == null)
            {
                hits = null;
            }
            else
            {
                // Before the first draw, Bounds are empty rectangles, which contain no point.
                hits = System.Linq.Enumerable.Where(entries, entry => entry.Bounds.Contains((float)location.X, (float)location.Y));
            }
            // Only an unambiguous hit, where exactly one entry contains the point, yields an
            // ImageRect context carrying that entry. No hit or overlapping hits fall back to the
            // default context.
            if (hits != null && System.Linq.Enumerable.Count(hits) == 1)
            {
                return new GraphContext(location, this, GraphContextType.ImageRect, System.Linq.Enumerable.First(hits), PointF.Empty, PointF.Empty);
            }
            return defaultContext;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Monitor_OnArrowKeyPressed(object sender, KeyPressedEventArgs e)
        {
            if (!IsActiveGraph() || ActiveIndex < 0 || ActiveIndex >= entries.Count)
            {
                return;
            }
            ImageEntry active = entries[ActiveIndex];
            Keys keyData = e.GetKey();
            IEnumerable<LogImage> candidates;

            switch (keyData)
            {
                case Keys.Left:
                    // Reversing the candidates lets the same step-and-wrap logic move backward.
                    candidates = GetTestImagesAtDepth(active.Info.Depth)?.Reverse();
                    if (candidates != null && System.Linq.Enumerable.Count(candidates) > 1)
                    {
                        // Skips to the current image, matched by file path, then past it. If the
                        // current image is last or not found, this is empty and the choice wraps
                        // to the first candidate. For A, B, C: from B, Right gives C; from C,
                        // Right gives A; from B, Left gives A.
                        IEnumerable<LogImage> following = System.Linq.Enumerable.Skip(System.Linq.Enumerable.SkipWhile(candidates, image => image.FilePath != active.Info.FilePath), 1);
                        if (System.Linq.Enumerable.Count(following) == 0)
                        {
                            ReplaceActiveImage(System.Linq.Enumerable.First(candidates), ActiveIndex);
                            break;
                        }
                        ReplaceActiveImage(System.Linq.Enumerable.First(following), ActiveIndex);
                    }
                    break;
                case Keys.Right:
                    candidates = GetTestImagesAtDepth(active.Info.Depth);
                    if (candidates != null && System.Linq.Enumerable.Count(candidates) > 1)
                    {
                        IEnumerable<LogImage> following = System.Linq.Enumerable.Skip(System.Linq.Enumerable.SkipWhile(candidates, image => image.FilePath != active.Info.FilePath), 1);
                        if (System.Linq.Enumerable.Count(following) == 0)
                        {
                            ReplaceActiveImage(System.Linq.Enumerable.First(candidates), ActiveIndex);
                            break;
                        }
                        ReplaceActiveImage(System.Linq.Enumerable.First(following), ActiveIndex);
                    }
                    break;
                case Keys.Up:
                    ReplaceActiveImage(GetPreviousDepthImage(active.Info), ActiveIndex);
                    break;
                case Keys.Down:
                    ReplaceActiveImage(GetNextDepthImage(active.Info), ActiveIndex);
                    break;
                case Keys.Control | Keys.Down:
                    // Ctrl+Down moves to the next entry; past the last it becomes -1, so with 3
                    // entries index 2 becomes -1.
                    ActiveIndex = 1 + ActiveIndex >= entries.Count ? (-1) : (ActiveIndex + 1);
                    break;
                case Keys.Control | Keys.Up:
                    {
                        // From index 0 this yields -1, clearing the selection.
                        int previousIndex = ActiveIndex - 1;
                        ActiveIndex = previousIndex;
                        break;
                    }
                case Keys.Shift | Keys.Down:
                    ReplaceActiveImage(GetNextStill(active.Info), ActiveIndex);
                    break;
                case Keys.Shift | Keys.Up:
                    ReplaceActiveImage(GetPreviousStill(active.Info), ActiveIndex);
                    break;
            }
            // Data is marked stale and the parent repainted for every key press that passes the
            // guard, including keys not handled above.
            DataIsValid = false;
            Parent.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Monitor_OnArrowKeyReleased(object sender, KeyPressedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Monitor_OnImageSelectedAtDepth(object sender, DepthChangedEventArgs e)
        {
            // The active entry is replaced only when one is selected and this graph is active; the
            // redraw happens either way.
            if (ActiveIndex > -1 && IsActiveGraph())
            {
                ReplaceActiveImage(GetImageInfo(e.Depth), ActiveIndex);
            }
            Redraw();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Monitor_OnImageSelectedByName(object sender, TextEventArgs e)
        {
            if (ActiveIndex > -1 && IsActiveGraph())
            {
                ReplaceActiveImage(GetImageInfo(e.GetText()), ActiveIndex);
            }
            Redraw();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void MouseDownOnImage(MouseEventArgs e)
        {
            // The field is read before the click so a repeat click on the same entry can be
            // detected.
            int previousIndex = activeIndex;
            // The entry is found from bounds recorded by the last draw; a click outside every
            // entry gives IndexOf(null), which is -1.
            ActiveIndex = entries.IndexOf(System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.Where(entries, entry => entry.Bounds.Contains((PointF)e.Location))));
            // Clicking the already active entry while this graph is active toggles the selection
            // off.
            if (previousIndex == ActiveIndex && IsActiveGraph())
            {
                ActiveIndex = -1;
                // This call refreshes the annotation even when the setter saw no change, as when
                // nothing was selected and the click missed.
                UpdateAnnotation();
            }
            Redraw();
        }

        public override LogImage ImageInfoToAnnotate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (entries == null)
                {
                    return null;
                }
                // Returns null when no entry is active or the index is out of range.
                if (ActiveIndex < 0 || ActiveIndex >= entries.Count)
                {
                    return null;
                }
                return entries[ActiveIndex].Info;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Each entry's bitmap copy is released before the base component is disposed.
            foreach (ImageEntry item in entries)
            {
                item.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Pairs image info with a private bitmap copy and the rectangle where that bitmap was last
        /// drawn.
        /// </summary>
        private class ImageEntry : IDisposable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public ImageEntry(LogImage info, Image image)
            {
                Info = info;
                if (image != null)
                {
                    // The copy lets the entry own its bitmap while the caller disposes the source
                    // image; a null image leaves Image null.
                    Image = new Bitmap(image);
                }
            }

            internal LogImage Info
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
                [MethodImpl(MethodImplOptions.NoInlining)]
                set;
            }

            internal Image Image
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
                [MethodImpl(MethodImplOptions.NoInlining)]
                set;
            }

            internal RectangleF Bounds
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
                [MethodImpl(MethodImplOptions.NoInlining)]
                set;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Dispose()
            {
                // Entries created without an image have a null Image, hence this check.
                if (Image != null)
                {
                    Image.Dispose();
                }
            }
        }
    }
}
