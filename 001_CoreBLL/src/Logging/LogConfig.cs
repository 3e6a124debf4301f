/*
 * Log retention settings loaded from an XML file. The public integer fields hold the stored
 * values, with defaults of 7 days and 1 hour, and the properties turn them into TimeSpans.
 */
namespace Core.BLL.Logging {
    using System;

    using norteNia.Core.Config.Attributes;
    using norteNia.Core.Config.Constants;
    using norteNia.Core.Config.Constants.Providers;

    [ConfigProvider(typeof(XmlConfigProvider), "Config/Web/LogConfig.xml")]
    public class LogConfig : Config<LogConfig> {
        public int MaximumLogRecordAgeDays = 7;
        public int MinimumLogRecordAgeHours = 1;

        public TimeSpan MaximumLogRecordAge {
            get { return new TimeSpan(MaximumLogRecordAgeDays, 0, 0, 0); }
        }

        public TimeSpan MinimumLogRecordAge {
            get { return new TimeSpan(MinimumLogRecordAgeHours, 0, 0); }
        }
    }
}
