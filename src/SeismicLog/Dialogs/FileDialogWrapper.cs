/*
 * Wraps a Windows Forms FileDialog behind IFileDialog so callers can set up and show a file dialog
 * through the interface. Each property reads or writes straight through to the wrapped dialog.
 * Values set before Show are what the user sees, and values read afterwards reflect the user's
 * choice. Show blocks until the modal dialog closes, and Reset returns the dialog's settings to
 * their defaults.
 */
namespace SeismicLog.Dialogs
{
	using SeismicLog.Protection;
	using System;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;

	public abstract class FileDialogWrapper : IFileDialog
	{
		private readonly FileDialog dialog;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FileDialogWrapper(FileDialog dialog)
		{
			ModuleInitializer.Initialize();
			// Rejecting null here lets every member below use the dialog without further checks.
			if (dialog == null)
			{
				throw new ArgumentNullException();
			}
			this.dialog = dialog;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Show()
		{
			// Cancel, closing the window, or any result other than OK gives false.
			return this.dialog.ShowDialog() == DialogResult.OK;
		}

		public string Title
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.dialog.Title;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.dialog.Title = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Reset()
		{
			this.dialog.Reset();
		}

		public string Filter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.dialog.Filter;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.dialog.Filter = value;
			}
		}

		public int FilterIndex
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.dialog.FilterIndex;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// FilterIndex counts from 1, so with Filter "Text|*.txt|All|*.*", index 2 selects
				// All.
				this.dialog.FilterIndex = value;
			}
		}

		public string FileName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.dialog.FileName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.dialog.FileName = value;
			}
		}

		public string InitialDirectory
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.dialog.InitialDirectory;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.dialog.InitialDirectory = value;
			}
		}

		public string DefaultExt
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.dialog.DefaultExt;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.dialog.DefaultExt = value;
			}
		}
	}
}
