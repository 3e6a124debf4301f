/*
 * Pairs a file extension with an icon path, and FormatIconsGenerator indexes these pairs by
 * extension.
 */
using System;

namespace norteNia.Integration.SwfUpload.Model
{
    [Serializable]
    public class FileFormatIcon
    {
        public string Extension { get; set; }
        public string IconPath { get; set; }
    }
}
