<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.SearchResults" %>
<%@ Register TagPrefix="layout" TagName="BreadCrumbs" Src="~/Controls/Layout/BreadCrumbs.ascx" %>
<%@ Register TagPrefix="search" TagName="SearchResultListing" Src="~/Controls/SearchResult/SearchResultListing.ascx" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="Content" runat="server">
    <layout:BreadCrumbs ID="BreadCrumbs" runat="server" />
    <div class="SearchResultsPage">
        <h1><%= HttpUtility.HtmlEncode(PageTitle) %></h1>
        <search:SearchResultListing ID="SearchResultListing" runat="server" />
    </div>
</asp:Content>
