<%@ Control Language="C#" Inherits="Core.Web.Controls.Layout.UserView" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Import Namespace="Core.Web.Objects.Utility" %>
<%@ Register TagPrefix="common" TagName="SpanButton" Src="~/Controls/Common/SpanButton.ascx" %>
<div class="UserView">
    <p class="Welcome"><%= UI.Current.Welcome %><% if (!string.IsNullOrEmpty(CustomerName)) { %>, <%= CustomerName %><% } %></p>
    <% if (CurrentCustomer != null) { %>
    <ul>
        <li><a href="<%= UrlBuilder.Profile %>"><%= UI.Current.ViewProfile %></a></li>
        <li><a href="<%= UrlBuilder.OrderHistoryUrl %>"><%= UI.Current.OrderHistory %></a></li>
        <li><a href="<%= UrlBuilder.WishListUrl %>"><%= UI.Current.WishList %></a> (<span id="wishListSize"><%= WishListSize %></span>)</li>
    </ul>
    <% } %>
    <common:SpanButton ID="LogoutButton" runat="server" OnClick="LogoutHandler" />
</div>
