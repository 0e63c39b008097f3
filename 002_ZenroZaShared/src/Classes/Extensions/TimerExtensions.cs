/*
 * Restarts a System.Timers.Timer so its interval counts again from now.
 */
using System.Timers;

namespace ZenroZa.Shared.Classes.Extensions
{
    public static class TimerExtensions
    {
        public static void Reset(this Timer timer, bool onlyIfEnabled = false)
        {
            // With onlyIfEnabled set, a stopped timer stays stopped instead of being started.
            if(!onlyIfEnabled || (onlyIfEnabled && timer.Enabled))
            {
                timer.Stop();
                timer.Start();
            }
        }
    }
}
