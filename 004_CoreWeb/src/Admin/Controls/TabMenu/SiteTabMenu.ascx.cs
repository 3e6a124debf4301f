/*
 * Tab container for the site entity, which takes its current item and change events from the site
 * bean in entity storage.
 */
using System.Web;
using System.Web.UI;
using norteNia.BLL.Web;
using norteNia.Core.EventArguments;
using Core.DBO.Entity.SiteOptions;
using Core.Web.Admin.Controls.Popup;
using Core.Web.Admin.PageElements;
using Core.Web.Admin.Controls.TabMenu; 
namespace Core.Web.Admin.Controls.TabMenu
{
    public class SiteTabContainer : EntityTabContainer<Core.DBO.Entity.SiteOptions.Site>
    {

    }
}
