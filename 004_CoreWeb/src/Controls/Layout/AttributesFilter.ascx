<%@ Control Language="C#" Inherits="Core.Web.Controls.Layout.AttributesFilter" %>
<%@ Import Namespace="Core.Web.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<% if (DisplayFilters) { %>
<div class="AttributesFilter">
    <h3>Filter</h3>
<% } %>
    <div id="Filters" runat="server" class="Filters"></div>
<% if (DisplayFilters) { %>
    <div class="Buttons">
        <a class="InputButton InputButtonViewA" href="javascript:void(0);" onclick="<%= GetPostBackEventReference(Config<Actions>.Current.Filter) %> return false;"><span><%= UI.Current.FilterButtonTitle %></span></a>
        <a class="InputButton InputButtonViewA" href="javascript:void(0);" onclick="<%= GetPostBackEventReference(Config<Actions>.Current.Clear) %> return false;"><span><%= UI.Current.ClearButtonTitle %></span></a>
        <% if (CurrentUser != null) { %>
        <a class="InputButton InputButtonViewA" href="javascript:void(0);" onclick="<%= GetPostBackEventReference(Config<Actions>.Current.Save) %> return false;"><span><%= UI.Current.SaveButtonTitle %></span></a>
        <% } %>
    </div>
</div>
<% } %>
