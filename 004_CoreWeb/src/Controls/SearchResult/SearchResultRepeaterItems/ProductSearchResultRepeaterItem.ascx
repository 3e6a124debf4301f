<%@ Control Language="C#" Inherits="Core.Web.Controls.SearchResult.SearchResultRepeaterItems.ProductSearchResultRepeaterItem" %>
<%@ Import Namespace="Core.Web.Objects.Utility" %>
<li class="SearchResult Product">
    <a class="Image" href="<%= UrlBuilder.GetProductDetailsUrl(Document.Item.Url) %>"><img id="Image" runat="server" src='<%# ThumbnailImageUrl %>' alt='<%# HttpUtility.HtmlAttributeEncode(Document.Item.Title) %>' /></a>
    <h3 class="Title"><a href="<%= UrlBuilder.GetProductDetailsUrl(Document.Item.Url) %>"><%= HttpUtility.HtmlEncode(Document.Item.Title) %></a></h3>
    <span class="Relevance"><%= GetRelevance(Document.IsFeatured, Document.PercentRelevance) %></span>
    <div class="Summary"><%= ShortDescription %></div>
    <div id="BuyAndPriceArea" runat="server" class="BuyAndPrice">
        <span class="Price"><%= Price %></span>
        <span id="BuyArea" runat="server" class="Buy" visible="false"><a id="BuyLink" runat="server" href="javascript:void(0);"></a></span>
        <span id="BuyDisabledArea" runat="server" class="BuyDisabled" visible="false"></span>
    </div>
</li>
