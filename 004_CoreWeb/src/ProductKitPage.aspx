<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.ProductKitPage" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Import Namespace="Core.Web.Objects.Utility" %>
<%@ Register TagPrefix="layout" TagName="BreadCrumbs" Src="~/Controls/Layout/BreadCrumbs.ascx" %>
<%@ Register TagPrefix="products" TagName="ProductAverageRating" Src="~/Controls/Products/ProductAverageRating.ascx" %>
<%@ Register TagPrefix="products" TagName="ProductShortDetails" Src="~/Controls/Products/ProductShortDetails.ascx" %>
<%@ Register TagPrefix="kits" TagName="ProductKitDetails" Src="~/Controls/ProductKits/ProductKitDetails.ascx" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="Content" runat="server">
    <layout:BreadCrumbs ID="BreadCrumbs" runat="server" />
    <div class="ProductPage ProductKitPage">
        <h1><%= HttpUtility.HtmlEncode(CurrentProduct.Title) %></h1>
        <products:ProductAverageRating ID="AverageRating" runat="server" />
        <products:ProductShortDetails ID="ShortDetails" runat="server" />
        <div class="ProductActions">
            <%  var compareUrls = new System.Collections.Generic.List<string>(norteNia.Core.IoC.IoC.Resolve<Core.BLL.Comparing.ProductCompareRequest>().Urls);
                if (!compareUrls.Contains(CurrentProduct.Url)) { compareUrls.Add(CurrentProduct.Url); } %>
            <a class="Compare" href="<%= UrlBuilder.GetCompareUrl(compareUrls) %>" onclick="Core.Web.addToCompare('<%= UrlBuilder.BaseUrl %>CompareService.aspx', <%= CurrentProduct.ProductID %>, this.href); return false;"><%= Config<UI>.Current.Compare %></a>
            <% if (ShowAddToWishList) { %>
            <a class="AddToWishList" href="javascript:void(0);" onclick="Core.Web.addToWishList('<%= UrlBuilder.WishListServiceUrl %>', <%= CurrentProduct.ProductID %>, this); return false;"><%= Config<UI>.Current.AddToWishList %></a>
            <% } %>
        </div>
        <kits:ProductKitDetails ID="Details" runat="server" />
    </div>
</asp:Content>
