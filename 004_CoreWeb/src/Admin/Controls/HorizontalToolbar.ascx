<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.HorizontalToolbar" %>
<div class="toolbar">
    <asp:Repeater ID="ButtonsView" runat="server" OnItemDataBound="ButtonDataBoundHandler">
        <ItemTemplate>
            <a id="ActionContainer" runat="server" href="javascript:void(0);" class="toolbar-button"><img id="ActionImage" runat="server" alt="" /> <span id="ActionTitle" runat="server"></span></a>
        </ItemTemplate>
    </asp:Repeater>
</div>
