<%@ Control Language="C#" Inherits="Core.Web.Admin.PageElements.QuickLinksItem" %>
<li><a href="<%= Url %>"><%= Text %></a></li>
