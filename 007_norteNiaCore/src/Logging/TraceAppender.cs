namespace norteNia.Core.Logging
{
    using System.Collections.Generic;
    using log4net.Appender;
    using log4net.Core;

    /// <summary>
    /// log4net appender that keeps the events logged since the last ClearQueue (the start of the
    /// current request) for the debug tracer to show.
    /// </summary>
    public class TraceAppender : AppenderSkeleton
    {
        private static readonly Queue<LoggingEvent> tracerQueue = new Queue<LoggingEvent>();

        public static Queue<LoggingEvent> TracerQueue
        {
            get { return tracerQueue; }
        }

        public static void ClearQueue()
        {
            lock (tracerQueue)
            {
                tracerQueue.Clear();
            }
        }

        protected override void Append(LoggingEvent loggingEvent)
        {
            lock (tracerQueue)
            {
                tracerQueue.Enqueue(loggingEvent);
            }
        }
    }
}
