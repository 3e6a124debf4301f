/*
 * Describes a serializable file media category by id, title and list of extensions. It tells
 * whether a file name belongs to the category by checking the name's ending against each
 * extension.
 */
using System;

namespace norteNia.BLL.Files
{
	[Serializable]
    public class FileMediaType
    {
        private int typeID;
        private string title;
        /// <summary>
        /// Defaults to an empty array, so IsCurrentMediaType returns false when no extensions are
        /// given.
        /// </summary>
        private string[] extensions = new string[0];

        public int TypeID
        {
            get { return typeID; }
            set { typeID = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string[] Extensions
        {
            get { return extensions; }
            set { extensions = value; }
        }

        public FileMediaType()
        {
        }

        public FileMediaType(int typeID, string title)
        {
            this.typeID = typeID;
            this.title = title;
        }

        public FileMediaType(int typeID, string title, string[] extensions)
        {
            this.typeID = typeID;
            this.title = title;
            this.extensions = extensions;
        }

        public virtual bool IsCurrentMediaType(string fileName)
        {
            foreach (string ext in extensions)
            {
                // The name is trimmed and lowercased but extensions are compared as stored, so
                // they must be lowercase. For example, " Photo.JPG " becomes "photo.jpg" and
                // matches ".jpg" but not ".JPG". A plain suffix check also lets "jpg" without a
                // dot match "xjpg".
                if (fileName.Trim().ToLower().EndsWith(ext))
                    return true;
            }
            return false;
        }
    }
}
