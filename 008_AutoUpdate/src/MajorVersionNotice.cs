using System.Globalization;

namespace AutoUpdate
{
    /// <summary>
    /// The stored form of the time the new-major notice was last shown (INI key MajorNoticeLastShown):
    /// a UTC round-trip timestamp.
    /// </summary>
    public static class MajorVersionNotice
    {
        public static string FormatTimestamp(DateTime utc)
        {
            return utc.ToUniversalTime().ToString("o", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// False for an empty or unreadable value; a read value is returned in UTC.
        /// </summary>
        public static bool TryParseTimestamp(string value, out DateTime utc)
        {
            if (!string.IsNullOrWhiteSpace(value) &&
                DateTime.TryParse(value.Trim(), CultureInfo.InvariantCulture,
                    DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out utc))
                return true;

            utc = default;
            return false;
        }
    }
}
