namespace Core.Web.Admin
{
    public partial class CoreAdmin
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected Core.Web.Admin.Controls.Limitations LimitationsControl1;
        protected Core.Web.Admin.PageElements.MainMenu MainMenu;
        protected Core.Web.Admin.PageElements.Logout Logout;
        protected System.Web.UI.WebControls.PlaceHolder TopPanel;
        protected Core.Web.Admin.PageElements.SidePanel SidePanelControl;
        protected norteNia.BLL.Controls.BreadCrumbs SiteMap;
        protected Core.Web.Admin.PageElements.PageTitle PageTitleControl;
        protected System.Web.UI.WebControls.ContentPlaceHolder Header;
        protected System.Web.UI.WebControls.ContentPlaceHolder Content;
        protected norteNia.Controls.Tracer TracerControl;
    }
}
