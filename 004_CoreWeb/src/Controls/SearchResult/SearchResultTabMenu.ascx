<%@ Control Language="C#" Inherits="Core.Web.Controls.SearchResult.SearchResultTabMenu" %>
<asp:Repeater ID="SearchResultTabRepeater" runat="server">
    <HeaderTemplate><ul class="SearchResultTabs"></HeaderTemplate>
    <ItemTemplate><li class="<%# Eval("CssClass") %>"><a href="<%# (string)Eval("Url") == "#" ? "#" : norteNia.BLL.Utilities.UrlProvider.BaseUrl + Eval("Url") %>"><%# Eval("Title") %> (<%# Eval("Count") %>)</a></li></ItemTemplate>
    <FooterTemplate></ul></FooterTemplate>
</asp:Repeater>
