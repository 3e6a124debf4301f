<%@ Control Language="C#" Inherits="Core.Web.Admin.PageElements.PageTitle" %>
<div class="page-title">
    <img src="<%= ImagePath %>" alt="" />
    <h1><%= Title %></h1>
    <p><%= Description %></p>
</div>
