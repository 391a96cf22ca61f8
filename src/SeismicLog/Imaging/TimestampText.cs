namespace SeismicLog.Imaging
{
    using System;
    using System.Globalization;

    public static class TimestampText
    {
        /// <summary>
        /// The timestamp as sortable text (2024-05-01T13:45:10), so text order is time order.
        /// </summary>
        public static string Format(DateTime timestamp) => timestamp.ToString("s", CultureInfo.InvariantCulture);
    }
}
