using System;
using System.Drawing;
using System.Windows.Forms;

namespace SeismicLog.Editing
{
	/// <summary>
	/// Dialog that shows one properties editor with OK and Cancel. OK validates the editor and
	/// applies its changes; the dialog stays open while validation fails.
	/// </summary>
	public class PropertiesDialogForm : Form
	{
		IPropertiesEditor editor;
		Panel page = new Panel();
		Button okButton = new Button();
		Button cancelButton = new Button();

		public PropertiesDialogForm(IPropertiesEditor editor)
		{
			if (editor == null)
				throw new ArgumentNullException("editor");
			this.editor = editor;
			Text = editor.Title;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;

			page.Location = new Point(0, 0);
			Controls.Add(page);
			Size size = editor.AttachToContainer(page, 8, 8);
			page.Size = new Size(size.Width + 16, size.Height + 16);

			okButton.Text = "OK";
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			okButton.Click += new EventHandler(OnOkClick);
			cancelButton.Location = new Point(page.Width - cancelButton.Width - 8, page.Bottom);
			okButton.Location = new Point(cancelButton.Left - okButton.Width - 8, page.Bottom);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(Math.Max(page.Width, 2 * okButton.Width + 24), okButton.Bottom + 8);
		}

		protected override void OnLoad(EventArgs e)
		{
			editor.InitializeValues(page);
			base.OnLoad(e);
		}

		void OnOkClick(object sender, EventArgs e)
		{
			if (!editor.Validate(page))
				return;
			editor.ApplyChanges(page);
			DialogResult = DialogResult.OK;
		}
	}
}
