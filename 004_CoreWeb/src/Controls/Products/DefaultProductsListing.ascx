<%@ Control Language="C#" Inherits="Core.Web.Controls.Products.DefaultProductsListing" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Register TagPrefix="common" Namespace="Core.Web.Controls.Common" Assembly="Core.Web" %>
<%@ Register TagPrefix="products" TagName="DefaultLinkPaginator" Src="~/Controls/Products/DefaultLinkPaginator.ascx" %>
<%@ Register TagPrefix="products" TagName="ProductRepeater" Src="~/Controls/Products/ProductRepeater.ascx" %>
<div id="<%= ClientID %>" class="ProductsListing">
    <div class="ListingHeader">
        <span class="Total"><%= GetProductsTotalText() %></span>
        <span class="Sorting"><%= Config<UI>.Current.SortBy %> <common:SortChanger ID="ProductsSortChanger" runat="server" AutoPostBack="true" /></span>
        <span class="PageSize"><%= Config<UI>.Current.RecordsPerPage %> <common:PageSizeChanger ID="PageSizeControl" runat="server" AutoPostBack="true" /></span>
    </div>
    <products:DefaultLinkPaginator ID="TopPaginator" runat="server" />
    <products:ProductRepeater ID="ProductRepeater" runat="server" />
    <products:DefaultLinkPaginator ID="BottomPaginator" runat="server" />
</div>
