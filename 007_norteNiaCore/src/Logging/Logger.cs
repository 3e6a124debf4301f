namespace norteNia.Core.Logging
{
    using System;
    using log4net;
    using log4net.Core;

    /// <summary>
    /// Writes to the log4net logger named after this class, or to the one named by the caller.
    /// </summary>
    public static class Logger
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Logger));

        public static void Log(Level level, string message)
        {
            Log(log, level, message, null);
        }

        public static void LogFormat(Level level, string format, params object[] args)
        {
            Log(level, string.Format(format, args));
        }

        public static void LogException(Exception exception)
        {
            LogException(exception, exception.Message);
        }

        public static void LogException(Exception exception, string message)
        {
            Log(log, Level.Error, message, exception);
        }

        public static void LogException(Exception exception, string message, string loggerName)
        {
            Log(LogManager.GetLogger(typeof(Logger).Assembly, loggerName), Level.Error, message, exception);
        }

        public static void Info(string message)
        {
            Log(Level.Info, message);
        }

        public static void Debug(string message)
        {
            Log(Level.Debug, message);
        }

        private static void Log(ILog logger, Level level, string message, Exception exception)
        {
            logger.Logger.Log(typeof(Logger), level, message, exception);
        }
    }
}
