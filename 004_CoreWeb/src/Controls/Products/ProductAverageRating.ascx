<%@ Control Language="C#" Inherits="Core.Web.Controls.Products.ProductAverageRating" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<div class="AverageRating <%= GetProductRatingClass() %>">
    <span class="Title"><%= Config<UI>.Current.Rating %>:</span>
    <span class="Value"><%= CurrentProduct.AverageRating.Value.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) %></span>
</div>
