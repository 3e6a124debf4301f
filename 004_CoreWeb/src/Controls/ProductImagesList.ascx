<%@ Control Language="C#" Inherits="Core.Web.Controls.ProductImagesList" %>
<%@ Register TagPrefix="upload" TagName="FilesList" Src="~/Admin/Controls/FileUpload/FilesList.ascx" %>
<div class="ProductImagesList">
    <upload:FilesList ID="ProductFilesControl" runat="server" />
</div>
