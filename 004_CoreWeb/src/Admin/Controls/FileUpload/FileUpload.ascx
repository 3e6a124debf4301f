<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.FileUpload.FileUpload" %>
<%@ Register TagPrefix="fu" Namespace="Core.Web.Admin.Controls.FileUpload" Assembly="Core.Web" %>
<%@ Register TagPrefix="admin" TagName="FilesList" Src="~/Admin/Controls/FileUpload/FilesList.ascx" %>
<div class="file-upload">
<div id="<%= ThumbnailsAreaID %>" class="thumbnails">
    <admin:FilesList ID="Preview" runat="server" />
</div>
<div id="<%= ProgressBarID %>" class="progress-bar"></div>
<span id="<%= UploadButtonPlaceHolder %>"></span>
<fu:SwfFileUpload ID="Upload" runat="server" />
</div>
