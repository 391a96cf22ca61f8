/*
 * A NumericUpDown that can pick its number of decimal places from the value it holds, keeps its
 * arrow buttons hidden until SetUpDownButtonsVisible shows them, and reports a preferred size that
 * fits the largest value. OnValueChanged sets DecimalPlaces before the base raises ValueChanged.
 * GetPreferredSize reads that DecimalPlaces and whether the buttons show, so each of those affects
 * the width it returns.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace InputControls {
		public class PlainNumericUpDown : NumericUpDown
		{
			private bool autoDecimalPlaces;

			[MethodImpl(MethodImplOptions.NoInlining)]
			protected override void OnValueChanged(EventArgs e)
			{
				// Formats with the invariant culture so the separator is always '.', then drops
				// trailing zeros. For example, 2.500 gives "2.5": the separator is at index 1 and
				// the length is 3, so 3 - 1 - 1 = 1 decimal place. 2.0 gives "2.", which works out
				// to 0 places.
				string valueText = this.Value.ToString(CultureInfo.InvariantCulture).TrimEnd(new char[]
				{
					'0'
				});
				int separatorIndex = valueText.IndexOf('.');
				if (this.GetAutoDecimalPlaces())
				{
					// IndexOf returns -1 when the text has no separator, for example 100 trimmed
					// to "1", which means a whole number.
					if (separatorIndex <= 0)
					{
						this.DecimalPlaces = 0;		
					}
					else
					{
						this.DecimalPlaces = valueText.Length - separatorIndex - 1;
					}
				}
				base.OnValueChanged(e);
			}
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected override void OnTextBoxResize(object source, EventArgs e)
			{
				// Stretches the second child control over the whole client area.
				this.Controls[1].Size = base.ClientSize;
			}
			
			/// <summary>
			/// The width of the largest value plus the arrow buttons while they show, and the
			/// one-line height. The wizard pages size the box from this.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override Size GetPreferredSize(Size proposedSize)
			{
				// Formats Maximum with the current DecimalPlaces, so automatic changes to
				// DecimalPlaces also change the preferred width. The extra 4 is added as a pixel
				// margin.
				int width = TextRenderer.MeasureText(this.Maximum.ToString("F" + this.DecimalPlaces, CultureInfo.CurrentCulture), this.Font).Width + 4;
				if (this.Controls[0].Visible)
				{
					width += this.Controls[0].Width;
				}
				return new Size(width, this.PreferredHeight);
			}
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool GetAutoDecimalPlaces()
			{
				return this.autoDecimalPlaces;
			}
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void SetAutoDecimalPlaces(bool value)
			{
				this.autoDecimalPlaces = value;
			}
			
			/// <summary>
			/// Shows or hides the arrow buttons, the first child control.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void SetUpDownButtonsVisible(bool visible)
			{
				this.Controls[0].Visible = visible;
			}
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			public PlainNumericUpDown()
			{
				HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
				this.autoDecimalPlaces = true;
				// Automatic decimal places start on and the arrow buttons start hidden.
				this.Controls[0].Visible = false;
			}
		}
}
