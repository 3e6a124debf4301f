<%@ Control Language="C#" Inherits="Core.Web.Controls.Products.ProductFileRepeater" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<% if (ProductFilesArea.Items.Count > 0) { %>
<h3 class="FilesTitle"><%= FreeDownload ? Config<UI>.Current.FreeDownload : Config<UI>.Current.Files %></h3>
<% } %>
<asp:Repeater ID="ProductFilesArea" runat="server" OnItemDataBound="ProductFilesArea_ItemDataBound">
    <HeaderTemplate><ul class="ProductFiles"></HeaderTemplate>
    <ItemTemplate>
        <li>
            <span class="FileTitle"><%# HttpUtility.HtmlEncode((string)Eval("Title")) %></span>
            <span id="DownloadLink" runat="server" class="Download">
                <%# FreeDownload ? "<a href=\"" + GetDownloadLink((string)Eval("FileName")) + "\">" + Config<UI>.Current.DownloadFileText + "</a>" : string.Empty %>
                (<%# GetSize((string)Eval("FileName")) %>)
            </span>
        </li>
    </ItemTemplate>
    <FooterTemplate></ul></FooterTemplate>
</asp:Repeater>
