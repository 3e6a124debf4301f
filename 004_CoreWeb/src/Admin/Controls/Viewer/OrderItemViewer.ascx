<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.OrderItemViewer" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<div class="viewer">
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body>
            <admin:ValidationSummary ID="Errors" runat="server" />
            <admin:ActionResultView ID="CustomActionResult" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(TitleField) %>">
        <core:FieldView ID="TitleFieldView" runat="server" InputToDisplayID="TitleField" />
        <core:Label ID="TitleField" runat="server" Template-PropertyName="Title" />
    </div>
    <div class="<%= GetRegionCSSClass(ReferenceField) %>">
        <core:FieldView ID="ReferenceFieldView" runat="server" InputToDisplayID="ReferenceField" />
        <core:Label ID="ReferenceField" runat="server" Template-PropertyName="Reference" />
    </div>
    <div class="<%= GetRegionCSSClass(PriceField) %>">
        <core:FieldView ID="PriceFieldView" runat="server" InputToDisplayID="PriceField" />
        <core:Label ID="PriceField" runat="server" Template-PropertyName="Price" FormatAsMoney="true" />
    </div>
    <div class="<%= GetRegionCSSClass(QuantityField) %>">
        <core:FieldView ID="QuantityFieldView" runat="server" InputToDisplayID="QuantityField" />
        <core:Label ID="QuantityField" runat="server" Template-PropertyName="Quantity" />
    </div>
    <div class="<%= GetRegionCSSClass(SubTotalField) %>">
        <core:FieldView ID="SubTotalFieldView" runat="server" InputToDisplayID="SubTotalField" />
        <core:Label ID="SubTotalField" runat="server" Template-PropertyName="SubTotal" FormatAsMoney="true" />
    </div>
    <div class="<%= GetRegionCSSClass(DescriptionField) %>">
        <core:FieldView ID="DescriptionFieldView" runat="server" InputToDisplayID="DescriptionField" />
        <core:Label ID="DescriptionField" runat="server" Template-PropertyName="Description" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
