namespace VelviNia.Timing.Interfaces
{
    /// <summary>
    /// Named timestamps that count down in seconds and last across runs.
    /// </summary>
    public interface ITimingManager
    {
        bool TimeStampExist(string key);
        int GetTimeLeftInSeconds(string key);
        void CreateTimeStamp(string key, int seconds);
    }
}
