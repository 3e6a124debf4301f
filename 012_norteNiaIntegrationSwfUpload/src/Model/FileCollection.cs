/*
 * Saves uploaded streams under unique, time-based names in a folder mapped from a virtual path,
 * and keeps an in-memory list of File records that describe them. AddFile gets a name from
 * GenerateUniqueFileName, copies the stream to disk, then asks the registered thumbnail generators
 * for a preview, falling back to the file itself. UpdateThumbnails later fills in records that
 * have no thumbnail, reusing one already on disk. ModuleID and MinimalPermissionLevel are not
 * checked here; FileCollectionService reads them before it changes a collection kept in session.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using norteNia.BLL.Utilities;
using norteNia.Core.Logging;
using norteNia.Core.Security;
using norteNia.Core.Utilities;

namespace norteNia.Integration.SwfUpload.Model
{
    public class FileCollection
    {
        #region Fields

        private readonly DirectoryInfo location;
        private readonly DirectoryInfo thumbnailsDirectory;

        private List<File> files = new List<File>();
        private readonly IList<IThumbnailGenerator> thumbnailGenerators = new List<IThumbnailGenerator>();
        /// <summary>
        /// {0} receives the tick count and {1} the extension with its dot, so ticks 501 and
        /// "photo.jpg" give "File501.jpg".
        /// </summary>
        private string fileNameTemplate = "File{0}{1}";
        private int bufferSize = 256;

        private PermissionTypes minimalPermissionLevel = PermissionTypes.Read;

        /// <summary>
        /// Static, so every collection in this process draws names from one shared, increasing tick
        /// sequence.
        /// </summary>
        private static readonly object ticksLock = new object();
        private static long lastTicks;

        #endregion

        #region Properties

        public virtual List<File> Files
        {
            get { return files; }
            set { files = value; }
        }

        public int BufferSize
        {
            get { return bufferSize; }
            set { bufferSize = value; }
        }

        public virtual DirectoryInfo Location
        {
            get { return location; }
        }

        public virtual DirectoryInfo ThumbnailsDirectory
        {
            get { return thumbnailsDirectory; }
        }

        public IList<IThumbnailGenerator> ThumbnailGenerators
        {
            get { return thumbnailGenerators; }
        }

        public string FileNameTemplate
        {
            get { return fileNameTemplate; }
            set { fileNameTemplate = value; }
        }

        public int? ModuleID { get; set; }

        public PermissionTypes MinimalPermissionLevel
        {
            get { return minimalPermissionLevel; }
            set { minimalPermissionLevel = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// MapPath needs HttpContext.Current, so construction only works on a request thread; the
        /// thumbnails folder sits under the mapped location, and both folders are created when
        /// missing.
        /// </summary>
        public FileCollection(string location, string thumbnailsDirectory)
        {
            this.location = new DirectoryInfo(HttpContext.Current.Server.MapPath(location));
            this.thumbnailsDirectory = new DirectoryInfo(Path.Combine(this.location.FullName, thumbnailsDirectory));

            if (!this.location.Exists)
            {
                this.location.Create();
            }

            if (!this.thumbnailsDirectory.Exists)
            {
                this.thumbnailsDirectory.Create();
            }
        }

        public virtual string GenerateUniqueFileName(string fileName)
        {
            long ticks;
            lock (ticksLock)
            {
                // Takes the current ticks but never less than one past the last value issued, so
                // names keep rising even when two calls land in the same tick or the clock moves
                // back: with lastTicks 500 and Now 500 or 490, ticks becomes 501.
                ticks = Math.Max(DateTime.Now.Ticks, lastTicks + 1);
                lastTicks = ticks;
            }
            string name = string.Format(FileNameTemplate, ticks, Path.GetExtension(fileName));

            return GetFullPath(name);

        }

        public virtual string GetFullPath(string fileName)
        {
            return Path.Combine(Location.FullName, fileName);
        }

        public virtual File AddFile(Stream stream, string fileName, string title, HttpContext context)
        {
            string filePath = GenerateUniqueFileName(fileName);

            // Disposing the reader also closes the caller's stream, so that stream can't be read
            // again after AddFile.
            using (BinaryReader reader = new BinaryReader(stream))
            {
                byte[] buffer = new byte[BufferSize];
                using (FileStream output = new FileStream(filePath, FileMode.Create))
                {
                    int count;
                    do
                    {
                        // Each pass writes exactly the bytes read; the loop ends on the first read
                        // that returns 0, and FileMode.Create overwrites any file already at the
                        // path.
                        count = reader.Read(buffer, 0, BufferSize);
                        output.Write(buffer, 0, count);
                    } while (count != 0);
                }
            }

            // The thumbnail is made only after the output stream is closed, so generators see the
            // complete file.
            File newFile = new File() { Path = filePath, Url = WebUtility.GetUrl(filePath, context), Title = title, FormatedTitle = TextUtility.FormatText(title, 20), Thumbnail = GenerateThumbnail(filePath, context), IsNew = true, IsDeleted = false };
            Files.Add(newFile);

            return newFile;
        }

        private Thumbnail GenerateThumbnail(string targetFileName, HttpContext context)
        {
            string extension = Path.GetExtension(targetFileName);
            Thumbnail result = null;

            // Only the first generator whose IsCompatable accepts the extension is used, so the
            // order of ThumbnailGenerators decides which one wins.
            foreach (IThumbnailGenerator generator in ThumbnailGenerators)
            {
                if (generator.IsCompatable(extension))
                {
                    result = generator.GenerateThumbnail(targetFileName, ThumbnailsDirectory.FullName);
                    result.Url = WebUtility.GetUrl(result.Path, context);
                    break;
                }
            }

            if (result == null)
            {
                result = new Thumbnail() { Path = targetFileName, Url = WebUtility.GetUrl(targetFileName, context), IsOwn = true };
            }

            return result;
        }

        private Thumbnail GetThumbnail(string targetFileName)
        {
            string extension = Path.GetExtension(targetFileName);
            // Starts from the file as its own thumbnail, which is kept when no generator matches.
            Thumbnail result = new Thumbnail() { Path = targetFileName, IsOwn = true };

            foreach (IThumbnailGenerator generator in ThumbnailGenerators)
            {
                if (generator.IsCompatable(extension))
                {
                    result = generator.GetThumbnail(targetFileName, ThumbnailsDirectory.FullName);

                    // A thumbnail already on disk is reused; it is only generated when the path
                    // from GetThumbnail doesn't exist.
                    if (!System.IO.File.Exists(result.Path))
                    {
                        result = generator.GenerateThumbnail(targetFileName, ThumbnailsDirectory.FullName);
                    }
                    break;
                }
            }

            // Outside a request the thumbnail gets only a Path and no Url.
            if (HttpContext.Current != null)
            {
                result.Url = WebUtility.GetUrl(result.Path, HttpContext.Current);
            }

            return result;
        }

        public virtual void Clear()
        {
            Files.Clear();
        }

        public void UpdateThumbnails()
        {
            foreach (File file in Files)
            {
                // Failures are logged per file, so one bad file doesn't stop the rest; files that
                // already have a thumbnail are skipped.
                try
                {
                    if (file.Thumbnail == null)
                    {
                        file.Thumbnail = GetThumbnail(file.Path);
                    }
                }
                catch (Exception exception)
                {
                    Logger.LogException(exception);
                }
            }
        }

        #endregion

    }
}
