<%@ Control Language="C#" Inherits="Core.Web.Controls.Customers.WishListProducts" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Register TagPrefix="common" Namespace="Core.Web.Controls.Common" Assembly="Core.Web" %>
<%@ Register TagPrefix="products" TagName="DefaultLinkPaginator" Src="~/Controls/Products/DefaultLinkPaginator.ascx" %>
<%@ Register TagPrefix="customers" TagName="WishListRepeater" Src="~/Controls/Customers/WishListRepeater.ascx" %>
<div id="<%= ClientID %>" class="WishListProducts">
    <div class="ListingHeader">
        <span class="Total"><%= GetProductsTotalText() %></span>
        <span class="Sorting"><%= Config<UI>.Current.SortBy %> <common:SortChanger ID="ProductsSortChanger" runat="server" AutoPostBack="true" /></span>
        <span class="PageSize"><%= Config<UI>.Current.RecordsPerPage %> <common:PageSizeChanger ID="PageSizeControl" runat="server" AutoPostBack="true" /></span>
    </div>
    <products:DefaultLinkPaginator ID="TopPaginator" runat="server" />
    <customers:WishListRepeater ID="Repeater" runat="server" />
    <% if (IsEmpty) { %><p class="NoProducts"><%= Config<UI>.Current.WishListIsEmpty %></p><% } %>
    <products:DefaultLinkPaginator ID="BottomPaginator" runat="server" />
</div>
