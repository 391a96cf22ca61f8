/*
 * Hosts a properties editor page in a fixed, always-on-top dialog with OK and Cancel buttons
 * placed beneath it. The constructor lets the page attach its controls and report the size they
 * need, then puts Cancel at the right edge and OK to its left, and sizes the client area around
 * them. Each time the form becomes visible, the page reloads its values. OK asks the page to apply
 * them and keeps the dialog open when that fails.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SeismicLog.Localization;
using SeismicLog.Runtime;
using SeismicLog.Editing;
using System.ServiceModel;

namespace SeismicLog.Dialogs {
public class OptionsDialog : Form {
	private IPropertiesEditor optionsPage;
	public Button OkButton;
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private OptionsDialog() {
		Bootstrap.EnsureInitialized();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public  OptionsDialog(IPropertiesEditor page) {
		Bootstrap.EnsureInitialized();

		ControlBox = false;
		TopMost = true; // in some cases, the form  gets out of sight without
		// this (eg edit tiles,  select multiple)  -- its quite strange  but  I
		// guess this can be  locked down to  some unexpected ass  of mine, but
		// the way it is,  i cannot find what part causes this behaviour  at the
		// moment
		Graphics graphics = this.CreateGraphics();
		// A null page is rejected before anything is attached, since every later step calls into
		// it.
		if (page == null)
			throw new NullReferenceException(nameof(page));
		
		optionsPage = page;

		graphics.PageUnit = GraphicsUnit.Pixel;
		Font = SystemInformation.MenuFont;
		// MeasureSize attaches the page's controls to this form using the panel margin and
		// padding, and returns the area they need. The right margin is subtracted so Cancel's
		// right edge lands inside that area.
		Size mainCxSize = page.MeasureSize(this);
		mainCxSize.Width -= LayoutHelper.PanelMargin;
		SuspendLayout();
		Button cancelButton = new Button();
		cancelButton.Text = Translations.Cancel;
		cancelButton.Size = cancelButton.PreferredSize;
		cancelButton.Location = new Point(mainCxSize.Width - cancelButton.Width,
			mainCxSize.Height);
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.Click += new EventHandler(OnCancelClick);

		OkButton = new Button();
		OkButton.Text = Translations.Ok;
		OkButton.Size = cancelButton.Size;
		OkButton.Location = new Point(cancelButton.Left -
			LayoutHelper.ControlPadding
				- OkButton.Width,
			cancelButton.Top);
		OkButton.DialogResult = DialogResult.OK;
		OkButton.Click += new EventHandler(OnOkClick);
		// If the buttons are wider than the page, so that OK would start left of the 15-pixel
		// margin, OK is pinned at the margin and Cancel is moved 8 pixels to its right.
		if (OkButton.Left < LayoutHelper.PanelMargin) {
			OkButton.Left = LayoutHelper.PanelMargin;
			cancelButton.Left = OkButton.Right
				+ 8;
		}
		Controls.Add(cancelButton);
		Controls.Add(OkButton);
		CancelButton = cancelButton;
		AcceptButton = OkButton;

		mainCxSize.Height = mainCxSize.Height + cancelButton.Height
			+ LayoutHelper.PanelMargin;
		mainCxSize.Width = mainCxSize.Width + LayoutHelper.PanelMargin;
		// The client size is taken from Cancel's right and bottom edges, plus one margin on each.
		ClientSize = new Size(cancelButton.Right
			+ LayoutHelper.PanelMargin, cancelButton.Bottom
			+ LayoutHelper.PanelMargin);
		MinimizeBox = false;
		MaximizeBox = false;
		SizeGripStyle = SizeGripStyle.Hide;
		ShowInTaskbar = false;
		FormBorderStyle = FormBorderStyle.FixedDialog;
		Text = optionsPage.Title + Translations.DialogTitleSuffix;
		ResumeLayout();
		graphics.Dispose();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnVisibleChanged(EventArgs e) {
		if (Visible) {
			// The page reloads its values each time the form is shown, not only once at
			// construction.
			optionsPage.InitializeValues(this);
		}

		base.OnVisibleChanged(e);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void OnCancelClick(Object sender, EventArgs e) {
		// A modal dialog closes through the button's DialogResult, so only a modeless one has to
		// be hidden here.
		if (!Modal) {
			Hide(); //this closesoff all changes
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void OnOkClick(Object sender, EventArgs e) {
		if (optionsPage.ApplyChanges(this)) {
			if (!Modal) {
				Hide();
			}
		}
		else {
			// Resetting DialogResult to None keeps a modal dialog open when the page rejects the
			// changes.
			DialogResult = System.Windows.Forms.DialogResult.None;
		}
	}
}
}
