<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.AttributeViewer" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="cl" Namespace="Core.Web.Admin.Controls.CollectionLabels" Assembly="Core.Web" %>
<div class="viewer">
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body>
            <admin:ValidationSummary ID="Errors" runat="server" />
            <admin:ActionResultView ID="CustomActionResult" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(NameLabel) %>">
        <core:FieldView ID="NameFieldView" runat="server" InputToDisplayID="NameLabel" />
        <core:Label ID="NameLabel" runat="server" Template-PropertyName="Name" />
    </div>
    <div class="<%= GetRegionCSSClass(DescriptionLabel) %>">
        <core:FieldView ID="DescriptionFieldView" runat="server" InputToDisplayID="DescriptionLabel" />
        <core:Label ID="DescriptionLabel" runat="server" Template-PropertyName="Description" />
    </div>
    <div class="<%= GetRegionCSSClass(IsCustomerAttributeLabel) %>">
        <core:BooleanLabel ID="IsCustomerAttributeLabel" runat="server" Template-PropertyName="IsCustomerAttribute" />
    </div>
    <div class="region">
        <core:StaticLabel ID="AttributeValuesFieldsView" runat="server" />
        <cl:AttributeValuesLabel ID="AttributeValues" runat="server" PropertyName="Value" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
