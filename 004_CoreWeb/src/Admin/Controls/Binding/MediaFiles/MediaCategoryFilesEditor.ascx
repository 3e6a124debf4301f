<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.MediaFiles.MediaCategoryFilesEditor" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="admin" TagName="MediaFileListing" Src="~/Admin/Controls/Listing/MediaFileListing.ascx" %>
<div class="binding-editor">
    <admin:MediaFileListing ID="RelatableItems" runat="server" />
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
