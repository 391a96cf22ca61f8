namespace SeismicLog.GraphPermissionTypes
{
	/// <summary>
	/// What the user may do when zooming a graph; lines hand these on as their own permissions.
	/// No option is read yet.
	/// </summary>
	public class ZoomPermissions
	{
	}
}
