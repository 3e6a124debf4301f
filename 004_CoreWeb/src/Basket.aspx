<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.Basket" %>
<%@ Register TagPrefix="layout" TagName="BreadCrumbs" Src="~/Controls/Layout/BreadCrumbs.ascx" %>
<%@ Register TagPrefix="basket" TagName="OrderItems" Src="~/Controls/Basket/OrderItems.ascx" %>
<%@ Register TagPrefix="basket" TagName="DiscountList" Src="~/Controls/Basket/DiscountList.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<asp:Content ID="HeaderContent" ContentPlaceHolderID="Header" runat="server">
    <script type="text/javascript" src="<%= ResolveUrl("~/Files/js/Core.Web.Shopping.js") %>"></script>
</asp:Content>
<asp:Content ID="MainContent" ContentPlaceHolderID="Content" runat="server">
    <layout:BreadCrumbs ID="BreadCrumbs" runat="server" />
    <div class="BasketPage">
        <h1><%= HttpUtility.HtmlEncode(Metadata.Name) %></h1>
        <nbll:UpdatePanel ID="OrderItemsUP" runat="server">
            <ContentTemplate>
                <basket:OrderItems ID="OrderItems" runat="server" />
            </ContentTemplate>
        </nbll:UpdatePanel>
        <basket:DiscountList ID="DiscountList" runat="server" />
    </div>
</asp:Content>
