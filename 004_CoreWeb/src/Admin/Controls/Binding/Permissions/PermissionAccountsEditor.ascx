<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.Permissions.PermissionAccountsEditor" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="admin" TagName="AccountModulePermissionListing" Src="~/Admin/Controls/Listing/AccountModulePermissionListing.ascx" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<div class="binding-editor">
    <admin:AccountModulePermissionListing ID="RelatableItems" runat="server" />
    <div class="input-region">
        <core:FieldView ID="PermissionFieldView" runat="server" InputToDisplayID="Permission" />
        <core:DropDownList ID="Permission" runat="server" ExtendedTemplate-DisplayName="Permission for the selected items" DefaultItemEnabled="false" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
