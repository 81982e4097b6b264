/*
 * Severity levels a log message can carry, from Error down to Debug.
 */
namespace ValdaRix.Common.Logger
{
    public class DCSLog
    {
        public enum LogMessageType
        {
            Error,
            Warning,
            Information,
            Debug
        }
    }
}
