using System;
using System.Globalization;
using VelviNia.Timing.Interfaces;

namespace VelviNia.Timing
{
    /// <summary>
    /// Keeps each timestamp's end, in Unix seconds on the real clock, in the player prefs.
    /// </summary>
    public class TimingManager : ITimingManager
    {
        private const string PLAYER_PREFS_KEY_PREFIX = "TimingManagerTimeStamp.";

        public bool TimeStampExist(string key)
        {
            return !string.IsNullOrEmpty(SynetroPlayerPrefs.GetString(PLAYER_PREFS_KEY_PREFIX + key, null));
        }

        /// <summary>
        /// Rounded up, so a timestamp has time left until its very end; 0 or below once it is over.
        /// </summary>
        public int GetTimeLeftInSeconds(string key)
        {
            string end = SynetroPlayerPrefs.GetString(PLAYER_PREFS_KEY_PREFIX + key, null);
            if (string.IsNullOrEmpty(end))
            {
                return 0;
            }
            double now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0;
            return (int)Math.Ceiling(double.Parse(end, CultureInfo.InvariantCulture) - now);
        }

        public void CreateTimeStamp(string key, int seconds)
        {
            double end = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0 + seconds;
            SynetroPlayerPrefs.SetString(PLAYER_PREFS_KEY_PREFIX + key, end.ToString("R", CultureInfo.InvariantCulture));
        }
    }
}
