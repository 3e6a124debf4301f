<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.MediaFiles.MediaFileCategoriesEditor" MainEntityPropertyName="File" RelatedEntityPropertyName="Category" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="admin" TagName="MediaCategoryTree" Src="~/Admin/Controls/Trees/MediaCategoryTree.ascx" %>
<div class="binding-editor">
    <admin:MediaCategoryTree ID="RelatableItems" runat="server" />
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
