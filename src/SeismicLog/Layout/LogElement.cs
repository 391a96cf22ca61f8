namespace SeismicLog.Layout
{
	/// <summary>
	/// A part of a log layout.
	/// </summary>
	public class LogElement
	{
	}

	/// <summary>
	/// How one column of a layout is shown.
	/// </summary>
	public class ColumnDefinition
	{
	}
}
