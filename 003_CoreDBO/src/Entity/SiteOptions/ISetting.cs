/*
 * A setting with a nullable ID, a title and a string value.
 */
using System;

namespace Core.DBO.Entity.SiteOptions
{

    public interface ISetting
    {
        Nullable<int> SettingID { get; set; }
        string Title { get; set; }
        string StringValue { get; set; }
    }
}
