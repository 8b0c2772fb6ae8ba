using System;
using System.Configuration;
using System.Globalization;

namespace EVVEVAN.FV2016.Service.Helpers
{
    /// <summary>
    /// The election's times, read from the appSettings of the same names as Danish local times, and
    /// the time in Denmark now.
    /// </summary>
    public static class TimeHelper
    {
        private static readonly TimeZoneInfo DanishTime = TimeZoneInfo.FindSystemTimeZoneById("Europe/Copenhagen");

        /// <summary>
        /// From here on the site shows its election day pages.
        /// </summary>
        public static DateTime ElectionDayStart { get { return Setting("ElectionDayStart"); } }

        /// <summary>
        /// The polling stations open.
        /// </summary>
        public static DateTime RealElectionDayStart { get { return Setting("RealElectionDayStart"); } }

        public static DateTime PollStationsClosedTime { get { return Setting("PollStationsClosedTime"); } }

        /// <summary>
        /// The election is over and external content shows the final results.
        /// </summary>
        public static DateTime ExternalElectionContentDisableTime { get { return Setting("ExternalElectionContentDisableTime"); } }

        public static DateTime Now()
        {
            return TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, DanishTime);
        }

        public static bool ElectionDayHasStarted()
        {
            return Now() >= ElectionDayStart;
        }

        private static DateTime Setting(string key)
        {
            return DateTime.Parse(ConfigurationManager.AppSettings[key], CultureInfo.InvariantCulture);
        }
    }
}
