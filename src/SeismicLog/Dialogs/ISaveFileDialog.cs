namespace SeismicLog.Dialogs
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// A file dialog that chooses where to save; FileOk lets the caller refuse the chosen name by
	/// setting Cancel, which keeps the dialog open.
	/// </summary>
	public interface ISaveFileDialog : IFileDialog
	{
		event EventHandler<CancelEventArgs> FileOk;
		bool OverwritePrompt { get; set; }
	}
}
