<%@ Control Language="C#" Inherits="Core.Web.Controls.Products.DefaultLinkPaginator" %>
<script runat="server">
    // Some listings build their page addresses without the site's address (search results).
    protected string PageLink(int pageIndex)
    {
        string url = GetPageUrl(pageIndex);
        return url.Contains("://") ? url : norteNia.BLL.Utilities.UrlProvider.BaseUrl + url;
    }
</script>
<div class="Paginator">
    <% if (CurrentPage > 0) { %><a class="Previous" href="<%= PageLink(CurrentPage - 1) %>">&laquo;</a><% } %>
    <% for (int pageIndex = StartIndex; pageIndex <= EndIndex; pageIndex++) { %>
        <% if (pageIndex == CurrentPage) { %><span class="Current"><%= pageIndex + 1 %></span><% } else { %><a href="<%= PageLink(pageIndex) %>"><%= pageIndex + 1 %></a><% } %>
    <% } %>
    <% if (CurrentPage < PageCount - 1) { %><a class="Next" href="<%= PageLink(CurrentPage + 1) %>">&raquo;</a><% } %>
</div>
