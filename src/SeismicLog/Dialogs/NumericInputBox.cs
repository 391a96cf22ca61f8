/*
 * Variant of InputBox whose text box accepts only digits, control characters and '.'. It reuses
 * the base class's static form, fields and LoadForm. Each Show overload passes its setter calls as
 * a delegate to ShowFiltered. ShowFiltered builds the controls, swaps the base key handler for
 * this class's filter, applies the arguments, lays out the form and shows it modally.
 */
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
			// Enter still submits, and because '\r' is a control character the filter below leaves
			// it unhandled.
			if (e.KeyChar == '\r')
			{
				InputBox.btnOK_Click(sender, e);
			}
			// Setting Handled drops the keystroke, so letters, '-' and spaces never reach the box.
			// More than one '.' is still accepted.
			e.Handled = (!char.IsDigit(e.KeyChar) && 
				!char.IsControl(e.KeyChar) &&
				e.KeyChar != '.');
		}

		// The base Show overloads wire InputBox's own key handler, so each one is repeated here
		// with this class's filter in its place.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static new InputBoxResult Show(System.String prompt)
		{
			return ShowFiltered(delegate { SetFormPrompt(prompt); SetFormCaption(""); });
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static new InputBoxResult Show(System.String prompt, System.String title)
		{
			return ShowFiltered(delegate { SetFormCaption(title); SetFormPrompt(prompt); });
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static new InputBoxResult Show(System.String prompt, System.String title, System.String defaultText)
		{
			return ShowFiltered(delegate { SetFormCaption(title); SetFormPrompt(prompt); SetDefaultValue(defaultText); });
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static new InputBoxResult Show(System.String prompt, System.String title, System.String defaultText, System.Int32 xPos, System.Int32 yPos)
		{
			return ShowFiltered(delegate { SetFormCaption(title); SetFormPrompt(prompt); SetDefaultValue(defaultText); SetXPosition(xPos); SetYPosition(yPos); });
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected static InputBoxResult ShowFiltered(System.Action setUp)
		{
			InitializeComponent();
			// This must follow InitializeComponent, which creates a new text box with the base
			// handler attached. Removing that static-method delegate means Enter is not processed
			// by both handlers.
			txtInput.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(InputBox.txtInput_KeyPress);
			txtInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(NumericInputBox.txtInput_KeyPress);
			// setUp must run before LoadForm, because LoadForm copies the stored caption, prompt,
			// default text and position onto the controls.
			setUp();
			LoadForm();
			frmInputDialog.ShowDialog();
			return GetInputResponse();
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
