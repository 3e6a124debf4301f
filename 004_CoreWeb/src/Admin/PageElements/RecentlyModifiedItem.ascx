<%@ Control Language="C#" Inherits="Core.Web.Admin.PageElements.RecentlyModifiedItem" %>
<tr class="<%= CssClass %>">
    <td class="<%= GetColor() %>"><%= GetEntityTitle() %></td>
    <td><%= GetLink() %></td>
    <td><%= GetActionDescription() %></td>
    <td><%= GetModificationDate() %></td>
</tr>
