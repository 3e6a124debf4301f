<%@ Control Language="C#" Inherits="Core.Web.Controls.Common.CollapsableBlock" %>
<div id="<%= ClientID %>" class="<%= CssClass %><%= IsExpanded ? " " + ExpandedCssClass : string.Empty %>">
    <input type="hidden" id="<%= StateFieldID %>" name="<%= StateFieldID %>" value="<%= IsExpanded.ToString().ToLower() %>" />
    <h3 class="<%= ControllerCssClass %>"><%= Title %> <a id="<%= ControllerTextID %>" href="javascript:void(0);"><%= ControllerText %></a></h3>
    <div class="<%= CollapsableAreaCssClass %>"<%= IsExpanded ? string.Empty : " style=\"display: none;\"" %>>
        <asp:PlaceHolder ID="ContentPlaceHolder" runat="server" />
    </div>
</div>
