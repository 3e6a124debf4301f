<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.HelpArticleModulesEditor" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="admin" TagName="ModuleListing" Src="~/Admin/Controls/Listing/ModuleListing.ascx" %>
<div class="binding-editor">
    <admin:ModuleListing ID="RelatableItems" runat="server" />
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
