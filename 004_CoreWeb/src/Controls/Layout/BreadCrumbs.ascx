<%@ Control Language="C#" Inherits="Core.Web.Controls.Layout.BreadCrumbs" %>
<%@ Import Namespace="norteNia.BLL.Controls" %>
<div class="BreadCrumbs">
    <asp:Repeater ID="Items" runat="server">
        <SeparatorTemplate> &raquo; </SeparatorTemplate>
        <ItemTemplate><%# GetItem((BreadCrumbsItem)Container.DataItem, Container.ItemIndex) %></ItemTemplate>
    </asp:Repeater>
</div>
