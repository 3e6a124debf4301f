<%@ Control Language="C#" Inherits="Core.Web.Controls.Layout.FooterMenu" %>
<%@ Import Namespace="Core.Web.Objects.Web" %>
<asp:Repeater ID="Items" runat="server">
    <HeaderTemplate><ul class="FooterMenu"></HeaderTemplate>
    <ItemTemplate><li class="<%# GetCssClass((MenuEntry)Container.DataItem) %>"><%# GetItem((MenuEntry)Container.DataItem) %></li></ItemTemplate>
    <FooterTemplate></ul></FooterTemplate>
</asp:Repeater>
