namespace SeismicLog.Editing
{
	/// <summary>
	/// Raised when an inline editor closes; the arguments tell whether it was completed,
	/// cancelled or lost the focus.
	/// </summary>
	public delegate void DeactivatedEventHandler(object sender, SeismicLog.TitleBarTabsEventArgs e);
}
