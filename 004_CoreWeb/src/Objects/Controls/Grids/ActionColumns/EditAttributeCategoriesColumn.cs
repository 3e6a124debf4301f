/*
 * Action column that takes an attribute row to its related-categories page, with its title and
 * tooltip from configuration and Write as its minimal permission level. A click builds the URL
 * from the row ID, queues a redirection parameter naming the attribute categories tab, then
 * redirects.
 */
using Core.Web.Constants;
using Core.Web.Objects.EntityUrls.Config;
using Core.Web.Objects.Utility;
using norteNia.Controls.Collections.GridColumns;
using norteNia.Core.Config.Constants;
using norteNia.Core.Security;
using System.Web;

namespace Core.Web.Objects.Controls.Grids.ActionColumns
{
    public class EditAttributeCategoriesColumn : ActionColumn
    {
        public override string ActionTemplate
        {
            get { return Config<Core.Web.Constants.Actions>.Current.EditRelatedCategoriesActionTemplate; }
        }

        public override string ActionPattern
        {
            get { return Config<Core.Web.Constants.Actions>.Current.EditRelatedCategoriesActionPattern; }
        }

        public EditAttributeCategoriesColumn()
        {
            Title = Config<Core.Web.Constants.UI.ActionsUI>.Current.EditAttributeRelatedCategoriesActionTitle;
            ToolTip = Config<Core.Web.Constants.UI.ActionsUI>.Current.EditAttributeRelatedCategoriesActionDescription;

            MinimalPermissionLevel = PermissionTypes.Write;
        }

        public override void ColumnClickHandler(int id)
        {
            string url = UrlBuilder.GetAttributeRelatedItemsUrl(id);

            // Added before the redirect, because Response.Redirect with only a URL ends the
            // current response and no code after it runs.
            Global.RedirectionParametersManager.Add(
                Config<RedirectionParametersConfig>.Current.ActiveTabKey,
                Config<RedirectionParametersConfig>.Current.AttributeCategoriesTabID);

            HttpContext.Current.Response.Redirect(url);
        }
    }
}
