using Common;
using SeismicLog.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ServiceModel;

// levarage Graphics.MeasureString instead of Control.PreferredSize, as the
// latter depends on AutoScaleMode while measuring (so the resulting size cannot
// be used when considering the AutoScaleMode of its parent).
// also, MeasureString permits finding the case where a single are desired (and
// not a specific size)

namespace SeismicLog.Dialogs {
/// <summary>
/// Shared layout rules for options pages; all sizes come from font line height and screen DPI
/// rather than from PreferredSize.
/// </summary>
public static class LayoutHelper {
	public const Int32 PanelMargin = 15;
	public const Int32 ControlPadding = 8;

	// label
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void SetupLabel(Label label, Point location, String text, String name, Font font, Graphics graphics) {
		label.Text = text;
		label.Name = name;
		label.Font = font;
		label.Location = location;
		// The result is discarded; the label's size comes from TextRenderer on the next line.
		graphics.MeasureString(label.Text, font);
		label.Size = TextRenderer.MeasureText(text, font);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static Int32 SetupLabel(Label label, Point location, String text, String name, Font font, Graphics graphics, Int32 largestWidth) {
		SetupLabel(label, location, text, name, font, graphics);
		return Math.Max(label.Width, largestWidth);
	}

	// textbox
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void SetupTextControl(Control control, Point location, String text, String name, Font font, Graphics graphics) {
		TextRenderer.MeasureText(text, font);
		control.Text = text;
		control.Name = name;
		control.Font = font;
		control.Location = location;
		// PreferredSize is taken only after text and font are set; set them later and the size is
		// stale.
		control.Size = control.PreferredSize;
	}

	// combobox
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void SetupComboBox(ComboBox comboBox, Point location, String name, Font font, Graphics graphics) {
		comboBox.Name = name;
		comboBox.Font = font;
		// DropDownList stops free typing, so only listed items can be chosen.
		comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		comboBox.Location = location;
		// Height is one text line plus padding; at a 13.4 px line this gives 14 + 8 = 22.
		comboBox.Height = (Int32)Math.Ceiling(Utils.GetFontHeight(graphics, font)) + ControlPadding;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void SetupComboBox(ComboBox comboBox, Point location, Int32 width, String name, Font font, Graphics graphics) {
		SetupComboBox(comboBox, location, name, font, graphics);
		SetFieldWidth(comboBox, width, graphics);
	}

	// field with unit button
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void SetupUnitField(Control control, Point location, Int32 width, String name, Font font, Graphics graphics) {
		control.Name = name;
		control.Font = font;
		control.Location = location;
		control.Height = (Int32)Math.Ceiling(Utils.GetFontHeight(graphics, font)) + ControlPadding;
		SetFieldWidth(control, width, graphics);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void SetFieldWidth(Control control, Int32 width, Graphics graphics) {
		// Adds room for the drop-down or unit button, which grows with DPI: at 96 DPI, width 100
		// becomes 100 + 4 + 16 = 120.
		control.Width = width + ControlPadding / 2 + (Int32)(graphics.DpiX / 6);
	}

	// unremarkable textbox
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void SetupTextBox(TextBox textBox, Point location, String text, String name, Font font, Graphics graphics) {
		textBox.Name = name;
		textBox.Font = font;
		textBox.Text = text;
		textBox.Location = location;
		// A single line of text plus half the padding, so a text box is shorter than a combo box
		// by 4 pixels.
		textBox.Height = ControlPadding / 2 + (Int32)Math.Ceiling(Utils.GetFontHeight(graphics, font));
	}
	
	// remarkable listbox
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void SetupListBox(ListBox listBox, Point location, Int32 items, String name, Font font, Graphics graphics) {
		listBox.Name = name;
		listBox.Font = font;
		listBox.Location = location;
		// The line height is rounded up before multiplying, so each row gets whole pixels: 5 rows
		// of a 13.4 px line give 4 + 5 * 14 = 74.
		listBox.Height = ControlPadding / 2 + items * (Int32)Math.Ceiling(Utils.GetFontHeight(graphics, font));
	}

	// non-stylized buttons
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void SetupButton(Button button, Point p, String text, String name, Font font, Graphics graphics) {
		SizeF strsize = graphics.MeasureString(text, font);
		// Width is the text plus 30 percent of its height for side space, plus padding: text 50 x
		// 13 gives ceil(53.9) + 8 = 62.
		SetupButton(button, p, (Int32)Math.Ceiling(strsize.Width + 0.30f * strsize.Height) + ControlPadding, text, name, font, graphics);
	}

	// stylized buttons
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void SetupStyledButton(DropDownButton button, Point p, String text, String name, Font font, Graphics graphics) {
		SizeF strsize = graphics.MeasureString(text, font);
		// Extra width for the image drawn beside the text; left text alignment keeps the text
		// clear of it.
		SetupButton(button, p, (Int32)Math.Ceiling(strsize.Width + 0.30f * strsize.Height) + ControlPadding + DropDownButton.GetArrowSize((Int32)graphics.DpiX).Width, text, name, font, graphics);
		button.TextAlign = ContentAlignment.MiddleLeft;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void SetupButton(Button button, Point p, Int32 width, String text, String name, Font font, Graphics graphics) {
		// Height is 1.3 line heights plus padding: a 13 px line gives ceil(16.9) + 8 = 25.
		SetupButton(button, p, new Size(width, (Int32)Math.Ceiling(1.3f * Utils.GetFontHeight(graphics, font)) + ControlPadding), text, name, font);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void SetupButton(Button button, Point p, Size size, String text, String name, Font font) {
		button.Name = name;
		button.Font = font;
		button.Location = p;
		button.Size = size;
		button.Text = text;
	}
	
	// trackbar
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static Int32 GetTrackBarLabelHeight(TrackBar trackBar, Graphics graphics) {
		// Room for the tick labels under a trackbar, scaled by vertical DPI: at 96 DPI, 10 + 20 =
		// 30.
		return 10 + (Int32)Math.Ceiling(graphics.DpiY * 5 / 24f);
	}

	// anything below a trackbar
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static Int32 GetBelowTrackBar(TrackBar trackBar, Graphics graphics) {
		// Measured from the trackbar's bottom, so the label height covers only the tick labels
		// below it.
		return trackBar.Bottom + GetTrackBarLabelHeight(trackBar, graphics);
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void FitTabControl(TabControl tabControl, Size dest, Graphics graphics) {
		/*
		 the size of the tabctrls header window isnt contained in the formsize
		 (cctor cant measure that size) (but we can calculate it manually by the
		 given font)
		 unfortunately, the calculation doesnt work at cctor time, as the font
		 size depends on autoscale, which isnt yet  been set  at cctor  time  in
		 vsdesigner (so the font uses standard 96 dpi)

		 this means, this function has to be called _after_ the size of a dialog
		 has been ceded to a control holding a tabctrl
		*/
		tabControl.Height = 5 + tabControl.RowCount * (5 + (Int32)Math.Ceiling(Utils.GetFontHeight(graphics, tabControl.Font))) + dest.Height;
		// The header formula here must stay the same as in GetTabControlClientSize, or fitting and
		// reading back client size disagree.
		tabControl.Width = 3 + dest.Width;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static Size GetTabControlClientSize(TabControl tabControl, Graphics graphics) {
		// Each tab row takes one line plus 5 pixels, plus 5 pixels overall; more rows leave less
		// client height.
		Int32 headerHeight = 5 + tabControl.RowCount * (5 + (Int32)Math.Ceiling(Utils.GetFontHeight(graphics, tabControl.Font)));
		Int32 effectiveHeight = tabControl.Height - headerHeight;
		return new Size(tabControl.Width - 3, effectiveHeight);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void AdjustTabPageMargins(TabPage tabPage) {
		// 3 contributes to the side-, 1 to the top margin
		MoveControls(tabPage.Controls, new Point(-3, -1));
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void MoveControls(Control.ControlCollection cc, Point displacement) {
		// Moves only the direct children; nested controls move with their parents.
		foreach (Control c in cc) {
			c.Left = c.Left + displacement.X;
			c.Top = c.Top + displacement.Y;
		}
	}
}}
