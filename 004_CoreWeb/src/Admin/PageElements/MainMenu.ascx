<%@ Control Language="C#" Inherits="Core.Web.Admin.PageElements.MainMenu" %>
<div class="main-menu">
    <input type="hidden" id="ChosenItemIndexControl" runat="server" />
    <asp:Repeater ID="MenuItemsRepeater" runat="server">
        <HeaderTemplate><ul></HeaderTemplate>
        <ItemTemplate>
            <li class="<%# Eval("CssClass") %>">
                <span><%# Eval("Title") %></span>
                <asp:Repeater runat="server" DataSource='<%# Eval("SubItems") %>'>
                    <HeaderTemplate><ul></HeaderTemplate>
                    <ItemTemplate>
                        <li><a href="<%# Core.Web.Objects.Utility.UrlBuilder.BaseUrl + Eval("Url") %>"><%# Eval("Title") ?? Core.DBO.Static.ModulesCollection.Instance[(int)Eval("Module")].Title %></a></li>
                    </ItemTemplate>
                    <FooterTemplate></ul></FooterTemplate>
                </asp:Repeater>
            </li>
        </ItemTemplate>
        <FooterTemplate></ul></FooterTemplate>
    </asp:Repeater>
</div>
