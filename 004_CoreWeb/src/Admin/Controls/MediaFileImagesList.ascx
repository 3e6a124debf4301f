<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.MediaFileImagesList" %>
<%@ Register TagPrefix="admin" TagName="FilesList" Src="~/Admin/Controls/FileUpload/FilesList.ascx" %>
<div class="MediaFileImagesList">
    <admin:FilesList ID="ImagesControl" runat="server" EnableDelete="false" />
</div>
