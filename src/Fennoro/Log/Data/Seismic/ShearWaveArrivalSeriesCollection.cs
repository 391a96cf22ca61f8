using System.Collections.Generic;

namespace Fennoro.Log.Data.Seismic
{
	/// <summary>
	/// The arrival lines picked on one channel of a shear-wave log, one array of arrival times
	/// per line.
	/// </summary>
	public class ShearWaveArrivalSeriesCollection : List<float[]>
	{
	}
}
