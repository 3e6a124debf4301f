using System.IO;

namespace norteNia.BLL.Utilities
{
    /// <summary>
    /// File system helpers.
    /// </summary>
    public static class FileUtility
    {
        /// <summary>
        /// Gets a path that no file takes yet: the path itself when it is free, otherwise the name
        /// with "_1", "_2", ... before its extension, e.g. "pic_1.jpg".
        /// </summary>
        public static string GenarateUniqueFileName(string path)
        {
            string directory = Path.GetDirectoryName(path);
            string name = Path.GetFileNameWithoutExtension(path);
            string extension = Path.GetExtension(path);
            string result = path;
            for (int i = 1; File.Exists(result); i++)
            {
                result = Path.Combine(directory, name + "_" + i + extension);
            }
            return result;
        }
    }
}
