<%@ Control Language="C#" Inherits="Core.Web.Controls.Layout.InformationSection" %>
<%@ Import Namespace="Core.Web.Objects.Web" %>
<%@ Import Namespace="norteNia.Core.Utilities" %>
<div class="InformationSection">
    <h3>Information</h3>
    <asp:Repeater ID="Items" runat="server">
        <HeaderTemplate><ul></HeaderTemplate>
        <ItemTemplate><li class="<%# GetClass(Container.ItemIndex) %>"><a href="<%# ((MenuEntry)Container.DataItem).Url %>"><%# TextUtility.FormatText(((MenuEntry)Container.DataItem).Title) %></a></li></ItemTemplate>
        <FooterTemplate></ul></FooterTemplate>
    </asp:Repeater>
</div>
