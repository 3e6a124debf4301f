<%@ Control Language="C#" Inherits="Core.Web.Controls.Subscriptions.SubscriptionDetails" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<div id="<%= ClientID %>" class="SubscriptionDetails">
    <dl class="ProductInfo">
        <dt><%= Config<UI>.Current.ProductCode %></dt><dd class="Reference"><%= HttpUtility.HtmlEncode(CurrentProduct.Reference) %></dd>
        <dt><%= Config<UI>.Current.Price %></dt><dd class="Price"><%= UserMoney(CurrentProduct.Price) %></dd>
    </dl>
    <div class="Summary"><%= CurrentProduct.Summary %></div>
    <div class="Description"><%= CurrentProduct.Description %></div>
</div>
