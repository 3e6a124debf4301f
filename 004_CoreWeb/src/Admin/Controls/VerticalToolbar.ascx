<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.VerticalToolbar" %>
<ul class="vertical-toolbar">
    <asp:Repeater ID="ButtonsView" runat="server" OnItemDataBound="ButtonDataBoundHandler">
        <ItemTemplate>
            <li id="Button" runat="server"><a id="ButtonLink" runat="server" href="javascript:void(0);"></a></li>
        </ItemTemplate>
    </asp:Repeater>
</ul>
