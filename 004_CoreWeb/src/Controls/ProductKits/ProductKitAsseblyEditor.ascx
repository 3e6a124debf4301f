<%@ Control Language="C#" Inherits="Core.Web.Controls.ProductKits.ProductKitAsseblyEditor" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Import Namespace="Core.Web.Objects.Utility" %>
<%@ Import Namespace="Core.Web.Objects.Shopping.ProductKits" %>
<div id="<%= ClientID %>" class="KitAssemblyEditor">
    <h3><%= Config<UI>.Current.CustomizeYourKit %></h3>
    <table class="KitItems">
        <tr><th><%= Config<UI>.Current.KitCategory %></th><th><%= Config<UI>.Current.KitItem %></th><th><%= Config<UI>.Current.SubtotalColumnName %></th></tr>
        <% foreach (KitAssemblyItem item in DisplayedItems) { %>
        <tr>
            <td><%= HttpUtility.HtmlEncode(item.Category.Name) %></td>
            <td><%= CreateKitItemDropDown(item) %>
                <a id="<%= LinkID(item) %>" class="Details" href="<%= item.SelectedProductKitItem != null ? UrlBuilder.GetProductDetailsUrl(item.SelectedProductKitItem.Product) : "#" %>">&raquo;</a></td>
            <td id="<%= PriceID(item) %>" class="Price"><%= UserMoney(item.SubTotal) %></td>
        </tr>
        <% } %>
    </table>
</div>
<script type="text/javascript" src="<%= norteNia.BLL.Utilities.UrlProvider.BaseUrl %>Files/js/Core.Web.Catalogue.js"></script>
<script type="text/javascript">
    <% foreach (KitAssemblyItem item in DisplayedItems) { %>
    document.getElementById('<%= SelectID(item) %>').onchange = function () {
        Core.Web.updateKitItem('<%= UrlBuilder.ProductKitServiceUrl %>', this, <%= item.Category.CategoryID %>, '<%= LinkID(item) %>', '<%= PriceID(item) %>');
    };
    <% } %>
</script>
