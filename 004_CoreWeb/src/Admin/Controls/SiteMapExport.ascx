<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.SiteMapExport" %>
<%@ Import Namespace="norteNia.BLL" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<admin:ActionResultView ID="CustomActionResult" runat="server" />
<table class="sitemap-export">
    <asp:Repeater ID="SiteMaps" runat="server">
        <ItemTemplate>
            <tr>
                <td class="sitemap-type"><%# GetPageTypeName(((ISiteMapSource)Container.DataItem).PageTypeID) %></td>
                <td class="sitemap-links"><%# GetLinks(((ISiteMapSource)Container.DataItem).PageTypeID, Container.ItemIndex) %></td>
                <td class="sitemap-files"><%# GetFileList(((ISiteMapSource)Container.DataItem).PageTypeID) %></td>
            </tr>
        </ItemTemplate>
    </asp:Repeater>
    <tr>
        <td class="sitemap-type"><%= IndexTitle %></td>
        <td class="sitemap-links">(<a href="#" onclick="<%= UpdateIndexReference %>"><%= ExistIndexFile() ? UpdateTitle : CreateTitle %></a><% if (ExistIndexFile()) { %> | <a href="#" onclick="<%= DeleteIndexReference %>"><%= DeleteTitle %></a><% } %>)</td>
        <td class="sitemap-files"><% if (ExistIndexFile()) { %><ul><li><a href="<%= IndexUrl %>" target="_blank"><%= IndexFileName %></a></li></ul><% } %></td>
    </tr>
</table>
