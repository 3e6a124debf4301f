<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.ProductFilesList" %>
<%@ Register TagPrefix="admin" TagName="FilesList" Src="~/Admin/Controls/FileUpload/FilesList.ascx" %>
<div class="ProductFilesList">
    <admin:FilesList ID="ProductFilesControl" runat="server" EnableDelete="false" />
</div>
