/*
 * Supplies the display text for media file entities: the constructor fills a dictionary from keys
 * to labels, and four tab titles are kept as plain string fields. The public constants give other
 * code the exact keys the constructor uses, so lookups do not have to repeat the literals.
 * FieldStrings returns the dictionary instance itself.
 */
namespace Core.DBO.Config.Media
{
    using System;
    using norteNia.Core.Config;
    using norteNia.Core.Config.Attributes;
    using norteNia.Core.Config.Constants.Providers;

    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Media/MediaFileConfig.xml")]
    public class MediaFileConfig : norteNia.Core.Config.Constants.Config<MediaFileConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
    {
        /// <summary>
        /// Each constant is used as a dictionary key in the constructor, so changing one of these
        /// values also changes the key that callers must look up.
        /// </summary>
        public const string MediaCategoriesKey = "MediaCategories";
        public const string ImageKey = "Image";
        public const string CategoryKey = "Category";
        public const string FileTypeKey = "FileType";

        public ExtendedDictionary<string, string> FieldStrings
        {
            get { return fieldStrings; }
        }

        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

        public string TreeViewTabTitle = "Tree View";
        public string ListingViewTabTitle = "Listing View";
        public string DetailsTabTitle = "Details";
        public string MediaCategoriesTabTitle = "Media Categories";

        public MediaFileConfig()
        {
            fieldStrings.Add("Title", "Title");
            fieldStrings.Add("FileName", "File");
            // ImageKey and CategoryKey are both key and label, so "Image" maps to "Image" and
            // "Category" maps to "Category".
            fieldStrings.Add(ImageKey, ImageKey);
            fieldStrings.Add(CategoryKey, CategoryKey);
            fieldStrings.Add(FileTypeKey, "File Type");
            fieldStrings.Add(MediaCategoriesKey, "Media Categories");
        }
    }
}
