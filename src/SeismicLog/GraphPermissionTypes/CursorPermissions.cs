namespace SeismicLog.GraphPermissionTypes
{
	/// <summary>
	/// What the user may do with the pointer on a graph.
	/// </summary>
	public class CursorPermissions
	{
		/// <summary>
		/// Whether a single left click may resize stacked graphs or select a line or the graph area.
		/// </summary>
		public bool AllowResizeAndSelect = true;
	}
}
