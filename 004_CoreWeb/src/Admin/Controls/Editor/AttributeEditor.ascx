<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Editor.AttributeEditor" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<div id="<%= EditFormID %>" class="editor">
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body>
            <admin:ValidationSummary ID="Errors" runat="server" />
            <admin:ActionResultView ID="CustomActionResult" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(Name) %>">
        <core:FieldView ID="NameFieldView" runat="server" InputToDisplayID="Name" />
        <core:TextBox ID="Name" runat="server" ExtendedTemplate-PropertyName="Name" />
    </div>
    <div class="<%= GetRegionCSSClass(Description) %>">
        <core:FieldView ID="DescriptionFieldView" runat="server" InputToDisplayID="Description" />
        <core:TextBox ID="Description" runat="server" ExtendedTemplate-PropertyName="Description" />
    </div>
    <div class="<%= GetRegionCSSClass(IsCustomerAttribute) %>">
        <core:FieldView ID="IsCustomerAttributeFieldView" runat="server" InputToDisplayID="IsCustomerAttribute" />
        <core:CheckBox ID="IsCustomerAttribute" runat="server" ExtendedTemplate-PropertyName="IsCustomerAttribute" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
