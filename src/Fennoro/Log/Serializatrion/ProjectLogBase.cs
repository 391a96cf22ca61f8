using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Fennoro.Log.Data.Seismic;
using Fennoro.Log.Data.Seismic.ShearWave;

namespace Fennoro.Log.Serializatrion
{
	/// <summary>
	/// Base of the logs saved with a project: a data contract whose strikes are reached by depth
	/// or depth index and side through the depth collections the log enumerates.
	/// </summary>
	[DataContract]
	public abstract class ProjectLogBase<T> where T : class, ISeismicStrike
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ProjectLogBase()
		{
		}

		private IEnumerable<ShearWaveDepthTestCollection> Tests
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => (IEnumerable<ShearWaveDepthTestCollection>)this;
		}

		public T this[float depth, StrikeDirection strike]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => (T)Tests.First(x => x.Depth == depth)[strike];
		}

		public T this[int index, StrikeDirection strike]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => (T)Tests.ElementAt(index)[strike];
		}
	}
}
