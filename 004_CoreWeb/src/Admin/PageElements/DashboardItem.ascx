<%@ Control Language="C#" Inherits="Core.Web.Admin.PageElements.DashboardItem" %>
<div class="dashboard-item">
    <a href="<%= Url %>"><img src="<%= Icon %>" alt="" /></a>
    <h3><a href="<%= Url %>"><%= HttpUtility.HtmlEncode(Title) %></a></h3>
    <p><%= HttpUtility.HtmlEncode(Description) %></p>
</div>
