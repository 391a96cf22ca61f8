using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace GroundElevation
{
	/// <summary>
	/// Finds the ground elevation of a log. The log's info text holds it as an "elevation" entry,
	/// optionally followed by its unit (ft or m); the value is converted to the unit asked for.
	/// A log without one has elevation 0.
	/// </summary>
	public static class ElevationParser
	{
		static readonly Regex entry = new Regex(@"elev[a-z]*\s*[:=]?\s*([-+]?[0-9]*\.?[0-9]+)\s*(ft|m)?", RegexOptions.IgnoreCase);

		public static float GetElevation(string logName, string filePath, string infText, bool isUSft)
		{
			Match m = entry.Match(infText ?? "");
			if (!m.Success)
				return 0f;
			float value = float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
			string unit = m.Groups[2].Value.ToLowerInvariant();
			if (isUSft && unit == "m")
				return value / 0.3048006f;
			if (!isUSft && unit == "ft")
				return value * 0.3048006f;
			return value;
		}
	}
}
