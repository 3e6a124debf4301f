<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.Compare" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Import Namespace="Core.Web.Objects.Utility" %>
<%@ Import Namespace="Core.BLL.Comparing" %>
<%@ Import Namespace="Core.DBO.Entity.Products" %>
<%@ Import Namespace="Core.DBO.Entity.Attributes" %>
<%@ Register TagPrefix="layout" TagName="BreadCrumbs" Src="~/Controls/Layout/BreadCrumbs.ascx" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="Content" runat="server">
    <layout:BreadCrumbs ID="BreadCrumbs" runat="server" />
    <div class="ComparePage">
        <h1><%= Config<MetaDataConfig>.Current.CompareHeader %></h1>
        <%  ProductCompareSummary summary = norteNia.Core.IoC.IoC.Resolve<ProductCompareSummary>();
            System.Collections.Generic.List<string> urls = new System.Collections.Generic.List<string>();
            foreach (Product product in summary.Products) { urls.Add(product.Url); } %>
        <% if (summary.Products.Count == 0) { %>
        <p class="NoProducts">There are no products to compare.</p>
        <% } else { %>
        <table class="CompareTable">
            <tr class="Products">
                <th></th>
                <% foreach (Product product in summary.Products) { %>
                <th><a href="<%= UrlBuilder.GetProductDetailsUrl(product) %>"><%= HttpUtility.HtmlEncode(product.Title) %></a>
                    <a class="Remove" href="<%= UrlBuilder.GetCompareUrl(urls, product.Url) %>">remove</a></th>
                <% } %>
            </tr>
            <tr class="Price">
                <th><%= Config<UI>.Current.Price %></th>
                <% foreach (Product product in summary.Products) { %><td><%= UserMoney(product.Price) %></td><% } %>
            </tr>
            <% foreach (ProductCompareLine line in summary.Lines) { %>
            <tr>
                <th><%= HttpUtility.HtmlEncode(line.Attribute.Name) %></th>
                <% foreach (Product product in summary.Products) {
                       AttributeValue value;
                       line.Values.TryGetValue(product.Url, out value); %>
                <td><%= value != null ? HttpUtility.HtmlEncode(value.Value) : "&ndash;" %></td>
                <% } %>
            </tr>
            <% } %>
        </table>
        <% } %>
    </div>
</asp:Content>
