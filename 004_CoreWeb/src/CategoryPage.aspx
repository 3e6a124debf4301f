<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.CategoryPage" %>
<%@ Register TagPrefix="layout" TagName="BreadCrumbs" Src="~/Controls/Layout/BreadCrumbs.ascx" %>
<%@ Register TagPrefix="categories" TagName="SubCategories" Src="~/Controls/Categories/SubCategories.ascx" %>
<%@ Register TagPrefix="products" TagName="CategoryProducts" Src="~/Controls/Products/CategoryProducts.ascx" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="Content" runat="server">
    <layout:BreadCrumbs ID="BreadCrumbs" runat="server" />
    <div class="CategoryPage">
        <h1><%= HttpUtility.HtmlEncode(CurrentCategory.Name) %></h1>
        <div class="Description"><%= CurrentCategory.Description %></div>
        <categories:SubCategories ID="SubCategories" runat="server" />
        <products:CategoryProducts ID="Products" runat="server" />
    </div>
</asp:Content>
