namespace SeismicLog.Dialogs
{
	/// <summary>
	/// A file dialog seen through its common settings, so callers can be given any open or save
	/// dialog, or a test double.
	/// </summary>
	public interface IFileDialog
	{
		/// <summary>
		/// Shows the dialog modally; true only when the user confirmed a choice.
		/// </summary>
		bool Show();
		string Title { get; set; }
		void Reset();
		string Filter { get; set; }
		int FilterIndex { get; set; }
		string FileName { get; set; }
		string InitialDirectory { get; set; }
		string DefaultExt { get; set; }
	}
}
