<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.Objects.Web.BaseFrontPage" %>
<%@ Implements Interface="Core.Web.Objects.Presentation.ISupplierPage" %>
<%@ Implements Interface="Core.Web.Objects.Presentation.IPageablePage" %>
<%@ Implements Interface="Core.Web.Objects.Presentation.IPageableUrlProvider" %>
<%@ Implements Interface="norteNia.BLL.Controls.IBreadCrumbsPage" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="norteNia.BLL.Controls" %>
<%@ Import Namespace="norteNia.BLL.Utilities" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants" %>
<%@ Import Namespace="Core.Web.Objects.Presentation" %>
<%@ Import Namespace="Core.Web.Objects.Utility" %>
<%@ Register TagPrefix="layout" TagName="BreadCrumbs" Src="~/Controls/Layout/BreadCrumbs.ascx" %>
<%@ Register TagPrefix="products" TagName="SupplierProducts" Src="~/Controls/Products/SupplierProducts.ascx" %>
<script runat="server">
    // One supplier's products with paging (UrlBuilder.GetSupplierUrl), as the manufacturer page
    // does for a manufacturer.
    private Core.DBO.Entity.Products.Supplier currentSupplier;
    private readonly List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();

    /// An empty or unknown supplier address gives a 404.
    public Core.DBO.Entity.Products.Supplier CurrentSupplier
    {
        get
        {
            if (currentSupplier == null)
            {
                string url = RequestParamParser.InGet(Config<UrlConstants>.Current.SupplierUrlRequestParamName, string.Empty);
                if (!string.IsNullOrEmpty(url))
                {
                    currentSupplier = Core.DBO.Service.Suppliers.SupplierService.Instance.GetByUrl(url);
                }
                if (currentSupplier == null)
                {
                    throw new HttpException(404, string.Format("Supplier can not be found (url = \"{0}\").", url));
                }
            }
            return currentSupplier;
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

    public string GetPageUrl(int pageNumber)
    {
        return UrlBuilder.GetSupplierUrl(CurrentSupplier, pageNumber + 1);
    }

    public List<BreadCrumbsItem> Path
    {
        get { return path; }
    }

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        path.Add(new BreadCrumbsItem(ContentPageManager.Default.Header, UrlBuilder.Home));
        path.Add(new BreadCrumbsItem(CurrentSupplier.Title));
        Metadata.Title = CurrentSupplier.Title;
    }
</script>
<asp:Content ID="MainContent" ContentPlaceHolderID="Content" runat="server">
    <layout:BreadCrumbs ID="BreadCrumbs" runat="server" />
    <div class="SupplierPage">
        <h1><%= HttpUtility.HtmlEncode(CurrentSupplier.Title) %></h1>
        <products:SupplierProducts ID="Products" runat="server" />
    </div>
</asp:Content>
