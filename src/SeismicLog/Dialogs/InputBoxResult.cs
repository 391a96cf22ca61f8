/*
 * Carries the outcome of one InputBox dialog: the DialogResult code and the entered text, which is
 * empty unless OK was chosen.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace SeismicLog.Dialogs
{
	public class InputBoxResult
	{
		#region Instance Area

		public System.Windows.Forms.DialogResult ReturnCode;
		public string Text;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public InputBoxResult()
		{
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
		}

		#endregion
	}
}
