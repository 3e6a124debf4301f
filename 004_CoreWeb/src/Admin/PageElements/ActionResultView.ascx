<%@ Control Language="C#" Inherits="Core.Web.Admin.PageElements.ActionResultView" %>
<div id="ActionResultBox" runat="server">
    <p><%= Message %></p>
</div>
