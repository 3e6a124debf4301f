/*
 * Holds one uploaded file's location, thumbnail, titles, attached data and status flags, giving
 * each instance a GUID string identifier unless a caller supplies one.
 */
namespace norteNia.Integration.SwfUpload.Model
{
    public class File
    {
        public string Path { get; set; }
        public string Url { get; set; }

        public Thumbnail Thumbnail { get; set; }
        public string Title { get; set; }

        public string FormatedTitle { get; set; }
        public string UniqueID { get; set; }

        public object Data { get; set; }
        
        public bool IsDeleted { get; set; }

        public bool IsNew { get; set; }

        public bool IsMain { get; set; }

        public File()
        {
            UniqueID = System.Guid.NewGuid().ToString();
        }

        public File(object data) : this()
        {
            Data = data;
        }

        /// <summary>
        /// Chains through the data constructor, then overwrites the generated GUID with the given
        /// identifier, storing null as given.
        /// </summary>
        public File(string uniqueID, object data) : this(data)
        {
            UniqueID = uniqueID;
        }
    }
}
