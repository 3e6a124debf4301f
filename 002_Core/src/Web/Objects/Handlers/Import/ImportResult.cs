/*
 * Summary of one import run: the saved items, the error and warning messages with their counts,
 * and the name of the log file written.
 */
using System;
using System.Collections.Generic;

namespace Core.Web.Objects.Handlers.Import
{
    public class ImportResult<T>
    {
        public IEnumerable<T> Items { get; set; }

        public int TotalImported { get; set; }

        public int ErrorCount { get; set; }

        public int WarningCount { get; set; }

        public IEnumerable<String> Errors { get; set; }

        public IEnumerable<String> Warnings { get; set; }

        public String LogFile { get; set; }
    }
}
