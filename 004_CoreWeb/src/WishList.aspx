<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.Objects.Web.BaseFrontPage" %>
<%@ Implements Interface="Core.Web.Objects.Presentation.ICustomerPage" %>
<%@ Implements Interface="Core.Web.Objects.Presentation.IPageablePage" %>
<%@ Implements Interface="norteNia.BLL.Controls.IBreadCrumbsPage" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="norteNia.BLL.Controls" %>
<%@ Import Namespace="norteNia.BLL.Utilities" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Import Namespace="Core.Web.Objects.Presentation" %>
<%@ Import Namespace="Core.Web.Objects.Utility" %>
<%@ Register TagPrefix="layout" TagName="BreadCrumbs" Src="~/Controls/Layout/BreadCrumbs.ascx" %>
<%@ Register TagPrefix="customers" TagName="WishListProducts" Src="~/Controls/Customers/WishListProducts.ascx" %>
<script runat="server">
    // The wish list of the signed-in customer (UrlBuilder.WishListUrl, GetWishListUrl); the
    // listing control reads the customer and the page number from the page.
    private Core.DBO.Entity.Customers.Customer currentCustomer;
    private readonly List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();

    public Core.DBO.Entity.Customers.Customer CurrentCustomer
    {
        get
        {
            if (currentCustomer == null && norteNia.BLL.Security.SecurityController.CurrentUser != null)
            {
                currentCustomer = Core.DBO.Service.Customers.CustomerService.Instance.GetCustomerByAccount(norteNia.BLL.Security.SecurityController.CurrentUser);
            }
            return currentCustomer;
        }
    }

    /// Zero-based; the page number in the address is one-based.
    public int CurrentPage
    {
        get
        {
            int pageNumber = RequestParamParser.InGet(Config<UrlConstants>.Current.PageRequestParam, 1);
            return pageNumber > 0 ? pageNumber - 1 : 0;
        }
    }

    public List<BreadCrumbsItem> Path
    {
        get { return path; }
    }

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        // Only a signed-in customer has a wish list.
        if (CurrentCustomer == null)
        {
            Response.Redirect(UrlBuilder.Authorization);
        }
        path.Add(new BreadCrumbsItem(ContentPageManager.Default.Header, UrlBuilder.Home));
        path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.WishListHeader));
        Metadata.Title = Config<MetaDataConfig>.Current.WishListTitle;
        Metadata.Name = Config<MetaDataConfig>.Current.WishListHeader;
    }
</script>
<asp:Content ID="MainContent" ContentPlaceHolderID="Content" runat="server">
    <layout:BreadCrumbs ID="BreadCrumbs" runat="server" />
    <div class="WishListPage">
        <h1><%= Config<MetaDataConfig>.Current.WishListHeader %></h1>
        <customers:WishListProducts ID="WishListProducts" runat="server" />
    </div>
</asp:Content>
