<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.ManufacturerPage" %>
<%@ Register TagPrefix="layout" TagName="BreadCrumbs" Src="~/Controls/Layout/BreadCrumbs.ascx" %>
<%@ Register TagPrefix="products" TagName="ManufacturerProducts" Src="~/Controls/Products/ManufacturerProducts.ascx" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="Content" runat="server">
    <layout:BreadCrumbs ID="BreadCrumbs" runat="server" />
    <div class="ManufacturerPage">
        <h1><%= HttpUtility.HtmlEncode(CurrentManufacturer.Title) %></h1>
        <products:ManufacturerProducts ID="Products" runat="server" />
    </div>
</asp:Content>
