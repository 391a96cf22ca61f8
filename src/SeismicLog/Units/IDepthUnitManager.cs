namespace SeismicLog.Units
{
	/// <summary>
	/// Unit settings and unit service in one: what CombinedUnitManager offers.
	/// </summary>
	public interface IDepthUnitManager : IUnitSettings, IUnitService
	{
	}
}
