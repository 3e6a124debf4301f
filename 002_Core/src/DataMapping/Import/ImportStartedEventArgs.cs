/*
 * Event data for ImportStarted: ItemCount is the number of data rows.
 */
using System;

namespace Core.DataMapping.Import
{
    public class ImportStartedEventArgs : EventArgs
    {
        public int ItemCount { get; set; }
    }
}
