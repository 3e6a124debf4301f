<%@ Control Language="C#" Inherits="Core.Web.Controls.Layout.MainMenu" %>
<%@ Import Namespace="Core.Web.Objects.Web" %>
<%@ Import Namespace="norteNia.Core.Utilities" %>
<asp:Repeater ID="Items" runat="server">
    <HeaderTemplate><ul class="MainMenu"></HeaderTemplate>
    <ItemTemplate><li class="<%# GetCssClass((MenuEntry)Container.DataItem, Container.ItemIndex) %>"><a href="<%# ((MenuEntry)Container.DataItem).Url %>"><%# TextUtility.FormatText(((MenuEntry)Container.DataItem).Title) %></a></li></ItemTemplate>
    <FooterTemplate></ul></FooterTemplate>
</asp:Repeater>
