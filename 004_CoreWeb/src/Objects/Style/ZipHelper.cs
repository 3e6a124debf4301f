/*
 * Extraction first finds the end-of-central-directory record near the end of the file. It takes
 * the entry count and the directory's start position from that record, then walks the central
 * records one after another. For each file entry it jumps to the local header to find where the
 * data begins, then copies stored bytes or inflates deflated ones. All fields are read at fixed
 * offsets of the zip format through a BinaryReader. The loop never reads the local headers
 * sequentially.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Core.Web.Objects.Style
{
    /// <summary>
    /// Unpacks the theme packages the administrator uploads. Reads the zip's central directory and
    /// inflates each file with DeflateStream; entries stored without compression are copied.
    /// </summary>
    public class ZipHelper
    {
        private const int EndOfCentralDirectorySignature = 0x06054b50;
        private const int CentralDirectorySignature = 0x02014b50;
        private const int LocalHeaderSignature = 0x04034b50;

        /// <summary>
        /// Extracts every file of the zip into destinationFolder, keeping the folders of the zip.
        /// Existing files are replaced only when overwrite is true. On failure returnMessage tells
        /// why and the result is false; files extracted before then stay.
        /// </summary>
        public bool ExtractFilesFromFile(string destinationFolder, bool overwrite, string zipFilePath, ref string returnMessage)
        {
            // The destination is resolved to a full path once, so that each resolved entry path
            // can be checked against it.
            string root = Path.GetFullPath(destinationFolder);
            using (FileStream stream = File.OpenRead(zipFilePath))
            using (BinaryReader reader = new BinaryReader(stream))
            {
                long end = FindEndOfCentralDirectory(stream, reader);
                if (end < 0)
                {
                    returnMessage = "The file is not a zip archive.";
                    return false;
                }
                // In the end record, the total entry count sits at offset 10 and the central
                // directory's start offset at offset 16.
                stream.Position = end + 10;
                int entryCount = reader.ReadUInt16();
                stream.Position = end + 16;
                long entryPosition = reader.ReadUInt32();

                for (int i = 0; i < entryCount; i++)
                {
                    // The loop seeks on each pass because reading the previous entry's data moved
                    // the stream elsewhere. entryPosition always holds the start of the next
                    // central record.
                    stream.Position = entryPosition;
                    if (reader.ReadInt32() != CentralDirectorySignature)
                    {
                        returnMessage = "The zip archive is damaged.";
                        return false;
                    }
                    stream.Position = entryPosition + 10;
                    int method = reader.ReadUInt16();
                    stream.Position = entryPosition + 20;
                    long compressedSize = reader.ReadUInt32();
                    stream.Position = entryPosition + 28;
                    int nameLength = reader.ReadUInt16();
                    int extraLength = reader.ReadUInt16();
                    int commentLength = reader.ReadUInt16();
                    stream.Position = entryPosition + 42;
                    long localHeader = reader.ReadUInt32();
                    string name = Encoding.UTF8.GetString(reader.ReadBytes(nameLength));
                    // A central record is 46 fixed bytes followed by the name, extra field and
                    // comment. For example, a 10-byte name with no extra field or comment puts the
                    // next record 56 bytes further on.
                    entryPosition += 46 + nameLength + extraLength + commentLength;

                    // Backslashes in names become '/' before the path is resolved. A name such as
                    // "../x.css" resolves outside root, fails the prefix check and stops the whole
                    // extraction with a message.
                    string target = Path.GetFullPath(Path.Combine(root, name.Replace('\\', '/')));
                    if (!target.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                    {
                        returnMessage = "The zip archive names a file outside the folder: " + name;
                        return false;
                    }
                    // Names ending in '/' are folder entries and have no data to write.
                    if (name.EndsWith("/"))
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    // An existing file is left as it is, without an error, when overwrite is
                    // false.
                    if (File.Exists(target) && !overwrite)
                    {
                        continue;
                    }
                    // Method 0 is stored and 8 is deflate. Folder entries and skipped files are
                    // handled first, so an unsupported method only fails an entry that would
                    // actually be written.
                    if (method != 0 && method != 8)
                    {
                        returnMessage = "Unsupported compression method in " + name;
                        return false;
                    }

                    // The local header's name and extra lengths can differ from the central
                    // record's. The data offset is therefore 30 plus the local lengths, not the
                    // central ones.
                    stream.Position = localHeader + 26;
                    int localNameLength = reader.ReadUInt16();
                    int localExtraLength = reader.ReadUInt16();
                    stream.Position = localHeader + 30 + localNameLength + localExtraLength;
                    byte[] data = reader.ReadBytes((int)compressedSize);

                    // The parent folder is created because an archive may list files without
                    // listing their folders.
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    using (FileStream output = File.Create(target))
                    {
                        if (method == 0)
                        {
                            output.Write(data, 0, data.Length);
                        }
                        else
                        {
                            using (DeflateStream inflater = new DeflateStream(new MemoryStream(data), CompressionMode.Decompress))
                            {
                                inflater.CopyTo(output);
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Position of the end of central directory record, searched backwards over the longest
        /// possible archive comment; -1 when there is none.
        /// </summary>
        private static long FindEndOfCentralDirectory(Stream stream, BinaryReader reader)
        {
            // The end record is at least 22 bytes long and can be followed by a comment of up to
            // 65535 bytes. The scan therefore starts 22 bytes from the end and goes back at most
            // that far. A file shorter than 22 bytes starts below zero and returns -1 at once.
            for (long position = stream.Length - 22; position >= 0 && position >= stream.Length - 22 - 65535; position--)
            {
                stream.Position = position;
                if (reader.ReadInt32() == EndOfCentralDirectorySignature)
                {
                    return position;
                }
            }
            return -1;
        }
    }
}
