<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.Default" %>
<%@ Register TagPrefix="common" TagName="PopupActionResult" Src="~/Controls/Common/PopupActionResult.ascx" %>
<%@ Register TagPrefix="products" TagName="SpecialOfferProducts" Src="~/Controls/Products/SpecialOfferProducts.ascx" %>
<%@ Register TagPrefix="products" TagName="FeaturedProducts" Src="~/Controls/Products/FeaturedProducts.ascx" %>
<asp:Content ID="DefaultContent" ContentPlaceHolderID="Content" runat="server">
    <common:PopupActionResult ID="ActionResultView" runat="server" />
    <div class="ContentPage">
        <h1><%= ContentPage.Header %></h1>
        <div class="Text"><%= ContentPage.Content %></div>
    </div>
    <products:SpecialOfferProducts ID="SpecialOfferProducts" runat="server" />
    <% if (IsFeaturedEnabled) { %>
    <products:FeaturedProducts ID="FeaturedProducts" runat="server" />
    <% } %>
</asp:Content>
