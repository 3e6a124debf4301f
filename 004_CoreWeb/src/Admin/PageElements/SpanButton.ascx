<%@ Control Language="C#" Inherits="Core.Web.Admin.PageElements.SpanButton" %>
<a href="<%= Action %>" class="<%= CssClass %>" title="<%= ToolTip %>" style="<%= Style %>"><span><%= Title %></span></a>
