<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.DeliveryChargeViewer" %>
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
    <div class="<%= GetRegionCSSClass(DeliveryMethodLabel) %>">
        <core:FieldView ID="DeliveryMethodFieldView" runat="server" InputToDisplayID="DeliveryMethodLabel" />
        <core:Label ID="DeliveryMethodLabel" runat="server" Template-PropertyName="DeliveryMethod.Name" />
    </div>
    <div class="<%= GetRegionCSSClass(IntervalStartPriceLabel) %>">
        <core:FieldView ID="IntervalStartPriceFieldView" runat="server" InputToDisplayID="IntervalStartPriceLabel" />
        <core:Label ID="IntervalStartPriceLabel" runat="server" Template-PropertyName="IntervalStartPrice" FormatAsMoney="true" />
    </div>
    <div class="<%= GetRegionCSSClass(IntervalEndPriceLabel) %>">
        <core:FieldView ID="IntervalEndPriceFieldView" runat="server" InputToDisplayID="IntervalEndPriceLabel" />
        <core:Label ID="IntervalEndPriceLabel" runat="server" Template-PropertyName="IntervalEndPrice" FormatAsMoney="true" />
    </div>
    <div class="<%= GetRegionCSSClass(PriceLabel) %>">
        <core:FieldView ID="PriceFieldView" runat="server" InputToDisplayID="PriceLabel" />
        <core:Label ID="PriceLabel" runat="server" Template-PropertyName="Price" FormatAsMoney="true" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
