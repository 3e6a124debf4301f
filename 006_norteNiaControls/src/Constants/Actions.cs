/*
 * Default action names used as postback event keys for paging, buttons, search, details and
 * exports. The ConfigProvider attribute ties the class to an XML file under Config/Controls.
 */
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace norteNia.Controls.Constants
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Controls/Actions.xml")]
    public class Actions : Config<Actions>
    {
        //paginator events
        //event keys:
        public string SetPageNumber = "SetPageNumber";
        public string NextPage = "NextPage";
        public string PrevPage = "PrevPage";
        public string LastPage = "LastPage";
        public string FirstPage = "FirstPage";

        /// <summary>
        /// PageSizeChanger uses this one value both as its handler key and in its postback
        /// reference, so a changed name still matches on both sides.
        /// </summary>
        public string ChangePageSize = "ChangePageSize";

        //buttons actions        
        public string Submit = "Submit";
        public string Cancel = "Cancel";
        public string Search = "Search";
        public string Complete = "Complete";
        public string Stop = "Stop";
        public string Error = "Error";
        public string AdvancedSearch = "AdvancedSearch";
        public string ResetSearch = "ResetSearch";

        public string Clear = "Clear";
        public string MenuItemActivate = "MenuItemActivate";
        public string CreateNewInstance = "CreateNewInstance";

        public string EditDetails = "EditDetails";
        public string ViewDetails = "EditDetails";
        public string Close = "Close";
        public string DeleteItems = "DeleteItems";
        public string UpdateRelation = "UpdateRelation";

        public string ProductExport = "ProductExport";
        public string GoogleProductBaseExport = "GoogleProductBaseExport";
        public string GoogleProductXmlExport = "GoogleProductXmlExport";
    }
}
