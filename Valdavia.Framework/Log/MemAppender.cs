using log4net.Appender;
using log4net.Core;

namespace Valdavia.Framework.Log
{
    /// <summary>
    /// 内存缓冲日志：keeps the events in memory and hands them to the subclass in batches (when
    /// the buffer is full, and when the appender closes).
    /// </summary>
    public abstract class MemAppender : BufferingAppenderSkeleton
    {
        protected override void SendBuffer(LoggingEvent[] events)
        {
            PostStrToServer(events);
        }

        /// <summary>
        /// Sends one batch of events.
        /// </summary>
        protected abstract void PostStrToServer(LoggingEvent[] logList);
    }
}
