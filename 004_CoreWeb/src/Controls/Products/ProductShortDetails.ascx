<%@ Control Language="C#" Inherits="Core.Web.Controls.Products.ProductShortDetails" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Import Namespace="Core.Web.Objects.Utility" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="products" TagName="ProductImages" Src="~/Controls/Products/ProductImages.ascx" %>
<div id="<%= ClientID %>" class="ProductShortDetails">
    <products:ProductImages ID="Images" runat="server" />
    <dl class="ProductInfo">
        <dt><%= Config<UI>.Current.ProductCode %></dt><dd class="Reference"><%= ProductReference %></dd>
        <dt>Availability</dt><dd class="Availability"><%= Availability %></dd>
        <% if (ShowSupplier) { %><dt><%= Config<UI>.Current.Supplier %></dt><dd class="Supplier"><%= Supplier %></dd><% } %>
        <% if (ShowManufacturer) { %><dt><%= Config<UI>.Current.Manufacturer %></dt><dd class="Manufacturer"><%= Manufacturer %></dd><% } %>
        <dt><%= Config<UI>.Current.Price %></dt><dd class="Price"><%= UserMoney(Price) %></dd>
    </dl>
    <asp:Repeater ID="AttributesRepeater" runat="server">
        <HeaderTemplate><dl class="ProductAttributes"></HeaderTemplate>
        <ItemTemplate><dt><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Attribute.Name"))) %></dt><dd><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("SelectedValue.Value"))) %></dd></ItemTemplate>
        <FooterTemplate></dl></FooterTemplate>
    </asp:Repeater>
    <div class="Buy">
        <span class="Quantity" <%= IsProductQuantable ? string.Empty : "style=\"display: none;\"" %>><%= Config<UI>.Current.Quantity %>
            <core:TextBox ID="QuantityField" runat="server" Text="1" MaxLength="4" Columns="4" /></span>
        <asp:HiddenField ID="QuantityHiddenField" runat="server" Value="1" />
        <% if (InStock) { %>
        <a class="BuyButton" href="javascript:void(0);" onclick="buyProduct(<%= CurrentProduct.ProductID %>, {serviceUrl: '<%= UrlBuilder.BasketServiceUrl %>', quantityFieldID: '<%= QuantityFieldID %>'}); return false;"><span><%= Config<UI>.Current.BuyButtonTitle %></span></a>
        <% } else { %>
        <span class="OutOfStock"><%= Config<UI>.Current.ProductOutOfStock %></span>
        <% } %>
    </div>
</div>
<script type="text/javascript" src="<%= norteNia.BLL.Utilities.UrlProvider.BaseUrl %>Files/js/Core.Web.Catalogue.js"></script>
