<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.FileUpload.FilesList" %>
<div id="<%= ClientID %>" class="files-list">
    <asp:Repeater ID="Items" runat="server">
        <ItemTemplate>
            <div id="<%# GetFileBlockID(Container.ItemIndex) %>" class="<%# GetWrapperCssClass((norteNia.Integration.SwfUpload.Model.File)Container.DataItem) %>">
                <a href="<%# ((norteNia.Integration.SwfUpload.Model.File)Container.DataItem).Url %>" title="<%# HttpUtility.HtmlAttributeEncode(((norteNia.Integration.SwfUpload.Model.File)Container.DataItem).Title) %>"><img src="<%# GetThumbnailUrl(((norteNia.Integration.SwfUpload.Model.File)Container.DataItem).Thumbnail) %>" alt="" /></a>
                <div class="actions"><%# GetSetMainAction((norteNia.Integration.SwfUpload.Model.File)Container.DataItem) %><%# GetEditAction((norteNia.Integration.SwfUpload.Model.File)Container.DataItem) %><%# GetDeleteAction((norteNia.Integration.SwfUpload.Model.File)Container.DataItem) %></div>
                <div class="title"><%# HttpUtility.HtmlEncode(((norteNia.Integration.SwfUpload.Model.File)Container.DataItem).Title) %></div>
            </div>
        </ItemTemplate>
    </asp:Repeater>
</div>
