namespace Core.Web.Admin.Controls.Grids
{
    /// <summary>
    /// Grid of the sites (SiteListing).
    /// </summary>
    public class SiteGridView : CoreGridView<Core.DBO.Entity.SiteOptions.Site>
    {
    }
}
