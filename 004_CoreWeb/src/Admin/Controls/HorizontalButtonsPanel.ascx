<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.HorizontalButtonsPanel" %>
<div class="buttons">
    <asp:Repeater ID="ButtonsView" runat="server" OnItemDataBound="ButtonDataBoundHandler">
        <ItemTemplate>
            <a id="ActionContainer" runat="server" href="javascript:void(0);" class="button button-fleft"><span id="Title" runat="server"></span></a>
        </ItemTemplate>
    </asp:Repeater>
</div>
