<%@ Control Language="C#" Inherits="Core.Web.Controls.Vouchers.VoucherDetails" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Import Namespace="Core.Web.Objects.Utility" %>
<div id="<%= ClientID %>" class="VoucherDetails">
    <dl class="ProductInfo">
        <dt><%= Config<UI>.Current.ProductCode %></dt><dd class="Reference"><%= HttpUtility.HtmlEncode(CurrentProduct.Reference) %></dd>
        <dt><%= Config<UI>.Current.Price %></dt><dd class="Price"><%= UserMoney(CurrentProduct.Price) %></dd>
    </dl>
    <div class="Summary"><%= CurrentProduct.Summary %></div>
    <div class="Buy">
        <a class="BuyButton" href="javascript:void(0);" onclick="buyProduct(<%= CurrentProduct.ProductID %>, {serviceUrl: '<%= UrlBuilder.BasketServiceUrl %>'}); return false;"><span><%= Config<UI>.Current.BuyButtonTitle %></span></a>
    </div>
    <div class="Description">
        <h3><%= Config<UI>.Current.ProductDescription %></h3>
        <%= CurrentProduct.Description %>
    </div>
</div>
<script type="text/javascript" src="<%= norteNia.BLL.Utilities.UrlProvider.BaseUrl %>Files/js/Core.Web.Catalogue.js"></script>
