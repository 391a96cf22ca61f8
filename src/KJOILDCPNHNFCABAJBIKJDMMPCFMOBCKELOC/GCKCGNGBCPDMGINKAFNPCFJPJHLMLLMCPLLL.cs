using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace KJOILDCPNHNFCABAJBIKJDMMPCFMOBCKELOC {
		/// <summary>
		/// A number box whose arrow buttons are hidden, and which can set its decimal places to fit
		/// the value.
		/// </summary>
		public class GCKCGNGBCPDMGINKAFNPCFJPJHLMLLMCPLLL : NumericUpDown
		{
			private bool autoDecimalPlaces;

			[MethodImpl(MethodImplOptions.NoInlining)]
			protected override void OnValueChanged(EventArgs e)
			{
				decimal value = this.Value;
				// The invariant culture always gives '.' as the separator. Trailing zeros are
				// trimmed so 1.250 counts as 2 decimals. A whole value such as 10 trims to "1"
				// with no '.', which gives 0 decimals.
				string text = value.ToString(CultureInfo.InvariantCulture).TrimEnd(new char[]
				{
					'0'
				});
				int num = text.IndexOf('.');
				if (this.FJDFPNGDHOAJEHMGIMHCAPDGGNGLCIMBIEOG())
				{
					// IndexOf returns -1 when there is no separator, so the value is shown with no
					// decimals.
					if (num <= 0)
					{
						this.DecimalPlaces = 0;		
					}
					else
					{
						// For "3.125" the '.' is at index 1, giving 5 - 1 - 1 = 3 decimals.
						this.DecimalPlaces = text.Length - num - 1;
					}
				}
				base.OnValueChanged(e);
			}
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected override void OnTextBoxResize(object source, EventArgs e)
			{
				// The text box, taken as the second child control, is made to fill the whole
				// client area because the arrow buttons are hidden.
				this.Controls[1].Size = base.ClientSize;
			}
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool FJDFPNGDHOAJEHMGIMHCAPDGGNGLCIMBIEOG()
			{
				return this.autoDecimalPlaces;
			}
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void FAOLAIODHCCACBGKHONLINNJFIHNNFCJPJGH(bool value)
			{
				this.autoDecimalPlaces = value;
			}
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			public GCKCGNGBCPDMGINKAFNPCFJPJHLMLLMCPLLL()
			{
				HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
				this.autoDecimalPlaces = true;
				// The first child control, taken to be the arrow buttons, is hidden so that only
				// the text box shows.
				this.Controls[0].Visible = false;
			}
		}
}
