namespace LineGraphing
{
	/// <summary>
	/// Something that can be shown or hidden and tells when that changes.
	/// </summary>
	public interface IHideable
	{
		bool Visible { get; set; }
		event System.EventHandler VisibleChanged;
	}
}
