<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.SiteOptionHintsViewerControl" %>
<div class="site-option-hints">
    <% foreach (var hint in SiteOptionHintsList) { %>
    <h4><%= HttpUtility.HtmlEncode(hint.Title) %></h4>
    <p><%= HttpUtility.HtmlEncode(hint.ShortDescription) %></p>
    <% } %>
</div>
