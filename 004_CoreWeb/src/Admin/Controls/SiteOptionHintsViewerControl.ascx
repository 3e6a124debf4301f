<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.SiteOptionHintsViewerControl" %>
<div class="site-option-hints">
    <% foreach (var hint in SiteOptionHintsList) { %>
    <div class="site-option-hint">
        <h3><%= HttpUtility.HtmlEncode(hint.Title) %></h3>
        <p><%= HttpUtility.HtmlEncode(hint.ShortDescription) %></p>
        <div><%= hint.Content %></div>
    </div>
    <% } %>
</div>
