/*
 * Adds multi-file selection to the base wrapper for open-file dialogs, keeping a second, typed
 * reference to the same dialog object.
 */
namespace SeismicLog.Dialogs
{
	using SeismicLog.Protection;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;

	public class OpenFileDialogWrapper : FileDialogWrapper, IOpenFileDialog, IFileDialog
	{
		private readonly OpenFileDialog openFileDialog;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public OpenFileDialogWrapper(OpenFileDialog dialog) : base(dialog)
		{
			ModuleInitializer.Initialize();
			// This is the same object passed to base, kept as OpenFileDialog to reach FileNames
			// and Multiselect.
			this.openFileDialog = dialog;
		}

		public string[] FileNames
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Set Multiselect before Show, or this holds at most one path.
				return this.openFileDialog.FileNames;
			}
		}

		public bool Multiselect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.openFileDialog.Multiselect;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.openFileDialog.Multiselect = value;
			}
		}
	}
}
