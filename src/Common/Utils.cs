using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Common {
    public class Utils {

        /// <summary>
        /// Holds only static members and is never instantiated.
        /// </summary>
        private Utils() {
        }

    #region Graphics

        private static PointF Origin = new PointF(0f, 0f);
        /// <summary>
        /// A pen of width 0 always draws one device pixel wide, whatever the page transform.
        /// </summary>
        private static Pen BlackPen = new Pen(Color.Black, 0f);
        private static Brush BlackBrush = new SolidBrush(Color.Black);

        public static SizeF MeasureStringExact(Graphics g, string text, Font font, StringFormat format) {
            RectangleF layout = new RectangleF(Utils.Origin, g.MeasureString(text, font));
            return Utils.MeasureStringExact(g, text, font, layout, format);
        }

        public static SizeF MeasureStringExact(Graphics g, string text, Font font, RectangleF layout) {
            return Utils.MeasureStringExact(g, text, font, layout, null);
        }

        public static SizeF MeasureStringExact(Graphics g, string text, Font font, RectangleF layout, StringFormat format) {
            if (text.Length == 0) return new SizeF(0f, 0f);
			var ranges = new CharacterRange[1];
			ranges[0] = new CharacterRange(0, text.Length);
            StringFormat measureFormat = format != null ? (StringFormat)format.Clone() : new StringFormat();
            measureFormat.SetMeasurableCharacterRanges(ranges);
            Region[] regions = g.MeasureCharacterRanges(text, font, layout, measureFormat);
            RectangleF bounds = regions[0].GetBounds(g);
            regions[0].Dispose();
            // The result runs from the layout origin to the far edge of the measured text, so any
            // offset MeasureCharacterRanges reports inside the box is added in rather than
            // dropped. Text must not be null, and empty text returns a zero size without
            // measuring.
            return new SizeF(bounds.Width + bounds.X - layout.X, bounds.Height + bounds.Y - layout.Y);
        }

        public static RectangleF MeasureStringExact(Graphics g, string text, Font font) {
            if (text.Length == 0) return new RectangleF(0f, 0f, 0f, 0f);
			var ranges = new CharacterRange[1];
			ranges[0] = new CharacterRange(0, text.Length);
			var measureFormat = new StringFormat();
            measureFormat.SetMeasurableCharacterRanges(ranges);
            float height = Utils.GetFontHeight(g, font);
            // The layout box is a square of text.Length font heights, e.g. 10 characters at height
            // 15 give 150 by 150. The returned bounds keep their X and Y offsets from the origin,
            // which callers use to find where the text actually starts.
            RectangleF bounds = new RectangleF(0f, 0f, text.Length * height, text.Length * height);
            Region[] regions = g.MeasureCharacterRanges(text, font, bounds, measureFormat);
            bounds = regions[0].GetBounds(g);
            regions[0].Dispose();
            return bounds;
        }

        [Obsolete("Redundant, use Graphics.MeasureString instead")]
        public static SizeF MeasureStringSize(Graphics g, string text, Font font) {
            return g.MeasureString(text, font);
        }

        public static float GetFontHeight(Graphics g, Font font) {
            return Utils.GetFontHeightPU(g, font, null); 
        }

        public static float GetFontHeightPU(Graphics g, Font f, StringFormat sf) {
            float heightPU;
            // Vertical text stacks lines horizontally, so its line height is taken at the
            // horizontal resolution.
            if (sf != null && (sf.FormatFlags & StringFormatFlags.DirectionVertical) != 0)
                heightPU = f.GetHeight(g.DpiX);
            else
               heightPU = f.GetHeight(g.DpiY);
            // The height is in device pixels, so it is converted only when the page unit or scale
            // differs from plain pixels.
            if (g.PageUnit != GraphicsUnit.Pixel || g.PageScale != 1.0f) {
               var points = new PointF[1];
               points[0] = new PointF(0, heightPU);
               g.TransformPoints(System.Drawing.Drawing2D.CoordinateSpace.Page,System.Drawing.Drawing2D.CoordinateSpace.Device,points);
               heightPU = points[0].Y;
            }
            return heightPU;
        }

        public static float GetFontSizePU(Graphics g, Font font) {
            return Utils.GetFontSizePU(g, font, false);            
        }

        public static float GetFontSizePU(Graphics g, Font font, bool horizontal) {
            // Points are converted to device units and then to page units. For example, 12 pt at
            // 96 dpi gives 12 * 96 / 72 = 16 pixels.
            float toDevUnits = font.SizeInPoints * (horizontal ? g.DpiX : g.DpiY) / 72;
            if (g.PageUnit != GraphicsUnit.Pixel || g.PageScale != 1.0f) {
               var points = new PointF[1];
               points[0] = horizontal ? new PointF(toDevUnits, 0) : new PointF(0, toDevUnits);
               g.TransformPoints(System.Drawing.Drawing2D.CoordinateSpace.Page,System.Drawing.Drawing2D.CoordinateSpace.Device, points);
               toDevUnits = horizontal ? points[0].X : points[0].Y;
            }
            return toDevUnits;
        }

		public static float GetFontAscentPU(Graphics g, Font font) {
            return Utils.GetFontAscentPU(g, font, null);
        }

		public static float GetFontAscentPU(Graphics g, Font font, StringFormat format) {
			float ascent = font.FontFamily.GetCellAscent(font.Style);
            float emHeight = font.FontFamily.GetEmHeight(font.Style);
            bool horizontal = (format == null || (format.FormatFlags & StringFormatFlags.DirectionVertical) == 0);
            float size = Utils.GetFontSizePU(g, font, horizontal);
			// This scales design units to the font size. For example, an ascent of 1854 in a 2048
			// em at size 16 gives about 14.5.
			return (ascent * size / emHeight);
		}

		public static float GetFontDescentPU(Graphics g, Font font) {
			return  Utils.GetFontDescentPU(g, font, null);
		}

		public static float GetFontDescentPU(Graphics g, Font font, StringFormat format) {
            bool horizontal = (format == null || (format.FormatFlags & StringFormatFlags.DirectionVertical) == 0);
            float descent = font.FontFamily.GetCellDescent(font.Style);
            float emHeight = font.FontFamily.GetEmHeight(font.Style);
            return (descent * Utils.GetFontSizePU(g, font, horizontal) / emHeight);            
        }

        public static float GetPixelsPerUnitX(Graphics g) {
            float factor = 1f;
            switch (g.PageUnit) {
                // Display is a pixel on a screen, as Pixel is. Units not listed keep a factor of
                // 1. For example, Millimeter at 96 dpi gives about 3.78 pixels per unit
                // before PageScale is applied.
                case System.Drawing.GraphicsUnit.Display: factor = 1f; break;
                case System.Drawing.GraphicsUnit.Document: factor = g.DpiX / 300f; break;
                case System.Drawing.GraphicsUnit.Inch: factor = g.DpiX; break;
                case System.Drawing.GraphicsUnit.Millimeter: factor = g.DpiX / 25.4f; break;
                case System.Drawing.GraphicsUnit.Point: factor = g.DpiX / 72f; break;
            }
            return factor * g.PageScale;
        }

        public static float GetPixelsPerUnitY(Graphics g) {
            float factor = 1f;
            switch (g.PageUnit) {
                case System.Drawing.GraphicsUnit.Display: factor = 1f; break;
                case System.Drawing.GraphicsUnit.Document: factor = g.DpiY / 300f; break;
                case System.Drawing.GraphicsUnit.Inch: factor = g.DpiY; break;
                case System.Drawing.GraphicsUnit.Millimeter: factor = g.DpiY / 25.4f; break;
                case System.Drawing.GraphicsUnit.Point: factor = g.DpiY / 72f; break;
            }
            return factor * g.PageScale;
        }
        
        public static System.Drawing.Rectangle ToDeviceRectangle(Graphics g, RectangleF r) {
            float scaleX = Utils.GetPixelsPerUnitX(g);
            float scaleY = Utils.GetPixelsPerUnitY(g);
            // Only the page unit and scale are applied, and each value is truncated toward zero.
            return new System.Drawing.Rectangle((int)(scaleX * r.X), (int)(scaleY * r.Y), (int)(scaleX * r.Width), (int)(scaleY * r.Height));
        }
        
        public static Region CreatePolygonRegion(System.Drawing.Drawing2D.Matrix matrix, params PointF[] points) {
            var pointTypes = new byte[points.GetLength(0)];
            pointTypes[0] = (byte)System.Drawing.Drawing2D.PathPointType.Start;
            for (int i = 1; i < points.GetLength(0); i++) {
               pointTypes[i] = (byte)System.Drawing.Drawing2D.PathPointType.Line;
            }
            // The caller's point array is transformed in place before the path is built. At least
            // one point is required, since the first entry is marked as the path start. The caller
            // owns the returned Region and must dispose it.
            matrix.TransformPoints(points);
            var graphicsPath = new System.Drawing.Drawing2D.GraphicsPath(points, pointTypes);
            var region = new Region(graphicsPath);
            graphicsPath.Dispose();
            return region;
        }

    #endregion

        public static void CenterVertically(Control control, Control reference) {
            control.Top = (reference.Height - control.Height) / 2 + reference.Top;
        }

        public static Control[] FindControls(string[] names, Control.ControlCollection controls) {
            var res = new Control[names.GetLength(0)];
            for (int i = 0; i < names.GetLength(0); i++)
               res[i] = null;
            // Only direct children are searched. Each control fills only the first still-empty
            // slot whose name matches (case-sensitive). The loop stops once every slot is filled,
            // and names with no match stay null.
            foreach (Control t in controls) {
               var breakLoop = true;
               for (int i = 0; i < names.GetLength(0); i++) {
                  if (res[i] == null) {
                     breakLoop = false;
                     if (String.Equals(names[i], t.Name)) {
                        res[i] = t;
                        break;
                     }
                  }
               }
               if (breakLoop) break;
            }
            return res;
        }

        public static Control FindControl(string name, Control.ControlCollection controls) {
            foreach (Control t in controls) {
               if (String.Equals(name, t.Name)) {
                  return t;
               }
            }
            return null;
        }

        public static string SplitCamelCase(string text) {
            var sb = new StringBuilder();
            char[] chars = text.ToCharArray();
            char lastChar='\0'; 
            int charPos = 0;
            // A space goes before each capital except the first character or one that follows
            // whitespace. For example, "MaxDepth" becomes "Max Depth", and "GPSTime" becomes "G P
            // S Time".
            foreach (char c in chars) {
                if (charPos == 0) {
                    charPos++;
                } else if (char.IsUpper(c) && (!char.IsWhiteSpace(lastChar))) {
                    sb.Append(' ');
                }
                sb.Append(c);
                lastChar = c;
            }
            return sb.ToString();
        }

        public static Form GetParentForm(Control control) {
            Control current = control;
            Form form = null;
            // The search starts at the parent, so a Form passed in is not returned itself. Returns
            // null when no ancestor is a Form.
            while ((current = current.Parent) != null) {
                if ((form = current as Form) != null) {
                    break;
                }
            }
            return form;
        }

        /// <summary>
        /// Shapes are centered on the origin. A circle has radius scale, a square has a half side
        /// of 0.85 * scale, and a diamond has vertices 1.2 * scale out. Undefined values throw. The
        /// caller disposes the path.
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath CreateShapePath(ShapeType shape, float scale) {
            var path = new System.Drawing.Drawing2D.GraphicsPath();
            switch (shape) {
               case ShapeType.Square: {
                  path.AddRectangle(new RectangleF(-scale*0.85f, -scale * 0.85f, 1.7f * scale, 1.7f * scale));
                  break;
               }
               case ShapeType.Triangle: {
                  var sqrt2 = (float)Math.Sqrt(2);
                  // The path joins consecutive lines, so these two calls plus CloseFigure give a
                  // triangle whose three corners lie 1.25 * scale from the origin.
                  path.AddLine(0, -scale * 1.25f, scale * 1.25f / sqrt2, scale * 1.25f / sqrt2);
                  path.AddLine(-scale*1.25f / sqrt2, scale * 1.25f / sqrt2, 0, -scale * 1.25f);
                  break;
               }
               case ShapeType.Diamond: {
                  path.AddLine(-scale * 1.2f, 0, 0, -scale * 1.2f);
                  path.AddLine(scale * 1.2f, 0, 0, scale * 1.2f);
                  break;
               }
               case ShapeType.Circle: {
                  path.AddEllipse(-scale, -scale, 2 * scale, 2 * scale);
                  break;
               }
               default:
                  throw new InvalidEnumArgumentException("shape");
            }
            path.CloseFigure();
            return path;
        }

        public static string ReplaceFileName(string path, string str) {
            // Only backslash counts as a separator. With none, str is appended to the whole path.
            int index = path.LastIndexOf("\\");
            if(index < 0) {
                return string.Format("{0}{1}", path, str);
            }
            return path.Substring(0, index + 1) + str;
        }

        public static string GetFileNameTrimmed(string path) {
            int index = path.LastIndexOf("\\");
            // Unlike GetFileName, this returns "" when there is no separator, as well as when the
            // path ends with one.
            if(index >= 0 && index != path.Length - 1) {
                return path.Substring(index + 1).Trim();
            }
            return ""; 
        }

        public static string TruncateString(string text, Graphics g, Font font, float maxWidth) {
            if (text == null) {
               return "";
            }
            string res = text;
            string s = text;
            if (text.Length < 2) {
               return text;
            }
            // Characters are dropped one at a time with "..." appended until the text fits or only
            // two characters remain, so the result can still be wider than maxWidth. Text under
            // two characters is returned unchanged.
            while (g.MeasureString(res, font).Width > maxWidth && s.Length > 2) {
               s = s.Substring(0, s.Length - 1);
               res = s + "...";
            }
            if (s.Length > 1) {
               return res;
            }
            return "";
        }

        public static void DrawLabeledBox(Graphics g, RectangleF rect, Font labelFont, string label, Font valueFont, string value) {
            float labelHeight = GetFontHeight(g, labelFont);
            string text = TruncateString(value, g, valueFont, rect.Width);
            var textBounds = MeasureStringExact(g, text, valueFont);
            g.DrawRectangle(BlackPen, rect.X, rect.Y, rect.Width, rect.Height);
            g.DrawString(label,labelFont, BlackBrush,rect.X,rect.Y);
            // Subtracting textBounds.Y cancels the blank space reported above the value text, so
            // the top of the value sits directly under the label line.
            DrawCenteredString(g, text, BlackBrush,valueFont,rect.X + rect.Width/2,rect.Y+ labelHeight - textBounds.Y);
        }

        public static void DrawCenteredString(Graphics g, string text, Brush brush, Font font, float centerX, float y) {
            var size = g.MeasureString(text, font);
            g.DrawString(text,font, brush, centerX - size.Width/2,y);
        }

        public static string GetFileName(string path) {
            int i = path.LastIndexOf('\\');
            if(i < 0) {
                return path;
            }
            if(i == path.Length - 1) {
                return "";
            }
            return path.Substring(i + 1);
        }

        public static void TruncateLabelText(Label label) {
            label.CreateGraphics();
            string s = label.Text;
            string p = s;
            if (label.Text == null || label.Text.Length < 2) {
               return;
            }
            // TextRenderer measures with GDI, which matches how a Label draws its text. The
            // trimming follows the same rules as TruncateString.
            while (TextRenderer.MeasureText(s, label.Font).Width > label.Width && p.Length > 2) {
               p = p.Substring(0, p.Length - 1);
               s = p + "...";
            }
            if (p.Length <= 1) {
               label.Text = "";
            }
            else {
               label.Text = s;
            }
        }

        /// <summary>Checks if an integer contains inside an enumeration type. This is useful
        /// for bit masks packed in derived enumeration types.</summary>
        /// <param name="value">the integer to check</param>
        /// <param name="t">the enumeration type</param>
        /// <returns>true if the value is contained, or false otherwise.</returns>
        public static bool IsEnumValue(int value, Type t) {
            bool found = false;
            // Each value is unboxed to int, so this only works for enums with an int underlying
            // type. Combined flag values that are not declared members return false.
            foreach (object c in Enum.GetValues(t)) {
                if ((int) c == value) {
                    found = true;
                    break;
                } 
            }
            return found;
        }

        /// <summary>Generic overload of IsEnumValue.</summary>
        public static bool IsEnumValue<T>(T val) where T: struct {
            bool found = false;
            // Enum.GetValues throws when T is not an enum.
            foreach (T c in Enum.GetValues(typeof(T))) {
                if (object.Equals(c, val)) {
                    found = true;
                    break;
                }
            }
            return found;
        }

        public static string FormatLatLon(double lat, double lon) {
            return string.Format("{0} / {1}", FormatLatitude(lat), FormatLongitude(lon));
        }

        public static string FormatLatitude(double value) {
            var dms = Utils.ToDms(value);
            return string.Format("{0}° {1}' {2}\" {3}",
               dms.Degrees,
               dms.Minutes,
               dms.Seconds,
               dms.Degrees == 0 && dms.Minutes == 0 &&
               0.0 == dms.Seconds ? "" : value > 0.0 ? "N" : "S");
        }

        public static string FormatLongitude(double value) {
            var dms = Utils.ToDms(value);
            return string.Format("{0}° {1}' {2}\" {3}",
               dms.Degrees,
               dms.Minutes,
               dms.Seconds,
               dms.Degrees == 0 && dms.Minutes == 0 &&
               0.0 == dms.Seconds ? "" : value > 0.0 ? "E" : "W");
        }

        public static string FormatCoordinate(double value) {
            var rounded = Math.Round(value, 6);
            // Formatted with six decimals in the current culture, e.g. 12.3456789 becomes
            // "12.345679".
            return string.Format("{0:f6}", rounded);
        }

        static Utils.Dms ToDms(double value) {
            var dms = new Utils.Dms();
            var rest = Math.Abs(value);
            dms.Degrees = (int)Math.Floor(rest);
            // Worked example: 45.5 gives 45 degrees, then (0.5 * 60) = 30 minutes and 0 seconds.
            // The sign is dropped by Math.Abs, and callers add a hemisphere letter instead.
            rest = (rest - (float)Math.Floor(rest)) * 60.0;
            dms.Minutes = (int)Math.Floor(rest);
            rest = (rest - (float)Math.Floor(rest)) * 60.0;
            dms.Seconds = Math.Round(rest, 2);
            return dms;
        }

        struct Dms {
            public int Degrees;
            public int Minutes;
            public double Seconds;
        }

        public enum ShapeType {
            Square = 0,
            Triangle = 1,
            Diamond = 2,
            Circle = 3,
        }

    }
}
