<%@ Control Language="C#" Inherits="Core.Web.Controls.SearchResult.SearchResultListing" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Register TagPrefix="common" Namespace="Core.Web.Controls.Common" Assembly="Core.Web" %>
<%@ Register TagPrefix="products" TagName="DefaultLinkPaginator" Src="~/Controls/Products/DefaultLinkPaginator.ascx" %>
<%@ Register TagPrefix="search" TagName="SearchResultTabMenu" Src="~/Controls/SearchResult/SearchResultTabMenu.ascx" %>
<div id="<%= ClientID %>" class="SearchResultListing">
    <search:SearchResultTabMenu ID="SearchResultTabMenu" runat="server" />
    <div class="ListingHeader" <%= IsVisible ? string.Empty : "style=\"display: none;\"" %>>
        <span class="Total">Total: <strong><%= Count %></strong> <%= GetCurrentEntityPageSizeChangerTitle() %></span>
        <span class="Sorting"><%= Config<UI>.Current.SortBy %> <common:SortChanger ID="ProductsSortChanger" runat="server" AutoPostBack="true" /></span>
        <span class="PageSize"><%= Config<UI>.Current.RecordsPerPage %> <common:PageSizeChanger ID="PageSizeControl" runat="server" AutoPostBack="true" /></span>
    </div>
    <products:DefaultLinkPaginator ID="TopPaginator" runat="server" />
    <% if (!IsVisible) { %><p class="NoResults"><%= string.Format(Config<UI>.Current.EmptySearchResultsMessageTemplate, GetCurrentEntityPageSizeChangerTitle()) %></p><% } %>
    <ul class="SearchResults">
        <asp:Repeater ID="SearchResultRepeater" runat="server" />
    </ul>
    <products:DefaultLinkPaginator ID="BottomPaginator" runat="server" />
</div>
<script type="text/javascript" src="<%= norteNia.BLL.Utilities.UrlProvider.BaseUrl %>Files/js/Core.Web.Catalogue.js"></script>
