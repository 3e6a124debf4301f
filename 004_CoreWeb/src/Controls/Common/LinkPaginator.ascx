<%@ Control Language="C#" Inherits="Core.Web.Controls.Common.LinkPaginator" %>
<div class="Paginator">
    <% if (CurrentPage > 0) { %><a class="Previous" href="<%= GetPageUrl(CurrentPage - 1) %>">&laquo;</a><% } %>
    <% for (int i = StartIndex; i <= EndIndex; i++) { %>
        <% if (i == CurrentPage) { %><span class="Current"><%= i + 1 %></span><% } else { %><a href="<%= GetPageUrl(i) %>"><%= i + 1 %></a><% } %>
    <% } %>
    <% if (CurrentPage < PageCount - 1) { %><a class="Next" href="<%= GetPageUrl(CurrentPage + 1) %>">&raquo;</a><% } %>
</div>
