<%@ Control Language="C#" Inherits="Core.Web.Controls.Products.DefaultLinkPaginator" %>
<div class="Paginator">
    <% if (CurrentPage > 0) { %><a class="Previous" href="<%= GetPageUrl(CurrentPage - 1) %>">&laquo;</a><% } %>
    <% for (int pageIndex = StartIndex; pageIndex <= EndIndex; pageIndex++) { %>
        <% if (pageIndex == CurrentPage) { %><span class="Current"><%= pageIndex + 1 %></span><% } else { %><a href="<%= GetPageUrl(pageIndex) %>"><%= pageIndex + 1 %></a><% } %>
    <% } %>
    <% if (CurrentPage < PageCount - 1) { %><a class="Next" href="<%= GetPageUrl(CurrentPage + 1) %>">&raquo;</a><% } %>
</div>
