namespace SeismicLog.Graphing
{
	/// <summary>
	/// Turns axis values into label text and back, for axes that do not show plain numbers.
	/// </summary>
	public interface IAxisLabelFormatter
	{
		string FormatValue(float value, int precision);
		bool TryParseValue(string text, out float value);
	}
}
