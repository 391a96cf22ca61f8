using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace SeismicLog.Dialogs
{
	public class NumericInputBox : InputBox
	{
		#region Static Area
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void txtInput_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter is checked before filtering, and as a control character it then passes the
			// filter.
			if (e.KeyChar == '\r')
			{
				InputBox.btnOK_Click(sender, e);
			}
			// Only digits, control keys such as Backspace, and '.' are accepted. A '.' can be
			// typed more than once, so the text may not parse as a number.
			e.Handled = (!char.IsDigit(e.KeyChar) && 
				!char.IsControl(e.KeyChar) &&
				e.KeyChar != '.');
		}
		#endregion

		#region Instance Area

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public NumericInputBox()
		{
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
		}
		#endregion
	}
}
