/*
 * Provides a single-line text editor that paints itself onto an existing host control rather than
 * being a window of its own, hooking the host's paint, mouse, keyboard, focus and font events in
 * the constructor. Text lives in a StringBuilder with a cached string, and edits clear validity
 * flags so that layout is rebuilt lazily in a fixed chain before painting, caret placement or hit
 * testing: overall bounds first, then per-character rectangles, then the selection rectangle. A
 * Win32 caret is created on Activate and destroyed on Deactivate, which raises Deactivated with a
 * cause. Most state is guarded by lock(this), and several entry points marshal calls from other
 * threads onto the control's thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace SeismicLog.Editing
{
    /// <summary>
    /// Inline text editor drawn directly on a host control
    /// </summary>
    public class InlineTextEditor
    {
        #region P/Invoke
        /// <summary>
        /// Win32 caret functions. When CreateCaret, HideCaret, SetCaretPos or ShowCaret return
        /// false, the callers below throw a Win32Exception built from the last error, which
        /// SetLastError makes available.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool CreateCaret(IntPtr hWnd, IntPtr hBitmap, int nWidth, int nHeight);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool ShowCaret(IntPtr hWnd);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool HideCaret(IntPtr hWnd);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool SetCaretPos(int nX, int nY);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool DestroyCaret();
        #endregion
        #region Static fields
        /// <summary>
        /// Passed as the bitmap argument to CreateCaret; a zero handle gives a solid caret of the
        /// width and height passed with it.
        /// </summary>
        private static IntPtr NoBitmap = new IntPtr(0);
        /// <summary>
        /// Milliseconds between repeats of a held editing key, computed once per process by the
        /// static constructor.
        /// </summary>
        private static int RepeatInterval;
        /// <summary>
        /// Milliseconds before the first repeat of a held editing key.
        /// </summary>
        private static int RepeatDelay;

        static InlineTextEditor()
        {
            int keyboardSpeed = 0, keyboardDelay = 0;
            double cursorBlinkRate = 0;

            keyboardDelay = SystemInformation.KeyboardDelay;
            keyboardSpeed = SystemInformation.KeyboardSpeed;

            // KeyboardDelay ranges from 0 to 3, so this gives 250 to 1000 ms; a setting of 1
            // yields 500 ms.
            RepeatDelay = ((keyboardDelay + 1) * 250);

            // A negative result falls back to the shortest delay.
            if (RepeatDelay < 0)
                RepeatDelay = 250;

            // Maps KeyboardSpeed (0 to 31) linearly to roughly 2.5 to 30 repeats per second; for
            // example 31 gives 0.8871 * 31 + 2.5 = 30.0001.
            cursorBlinkRate = 0.8871 * keyboardSpeed + 2.5;

            if (cursorBlinkRate < 2.5)
                cursorBlinkRate = 2.5;

            // Converts repeats per second into a period: 30.0001 becomes 33 ms after rounding, and
            // the minimum rate of 2.5 gives 400 ms.
            RepeatInterval = (int)Math.Round(1000.0 / (cursorBlinkRate));

            // Keeps the timer period at 10 ms or more.
            if (RepeatInterval < 10) RepeatInterval = 10;
        }
        #endregion

        #region Private fields
        /// <summary>
        /// The host that the editor draws on and whose handle owns the caret; set once in the
        /// constructor.
        /// </summary>
        private System.Windows.Forms.Control control;
        private HorizontalAlignment alignment = HorizontalAlignment.Left;
        /// <summary>
        /// Anchor point in control pixels: the left edge of the text for Left alignment, the right
        /// edge for Right, and the midpoint for Center.
        /// </summary>
        private Point location = new Point(0, 0);
        /// <summary>
        /// Caret index and selection, all indexes into buffer within 0..buffer.Length. The public
        /// setters keep the caret at one edge of the selection.
        /// </summary>
        private int caretPosition,
                selectionStart,
                selectionLength;
        private bool active;
        /// <summary>
        /// Cached copy of buffer, refreshed whenever textValid is false.
        /// </summary>
        private string text;

        private System.Text.StringBuilder buffer;
        /// <summary>
        /// Current text rectangle, plus the one recorded before the latest relayout that followed a
        /// paint. InvalidateEditor repaints their union, so text that shrinks or moves also erases
        /// its old pixels.
        /// </summary>
        private RectangleF bounds = new RectangleF(0, 0, 0, 0),
                previousBounds = new RectangleF(0, 0, 0, 0);
        /// <summary>
        /// When true, the next recalculation in UpdateBounds copies bounds into previousBounds
        /// before overwriting it. It is set after each paint and on activation.
        /// </summary>
        private bool savePreviousBounds;
        /// <summary>
        /// Lazy-layout flags. textValid covers the cached string, boundsValid the overall
        /// rectangle, and the character and selection flags below cover the finer measurements.
        /// Clearing one forces that stage and every later stage to rerun.
        /// </summary>
        private bool boundsValid;
        private bool textValid;
        private SolidBrush textBrush;
        /// <summary>
        /// Host cursor that was replaced by the I-beam while the mouse is over the text; null when
        /// no replacement is in effect.
        /// </summary>
        private Cursor savedCursor;
        /// <summary>
        /// Set on activation so that the first MouseDown afterwards is swallowed instead of moving
        /// the caret or deactivating.
        /// </summary>
        private bool ignoreNextMouseDown = true;
        private RectangleF selectionBounds = new RectangleF(0, 0, 0, 0);
        private bool selectionBoundsValid;
        /// <summary>
        /// Character index where the left button went down. MouseUp sets it to -1, which stops
        /// MouseMove from extending the selection.
        /// </summary>
        private int dragAnchor;
        /// <summary>
        /// True after a double-click, so that dragging then extends the selection by whole words.
        /// </summary>
        private bool wordSelect;
        /// <summary>
        /// Scratch ranges for the current measuring chunk, indexed relative to that chunk.
        /// </summary>
        private CharacterRange[] characterRanges;
        /// <summary>
        /// Pixel rectangle of each character of text, or null when the text is empty.
        /// </summary>
        private RectangleF[] characterBounds;
        private bool characterBoundsValid;
        /// <summary>
        /// Exact ink bounds of a single sample character. Its Left and Top act as the offset
        /// between a layout origin and the first drawn pixel, and its Height sizes the caret.
        /// </summary>
        private RectangleF glyphBounds;
        /// <summary>
        /// Size of a fixed sample string. An empty editor takes its height, and its width less
        /// glyphBounds.Width.
        /// </summary>
        private SizeF emptySize;
        /// <summary>
        /// Size given to every space character, since spaces are laid out from this value instead
        /// of being measured.
        /// </summary>
        private SizeF spaceSize;
        /// <summary>
        /// Thread-pool timer that drives key repeat; it is created on first use and reused
        /// afterwards.
        /// </summary>
        private System.Threading.Timer repeatTimer;
        /// <summary>
        /// Key, with modifiers, currently being repeated; Keys.None when no repeat is running.
        /// </summary>
        private Keys repeatKey;
        #endregion

        #region Constructors
        private InlineTextEditor()
        {
        }

        /// <summary>
        /// Creates a new inline editor.
        /// </summary>
        public InlineTextEditor(System.Windows.Forms.Control host)
        {
            if (host == null)
                throw new ArgumentNullException("w", "The [w] parameter must not be a null reference.");

            control = host;
            // A temporary Graphics measures the font metrics in pixels, and the using block
            // disposes it.
            using (Graphics graphics = control.CreateGraphics())
            {
                graphics.PageUnit = GraphicsUnit.Pixel;
                glyphBounds = global::Common.Utils.MeasureStringExact(graphics, "\u0001", host.Font);
                emptySize = graphics.MeasureString("00/00/0000|", host.Font);
                MeasureSpace(graphics);
            }

            textBrush = new SolidBrush(host.ForeColor);
            // Every host event the editor relies on is hooked here. Most handlers do nothing while
            // the editor is inactive.
            host.Paint += new System.Windows.Forms.PaintEventHandler(Control_Paint);
            host.ForeColorChanged += new System.EventHandler(Control_ForeColorChanged);
            host.MouseMove += new System.Windows.Forms.MouseEventHandler(Control_MouseMove);
            host.MouseLeave += new System.EventHandler(Control_MouseLeave);
            host.MouseDown += new System.Windows.Forms.MouseEventHandler(Control_MouseDown);
            host.MouseUp += new System.Windows.Forms.MouseEventHandler(Control_MouseUp);
            host.LostFocus += new System.EventHandler(Control_LostFocus);
            host.Leave += new System.EventHandler(Control_Leave);
            host.KeyDown += new System.Windows.Forms.KeyEventHandler(Control_KeyDown);
            host.KeyPress += new System.Windows.Forms.KeyPressEventHandler(Control_KeyPress);
            host.KeyUp += new System.Windows.Forms.KeyEventHandler(Control_KeyUp);
            host.FontChanged += new System.EventHandler(Control_FontChanged);
            buffer = new System.Text.StringBuilder();
        }
        #endregion

        #region Public members
        public System.Windows.Forms.Control GetControl()
        {
            return control;
        }

        public string Text
        {
            get
            {
                lock (this)
                {
                    // The getter refreshes the cache without setting textValid, so the next layout
                    // pass still notices the change and remeasures.
                    if (!textValid)
                        text = buffer.ToString();
                    return text;
                }
            }
            set
            {
                lock (this)
                {
                    // A null value is stored as empty text.
                    if (value == null)
                    {
                        value = string.Empty;
                    }
                    // Resizing the builder and copying character by character keeps the same
                    // StringBuilder instance.
                    buffer.Length = value.Length;
                    for (int i = 0; i < buffer.Length; ++i)
                    {
                        buffer[i] = value[i];
                    }
                    textValid = false;
                    // Clamps caret and selection to the new length. For example, with the caret at
                    // 8 in a 10-character buffer, setting "abc" moves caret and selection start to
                    // 3 with nothing selected.
                    if (caretPosition > buffer.Length)
                    {
                        selectionStart = caretPosition = buffer.Length;
                        selectionLength = 0;
                        selectionBoundsValid = false;
                        UpdateCaret();
                    }
                    else if (selectionStart + selectionLength > buffer.Length)
                    {
                        // The caret still fits, but the selection ran past the end, so its length
                        // is trimmed: start 2 with length 5 and a new length of 4 leaves length 2.
                        selectionLength = buffer.Length - selectionStart;
                        selectionBoundsValid = false;
                    }
                    InvalidateEditor();
                }
            }
        }

        public HorizontalAlignment GetAlignment()
        {
            lock (this)
            {
                return alignment;
            }
        }

        public void SetAlignment(HorizontalAlignment value)
        {
            lock (this)
            {
                // Only the three HorizontalAlignment members are accepted; any other integer cast
                // to the enum throws.
                if (value != HorizontalAlignment.Left && value != HorizontalAlignment.Right
                        && value != HorizontalAlignment.Center)
                    throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value,
                        typeof(HorizontalAlignment));
                // An unchanged value skips relayout and repaint.
                if (alignment != value)
                {
                    alignment = value;
                    boundsValid = false;
                    InvalidateEditor();
                }
            }
        }

        public Point GetLocation()
        {
            lock (this)
            {
                return location;
            }
        }

        public void SetLocation(Point value)
        {
            lock (this)
            {
                // Only marks the bounds stale; nothing is repainted until something else
                // invalidates.
                location = value;
                boundsValid = false;
            }
        }

        public int GetCaretPosition()
        {
            lock (this)
            {
                return caretPosition;
            }
        }

        public void SetCaretPosition(int value)
        {
            lock (this)
            {
                if (value < 0 || value > buffer.Length)
                    throw new ArgumentException("New caret position is out of range.");
                caretPosition = value;
                // Moving the caret to either edge of the current selection keeps the selection,
                // and any other position collapses it. With a selection of 2..5, position 5 keeps
                // it, while position 3 leaves an empty selection at 3.
                if (!CaretAtSelectionEdge())
                {
                    selectionStart = caretPosition;
                    selectionLength = 0;
                    selectionBoundsValid = false;
                    if (active)
                        InvalidateEditor();
                }
                // UpdateCaret does nothing while the editor is inactive.
                UpdateCaret();
            }
        }

        public int GetSelectionStart()
        {
            lock (this)
            {
                return selectionStart;
            }
        }

        public void SetSelectionStart(int value)
        {
            lock (this)
            {
                if (value < 0 || value > buffer.Length)
                    throw new ArgumentException("New selection start is out of range.");
                selectionStart = value;
                // Trims the length so that start plus length stays within buffer.
                if (selectionStart + selectionLength > buffer.Length)
                    selectionLength = buffer.Length - selectionStart;
                // A caret that is no longer on an edge of the moved selection jumps to the new
                // start.
                if (!CaretAtSelectionEdge())
                {
                    caretPosition = selectionStart;
                    UpdateCaret();
                }
                selectionBoundsValid = false;
                if (active)
                    InvalidateEditor();
            }
        }

        public int GetSelectionLength()
        {
            lock (this)
            {
                return selectionLength;
            }
        }

        public void SetSelectionLength(int value)
        {
            lock (this)
            {
                if (value < 0 || value + selectionStart > buffer.Length)
                    throw new ArgumentException("New selection length is out of range.");
                selectionLength = value;
                // A caret left off the selection's edges jumps to the new end.
                if (!CaretAtSelectionEdge())
                {
                    caretPosition = selectionStart + selectionLength;
                    UpdateCaret();
                }
                selectionBoundsValid = false;
                if (active)
                    InvalidateEditor();
            }
        }

        public bool IsActive()
        {
            lock (this)
            {
                return active;
            }
        }

        private DeactivatedEventHandler deactivated;
        /// <summary>
        /// The custom accessors update the delegate field without a lock. Each loop reads the
        /// field, builds the combined or reduced delegate, and swaps it in only if the field still
        /// holds what was read, retrying when another thread changed it in between.
        /// </summary>
        public event DeactivatedEventHandler Deactivated
        {
            add
            {
                DeactivatedEventHandler prev = deactivated;
                DeactivatedEventHandler next;
                do
                {
                    next = prev;
                    var combined = (DeactivatedEventHandler)Delegate.Combine(next, value);
                    prev = System.Threading.Interlocked.CompareExchange<DeactivatedEventHandler>(ref deactivated, combined, next);
                }
                while ((object)prev != next);
            }
            remove
            {
                DeactivatedEventHandler prev = deactivated;
                DeactivatedEventHandler next;
                do
                {
                    next = prev;
                    var remaining = (DeactivatedEventHandler)Delegate.Remove(next, value);
                    prev = System.Threading.Interlocked.CompareExchange<DeactivatedEventHandler>(ref deactivated, remaining, next);
                }
                while ((object)prev != next);
            }
        }
        #endregion
        #region Private members

        #region Layout
        /// <summary>
        /// With an empty selection, both tests reduce to caret == selectionStart.
        /// </summary>
        private bool CaretAtSelectionEdge()
        {
            return caretPosition == selectionStart
                || caretPosition == selectionStart + selectionLength;
        }
        /// <summary>
        /// Recomputes the text rectangle when it is stale. The size comes from measuring the text
        /// with trailing spaces counted, or from the sample size when the text is empty. The
        /// rectangle is then placed by alignment, pushed inside the control and floored to whole
        /// pixels. Clearing characterBoundsValid makes the per-character layout follow.
        /// </summary>
        private void UpdateBounds()
        {
            UpdateText();
            if (!boundsValid)
            {
                characterBoundsValid = false;
                boundsValid = true;
                SizeF size;
                if (buffer.Length == 0)
                {
                    // An empty editor is as tall as the sample string and narrower by one glyph
                    // width.
                    size = new SizeF(emptySize.Width - glyphBounds.Width, emptySize.Height);
                }
                else
                {
                    Graphics graphics = control.CreateGraphics();
                    var format = new StringFormat();
                    // Without MeasureTrailingSpaces, spaces at the end of the text would add no
                    // width.
                    format.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;

                    graphics.PageUnit = GraphicsUnit.Pixel;
                    size = graphics.MeasureString(text, control.Font, new Point(location.X, location.Y), format);

                    format.Dispose();
                    graphics.Dispose();
                }

                // Captures the rectangle that was last painted before it is replaced.
                if (savePreviousBounds)
                {
                    savePreviousBounds = false;
                    previousBounds = bounds;
                }

                bounds = new RectangleF(0, location.Y, size.Width, size.Height);
                // Right alignment puts the right edge at location.X, and Center puts the midpoint
                // there.
                switch (alignment)
                {
                    case HorizontalAlignment.Left: bounds.X = location.X; break;
                    case HorizontalAlignment.Right: bounds.X = location.X - bounds.Width; break;
                    case HorizontalAlignment.Center: bounds.X = location.X - bounds.Width / 2; break;
                }
                // Pushes the rectangle inside the control horizontally. In a control 100 px wide,
                // X 80 with width 40 has Right 120, so X becomes 100 - 40 - 1 = 59.
                if (bounds.X < 0) bounds.X = 0;
                else if (bounds.Right >= control.Width)
                    bounds.X = control.Width - bounds.Width - 1;
                // Text wider than the control still overflows after the first pass and is then
                // right-aligned to the control edge: width 150 in a 100 px control gives X = -51.
                if (bounds.X < 0 || bounds.Right >= control.Width)
                    bounds.X = control.Width - bounds.Width - 1;

                if (bounds.Y < 0) bounds.Y = 0;
                else if (bounds.Bottom >= control.Height)
                    bounds.Y = control.Height - bounds.Height - 1;

                // Text taller than the control is pinned to the top instead.
                if (bounds.Y < 0 || bounds.Bottom >= control.Height)
                    bounds.Y = 0;
                bounds.X = (float)Math.Floor(bounds.X);
                bounds.Y = (float)Math.Floor(bounds.Y);
            }
        }
        /// <summary>
        /// Computes one rectangle per character after making sure bounds are current.
        /// UpdateSelectionBounds, HitTest and DrawText all read the result.
        /// </summary>
        private void UpdateCharacterBounds()
        {
            int offset;

            UpdateBounds();

            if (!characterBoundsValid)
            {
                selectionBoundsValid = false;
                characterBoundsValid = true;
                if (buffer.Length == 0)
                    characterBounds = null;
                else
                {
                    int runs;
                    StringFormat format = new StringFormat();
                    Graphics graphics = control.CreateGraphics();
                    graphics.PageUnit = GraphicsUnit.Pixel;
                    // The array is reused when the text length is unchanged.
                    if (characterBounds == null || characterBounds.GetLength(0) != text.Length)
                        characterBounds = new RectangleF[text.Length];

                    runs = text.Length;
                    offset = 0;

                    var layoutBounds = bounds;
                    // GDI+ accepts at most 32 measurable character ranges per StringFormat, so the
                    // text is measured in chunks of up to 32 characters; a 70-character string
                    // runs as 32, 32 and 6.
                    do
                    {
                        int i, size;
                        size = runs > 32 ? 32 : runs;
                        runs -= size;
                        characterRanges = new CharacterRange[size];
                        for (i = 0; i < size; ++i)
                            characterRanges[i] = new CharacterRange(i, 1);
                        format.SetMeasurableCharacterRanges(characterRanges);

                        string part = text.Substring(offset, size);
                        // Each later chunk is laid out from the right edge of the previous chunk's
                        // last character, moved left by glyphBounds.Left so that the first glyph's
                        // ink lands at that edge rather than at the layout origin.
                        if (offset > 0)
                        {
                            layoutBounds.X = characterBounds[offset - 1].Right - glyphBounds.Left;
                        }

                        Region[] regions = graphics.MeasureCharacterRanges(part, control.Font, layoutBounds, format);

                        for (i = 0; i < size; ++i)
                        {
                            // Spaces get a synthetic rectangle of spaceSize placed right after the
                            // previous character, or at the layout start plus the glyph offset
                            // when the space opens a chunk, and set at the text's top plus the
                            // glyph offset.
                            if (' ' == part[i])
                            {
                                characterBounds[i + offset] = new RectangleF(
                                        i == 0 ? glyphBounds.Left + layoutBounds.Left : characterBounds[i + offset - 1].Right,
                                        bounds.Top + glyphBounds.Top,
                                        spaceSize.Width, spaceSize.Height);
                            }
                            else
                            {
                                characterBounds[i + offset] = regions[i].GetBounds(graphics);
                            }
                        }

                        if (' ' == part[size - 1]) // fix for last space character
                        {
                            // Walks back over the run of trailing spaces to the last non-space
                            // character in the chunk; if there is none, nothing is remeasured.
                            i = size - 2;

                            while (i >= 0 && ' ' == part[i])
                            {
                                --i;
                            }
                            if (i >= 0)
                            {
                                // That character is measured again with one non-space character
                                // appended and the layout widened by a glyph width, and the new
                                // rectangle replaces its earlier one. For the chunk "ab  ", this
                                // remeasures 'b' inside "ab  +".
                                part = part + "+";
                                var lastRange = new System.Drawing.CharacterRange[1];
                                lastRange[0] = new CharacterRange(i, 1);
                                format.SetMeasurableCharacterRanges(lastRange);
                                regions = graphics.MeasureCharacterRanges(part,
                                    control.Font,
                                     new RectangleF(layoutBounds.X, layoutBounds.Y, layoutBounds.Width + glyphBounds.Width, layoutBounds.Height),
                                     format
                                );
                                characterBounds[i + offset] = regions[0].GetBounds(graphics);
                            }
                        }
                        // Chunk indexes are relative, so offset maps them back to positions in
                        // text.
                        offset += size;
                    }
                    while (runs > 0);

                    format.Dispose();
                    graphics.Dispose();
                }
            }
        }
        /// <summary>
        /// Head of the layout chain: refreshes the cached string and marks the bounds stale.
        /// </summary>
        private void UpdateText()
        {
            if (!textValid)
            {
                boundsValid = false;
                textValid = true;
                text = buffer.ToString();
            }
        }
        /// <summary>
        /// Derives the highlight rectangle. For an empty selection, its left edge is also where the
        /// caret goes.
        /// </summary>
        private void UpdateSelectionBounds()
        {
            UpdateCharacterBounds();
            if (!selectionBoundsValid)
            {
                selectionBoundsValid = true;
                if (buffer.Length == 0)
                {
                    // An empty editor gets a zero-width rectangle at the text origin, shifted by
                    // the glyph offset.
                    selectionBounds = new RectangleF(bounds.X + glyphBounds.X, bounds.Y + glyphBounds.Y, 0, glyphBounds.Height);
                    return;
                }
                // A start at the end of the text has no character of its own, so the rectangle
                // begins at the right edge of the last character. X, Y and Height are set field by
                // field here, and Width below.
                if (selectionStart == buffer.Length)
                {
                    RectangleF last = characterBounds[selectionStart - 1];
                    selectionBounds.X = last.Right;
                    selectionBounds.Y = last.Y;
                    selectionBounds.Height = last.Height;
                }
                else
                    selectionBounds = characterBounds[selectionStart];
                // A zero length yields zero width. Otherwise the width reaches the right edge of
                // the last selected character; for example, start 2 with length 3 runs from the
                // left of character 2 to the right of character 4.
                if (GetSelectionLength() == 0)
                    selectionBounds.Width = 0;
                else
                    selectionBounds.Width = characterBounds[selectionStart + selectionLength - 1].Right - selectionBounds.Left;
            }
        }
        #endregion
        #region Caret
        private void UpdateCaret()
        {
            // The Win32 caret calls must run on the thread that owns the control.
            if (control.InvokeRequired)
                control.Invoke(new Action(UpdateCaret));
            else
            {
                // The caret exists only between Activate and Deactivate, so nothing is done while
                // inactive.
                if (!active)
                    return;
                // The system caret is hidden during the move and shown again afterwards.
                Point caret = GetCaretPoint();
                if (!HideCaret(control.Handle))
                    throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
                if (!SetCaretPos(caret.X, caret.Y))
                    throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
                if (!ShowCaret(control.Handle))
                    throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            }
        }
        /// <summary>
        /// The caret goes to the selection's left edge when it sits at selectionStart, and to its
        /// right edge otherwise, floored to whole pixels for SetCaretPos.
        /// </summary>
        private Point GetCaretPoint()
        {
            UpdateSelectionBounds();
            return new Point(
                    (int)Math.Floor(caretPosition == selectionStart ?
                    selectionBounds.Left : selectionBounds.Right),
                    (int)Math.Floor(selectionBounds.Top));
        }
        #endregion
        #region Hit testing
        private static float CenterX(RectangleF rect)
        {
            return (rect.Left + rect.Right) / 2.0f;
        }
        /// <summary>
        /// Maps a point's X to an insertion index from 0 to buffer.Length by binary search over
        /// character centres, so a point left of a character's centre goes before that character.
        /// With centres 5, 15 and 25, x = 18 narrows the left side to index 1 and returns 2, the
        /// gap after the second character.
        /// </summary>
        private int HitTest(Point point)
        {
            if (buffer.Length == 0)
                return 0;
            UpdateCharacterBounds();
            int left = 0;
            float leftX = CenterX(characterBounds[left]);
            int right = characterBounds.GetLength(0) - 1;
            float rightX = CenterX(characterBounds[right]);
            for (; ; )
            {
                if (point.X < leftX)
                    return left;
                if (point.X >= rightX)
                    return right + 1;
                // Once the range shrinks to two neighbours, the point lies between their centres,
                // and the gap between them is the answer.
                if (right - left <= 1)
                    return right;
                int middle = (left + right) / 2;
                float middleX = CenterX(characterBounds[middle]);
                if (point.X < middleX)
                {
                    right = middle;
                    rightX = middleX;
                }
                else
                {
                    left = middle;
                    leftX = middleX;
                }
            }
        }
        /// <summary>
        /// Integer form of bounds: the origin is floored and the size rounded up, so it fully
        /// covers the fractional rectangle.
        /// </summary>
        private Rectangle GetBoundsRectangle()
        {
            UpdateBounds();
            return new Rectangle(
                    (int)Math.Floor(bounds.X),
                    (int)Math.Floor(bounds.Y),
                    (int)Math.Ceiling(bounds.Width),
                    (int)Math.Ceiling(bounds.Height));
        }
        #endregion
        #region Activation
        /// <summary>
        /// Shows the editor with new text at a position, creates the caret, selects all the text
        /// with the caret at its end, and takes focus. Calling it while already active does
        /// nothing.
        /// </summary>
        public void Activate(string value, Point position, HorizontalAlignment align)
        {
            if (control.InvokeRequired)
                control.Invoke(new Action<string, Point, HorizontalAlignment>(Activate), new object[] { value, position, align });
            else
            {
                lock (this)
                {
                    if (active)
                        return;
                    // active is set before the setters run, so they refresh the caret and
                    // invalidate as they would for an active editor.
                    active = true;
                    if (!CreateCaret(control.Handle, NoBitmap, 1, (int)Math.Ceiling(glyphBounds.Height)))
                        throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());

                    // The next relayout captures the area last occupied, so that area is repainted
                    // together with the new one.
                    savePreviousBounds = true;
                    boundsValid = false;
                    // Location, text and alignment are set before the selection, because the
                    // selection setters check their ranges against the new buffer.
                    SetLocation(position);
                    Text = value;
                    SetAlignment(align);
                    SetSelectionStart(0);
                    SetSelectionLength(value.Length);
                    // The end of a select-all is one of its edges, so placing the caret there
                    // keeps everything selected.
                    SetCaretPosition(value.Length);
                    Point caret = GetCaretPoint();
                    if (!SetCaretPos(caret.X, caret.Y))
                        throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
                    if (!ShowCaret(control.Handle))
                        throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
                    control.Focus();
                    InvalidateEditor();
                    // Swallows the next mouse press after activation.
                    ignoreNextMouseDown = true;
                }
            }
        }
        /// <summary>
        /// Reactivates with the current text, location and alignment, again selecting everything
        /// with the caret at the end.
        /// </summary>
        public void Activate()
        {
            if (control.InvokeRequired)
                control.Invoke(new Action(Activate));
            else
            {
                lock (this)
                {
                    if (active)
                        return;
                    active = true;
                    if (!CreateCaret(control.Handle, NoBitmap, 1, (int)Math.Ceiling(glyphBounds.Height)))
                        throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
                    savePreviousBounds = true;
                    SetSelectionStart(0);
                    SetSelectionLength(text.Length);
                    SetCaretPosition(text.Length);
                    Point caret = GetCaretPoint();
                    if (!SetCaretPos(caret.X, caret.Y))
                        throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
                    if (!ShowCaret(control.Handle))
                        throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
                    control.Focus();
                    InvalidateEditor();
                    ignoreNextMouseDown = true;
                }
            }
        }
        #endregion
        #region Deactivation
        /// <summary>
        /// Ends editing: stops key repeat, destroys the caret, restores the cursor, repaints the
        /// old area, and then raises Deactivated with the cause. Calls made while already inactive
        /// return without raising the event.
        /// </summary>
        public void Deactivate(Fennoro.Components.DeactivatedCause cause)
        {
            if (control.InvokeRequired)
                control.Invoke(new Action<Fennoro.Components.DeactivatedCause>(Deactivate), new object[] { cause });
            else
            {
                lock (this)
                {
                    if (!active)
                        return;
                    active = false;
                    // Repeat is stopped first so that timer ticks no longer edit once the editor
                    // is inactive.
                    StopKeyRepeat();
                    DestroyCaret();
                    if (savedCursor != null)
                    {
                        control.Cursor = savedCursor;
                        savedCursor = null;
                    }
                    InvalidateEditor();
                }
                // The event is raised outside this method's lock block, from a local copy, so that
                // an unsubscribe in between cannot null it after the check.
                var handler = deactivated;
                if (handler != null) handler(this, new SeismicLog.TitleBarTabsEventArgs(cause));
            }
        }
        #endregion
        #region Keyboard
        /// <summary>
        /// Reports which keys the editor handles itself: editing and navigation keys with any
        /// modifiers, and letter, digit, numeric-pad and OEM punctuation keys with no modifier or
        /// with Shift alone. Ctrl or Alt combinations of the latter return false.
        /// </summary>
        public bool IsInputKey(Keys keyData)
        {
            Keys keyCode;

            switch ((keyCode = (keyData & Keys.KeyCode)))
            {
                case Keys.Back:
                case Keys.Return:
                case Keys.Escape:
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Right:
                case Keys.Delete:
                    return true;
                default:
                    switch ((keyData & Keys.Modifiers))
                    {
                        case Keys.None:
                        case Keys.Shift:
                            if (keyCode >= Keys.A && keyCode <= Keys.Z)
                                return true;
                            if (keyCode >= Keys.D0 && keyCode <= Keys.D9)
                                return true;
                            // NumPad0 through Divide covers the numeric-pad digits and its
                            // operator keys.
                            if (keyCode >= Keys.NumPad0 && keyCode <= Keys.Divide)
                                return true;
                            if (keyCode >= Keys.Oemcomma && keyCode <= Keys.Oemtilde)
                                return true;
                            if (keyCode >= Keys.OemOpenBrackets && keyCode <= Keys.OemQuotes)
                                return true;
                            if (keyCode == Keys.OemSemicolon || keyCode == Keys.OemBackslash)
                                return true;
                            return false;
                    }
                    return false;
            }
        }
        /// <summary>
        /// Accepts printable ASCII from space to tilde, the same range Control_KeyPress inserts,
        /// and only while the editor is active.
        /// </summary>
        public bool IsInputChar(char charCode)
        {
            return active && charCode >= ' ' && charCode <= '~';
        }
        /// <summary>
        /// Handles Ctrl+C, Ctrl+X and Ctrl+V, where returning true marks the key as consumed. Only
        /// a plain Control modifier counts, so Ctrl+Shift+C returns false.
        /// </summary>
        public bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            lock (this)
            {
                if (!active)
                    return false;
                Keys keyCode;
                keyCode = (keyData & Keys.KeyCode);
                if ((keyData & Keys.Modifiers) != Keys.Control)
                    return false;
                if (Keys.C == keyCode)
                {
                    // Copying with nothing selected still consumes the key.
                    if (selectionLength > 0)
                        Clipboard.SetDataObject(buffer.ToString(selectionStart, selectionLength));
                    return true;
                }
                if (Keys.X == keyCode)
                {
                    if (selectionLength > 0)
                    {
                        Clipboard.SetDataObject(buffer.ToString(selectionStart, selectionLength));
                        DeleteSelection();
                        InvalidateEditor();
                    }
                    return true;
                }
                if (Keys.V == keyCode)
                {
                    // Only text data is pasted; when there is none, the key is still consumed.
                    object data = Clipboard.GetDataObject().GetData(DataFormats.Text);
                    if (data == null)
                        return true;

                    string pasted = data.ToString();

                    // Pasting replaces the selection, then selects the inserted text with the
                    // caret at its end. Pasting "xy" at caret 3 selects 3..5 and moves the caret
                    // to 5.
                    DeleteSelection();
                    buffer.Insert(caretPosition, data.ToString());
                    textValid = false;
                    selectionStart = caretPosition;
                    selectionLength = pasted.Length;
                    caretPosition += pasted.Length;
                    selectionBoundsValid = false;
                    UpdateCaret();
                    InvalidateEditor();
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Removes the selected characters and collapses the caret onto the old start. Callers
        /// invalidate afterwards.
        /// </summary>
        private void DeleteSelection()
        {
            if (selectionLength > 0)
            {
                buffer.Remove(selectionStart, selectionLength);
                textValid = false;
                selectionLength = 0;
                selectionBoundsValid = false;
                if (caretPosition != selectionStart)
                {
                    caretPosition = selectionStart;
                    UpdateCaret();
                }
            }
        }
        #endregion
        #region Event handlers
        /// <summary>
        /// Paints the highlight and then the text on top of it, only while active and only when the
        /// clip rectangle touches the editor.
        /// </summary>
        private void Control_Paint(object sender, PaintEventArgs e)
        {
            lock (this)
            {
                if (!active)
                    return;

                Rectangle clip = e.ClipRectangle;
                if (!clip.IntersectsWith(GetBoundsRectangle()))
                    return;

                // Brings every layout stage up to date, which DrawText relies on for
                // characterBounds.
                UpdateSelectionBounds();
                GraphicsUnit pageUnit = e.Graphics.PageUnit;
                // All measurements are in pixels; the host's page unit is restored after drawing.
                e.Graphics.PageUnit = GraphicsUnit.Pixel;

                if (selectionLength > 0)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, (int)Math.Floor(selectionBounds.Left), (int)Math.Floor(selectionBounds.Top), (int)Math.Ceiling(selectionBounds.Width), (int)Math.Ceiling(selectionBounds.Height));
                }
                DrawText(e.Graphics);
                e.Graphics.PageUnit = pageUnit;
                // The rectangle just painted becomes previousBounds at the next relayout, so later
                // invalidation also erases what was drawn here.
                savePreviousBounds = true;
            }
        }

        private void Control_ForeColorChanged(object sender, EventArgs e)
        {
            lock (this)
            {
                // Keeps the text brush in step with the host's foreground colour, even while
                // inactive.
                textBrush.Color = ((System.Windows.Forms.Control)sender).ForeColor;
            }
        }

        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            lock (this)
            {
                if (!active)
                    return;
                Point p = new Point(e.X, e.Y);
                // Shows an I-beam while the pointer is over the text, saving the host cursor once
                // so that it can be restored on leaving.
                if (GetBoundsRectangle().Contains(p))
                {
                    if (savedCursor == null)
                    {
                        savedCursor = control.Cursor;
                        control.Cursor = Cursors.IBeam;
                    }
                }
                else
                {
                    if (savedCursor != null)
                    {
                        control.Cursor = savedCursor;
                        savedCursor = null;
                    }
                }
                // Dragging with the left button extends the selection from the anchor, by whole
                // words after a double-click.
                if (e.Button == MouseButtons.Left && dragAnchor >= 0)
                {
                    int index = HitTest(p);
                    if (wordSelect)
                    {
                        SelectWords(dragAnchor, index);
                        return;
                    }
                    // The selection is only rebuilt when the hit index differs from the caret.
                    if (index != caretPosition)
                    {
                        ExtendSelectionTo(index);
                        InvalidateEditor();
                    }
                }
            }
        }

        private void Control_MouseLeave(object sender, EventArgs e)
        {
            lock (this)
            {
                if (!active)
                    return;
                if (savedCursor != null)
                {
                    control.Cursor = savedCursor;
                    savedCursor = null;
                }
            }
        }

        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            lock (this)
            {
                if (!active)
                    return;
                if (ignoreNextMouseDown)
                {
                    ignoreNextMouseDown = false;
                    return;
                }
                Rectangle editorBounds = GetBoundsRectangle();
                Point p = new Point(e.X, e.Y);
                // A click inside the text places the caret, or selects a word on a double-click; a
                // click anywhere else on the host completes editing.
                if (editorBounds.Contains(p))
                {
                    dragAnchor = HitTest(p);
                    if (2 == e.Clicks)
                    {
                        wordSelect = true;
                        SelectWords(dragAnchor, dragAnchor);
                        return;
                    }
                    wordSelect = false;
                    MoveCaretTo(dragAnchor);
                    InvalidateEditor();
                }
                else
                    Deactivate(Fennoro.Components.DeactivatedCause.Completed);
            }
        }

        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            lock (this)
            {
                if (!active)
                    return;
                dragAnchor = -1;
            }
        }

        /// <summary>
        /// Selects whole words, from the word at the lower of anchor and index to the word at the
        /// higher one. The caret goes to the end when dragging forward and to the start when
        /// dragging back.
        /// </summary>
        private void SelectWords(int anchor, int index)
        {
            // During a word drag, nothing changes while the pointer stays inside the current
            // selection.
            if (anchor != index && index >= selectionStart && index < selectionStart + selectionLength)
                return;
            int low, high;

            if (anchor > index)
            {
                low = index;
                high = anchor;
            }
            else
            {
                low = anchor;
                high = index;
            }

            CharacterRange firstWord = GetWordRange(low);
            if (anchor == index)
            {
                // An unchanged selection returns early, skipping the caret update and the repaint.
                if (selectionStart == firstWord.First && selectionLength == firstWord.Length)
                    return;
                selectionStart = firstWord.First;
                selectionLength = firstWord.Length;
                caretPosition = selectionStart + selectionLength;
            }
            else
            {
                var lastWord = GetWordRange(high);
                // The span runs from the first word's start through the second word's end,
                // trailing spaces included.
                int start = firstWord.First, length = lastWord.First + lastWord.Length - start;
                if (start == selectionStart && length == selectionLength)
                    return;
                selectionStart = start;
                selectionLength = length;
                caretPosition = index > anchor ? selectionStart + selectionLength : selectionStart;
            }
            selectionBoundsValid = false;
            UpdateCaret();
            InvalidateEditor();
        }

        /// <summary>
        /// Returns the word around an index as start and length, counting any spaces after the word
        /// as part of it. In "ab  cd", index 1 or 2 gives start 0 with length 4, and index 5 gives
        /// start 4 with length 2.
        /// </summary>
        private CharacterRange GetWordRange(int index)
        {
            CharacterRange range;
            range = new CharacterRange(0, 0);
            if (buffer.Length == 0)
                return range;
            UpdateText();
            range.First = index;
            // An index at the end of the text looks at the last character.
            if (range.First == text.Length)
                range.First--;
            // From a space, steps back to the preceding word.
            while (text[range.First] == ' ' && range.First > 0)
                range.First--;
            if (range.First > 0)
            {
                // The word starts just after the nearest space at or before this point, or at 0
                // when there is none.
                range.First = text.LastIndexOf(' ', range.First);
                if (range.First < 0)
                    range.First = 0;
                else
                    range.First = range.First + 1;
            }
            // range.Length briefly holds an absolute index, the first space after the start,
            // before it becomes a length.
            range.Length = text.IndexOf(' ', range.First);
            if (range.Length < 0)
                range.Length = text.Length - range.First;
            else
            {
                range.Length = range.Length + 1;
                // Takes in the run of spaces that follows the word.
                while (range.Length < text.Length && text[range.Length] == ' ')
                    range.Length = range.Length + 1;
                range.Length = range.Length - range.First;
            }
            return range;
        }
        /// <summary>
        /// Moves the caret while the opposite edge of the selection stays fixed. With a selection
        /// of 2..5 and the caret at 5, the anchor is 2, so moving to 1 gives start 1, length 1 and
        /// caret 1.
        /// </summary>
        private void ExtendSelectionTo(int position)
        {
            if (position == caretPosition)
                return;
            int anchor = caretPosition == selectionStart ? selectionStart + selectionLength : selectionStart;
            if (position > anchor)
            {
                selectionStart = anchor;
                selectionLength = position - anchor;
            }
            else
            {
                selectionStart = position;
                selectionLength = anchor - position;
            }
            selectionBoundsValid = false;
            caretPosition = position;
            UpdateCaret();
        }
        /// <summary>
        /// Places the caret and collapses the selection, returning early when nothing would change.
        /// </summary>
        private void MoveCaretTo(int position)
        {
            if (position == caretPosition && selectionLength == 0)
                return;
            caretPosition = selectionStart = position;
            selectionLength = 0;
            selectionBoundsValid = false;
            UpdateCaret();
        }
        private void Control_LostFocus(object sender, EventArgs e)
        {
            // Focus loss ends editing with the LostFocus cause. When both LostFocus and Leave
            // fire, the second call finds the editor inactive and does nothing.
            Deactivate(Fennoro.Components.DeactivatedCause.LostFocus);
        }

        private void Control_Leave(object sender, EventArgs e)
        {
            Deactivate(Fennoro.Components.DeactivatedCause.LostFocus);
        }

        private void Control_KeyDown(object sender, KeyEventArgs e)
        {
            lock (this)
            {
                if (!active)
                    return;
                switch (e.KeyCode)
                {
                    // These four editing keys act once right away and then repeat while held,
                    // until KeyUp or a boundary stops them.
                    case Keys.Back:
                    case Keys.Left:
                    case Keys.Right:
                    case Keys.Delete:
                        StartKeyRepeat(e.KeyData);
                        return;
                    // Enter completes editing, and Escape cancels it.
                    case Keys.Return:
                        Deactivate(Fennoro.Components.DeactivatedCause.Completed);
                        return;
                    case Keys.Escape:
                        Deactivate(Fennoro.Components.DeactivatedCause.Cancelled);
                        return;
                    case Keys.Home:
                        // Shift+Home or Shift+End selects to that end of the text; without Shift,
                        // the caret just moves there.
                        if (e.Shift)
                            ExtendSelectionTo(0);
                        else
                            MoveCaretTo(0);
                        InvalidateEditor();
                        return;
                    case Keys.End:
                        if (e.Shift)
                            ExtendSelectionTo(buffer.Length);
                        else
                            MoveCaretTo(buffer.Length);
                        InvalidateEditor();
                        return;
                }
            }
        }

        private void Control_KeyPress(object sender, KeyPressEventArgs e)
        {
            lock (this)
            {
                // Control characters such as Backspace and Enter are skipped here; KeyDown handles
                // those keys.
                if (!active || e.KeyChar < ' ' || e.KeyChar > '~')
                    return;
                // Typing replaces any selection.
                if (selectionLength > 0)
                {
                    DeleteSelection();
                    InvalidateEditor();
                }
                // The caret moves past the new character, and the empty selection follows it.
                buffer.Insert(caretPosition++, e.KeyChar);
                selectionStart = caretPosition;
                selectionBoundsValid = false;
                textValid = false;
                UpdateCaret();
                InvalidateEditor();
            }
        }
        #endregion
        #region Key repeat
        /// <summary>
        /// The first action happens at once. Repeats then come from a thread-pool timer after
        /// RepeatDelay and every RepeatInterval. Because of that, RepeatKey first moves itself onto
        /// the UI thread, and only there takes the lock.
        /// </summary>
        private void StartKeyRepeat(Keys keyData)
        {
            repeatKey = keyData;
            // A single timer is created once and re-armed for each new key.
            if (repeatTimer == null)
                repeatTimer = new System.Threading.Timer(RepeatKey, null, RepeatDelay, RepeatInterval);
            else
                repeatTimer.Change(RepeatDelay, RepeatInterval);
            RepeatKey(null);
        }
        /// <summary>
        /// Disables the timer with infinite due time and period, and clears repeatKey, so a tick
        /// already queued to the UI thread finds no key and does nothing.
        /// </summary>
        private void StopKeyRepeat()
        {
            repeatKey = Keys.None;
            if (repeatTimer != null)
                repeatTimer.Change(-1, -1);
        }
        /// <summary>
        /// Performs one step for the held key, stopping the repeat on reaching the start or end of
        /// the text.
        /// </summary>
        private void RepeatKey(object state)
        {
            if (control.InvokeRequired)
            {
                control.BeginInvoke(new Action<object>(RepeatKey), new object[] { state });
                return;
            }
            lock (this)
            {
                Keys keyCode;
                keyCode = repeatKey & Keys.KeyCode;
                if (Keys.Left == keyCode || Keys.Right == keyCode)
                {
                    Keys modifiers;
                    int target;
                    modifiers = repeatKey & Keys.Modifiers;
                    if (Keys.Left == keyCode)
                    {
                        // At the start of the text, a plain Left only collapses an existing
                        // selection.
                        if (caretPosition == 0)
                        {
                            if ((modifiers & Keys.Shift) == Keys.None && selectionLength > 0)
                            {
                                MoveCaretTo(0);
                                InvalidateEditor();
                            }
                            StopKeyRepeat();
                            return;
                        }
                        // Ctrl+Left jumps to the start of the word before the caret; in "ab cd"
                        // with the caret at 5, that is 3.
                        if ((modifiers & Keys.Control) == Keys.None)
                            target = caretPosition - 1;
                        else
                            target = GetWordRange(caretPosition - 1).First;
                    }
                    else
                    {
                        if (buffer.Length == caretPosition)
                        {
                            if ((modifiers & Keys.Shift) == Keys.None && selectionLength > 0)
                            {
                                MoveCaretTo(buffer.Length);
                                InvalidateEditor();
                            }
                            StopKeyRepeat();
                            return;
                        }
                        // Ctrl+Right jumps past the word at the caret and its trailing spaces; in
                        // "ab cd" from 0, that is 3.
                        if ((modifiers & Keys.Control) == Keys.None)
                            target = caretPosition + 1;
                        else
                        {
                            var word = GetWordRange(caretPosition);
                            target = word.First + word.Length;
                        }
                    }
                    // Shift extends the selection, and otherwise the caret moves and the selection
                    // collapses.
                    if ((modifiers & Keys.Shift) == Keys.None)
                        MoveCaretTo(target);
                    else
                        ExtendSelectionTo(target);
                    InvalidateEditor();
                    return;
                }
                // With a selection, Delete and Backspace both just remove the selected text.
                if (selectionLength > 0)
                    if (Keys.Delete == keyCode || Keys.Back == keyCode)
                    {
                        DeleteSelection();
                        InvalidateEditor();
                        return;
                    }
                if (Keys.Delete == keyCode)
                {
                    // Delete at the end of the text has nothing to remove and stops repeating.
                    if (caretPosition == buffer.Length)
                    {
                        StopKeyRepeat();
                        return;
                    }
                    if (selectionLength > 0)
                        DeleteSelection();
                    else
                    {
                        // Forward delete leaves the caret index unchanged, since the following
                        // characters shift into place.
                        buffer.Remove(caretPosition, 1);
                        textValid = false;
                    }
                    InvalidateEditor();
                    return;
                }
                if (Keys.Back == keyCode)
                {
                    if (caretPosition == 0)
                    {
                        StopKeyRepeat();
                        return;
                    }
                    if (selectionLength > 0)
                        DeleteSelection();
                    else
                    {
                        // Backspace removes the character before the caret and moves the caret and
                        // the empty selection back by one.
                        buffer.Remove(--caretPosition, 1);
                        selectionStart = caretPosition;
                        selectionBoundsValid = false;
                        textValid = false;
                        UpdateCaret();
                    }
                    InvalidateEditor();
                    return;
                }
            }
        }
        private void Control_KeyUp(object sender, KeyEventArgs e)
        {
            lock (this)
            {
                if (!active)
                    return;
                // Releasing any key stops the repeat, not only releasing the key that is
                // repeating.
                StopKeyRepeat();
            }
        }
        #endregion
        #region Invalidation
        /// <summary>
        /// Invalidates the union of the current and previous text rectangles. With previous
        /// (10,5,60,12) and current (10,5,40,12), the area stays 60 wide, so the pixels the text no
        /// longer covers are erased.
        /// </summary>
        private void InvalidateEditor()
        {
            if (control.InvokeRequired)
                control.Invoke(new MethodInvoker(InvalidateEditor));
            else
            {
                Rectangle current = GetBoundsRectangle();
                Rectangle previous = new Rectangle(
                                (int)Math.Floor(previousBounds.X),
                                (int)Math.Floor(previousBounds.Y),
                                (int)Math.Ceiling(previousBounds.Width),
                                (int)Math.Ceiling(previousBounds.Height));
                Rectangle area = new Rectangle(0, 0, 0, 0);

                // A zero-size previous rectangle, as before anything has been captured, adds
                // nothing to the area.
                if (previous.Width == 0 && previous.Height == 0)
                    previous = current;

                area.X = Math.Min(current.X, previous.X);
                area.Y = Math.Min(current.Y, previous.Y);
                area.Width = Math.Max(current.Right, previous.Right) - area.X;
                area.Height = Math.Max(current.Bottom, previous.Bottom) - area.Y;
                control.Invalidate(area);
            }
        }
        #endregion
        #region Font metrics
        /// <summary>
        /// Remeasures the font metrics that the layout and the caret height depend on.
        /// </summary>
        private void Control_FontChanged(object sender, EventArgs e)
        {
            lock (this)
            {
                Graphics graphics = control.CreateGraphics();
                graphics.PageUnit = GraphicsUnit.Pixel;
                glyphBounds = global::Common.Utils.MeasureStringExact(graphics, "\u0001", control.Font);
                emptySize = graphics.MeasureString("00/00/0000|", control.Font);
                MeasureSpace(graphics);
                graphics.Dispose();
            }
        }

        /// <summary>
        /// Derives the width given to a space as the gap between the right edge of the first
        /// character and the left edge of the third in a three-character sample, that is, the room
        /// its middle character takes. The height is that of the first character.
        /// </summary>
        private void MeasureSpace(Graphics graphics)
        {
            CharacterRange[] ranges = new CharacterRange[3];
            StringFormat format = new StringFormat();
            ranges[0] = new CharacterRange(0, 1);
            ranges[1] = new CharacterRange(1, 1);
            ranges[2] = new CharacterRange(2, 1);
            format.SetMeasurableCharacterRanges(ranges);
            Region[] regions = graphics.MeasureCharacterRanges("0/0", control.Font,
                    new RectangleF(new PointF(0, 0), graphics.MeasureString("0", control.Font)), format);
            RectangleF one = regions[0].GetBounds(graphics), two = regions[2].GetBounds(graphics);
            spaceSize = new SizeF(two.Left - one.Right, one.Height);
        }

        private void DrawCharacterBounds(Graphics graphics)
        {
            if (characterBounds == null || characterBounds.GetLength(0) == 0)
                return;
            Pen pen = new Pen(Color.Green, 2);
            for (int i = 0; i < characterBounds.GetLength(0); ++i)
            {
                graphics.DrawRectangle(pen, characterBounds[i].X, characterBounds[i].Y, characterBounds[i].Width, characterBounds[i].Height);
            }
            pen.Color = Color.Yellow;
            graphics.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width, bounds.Height);
            pen.Dispose();
        }
        #endregion
        #region Drawing
        /// <summary>
        /// Draws each non-space character separately at its measured rectangle, shifted by that
        /// character's own exact ink offset so its ink starts at the rectangle's corner. The brush
        /// switches to the highlight text colour at the first selected character and back after the
        /// last; with no selection, first and last are -1 and never match.
        /// </summary>
        private void DrawText(Graphics graphics)
        {
            Brush brush;
            int first, last;
            brush = textBrush;
            if (selectionLength == 0)
                first = last = -1;
            else
            {
                first = selectionStart;
                last = first + selectionLength - 1;
            }
            for (int i = 0; i < text.Length; ++i)
            {
                if (i == first)
                    brush = SystemBrushes.HighlightText;
                // Spaces have nothing to draw; any highlight behind them was filled in by the
                // paint handler.
                if (text[i] != ' ')
                {
                    RectangleF glyph = global::Common.Utils.MeasureStringExact(graphics, text.Substring(i, 1), control.Font);
                    graphics.DrawString(text.Substring(i, 1), control.Font, brush, new PointF(characterBounds[i].Left - glyph.Left, characterBounds[i].Top - glyph.Top));
                }
                if (i == last)
                    brush = textBrush;
            }
        }
        #endregion
        #endregion // Private members
    }
}
