/*
 * Shows a modal prompt dialog built entirely from static fields, so every call shares the same
 * state. Each public Show overload rebuilds the controls in InitializeComponent and stores its
 * arguments through the setters. LoadForm then copies those arguments onto the controls and sizes
 * the form, and ShowDialog blocks. The OK and Cancel handlers, and Enter in the text box, write
 * the outcome into the shared result object and dispose the form. Disposing ends ShowDialog, so
 * Show can return that object.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace SeismicLog.Dialogs
{
	public class InputBox
	{
		#region Static Area

		/// <summary>
		/// InitializeComponent rebuilds these on every Show, so they always refer to the most
		/// recent dialog's controls.
		/// </summary>
		protected static System.Windows.Forms.Form frmInputDialog;
		protected static System.Windows.Forms.Label lblPrompt;
		protected static System.Windows.Forms.Button btnOK;
		protected static System.Windows.Forms.Button btnCancel;
		protected static System.Windows.Forms.TextBox txtInput;

		/// <summary>
		/// The Show overloads set these before LoadForm reads them, and nothing resets them between
		/// calls. An overload that passes no default text reuses the one left by an earlier call.
		/// </summary>
		protected static string formCaption;
		protected static string formPrompt;
		/// <summary>
		/// A single result instance created once. Every Show returns this same object, and the next
		/// dialog overwrites its ReturnCode and Text.
		/// </summary>
		protected static InputBoxResult inputResponse;
		protected static string defaultValue;

		/// <summary>
		/// -1 means no position was chosen, and LoadForm then centres the form. The setters ignore
		/// negative values, so a stored position cannot be cleared back to -1 and carries over to
		/// later calls.
		/// </summary>
		protected static int xPosition;
		protected static int yPosition;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static InputBox()
		{
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
			formCaption = String.Empty;
			formPrompt = String.Empty;
			inputResponse = new InputBoxResult();
			defaultValue = String.Empty;
			xPosition = -1;
			yPosition = -1;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public InputBox()
		{
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
		}

		/// <summary>
		/// Creates a fresh form and fresh controls each time and attaches the base key handler to
		/// the text box. NumericInputBox swaps that handler right after calling this, so the
		/// attachment must stay here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected static void InitializeComponent()
		{
			frmInputDialog = new System.Windows.Forms.Form();
			lblPrompt = new System.Windows.Forms.Label();
			btnOK = new System.Windows.Forms.Button();
			btnCancel = new System.Windows.Forms.Button();
			txtInput = new System.Windows.Forms.TextBox();
			txtInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(InputBox.txtInput_KeyPress);
			frmInputDialog.SuspendLayout();
			lblPrompt.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right);
			lblPrompt.BackColor = System.Drawing.SystemColors.Control;
			lblPrompt.Font = new System.Drawing.Font(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(23532), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblPrompt.Location = new System.Drawing.Point(12, 9);
			lblPrompt.Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(23576);
			lblPrompt.Size = new System.Drawing.Size(302, 82);
			lblPrompt.TabIndex = 3;
			btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			btnOK.Location = new System.Drawing.Point(326, 8);
			btnOK.Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(23598);
			btnOK.Size = new System.Drawing.Size(64, 24);
			btnOK.TabIndex = 1;
			btnOK.Text = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(23612);
			btnOK.Click += new System.EventHandler(btnOK_Click);
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			btnCancel.Location = new System.Drawing.Point(326, 40);
			btnCancel.Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(23622);
			btnCancel.Size = new System.Drawing.Size(64, 24);
			btnCancel.TabIndex = 2;
			btnCancel.Text = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(23644);
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
			txtInput.Location = new System.Drawing.Point(8, 100);
			txtInput.Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(23662);
			txtInput.Size = new System.Drawing.Size(379, 20);
			txtInput.TabIndex = 0;
			txtInput.Text = "";
			frmInputDialog.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			frmInputDialog.ClientSize = new System.Drawing.Size(398, 128);
			frmInputDialog.Controls.Add(txtInput);
			frmInputDialog.Controls.Add(btnCancel);
			frmInputDialog.Controls.Add(btnOK);
			frmInputDialog.Controls.Add(lblPrompt);
			frmInputDialog.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			frmInputDialog.MaximizeBox = false;
			frmInputDialog.MinimizeBox = false;
			frmInputDialog.Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(23682);
			frmInputDialog.ResumeLayout(false);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected static void LoadForm()
		{
			// Ignore marks a dialog closed by neither button, for example through the title bar
			// close box. Setting it before showing keeps the previous dialog's OK from being
			// returned.
			GetInputResponse().ReturnCode = System.Windows.Forms.DialogResult.Ignore;
			GetInputResponse().Text = String.Empty;

			// Initialize with default values
			txtInput.Text = defaultValue;
			lblPrompt.Text = formPrompt;
			frmInputDialog.Text = formCaption;

			// Set position 
			System.Drawing.Rectangle workingArea = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;

			// The stored point is used only if it leaves at least 100 pixels of the primary
			// working area to the right and below. With a 1920x1040 area, x = 1850 fails (1850 >=
			// 1820), so the form is centred.
			if (xPosition >= 0 && xPosition < workingArea.Width - 100 &&
				yPosition >= 0 && yPosition < workingArea.Height - 100)
			{
				frmInputDialog.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
				frmInputDialog.Location = new System.Drawing.Point(
					xPosition, yPosition);
			}
			else
			{
				frmInputDialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			}

			// Set height
			string promptText = lblPrompt.Text;
			// lineCount ends as the number of loop passes, raised to 1 if there were none.
			int lineCount = 0;
			int searchIndex = 0;
			while (promptText.IndexOf(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(23720), searchIndex) > -1)
			{
				searchIndex = promptText.IndexOf(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(23714), searchIndex) + 1;
				lineCount++;
			}
			if (lineCount == 0)
			{
				lineCount = 1;
			}

			// Set location and size
			System.Drawing.Point inputLocation = txtInput.Location;
			// Each counted line moves the text box down and grows the form by 4 pixels. With 3
			// lines both shift by 12; with none found, the minimum of 1 still adds 4.
			inputLocation.Y += lineCount * 4;
			txtInput.Location = inputLocation;

			System.Drawing.Size formSize = frmInputDialog.Size;
			formSize.Height += lineCount * 4;
			frmInputDialog.Size = formSize;

			// Select data
			txtInput.SelectionStart = 0;
			// Selecting the whole default text lets the user replace it by typing straight away.
			txtInput.SelectionLength = txtInput.Text.Length;
			txtInput.Focus();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected static void btnOK_Click(object sender, System.EventArgs e)
		{
			// Dispose ends ShowDialog, so the response must be filled in before it.
			GetInputResponse().ReturnCode = System.Windows.Forms.DialogResult.OK;
			GetInputResponse().Text = txtInput.Text;
			frmInputDialog.Dispose();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected static void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Cancel clears Text, so callers never get typed or default text together with a
			// Cancel code.
			GetInputResponse().ReturnCode = System.Windows.Forms.DialogResult.Cancel;
			GetInputResponse().Text = String.Empty;
			frmInputDialog.Dispose();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static InputBoxResult Show(System.String prompt)
		{
			InitializeComponent();
			SetFormPrompt(prompt);
			// An empty caption is stored explicitly; otherwise the title from an earlier call
			// would remain in formCaption.
			SetFormCaption("");
			LoadForm();
			frmInputDialog.ShowDialog();
			return GetInputResponse();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static InputBoxResult Show(System.String prompt, System.String title)
		{
			InitializeComponent();
			SetFormCaption(title);
			SetFormPrompt(prompt);
			LoadForm();
			frmInputDialog.ShowDialog();
			return GetInputResponse();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static InputBoxResult Show(System.String prompt, System.String title, System.String defaultText)
		{
			InitializeComponent();
			SetFormCaption(title);
			SetFormPrompt(prompt);
			SetDefaultValue(defaultText);
			LoadForm();
			frmInputDialog.ShowDialog();
			return GetInputResponse();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static InputBoxResult Show(System.String prompt, System.String title, System.String defaultText, System.Int32 xPos, System.Int32 yPos)
		{
			InitializeComponent();
			SetFormCaption(title);
			SetFormPrompt(prompt);
			SetDefaultValue(defaultText);
			SetXPosition(xPos);
			SetYPosition(yPos);
			LoadForm();
			frmInputDialog.ShowDialog();
			return GetInputResponse();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected static void SetFormCaption(System.String value)
		{
			formCaption = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected static void SetFormPrompt(System.String value)
		{
			formPrompt = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected static InputBoxResult GetInputResponse()
		{
			return inputResponse;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected static void SetInputResponse(InputBoxResult value)
		{
			inputResponse = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected static void SetDefaultValue(System.String value)
		{
			defaultValue = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected static void SetXPosition(System.Int32 value)
		{
			// A negative coordinate is dropped, which keeps the previous value rather than forcing
			// the form to centre.
			if (value >= 0)
			{
				xPosition = value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected static void SetYPosition(System.Int32 value)
		{
			if (value >= 0)
			{
				yPosition = value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void txtInput_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter in the text box acts like clicking OK: it stores the text and disposes the
			// form.
			if (e.KeyChar == '\r')
			{
				btnOK_Click(sender, e);
			}
		}

		#endregion

	}
}
