namespace SeismicLog.GraphPermissionTypes
{
	/// <summary>
	/// What the user may do with the grid of a graph. No option is read yet.
	/// </summary>
	public class GridPermissions
	{
	}
}
