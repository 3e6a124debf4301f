/*
 * Defines the display text for media category entities: a dictionary from field keys to label
 * text, which the constructor fills, and two tab titles. FieldStrings returns the same dictionary
 * object that the public field holds, so entries added later through either one are visible
 * through both.
 */
namespace Core.DBO.Config.Media
{
    using System;
    using norteNia.Core.Config;
    using norteNia.Core.Config.Attributes;
    using norteNia.Core.Config.Constants.Providers;

    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Media/MediaCategoryConfig.xml")]
    public class MediaCategoryConfig : norteNia.Core.Config.Constants.Config<MediaCategoryConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
    {
        public ExtendedDictionary<string, string> FieldStrings
        {
            get { return fieldStrings; }
        }

        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

        public string DetailsTabTitle = "Details";
        public string CategoryFilesTabTitle = "Category Files";

        public MediaCategoryConfig()
        {
            fieldStrings.Add("Title", "Title");
            // The dotted key Parent.Title and the bare key Parent below carry the same label, so
            // either form of the field name finds text.
            fieldStrings.Add("Parent.Title", "Parent Category");
            fieldStrings.Add("CategoryType.Title", "Category Type");

            fieldStrings.Add("Parent", "Parent Category");
            fieldStrings.Add("CategoryType", "Category Type");
        }
    }
}
