using System;

namespace DevAge.Patterns
{
    /// <summary>
    /// Define the notifications raised by an activity
    /// </summary>
    public interface IActivityEvents
    {
        /// <summary>
        /// Each notification receives the activity that raised it as sender.
        /// </summary>
        void ActivityStarted(IActivity sender);
        void ActivityCompleted(IActivity sender);
        void ActivityException(IActivity sender, Exception exception);
    }
}
