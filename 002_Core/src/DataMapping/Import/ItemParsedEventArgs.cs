/*
 * Event data for ItemParsed; ParsedItem is null when a row was rejected.
 */
using System;

namespace Core.DataMapping.Import
{
    public class ItemParsedEventArgs<T> : EventArgs
    {
        public T ParsedItem { get; set; }
    }
}
