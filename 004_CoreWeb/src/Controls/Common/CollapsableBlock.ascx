<%@ Control Language="C#" Inherits="Core.Web.Controls.Common.CollapsableBlock" %>
<%-- The collapsable area is this block's Content or, in markup, the element right after the block with the CollapsableAreaCssClass class. --%>
<div id="<%= ClientID %>" class="<%= CssClass %><%= IsExpanded ? " " + ExpandedCssClass : string.Empty %>">
    <input type="hidden" id="<%= StateFieldID %>" name="<%= StateFieldID %>" value="<%= IsExpanded.ToString().ToLower() %>" />
    <h3 class="<%= ControllerCssClass %>"><%= Title %> <a id="<%= ControllerTextID %>" href="javascript:void(0);"><%= ControllerText %></a></h3>
    <asp:PlaceHolder ID="ContentPlaceHolder" runat="server" />
</div>
