<%@ Control Language="C#" Inherits="Core.Web.Admin.PageElements.Logout" %>
<div class="logout">
    <span class="login"><%= ProfileLink %></span>
    <span class="account-type"><%= AccountType %></span>
    <a href="javascript:<%= GetPostBackEventReference(LogoutAction) %>">Log out</a>
</div>
