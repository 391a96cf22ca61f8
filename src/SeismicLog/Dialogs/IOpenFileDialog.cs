namespace SeismicLog.Dialogs
{
	/// <summary>
	/// A file dialog that chooses existing files, one or several.
	/// </summary>
	public interface IOpenFileDialog : IFileDialog
	{
		string[] FileNames { get; }
		bool Multiselect { get; set; }
	}
}
