<%@ Control Language="C#" Inherits="Core.Web.Controls.SearchResult.SearchResultRepeaterItems.SearchResultRepeaterItem" %>
<%@ Import Namespace="Core.Web.Objects.Utility" %>
<li class="SearchResult Category">
    <h3 class="Title"><a href="<%= UrlBuilder.GetCategoryUrl(Document.Item.Url) %>"><%= HttpUtility.HtmlEncode(Document.Item.Title) %></a></h3>
    <span class="Relevance"><%= GetRelevance(Document.IsFeatured, Document.PercentRelevance) %></span>
    <div class="Summary"><%= HttpUtility.HtmlEncode(norteNia.Core.Utilities.TextUtility.CutTags(Document.Item.ShortDescription, 20)) %></div>
</li>
