<%@ Control Language="C#" Inherits="Core.Web.Controls.Customers.SubscriptionInformationItem" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<div class="Subscription">
    <h4><%= HttpUtility.HtmlEncode(Title) %></h4>
    <div class="Description"><%= Description %></div>
    <dl>
        <dt><%= Config<UI>.Current.SubscriptionStatus %></dt><dd><%= Status %></dd>
        <% if (!string.IsNullOrEmpty(ExpiryDate)) { %><dt><%= Config<UI>.Current.ExpiryDate %></dt><dd><%= ExpiryDate %></dd><% } %>
    </dl>
</div>
