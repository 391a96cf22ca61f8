using System.Collections.Generic;

namespace Fennoro.Log.Data.Seismic
{
	/// <summary>
	/// One recorded strike: its header values and the processed samples of each channel.
	/// </summary>
	public interface ISeismicStrike
	{
		int PretriggerTime { get; }

		int LogTime { get; }

		int Gain { get; }

		int SampleRate { get; }

		float Depth { get; }

		StrikeDirection Direction { get; }

		int Channels { get; }

		IEnumerable<float> GetChannelData(int channel);

		float GetMin(int channel);

		float GetMax(int channel);
	}

	/// <summary>
	/// Strikes taken again and again at one depth and side, added into one stacked strike.
	/// </summary>
	public interface ISeismicStrikeStack
	{
		void AddStrike(ISeismicStrike strike);

		ISeismicStrike GetStackedStrike();

		float[] GetChannelData(int channel);

		float GetMin(int channel);

		float GetMax(int channel);
	}
}
