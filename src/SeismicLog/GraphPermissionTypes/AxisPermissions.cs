namespace SeismicLog.GraphPermissionTypes
{
	/// <summary>
	/// What the user may do with one axis of a graph. GraphPermissions holds one per axis.
	/// </summary>
	public class AxisPermissions
	{
		/// <summary>
		/// Whether the user may change the axis range: type a limit, zoom or pan along the axis.
		/// </summary>
		public bool AllowRangeChange = true;
	}
}
