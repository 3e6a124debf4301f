<%@ Control Language="C#" Inherits="Core.Web.Controls.Products.ProductDetails" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Register TagPrefix="products" TagName="ProductFileRepeater" Src="~/Controls/Products/ProductFileRepeater.ascx" %>
<%@ Register TagPrefix="products" TagName="ProductReviews" Src="~/Controls/Products/ProductReviews.ascx" %>
<div class="ProductDetails">
    <h2><%= Config<UI>.Current.ProductDescription %></h2>
    <div class="Description"><%= CurrentProduct.Description %></div>
    <div class="Files">
        <products:ProductFileRepeater ID="PreviewProductFileRepeater" runat="server" FreeDownload="true" />
        <products:ProductFileRepeater ID="ProductFileRepeater" runat="server" FreeDownload="false" />
    </div>
    <products:ProductReviews ID="Reviews" runat="server" />
</div>
