<%@ Control Language="C#" Inherits="Core.Web.Controls.ContentPages.ContentPageDetails" %>
<div class="ContentPage">
    <h1><%= ContentPage.Header %></h1>
    <div class="Text"><%= ContentPage.Content %></div>
</div>
